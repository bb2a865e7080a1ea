/*
 * Holds the NPC template data read from JSON: id and name, drop tables and taming data. The name,
 * or tame.skin, builds the localization key and the sprite resource paths for icons and color
 * variants. GetReward rolls the drop_item table each time it is called.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

public class NPCTemplate {
    [JsonProperty("npc_id")] public int npc_id;
    [JsonProperty("name")] public string name;
    public NPCAI ai;
    public NPCStats stats;
    public NPCSProperties properties;


    [JsonProperty("take")] public NPCTakeEnum take = NPCTakeEnum.crystal_gacha;
    [JsonProperty("list")] public NPCTemplateDropItemList[] list = new NPCTemplateDropItemList[0];
    [JsonProperty("drop_item")] public NPCTemplateDropItem[] drop_item = new NPCTemplateDropItem[0];
    [JsonProperty("tame")] public NPCTemplateTame tame = new NPCTemplateTame();

    /// <summary>
    /// Returns the cost of the first entry in tame.colors whose color matches, or 0 when no entry
    /// matches.
    /// </summary>
    public int GetColorCost(NPCColorEnum color) {
        foreach (var c in tame.colors) {
            if (c.color == color) {
                return c.cost;
            }
        }
        return 0;
    }

    public string GetNameLocalization() {
        return Localization.GetText("#" + name);
    }

    public Sprite GetIcon() {
        string key = string.Format("icon/{0}", name);
        return MyLoad.sprite(key);
    }

    public Sprite GetColorSprite(NPCColorEnum color) {
        string key = string.Format("UI/Dinosaurs/{0}_{1}", name, color);
        return MyLoad.sprite(key);
    }

    public Sprite GetColorSkin(NPCColorEnum color) {
        // Keyed by tame.skin rather than name, so templates with the same skin load the same color
        // sprites.
        string key = string.Format("UI/Dinosaurs/Color/{0}_{1}", tame.skin, color);
        return MyLoad.sprite(key);
    }

    override public string ToString() {
        string str = string.Empty;
        str += " id " + npc_id;
        str += " name " + name;
        foreach (NPCTemplateDropItem dropItem in drop_item) {
            str += dropItem.ToString();
        }
        return str;
    }

    public RouletteAwards GetReward() {
        RouletteAwards awards = new RouletteAwards();
        if (drop_item != null) {
            foreach (NPCTemplateDropItem item in drop_item) {
                // Each item is rolled on its own, so a call may award none, some or all items, and
                // weight is not read here. random is a fraction: 0.25 drops when the roll is 25 or
                // less, about one time in four. The default of 1 makes the drop certain.
                float roll = UnityEngine.Random.Range(0f, 100f);
                if (roll <= item.random * 100) {
                    awards.AddItem(item.name, item.amount);
                }
            }
        }
        return awards;
    }
}
