/*
 * Records a despawned resource's id and the statistic time it may respawn at, 0 meaning never.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[Serializable]
public class ResourceDespawed
{
	[JsonProperty ("id")]
	public int id;
	[JsonProperty ("time")]
	public long time;

	public ResourceDespawed ()
	{

	}

	public ResourceDespawed (int id, long time)
	{
		this.id = id;
		this.time = time;
	}

}
