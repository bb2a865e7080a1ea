/*
 * Checks the shop, the currency balance, sales, offers and essence bonuses by opening the shop in
 * a new game and driving its panels through text commands. The tests then read back balances, slot
 * texts, reward texts and saved files. Slots collects the slot templates that are active on the
 * current page, sorted by name, so an index picks a slot by its place on the page. Select and
 * Reward are shortcuts to the item selection panel and the reward panel. Several tests run time
 * forward with Engine.Run so that cooldowns, animations and sale timers can pass, and some boot
 * again from a data folder to check what was saved.
 */
using System;
using System.IO;
using System.Linq;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using Survival.Interface.Game.Shop;
using Survival.Interface.Menu;
using Survival.Save;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ShopTests {
    // A new game with the shop opened from the HUD's shop button.
    private static PanelShop OpenShop () {
        // Every caller gets a fresh game, so balances and purchases start from the new-game state.
        Game.NewGame();
        Program.Execute("call PanelInteraction.ShopButtonClick");
        return SceneOption.instance.panelShop;
    }

    // The slots shown on the current currency page, in page order.
    private static PanelShopSlotTemplate[] Slots () {
        // Slots on hidden pages and inactive templates are left out.
        return Object.FindObjectsOfType<PanelShopSlotTemplate>().Where(s => s.gameObject.activeInHierarchy)
            .OrderBy(s => s.name).ToArray();
    }

    private static PanelShopItemSelect Select => SceneOption.instance.panelShop.shopItem.panelSelectItem;
    private static RewardPanel Reward => RewardPanel.Instance;

    [Fact]
    public void BalancePersistsIsSeededOnceFromThePrefsAndReportsChanges () {
        string folder = Game.NewDataFolder();
        Directory.CreateDirectory(folder);
        // The preference file is written before the first boot so the balance can be seeded from
        // it.
        File.WriteAllText(folder + "/playerprefs.json", "{\"floats\":{\"BalanceGold\":250,\"BalanceCrystalEgg\":7}}");
        Game.Boot(folder);
        Assert.Equal(250, Balance.golds);
        Assert.Equal(7, Balance.crystalEgg);
        EventUpdateBalance heard = null;
        Events.instance.AddListener<EventUpdateBalance>(e => heard = e);
        // Every change raises an update event carrying the currency and the amount added.
        Balance.Add(Currency.ANCILLARY, 3);
        Assert.Equal(Currency.ANCILLARY, heard.currency);
        Assert.Equal(3, heard.delta);
        // The array form applies each entry: gold goes from 250 to 200, and the ad currency gets
        // 9.
        Balance.Add(new[] { new ShopTemplateActionsMoney("Gold", Currency.GOLD, -50), new ShopTemplateActionsMoney("Ad", Currency.ADS, 9) });
        Balance.noAds = true;
        Balance.eggMap = true;
        Balance.pixelMod = true;
        Assert.Equal("Gold", Balance.GetNameLocalization(Currency.GOLD));
        Assert.Equal("A rare currency for special goods.", Balance.GetDescriptionLocalization(Currency.SAPPHIRE));

        // The prefs now say 999 gold, but the second boot keeps the saved 200, so seeding from the
        // prefs happens only once.
        File.WriteAllText(folder + "/playerprefs.json", "{\"floats\":{\"BalanceGold\":999}}");
        Game.Boot(folder);
        // The ancillary 3 added earlier is still there after the reboot, so each currency is
        // saved.
        Assert.Equal(new[] { 200, 7, 3 }, new[] { Balance.golds, Balance.crystalEgg, Balance.Get(Currency.ANCILLARY) });
        // The flags persist, and with no ads bought the shop no longer shows ads.
        Assert.True(Balance.noAds && Balance.eggMap && Balance.pixelMod && !Balance.showAds);
    }

    [Fact]
    public void TheShopOpensOnItemsAndListsEachSectionAndTab () {
        var shop = OpenShop();
        Assert.True(shop.shopItem.gameObject.activeSelf);
        Assert.False(shop.shopGold.gameObject.activeSelf);
        // The shop opens on the item page, with Wood and Berries listed in the first section.
        Assert.Equal("1. Wood\n2. Berries", Select.textList.text);
        Program.Execute("call PanelShopItem.SetSelectType 1");
        // The chosen section gets the enabled background and the others get the disabled one.
        Assert.Equal(shop.shopItem.backEnable, shop.shopItem.imgSections[1].sprite);
        Assert.Equal(shop.shopItem.backDisable, shop.shopItem.imgSections[0].sprite);
        Program.Execute("call PanelShopItemSelect.Select 1");
        Assert.Equal("Primal pickaxe", Select.textName.text);
        Assert.Equal("100", Select.textCost.text);

        Program.Execute("call PanelShop.SetSelectType GOLD");
        var slots = Slots();
        Assert.Equal(3, slots.Length);
        // The gold page shows three packs of 1000, 100 and 5000 gold; the first costs 10 and the
        // second is free.
        Assert.Equal(new[] { "1000", "100", "5000" }, slots.Select(s => s.textCurrencyAdd.text));
        Assert.Equal("10", slots[0].textCost.text);
        // Best-purchase marks appear on the first and third packs.
        Assert.True(slots[0].bestPurchase[0].activeSelf);
        Assert.True(slots[2].bestPurchase[1].activeSelf);
        // The bank sale that the sales catalogue starts: 1.5 times the gold.
        Assert.Equal("+500", slots[0].BonusText.text);
        Assert.Equal("Free", slots[1].textCost.text);

        // Owned goods hide; owned pets and bought unlocks show "Purchased".
        MyPlayer.instance.AddItem(new[] { new ShopTemplateActionsItems("Crystall_Sword") }, "test", false);
        MyPlayer.instance.petCollection.Buy(new[] { new ShopTemplateActionsPet("Lion", NPCColorEnum.NORMAL) });
        Balance.noAds = true;
        Program.Execute("call PanelShop.SetSelectType SPECIAL");
        slots = Slots();
        Assert.Equal(new[] { "No ads", "Lion" }, slots.Select(s => s.textCurrencyAdd.text));
        Assert.All(slots, s => Assert.Equal("Purchased", s.textCost.text));
        Assert.All(slots, s => Assert.False(s.itemIconTemplateButton.interactable));
        // Reused for the gold packs, the slots can be clicked again; one hidden while its switch
        // slide runs stays hidden.
        Program.Execute("call PanelShop.SetSelectType GOLD");
        slots = Slots();
        Assert.All(slots, s => Assert.True(s.itemIconTemplateButton.interactable));
        // A slot hidden halfway through its switch slide must end fully hidden: after a second its
        // text is transparent and its button is disabled.
        slots[0].SwitchWithAnimation(Game.Field<ShopTemplate>(slots[0], "template"), null, ScrollDirection.Down);
        Engine.Run(0.05f);
        slots[0].HideAnimation(ScrollDirection.Down);
        Engine.Run(1);
        Assert.Equal(0, slots[0].textCost.color.a);
        Assert.False(slots[0].GetComponent<Button>().interactable);
    }

    [Fact]
    public void BuyingPaysThePriceAndGrantsOrSendsToTheShopOrReportsAFullBag () {
        var shop = OpenShop();
        // The axe costs 100, so 150 gold leaves 50, and the player now holds two axes: the
        // starting one and the bought one.
        Balance.golds = 150;
        Program.Execute("call PanelShopItem.SetSelectType 1");
        Program.Execute("call PanelShopItemSelect.Buy");
        Assert.Equal(50, Balance.golds);
        Assert.True(Reward.panel.activeSelf);
        Assert.Equal("Primal axe x1", Reward.textRewards.text);
        Assert.Equal(2, MyPlayer.instance.items.Items.Count(i => i.itemName == "Primal_Axe"));

        // With 50 gold a second axe cannot be bought: gold stays 50 and the go-to-shop message
        // shows.
        Program.Execute("call PanelShopItemSelect.Buy");
        Assert.Equal(50, Balance.golds);
        Assert.Equal("Not enough gold", Select.goToShop.MsgText.text);
        // The message's button opens the gold tab and hides the message.
        Program.Execute("call GoToShop.SwitchToShop");
        Assert.Equal(ShopItemType.GOLD, shop.selectType);
        Assert.False(Select.goToShop.gameObject.activeSelf);

        // A currency pack: short of sapphires the sapphire tab opens; else the pack and the
        // essence bonus (a crystal egg for each 1000 gold) are granted.
        Program.Execute("call PanelShopSlotTemplate.ClickItem");
        // The first gold pack costs sapphires, which the player does not have, so clicking it
        // opens the sapphire tab.
        Assert.Equal(ShopItemType.SAPPHIRE, shop.selectType);
        Balance.crystalEgg = 12;
        Program.Execute("call PanelShop.SetSelectType GOLD");
        Program.Execute("call PanelShopSlotTemplate.ClickItem");
        // With 12 crystal eggs the pack goes through: gold rises from 50 to 1050, eggs end at 2,
        // and the reward lists the bonus egg before the gold.
        Assert.Equal(new[] { 1050, 2 }, new[] { Balance.golds, Balance.crystalEgg });
        Assert.Equal("Crystal egg x1\nGold x1000", Reward.textRewards.text);
        Balance.crystalEgg = 80;
        Program.Execute("call PanelShop.SetSelectType SPECIAL");
        // The third slot on the special page tames the Lion, and the reward shows its name.
        Slots()[2].ClickItem();
        Assert.True(MyPlayer.instance.petCollection.isTame("Lion"));
        Assert.Equal("Lion", Reward.textRewards.text);

        // Setting the bag size to the current item count fills the bag, so the next buy shows the
        // full-bag panel and takes no gold.
        MyPlayer.instance.bag.size = MyPlayer.instance.items.Items.Count;
        Program.Execute("call PanelShop.SetSelectType ITEM");
        Program.Execute("call PanelShopItem.SetSelectType 1");
        Program.Execute("call PanelShopItemSelect.Buy");
        Assert.True(shop.shopItem.panelInventoryIsFull.activeSelf);
        Assert.Equal(1050, Balance.golds);
    }

    [Fact]
    public void AdVideosGrantTheRewardOnceAndStartTheCooldownAndFreeCoinsPay () {
        var shop = OpenShop();
        Program.Execute("call PanelShop.SetSelectType SAPPHIRE");
        var slot = Slots()[0];
        // The sapphire slot is ad-priced: after the ad it grants 5 crystal eggs, disables itself
        // and shows a timer below one hour.
        Program.Execute("call PanelShopSlotTemplate.ClickItem");
        Engine.Run(1.5f);
        Assert.Equal(5, Balance.crystalEgg);
        Assert.False(slot.GetComponent<Button>().interactable);
        Assert.True(slot.TimerText.transform.parent.gameObject.activeSelf);
        Assert.StartsWith("59:", slot.TimerText.text);
        // The shop indicator stays on while a free offer is left and turns off once free gold is
        // also taken.
        Assert.True(SceneController.instance.panelInteraction.ShopIndicator.activeSelf);
        Program.Execute("call PanelShop.SetSelectType GOLD");
        Slots()[1].ClickItem();
        Engine.Frame();
        Assert.Equal(100, Balance.golds);
        Assert.False(SceneController.instance.panelInteraction.ShopIndicator.activeSelf);
        Assert.False(shop.CheckShopIndicator());
        // Both free purchases are saved in the order they were made.
        Assert.Equal(new[] { "Sapphire_Free", "Gold_Free" }, SavePurchases.LoadFromPersistentData().Items.Select(p => p.name));

        var berries = MyPlayer.instance.items.GetItemWithName("Berries");
        int count = berries.itemCount;
        Program.Execute("call PanelShop.SetSelectType ITEM");
        Program.Execute("call PanelShopItemSelect.Select 1");
        Program.Execute("call PanelShopItemSelect.Buy");
        Engine.Run(1);
        // Berries bought through an ad add 5, and they are not recorded as an active purchase.
        Assert.Equal(count + 5, berries.itemCount);
        Assert.False(SavePurchases.CheckActive("Berries"));

        Program.Execute("call PanelShop.AddGold");
        // AddGold raises gold from 100 to 1100 and crystal eggs from 5 to 105.
        Assert.Equal(new[] { 1100, 105 }, new[] { Balance.golds, Balance.crystalEgg });
    }

    [Fact]
    public void AnAdPricedItemWaitsOutItsCooldownAndASaleGrantsItsExtraItems () {
        OpenShop();
        var berries = MyPlayer.instance.items.GetItemWithName("Berries");
        int count = berries.itemCount;
        Program.Execute("call PanelShopItemSelect.Select 1");
        Program.Execute("call PanelShopItemSelect.Buy");
        Engine.Run(5);
        // After the first buy the cost shows a countdown from 30 minutes, here 29:5x after 5
        // seconds.
        Assert.StartsWith("29:5", Select.textCost.text);
        Program.Execute("call PanelShopItemSelect.Buy");
        Engine.Run(1);
        // Two buys inside the cooldown add only 5 berries in total.
        Assert.Equal(count + 5, berries.itemCount);
        Engine.Run(30 * 60);
        // Once 30 minutes have passed the price is "Free" again, and the next buy brings the total
        // to 10.
        Assert.Equal("Free", Select.textCost.text);
        Program.Execute("call PanelShopItemSelect.Buy");
        Engine.Run(1);
        Assert.Equal(count + 10, berries.itemCount);

        // With sale 2 active, wood costs 20 and adds 5 extra, so 20 gold buys 15 wood.
        SalesChecker.Instance.CurrentSale.ActiveSale = ParseObjects.instance.Sales.Sales[2];
        Balance.golds = 20;
        int wood = MyPlayer.instance.items.GetItemCountByTemplateId("Wood");
        Program.Execute("call PanelShopItemSelect.Select 0");
        Program.Execute("call PanelShopItemSelect.Buy");
        Assert.Equal("Wood x15", Reward.textRewards.text);
        Assert.Equal(wood + 15, MyPlayer.instance.items.GetItemCountByTemplateId("Wood"));
        // The sale changes only the reward: the wood template still gives 10.
        Assert.Equal(10, ParseObjects.instance.shop.GetTemplate("Shop_Wood").items[0].amount);
    }

    [Fact]
    public void RealMoneyTemplatesShowNotWorkingAndSellNothing () {
        var shop = OpenShop();
        Program.Execute("call PanelShop.SetSelectType SPECIAL");
        var slot = Slots()[0];
        // Real-money templates cannot be bought here: the slot says "Not available" and is
        // disabled.
        Assert.Equal("Not available", slot.textCost.text);
        Assert.False(slot.GetComponent<Button>().interactable);
        Program.Execute("call PanelShopSlotTemplate.ClickItem");
        // Even a direct BuyItem on a real-money pack must grant nothing and show no reward.
        shop.BuyItem(ParseObjects.instance.shop.GetTemplate("Gold_5000"), "Shop");
        Engine.Run(1);
        Assert.False(Balance.noAds);
        Assert.Equal(0, Balance.golds);
        Assert.False(Reward.panel.activeSelf);
    }

    [Fact]
    public void TheSpecialOfferPicksTheFreeSapphiresAMissingToolOrFreeGold () {
        var shop = OpenShop();
        // Free sapphires come first; once bought, the offer becomes free gold.
        Assert.Equal(SpectialOfferType.Sapphire, shop.CheckSpecialOffer());
        SavePurchases.AddPurchase(ParseObjects.instance.shop.GetTemplate("Sapphire_Free"));
        Assert.Equal(SpectialOfferType.Gold, shop.CheckSpecialOffer());
        MyPlayer.instance.DeleteItem("Primal_Axe", 1);
        // A missing axe takes priority over free gold.
        Assert.Equal(SpectialOfferType.Axe, shop.CheckSpecialOffer());
        // Clicking the offer opens the item tab in section 1 with the axe selected.
        Program.Execute("call PanelInteraction.SpecialOfferClick");
        Assert.Equal(ShopItemType.ITEM, shop.selectType);
        Assert.Equal(shop.shopItem.backEnable, shop.shopItem.imgSections[1].sprite);
        Assert.Equal("Primal axe", Select.textName.text);
        MyPlayer.instance.DeleteItem("Primal_Pickaxe", 1);
        MyPlayer.instance.AddItem(new[] { new ShopTemplateActionsItems("Primal_Axe") }, "test", false);
        // A missing pickaxe is offered once the axe is back.
        Assert.Equal(SpectialOfferType.PickAxe, shop.CheckSpecialOffer());
        MyPlayer.instance.AddItem(new[] { new ShopTemplateActionsItems("Primal_Pickaxe") }, "test", false);
        SavePurchases.AddPurchase(ParseObjects.instance.shop.GetTemplate("Gold_Free"));
        // With both tools held and both free packs bought, nothing is offered.
        Assert.Equal(SpectialOfferType.None, shop.CheckSpecialOffer());
    }

    [Fact]
    public void SalesRunTheirTimeThenPauseAndPriceTheShop () {
        string folder = Game.NewGame();
        var checker = SalesChecker.Instance;
        Assert.Equal("#SaleBank", checker.CurrentSale.ActiveSale.Name);
        Assert.Equal("Bank bonus", SceneOption.instance.panelShop.SalesAddon.textName.text);
        // The first sale is the bank bonus, shown in the shop's sale banner and saved to
        // currentSales.json.
        Assert.True(File.Exists(folder + "/data/currentSales.json"));

        var sales = ParseObjects.instance.Sales.Sales;
        var axe = ParseObjects.instance.shop.GetTemplate("Shop_Primal_Axe");
        var wood = ParseObjects.instance.shop.GetTemplate("Shop_Wood");
        int cost, extra;
        checker.CurrentSale.ActiveSale = sales[1];
        checker.GetCurrentCostAmount(axe, out cost, out extra);
        // Sale 1 prices the axe at 50 with no extra; wood stays at 20.
        Assert.Equal(new[] { 50, 0 }, new[] { cost, extra });
        checker.GetCurrentCostAmount(wood, out cost, out extra);
        Assert.Equal(new[] { 20, 0 }, new[] { cost, extra });
        checker.CurrentSale.ActiveSale = sales[2];
        checker.GetCurrentCostAmount(wood, out cost, out extra);
        // Sale 2 keeps wood at 20 but adds 5 extra.
        Assert.Equal(new[] { 20, 5 }, new[] { cost, extra });

        // Run out: the sale ends, the banner goes, and the next waits out the down time.
        sales[2].StartTime = DateTime.UtcNow.AddHours(-25);
        // Started 25 hours ago, sale 2 has run out, so Init ends it and hides the banner.
        checker.Init();
        Assert.Null(checker.CurrentSale.ActiveSale);
        Assert.False(SceneOption.instance.panelShop.SalesAddon.gameObject.activeSelf);
        checker.CurrentSale.CurrentDownTimeStart = DateTime.UtcNow.AddHours(-23);
        // Down time that began 23 hours ago is not over yet, so no sale starts.
        checker.Init();
        Assert.Null(checker.CurrentSale.ActiveSale);
        checker.CurrentSale.CurrentDownTimeStart = DateTime.UtcNow.AddHours(-25);
        // After 25 hours of down time Init starts the bank sale again and shows its banner.
        checker.Init();
        Assert.Equal("#SaleBank", checker.CurrentSale.ActiveSale.Name);
        Assert.True(SceneOption.instance.panelShop.SalesAddon.gameObject.activeSelf);
    }

    [Fact]
    public void OffersComeFromTheCatalogueShowInThePanelAndCardsPayEachIntervalOnce () {
        string folder = Game.NewGame();
        // A new game saves the offer catalogue, with the gold card in it, as version 1.
        Assert.Contains("\"gold_card\"", File.ReadAllText(folder + "/data/currentOffers.json"));
        Assert.Equal(1, ParseObjects.instance.CurrentUserOffers.Version);
        Program.Execute("call NoAdsOffer.BtnNoAdsClick");
        Engine.Run(0.2f);
        var panel = SceneOffer.Instance.PanelOffer;
        Assert.True(panel.gameObject.activeInHierarchy);
        // The no-ads offer opens with its text, and its real-money price shows as "Not available".
        Assert.Equal("No ads and 50 sapphires", panel.textOffer.text);
        Assert.Equal("Not available", panel.textCost.text);
        var boxes = panel.Scroll.OfferBoxesList;
        Assert.Equal(new[] { "noads", "gold_card" }, boxes.Select(b => b.Name));
        // The first box, no ads, starts selected with a contour.
        Assert.True(boxes[0].ContourImage.gameObject.activeSelf);
        ((IPointerClickHandler)boxes[1].GetComponent<UniRx.Triggers.ObservablePointerClickTrigger>()).OnPointerClick(null);
        Assert.Equal("Gold x300", panel.textRewards.text);
        Assert.False(boxes[1].IndicatorGameObject.enabled);
        Assert.False(boxes[0].ContourImage.gameObject.activeSelf);
        Program.Execute("call PanelOfferBuy.Close");
        Assert.True(SceneController.instance.gameObject.activeSelf);

        var card = OfferChecker.Instance.GetOffer("gold_card");
        // Interval 0 of the card pays 300 gold once; a repeat claim and interval 7 pay nothing
        // here.
        OfferChecker.Instance.CheckCard(card, 0, out var items, out var money, out var pets);
        Assert.Equal(300, money.Single().amount);
        OfferChecker.Instance.CheckCard(card, 0, out items, out money, out pets);
        Assert.Empty(money);
        OfferChecker.Instance.CheckCard(card, 7, out items, out money, out pets);
        Assert.Empty(money);
        // After a fresh run from the same folder, the claimed interval 0 and both looked-at offers
        // were saved.
        Game.NewRun(folder);
        Application.persistentDataPath = folder;
        Assert.Equal(new[] { 0 }, OfferChecker.Instance.GetOffer("gold_card").Card.ClaimedIntervals);
        Assert.Equal(2, ParseObjects.instance.CurrentUserOffers.LookedOffers.Length);

        // A newer catalogue whose offer has no ad period or times still updates the stored offer.
        var noads = OfferChecker.Instance.GetOffer("noads");
        // The stored offer gets empty ad and time settings and a cost of 1, and version 0 marks it
        // as older than the catalogue.
        noads.AdsProperty = new AdsProperty();
        noads.TimeParams = new OfferTimeParams();
        noads.Cost = 1;
        ParseObjects.instance.CurrentUserOffers.Version = 0;
        OfferChecker.Instance.UpdateOffers();
        // UpdateOffers brings back the catalogue's 2.99 cost and version 1.
        Assert.Equal(2.99f, noads.Cost);
        Assert.Equal(1, ParseObjects.instance.CurrentUserOffers.Version);
    }

    [Fact]
    public void TheMenuOfferWaitsForAPriceAndTheAdCountdownRunsOnlyWithAds () {
        Game.Boot();
        Program.Execute("call PanelMenu.ChoosePixelType");
        // The menu offer shows "Loading..." until a price arrives.
        Assert.Equal("Loading...", Game.Field<Text>(Object.FindObjectOfType<MenuOffer>(), "OfferCost").text);
        var noAds = Object.FindObjectOfType<NoAdsOffer>();
        // Frames are stepped, up to 1000, until the no-ads panel appears.
        for (int i = 0; i < 1000 && !noAds.panel.activeSelf; i++) Engine.Frame();
        Assert.Equal("Ad starts in 9", noAds.textTimer.text);
        // The countdown starts at 9; after 9.1 s the panel hides and an interstitial is shown.
        Engine.Run(9.1f);
        Assert.False(noAds.panel.activeSelf);
        Assert.Contains("Interstitial: No Ads Offer", Game.Output.ToString());
        // Once no-ads is bought, ending a purchase and waiting 20 s does not show the panel again.
        Balance.noAds = true;
        WorldEvents.BuyItemEnd();
        Engine.Run(20);
        Assert.False(noAds.panel.activeSelf);
    }

    [Fact]
    public void EssenceBonusesCountTheirGoodForTheirSourceOnly () {
        Game.Boot();
        var gold = new[] { new ShopTemplateActionsMoney("Gold", Currency.GOLD, 2500) };
        var bonus = EssencesBonusManager.Instance.CheckForBonus(null, gold, null, EssenceSourceEnum.shop);
        // 2500 gold bought in the shop yields 2 crystal eggs, one for each full 1000; the money
        // entry comes back as the same object, and no pet is added.
        Assert.Equal(2, bonus.items.Single(i => i.name == "Crystall_egg").amount);
        Assert.Same(gold[0], bonus.money.Single());
        Assert.Empty(bonus.pet);
        // The same gold from offers earns no bonus, and 999 gold from the shop is too little for
        // one egg.
        Assert.Empty(EssencesBonusManager.Instance.CheckForBonus(null, gold, null, EssenceSourceEnum.offers).items);
        gold[0].amount = 999;
        Assert.Empty(EssencesBonusManager.Instance.CheckForBonus(null, gold, null, EssenceSourceEnum.shop).items);
    }
}
