/*
 * Reads the game's parsed data through ParseObjects with English texts and checks that lookups,
 * derived values and random rolls come out as the data files set them: item templates, defaults,
 * creature costs and rewards, recipes, resource awards, scene quality levels, player stats and
 * statistics. Only the last test boots the game, to check that the remaining text assets load.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Survival.Save;
using Xunit;

public class DataTests {
    private static ParseObjects Data {
        // The language is set on every access, so each test sees English texts whichever test ran
        // before it.
        get {
            Localization.instance.SetLanguage("EN", false);
            return ParseObjects.instance;
        }
    }

    [Fact]
    public void ItemCatalogueServesTemplatesTextsAndDurability () {
        var axe = Data.items.GetTemplate("Primal_Axe");
        // Lookup by name and by the template's itemId return the same object, and an unknown name
        // gives null rather than an exception.
        Assert.Same(axe, Data.items.GetTemplate(axe.itemId));
        Assert.Null(Data.items.GetTemplate("NoSuchItem"));
        // Axe is in the weapon list: WeaponK 1.5 scales 100 to 150, shown back in base units.
        Assert.Equal(150, axe.durability);
        // Durabilities are stored scaled by WeaponK: a raw 90 shows as 90 / 1.5 = 60, out of 150 /
        // 1.5 = 100.
        Assert.Equal("Durability 60/100", axe.GetDurabilityLocalization(90));
        Assert.Equal("Primal_Axe", axe.GetIcon().name);
        var sword = Data.items.GetTemplate("Crystall_Sword");
        Assert.Equal(200, sword.durability);
        string info = sword.GetInfoLocalization();
        Assert.Contains("Attack 25", info);
        Assert.Contains("(Axes, Primal pickaxe)", info);
        Assert.Contains("Food +25", Data.items.GetTemplate("Meat").GetInfoLocalization());
        Assert.True(Data.items.Properties.ContainsInList(ItemGlobalPropertiesListType.weapon, WeaponType.Bow));
    }

    [Fact]
    public void DefaultsComeFromDefaultValue () {
        var d = Data.defaultValue;
        Assert.Equal(5, d.SAVE_INTERVAL);
        Assert.Equal(100, d.DEFAULT_HP);
        Assert.Equal(1.5f, d.WeaponK);
        Assert.True(d.ADS_TIMER > d.ADS_TIMER_SHOW);
    }

    [Fact]
    public void CreaturesServeTameDataAndDropRewards () {
        var lion = Data.npcs.GetTemplateById(1007);
        Assert.Same(lion, Data.npcs.GetTemplateByName("Lion"));
        Assert.Equal(50, Data.npcs.GetTemplateByName("Raptor").GetColorCost(NPCColorEnum.NORMAL));
        // A template built straight from JSON with no cost data costs 0 rather than throwing.
        Assert.Equal(0, JsonConvert.DeserializeObject<NPCTemplate>("{\"name\":\"Fish\"}").GetColorCost(NPCColorEnum.NORMAL));
        var sure = lion.GetReward();
        // The lion's reward has exactly one Meat entry, with amount 2.
        Assert.Equal(2, sure.items.Single(i => i.name == "Meat").amount);
        var seen = new HashSet<string>();
        // Across 200 rolls of the Raptor's first reward entry, both Berries and Meat must appear,
        // and no other item may.
        for (int i = 0; i < 200; i++)
            foreach (var item in Data.npcs.GetTemplateByName("Raptor").list[0].GetReward().items) seen.Add(item.name);
        Assert.Equal(new[] { "Berries", "Meat" }, seen.OrderBy(n => n));
    }

    [Fact]
    public void RecipesAreFoundByNameIngredientAndPlace () {
        var r = Data.recipes;
        Assert.Equal("Primal_Axe", r.GetRecipe("Primal_Axe").recipe_name);
        // The recipe found for Stone as an ingredient is the axe's.
        Assert.Equal("Primal_Axe", r.FindItemIdInIngredients("Stone").recipe_name);
        Assert.Single(r.GetRecipeTemplate("Workbench", "Weapon"));
    }

    [Fact]
    public void ResourceRollsFillAndMergeAwards () {
        var rock = Data.resources.GetResource("Rock");
        bool sawGold = false, sawStone = false;
        for (int i = 0; i < 100; i++) {
            // The weighted list gives Stone (its count from the attack) or 5 gold; the fixed
            // Stone 1 merges into the same entry.
            var award = ResourceManager.AddItem(rock, 50);
            var stone = award.items.Single();
            Assert.Equal("Stone", stone.name);
            // One money entry marks the gold roll, where Stone is only the fixed 1. Otherwise the
            // attack-based Stone count plus the fixed 1 exceeds 2.
            if (award.moneys.Count == 1) {
                sawGold = true;
                Assert.Equal(5, award.moneys[0].amount);
                Assert.Equal(1, stone.amount);
            } else {
                sawStone = true;
                Assert.True(stone.amount > 2);
            }
        }
        Assert.True(sawGold && sawStone);
        // A list entry that grants only money holds no item.
        Assert.False(JsonConvert.DeserializeObject<ResourcesTemplate>("{\"list\":[{\"add_money\":[]}]}").FindItem("Stone"));
    }

    [Fact]
    public void ScenesConvertTheirQualityLevels () {
        Assert.True(Data.scene.GetScene("Island_1").useWeather);
        Assert.NotNull(Data.scene.GetScene("Island_1-Low"));
        var extra = new AdditionalScene { quality_level = "1,2" };
        // The comma-separated string is converted before it is queried, so "1,2" holds level 2 but
        // not level 0.
        extra.ConvertQualityLevels();
        Assert.True(extra.ContainQualityLevel(2));
        Assert.False(extra.ContainQualityLevel(0));
    }

    [Fact]
    public void PlayerStatsAddEquippedItemsToTheDefaults () {
        var stats = new PlayerStats();
        // With nothing equipped the stats are the defaults, so MAX_HP is 100.
        Assert.Equal(100, stats.GetStatValue(StatEnum.MAX_HP));
        var sword = new SavePlayerItems { itemTemplateId = Data.items.GetTemplate("Crystall_Sword").itemId, isEquipped = true };
        // CalculateStats works out the stats from the item list and SetStats applies them. The
        // equipped sword brings ATTACK to 25 and leaves HP at 100.
        stats.SetStats(stats.CalculateStats(new List<SavePlayerItems> { sword }));
        Assert.Equal(25, stats.GetStatValue(StatEnum.ATTACK));
        Assert.Equal(100, stats.GetStatValue(StatEnum.HP));
        var statistic = new PlayerStatistic();
        statistic.AddKills(1007);
        statistic.AddKills(1007);
        statistic.AddDay();
        // Two kills of creature 1007 count as 2, both in the total and under that id.
        Assert.Equal(2, statistic.Kills);
        Assert.Equal(2, statistic.KillsDict[1007]);
        Assert.Equal(1, statistic.daysCount);
    }

    [Fact]
    public void EveryOtherTextAssetLoads () {
        Game.Boot();
        var d = ParseObjects.instance;
        Assert.NotNull(d.shop);
        Assert.NotNull(d.Offers);
        Assert.NotNull(d.Sales);
        Assert.NotNull(d.incendent);
        Assert.NotNull(d.roulette);
        Assert.NotNull(d.dailyReward);
        Assert.NotNull(d.isTest);
        Assert.NotNull(d.News);
        Assert.NotNull(d.Essences);
        Assert.NotNull(d.RewardChest);
    }
}
