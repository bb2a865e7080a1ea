/*
 * Data record for one quest, filled by Json.NET; objective, having no attribute, reads the key
 * "objective".
 */
using System;
using Newtonsoft.Json;

[Serializable]
public class QuestsTemplate
{
	[JsonProperty ("id")]
	public int id;
	[JsonProperty ("text")]
	public string text;
	[JsonProperty ("reward")]
	public int reward;
	[JsonProperty ("prev_quests")]
	public PrevQuest[] prevQuests;
	[JsonProperty ("next_quests")]
	public NextQuest[] nextQuests;

	public Objective objective;
}
