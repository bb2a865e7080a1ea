using Newtonsoft.Json;

/// <summary>
/// Holds only the id of a quest that comes before, read from the "id" key.
/// </summary>
public class PrevQuest
{
	[JsonProperty("id")]
	public int id;
}
