/*
 * Holds quest templates loaded from a JSON text asset and answers lookups over them: by objective
 * target, by id, and for a quest's follow-ups or reward, where the last two reuse the id lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

public class QuestCollection
{
	[JsonProperty("quest")]
	public QuestsTemplate[] QuestsTemplate;

	public QuestCollection ()
	{
	}


	public static QuestCollection LoadFromTextAsset (string path)
	{
		TextAsset file = Resources.Load<TextAsset> (path);
		// Resources.Load gives null for a missing asset, so a wrong path throws when .text is
		// read.
		return JsonConvert.DeserializeObject<QuestCollection> (file.text, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All });
	}

	public List<QuestsTemplate> GetTemplate (QuestsType thing)
	{
		var template = new List<QuestsTemplate> ();

		foreach (var quest in QuestsTemplate) {
			if (quest.objective.thing == thing) {
				template.Add (quest);
			}
		}

		return template;
	}

	public QuestsTemplate GetTemplate (int id)
	{
		// Array.Find returns the first template with the id, or null when none has it.
		return Array.Find (QuestsTemplate, x => x.id == id);
	}

	public NextQuest[] GetNextQuest (int qt_id)
	{
		var quest = GetTemplate (qt_id);
		return quest == null ? null : quest.nextQuests;
	}

	public int GetReward (int id)
	{
		var quest = GetTemplate (id);
		return quest == null ? 0 : quest.reward;
	}
}
