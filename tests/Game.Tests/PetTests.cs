/*
 * Covers taming, summoning, reviving, riding and saving pets. Each fact starts a game and presses
 * the pet panels through console commands or direct calls. The shortcut properties read the live
 * pet list, its card, the player, the island's tame manager and the ride panel each time they are
 * used, so they follow objects rebuilt by a new game or a restart. Summon gives the chosen slot's
 * tame items, tames the pet and calls it. Restart quits and continues the saved game from the same
 * folder, so a fact can check what survives on disk.
 */
using System.IO;
using System.Linq;
using Survival.Interface.Game.Pet;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using Object = UnityEngine.Object;

public class PetTests {
    private static PanelPet Pets => SceneOption.instance.panelPet;
    private static PanelPetTame Card => Pets.panelPetTame;
    private static MyPlayer Player => MyPlayer.instance;
    private static TameManager Tame => SceneIsland.instance.tameManager;
    private static PanelInteractionRide Ride => SceneController.instance.panelInteractionRide;

    private static PanelPetTemplate Entry (int id) {
        // Takes the children of the list's content by index, matching the slot numbers passed to
        // SelectSlot in Summon.
        return Pets.content.GetChild(id).GetComponent<PanelPetTemplate>();
    }

    private static string Text (object panel, string field) {
        // Reads a named UI Text field off any panel object, looked up by its name through
        // Game.Field.
        return Game.Field<Text>(panel, field).text;
    }

    private static void Give (string item, int amount) {
        Player.AddItem(new[] { new ShopTemplateActionsItems(item) { amount = amount } }, "test", false);
    }

    // Quits, starts the program again and continues the saved game.
    private static void Restart (string folder) {
        // Booting the same folder keeps the saved files. The 5 s run lets the continued game load
        // before assertions.
        Engine.Quit();
        Game.Boot(folder);
        Program.Execute("call PanelMenu.ChooseNormalType");
        Program.Execute("call PanelMenu.StartGame false");
        Engine.Run(5);
    }

    // A new game with the pet of that slot tamed (with its own items) and called.
    private static void Summon (int slot) {
        Game.NewGame();
        Pets.SelectSlot(slot);
        var tame = Entry(slot).npc.tame;
        // The pet's own tame cost is added on top of the bag, so buying spends exactly what was
        // given.
        Give(tame.item, tame.count);
        Program.Execute("call PanelPetTame.BtnBuyClick");
        Program.Execute("call PanelPetTame.BtnSelectPet");
        Engine.Run(1);
    }

    [Fact]
    public void TheListHasAnEntryPerCreatureAndTheCardShowsItsStatsCostAndButtons () {
        Game.NewGame();
        // The first click opens the lion's card. The bag holds 5 berries against a cost of 3, so
        // the card reads 5/3 and offers Tame. The raptor needs 5 of an item held 0 times, so it
        // offers Get.
        Program.Execute("call PanelPetTemplate.Click");
        Assert.Equal(new[] { "Lion", "Raptor", "Pteranodon" }, Enumerable.Range(0, 3).Select(i => Entry(i).npc.name));
        Assert.Same(Entry(0).spNotTame, Entry(0).imgStatus.sprite);
        Assert.Equal(new[] { "Lion", "300", "20" }, new[] { "txtName", "txtHP", "txtDamage" }.Select(f => Text(Card, f)));
        var buy = Card.panelPetTameBuy;
        Assert.Equal("5/3", buy.textCount.text);
        Assert.Equal("Tame", buy.textStatus.text);
        Assert.Equal("Berries", buy.iconItem.sprite.name);
        Assert.True(Card.panelBuy.activeSelf);
        Assert.False(Card.btnSelectPet.activeSelf || Card.btnUnSelectPet.activeSelf || Card.ResPanel.gameObject.activeSelf);
        Pets.SelectSlot(1);
        Assert.Equal("0/5", buy.textCount.text);
        Assert.Equal("Get", buy.textStatus.text);
        // ShowInfo replaces the card window with the description panel.
        Program.Execute("call PanelPetTame.ShowInfo");
        Assert.False(Card.panelPetWindow.activeSelf);
        Assert.Equal("A fast hunter.", Card.panelPetInfo.txtDescription.text);
        Assert.Equal("Raptor", Card.panelPetInfo.txtName.text);
    }

    [Fact]
    public void TamingSpendsTheItemsAndTamesAtFullHp () {
        Game.NewGame();
        Program.Execute("call PanelPetTemplate.Click");
        // Taming the lion spends 3 of the 5 berries and records it at its full 300 HP. The card
        // then offers Select, and the entry shows the alive icon.
        Program.Execute("call PanelPetTame.BtnBuyClick");
        Assert.Equal(2, Player.items.GetItemCountByTemplateId("Berries"));
        Assert.Equal(300, Player.petCollection.GetHP("Lion"));
        Assert.Equal("300/300", Text(Card, "txtHP"));
        Assert.False(Card.panelBuy.activeSelf);
        Assert.True(Card.btnSelectPet.activeSelf);
        Assert.Same(Entry(0).spAlive, Entry(0).imgStatus.sprite);
    }

    [Fact]
    public void WithTooFewItemsTheTakeSaysWhereToGetThemAndNothingIsSpent () {
        Game.NewGame();
        // Each shortfall leads somewhere else: the raptor opens the roulette, and the flyer shows
        // where its egg is found. The lion, with 2 of its 3 berries, opens the options screen on
        // the special shop tab. Nothing is spent and no pet is added.
        var roulette = SceneRoulette.instance.panelRoulette.gameObject;
        roulette.SetActive(false);
        Pets.SelectSlot(1);
        Program.Execute("call PanelPetTame.BtnBuyClick");
        Assert.True(roulette.activeSelf);
        Pets.SelectSlot(2);
        Program.Execute("call PanelPetTame.BtnBuyClick");
        Assert.True(Card.panelPetInfoPlace.gameObject.activeSelf);
        Assert.Equal("Crystall_egg", Card.panelPetInfoPlace.iconItem.sprite.name);
        Player.DeleteItem("Berries", 3);
        Pets.SelectSlot(0);
        Program.Execute("call PanelPetTame.BtnBuyClick");
        Assert.True(SceneOption.instance.panelOption.gameObject.activeSelf);
        Assert.Equal(ShopItemType.SPECIAL, SceneOption.instance.panelShop.selectType);
        Assert.Equal(2, Player.items.GetItemCountByTemplateId("Berries"));
        Assert.Empty(Player.petCollection.pets);
    }

    [Fact]
    public void ADeadPetRevivesWithItemsOrByTheRewardedVideo () {
        Summon(0);
        // The dead lion's revive costs 100 berries. Holding 5 shows 5/100 and Get, and 95 more
        // turn it into Revive. Reviving spends all 100, restores 300 HP and removes the pet's
        // timer.
        Player.pet.AddHP(-1000);
        Pets.UpdateChild();
        Assert.Same(Entry(0).spDie, Entry(0).imgStatus.sprite);
        Assert.True(Card.ResPanel.gameObject.activeSelf && Card.WatchAdsToalive.activeSelf);
        Assert.Equal("5/100", Card.panelPetTameBuy.textCount.text);
        Assert.Equal("Get", Card.panelPetTameBuy.textStatus.text);
        Give("Berries", 95);
        Pets.UpdateChild();
        Assert.Equal("Revive", Card.panelPetTameBuy.textStatus.text);
        Program.Execute("call PanelPetTame.BtnBuyClick");
        Assert.Equal(0, Player.items.GetItemCountByTemplateId("Berries"));
        Assert.Equal(300, Player.pet.HP);
        Assert.Empty(PetTimerChecker.instance.Timers.Timers[0]);
        Assert.False(Card.ResPanel.gameObject.activeSelf);

        Player.pet.AddHP(-1000);
        Pets.UpdateChild();
        // The video route also revives the pet to 300 and clears the timer.
        Program.Execute("call PanelPetTame.WatchAdsToAlivepet");
        Assert.Equal(300, Player.petCollection.GetHP("Lion"));
        Assert.Empty(PetTimerChecker.instance.Timers.Timers[0]);
    }

    [Fact]
    public void SummonSpawnsThePetAndDismissUnsaddlesAndRemovesIt () {
        Summon(0);
        // The lion is pet id 1007. Calling it spawns it in the scene and shows the dino button.
        Assert.Equal(1007, Player.pet.id);
        Assert.NotNull(Tame.Pet);
        Assert.True(SceneController.instance.DinoButtonTransform.activeSelf);
        Assert.True(Card.btnUnSelectPet.activeSelf);
        Program.Execute("call PanelInteractionTame.BtnSaddleClick");
        // Dismissing a saddled pet clears its init and riding flags, hides the ride panel and
        // removes the pet.
        Program.Execute("call PanelPetTame.BtnDeselectPet");
        Assert.False(Player.pet.IsInit || Player.pet.isRiding);
        Assert.False(Ride.gameObject.activeSelf);
        Assert.Null(Tame.Pet);
        Assert.False(SceneController.instance.DinoButtonTransform.activeSelf);
        Assert.True(Card.btnSelectPet.activeSelf);

        // Removed by the game itself (a hard death), the ridden pet still unsaddles its rider.
        Program.Execute("call PanelPetTame.BtnSelectPet");
        Program.Execute("call PanelInteractionTame.BtnSaddleClick");
        Player.pet.PetRemove();
        Assert.False(Ride.gameObject.activeSelf);
        Assert.True(SceneController.instance.panelInteractionTame.BtnSwithAction.activeSelf);

        // Called in build mode (its buttons hidden), the pet is still taken away when dismissed.
        SceneController.instance.panelInteraction.joystick.SwithActionBtn();
        Program.Execute("call PanelPetTame.BtnSelectPet");
        Assert.False(SceneController.instance.DinoButtonTransform.activeSelf);
        Program.Execute("call PanelPetTame.BtnDeselectPet");
        Assert.Null(Tame.Pet);
    }

    [Fact]
    public void TheThirdSlotWaitsForAnAdAndTheOthersKeepTheirButtons () {
        Game.NewGame();
        // Slot 2's card hides Select behind the ad button until the ad is watched. The result is
        // stored in PlayerPrefs, so the slot stays open on later clicks.
        Entry(2).Click();
        Assert.False(Card.selectButton.activeSelf);
        Assert.True(Card.WyWatchAdsToUnlock.activeSelf);
        Entry(0).Click();
        Assert.True(Card.selectButton.activeSelf);
        Assert.False(Card.WyWatchAdsToUnlock.activeSelf);
        Entry(2).Click();
        Program.Execute("call PanelPetTame.WatchAdsTounlockPet");
        Assert.Equal(1, PlayerPrefs.GetInt("IsWatchPetADs", 0));
        Assert.True(Card.selectButton.activeSelf);
        Entry(2).Click();
        Assert.True(Card.selectButton.activeSelf);
    }

    [Fact]
    public void ADeadPetsTimerHoldsItsHpSurvivesARestartAndRevivesIt () {
        Summon(0);
        string folder = Application.persistentDataPath;
        // Death starts a one-minute timer. HP set during the timer reads 0 again by 31 s, when the
        // display shows 29 s left.
        Player.pet.AddHP(-1000);
        Pets.UpdateChild();
        Assert.Equal("00:01:00", Text(Card.ResPanel, "txtTime"));
        Player.petCollection.SetHP("Lion", 50);
        Engine.Run(31);
        Assert.Equal(0, Player.petCollection.GetHP("Lion"));
        Assert.Equal("00:00:29", Text(Card.ResPanel, "txtTime"));
        Restart(folder);
        // The timer record comes back by the pet's name and keeps the lion dead.
        Assert.Equal("Lion", PetTimerChecker.instance.Timers.Timers[0].Single().DinoName);
        Assert.True(Player.petCollection.isDie("Lion"));
        Program.Execute("call PanelPetTemplate.Click");
        Assert.True(Card.ResPanel.gameObject.activeSelf);
        // The game clock of this process restarts at the first run's start.
        Engine.Run(75);
        // After 75 s, more than the whole minute, the pet is back at 300 HP, the timer list is
        // empty and the revive panel is hidden.
        Assert.Equal(300, Player.petCollection.GetHP("Lion"));
        Assert.Empty(PetTimerChecker.instance.Timers.Timers[0]);
        Assert.Equal("300/300", Text(Card, "txtHP"));
        Assert.False(Card.ResPanel.gameObject.activeSelf);
    }

    [Fact]
    public void RidingSaddlesAutoTargetsAttacksSwitchesBehaviourAndFeeds () {
        Summon(0);
        // The rate-us flag is cleared first, so the fact can see the saddle set it.
        PanelRateUs.RateUsDinoSaddle = false;
        Program.Execute("call PanelInteractionTame.BtnSaddleClick");
        Assert.True(Player.pet.isRiding && Ride.gameObject.activeSelf && PanelRateUs.RateUsDinoSaddle);
        // The rider sits 1 m above the pet. Within 0.5 s auto-targeting has picked a target, shown
        // by the attack sprite.
        Assert.Equal(Tame.Pet.transform.position + Vector3.up, UserControlPerson.instance.position);
        Engine.Run(0.5f);
        Assert.Same(Ride.spSwordAttack, Ride.btnAction.GetComponent<Image>().sprite);

        // The action button attacks Animal2 and makes the pet busy. The cooldown fill starts at 1
        // and is back at 0, with the pet free, after 1.2 s.
        Program.Execute("call PanelInteractionRide.BtnActionClick");
        Assert.Equal("Animal2", Tame.petController.TargetObject.name);
        Assert.True(Tame.petController.isBusy);
        Assert.Equal(1f, Ride.imgActionCD.fillAmount);
        Engine.Run(1.2f);
        Assert.False(Tame.petController.isBusy);
        Assert.Equal(0f, Ride.imgActionCD.fillAmount);

        // Despawning animal 2 drops the target, so the button falls back to the plain sword.
        Events.instance.Raise(new EventAnimalDespawn(2));
        Engine.Run(0.5f);
        Assert.Same(Ride.spSword, Ride.btnAction.GetComponent<Image>().sprite);

        var tame = SceneController.instance.panelInteractionTame;
        // One switch turns the pet AGGRESSIVE, with a matching icon and sound clip; two more
        // switches reach GUARD.
        Program.Execute("call PanelInteractionTame.BtnSwithPetTypeClick");
        Assert.Equal(PlayerPetType.AGGRESSIVE, Player.pet.type);
        Assert.Equal("AGGRESSIVE", tame.btnSwichPetType.GetComponent<Image>().sprite.name);
        var sound = Object.FindObjectOfType<PlayerSound>().switchPetType;
        Assert.Equal("pet_AGGRESSIVE", sound.audio.clip.name);
        tame.BtnSwithPetTypeClick();
        tame.BtnSwithPetTypeClick();
        Assert.Equal(PlayerPetType.GUARD, Player.pet.type);

        // Losing 100 of 300 HP enables the nurse button. Feeding eats one of the 5 berries and
        // adds 10 HP, giving 210 HP and 4 berries.
        Player.pet.AddHP(-100);
        Engine.Run(0.6f);
        Assert.True(tame.btnNursePet.interactable);
        Program.Execute("call PanelInteractionTame.AddPetHPButton");
        Assert.Equal(210, Player.pet.HP);
        Assert.Equal(4, Player.items.GetItemCountByTemplateId("Berries"));

        Program.Execute("call PanelInteractionTame.BtnUnSaddleClick");
        Assert.False(Player.pet.isRiding || Ride.gameObject.activeSelf);
        // A pet with no tame data can't be saddled, and the check says so.
        Player.pet.template.tame = null;
        Engine.Run(0.6f);
        Assert.False(tame.btnSaddle.interactable);
    }

    [Fact]
    public void ATapPicksATargetInRangeAndAFlyerClimbsWithTheAxis () {
        Game.NewGame();
        // With auto-target off, no target is picked until a tap. The output buffer is cleared here
        // so that logged exceptions can be checked at the end.
        MyGameManager.autoTarget = false;
        Game.Output.GetStringBuilder().Clear();
        Give("Crystall_egg", 2);
        Pets.SelectSlot(2);
        Program.Execute("call PanelPetTame.BtnBuyClick");
        Program.Execute("call PanelPetTame.BtnSelectPet");
        Program.Execute("call PanelInteractionTame.BtnSaddleClick");
        Engine.Run(0.5f);
        Assert.NotSame(Ride.spSwordAttack, Ride.btnAction.GetComponent<Image>().sprite);
        // A tap at the screen centre selects a target, and a tap at a corner starts no attack. A
        // second centre tap on the selected target attacks it.
        Program.Execute("call PanelOnPointerEvent.OnPointerDown 960,540");
        Assert.Same(Ride.spSwordAttack, Ride.btnAction.GetComponent<Image>().sprite);
        Program.Execute("call PanelOnPointerEvent.OnPointerDown 0,0");
        Assert.False(Tame.petController.isBusy);
        Program.Execute("call PanelOnPointerEvent.OnPointerDown 960,540");
        Assert.True(Tame.petController.isBusy);

        Assert.True(Ride.btnMoveUp.activeSelf);
        Assert.False(Ride.btnMoveDown.activeSelf);
        // Holding up drives the flying axis to 1, and releasing sets it back to 0. After 1 s the
        // flyer is above 5 m, the down button appears and unsaddling is disabled in the air.
        Program.Execute("call PanelInteractionRide.BtnMoveUpPointerDown");
        Assert.Equal(1f, CrossPlatformInputManager.GetAxis(PanelInteractionRide.FLYING_AXIS_NAME));
        Engine.Run(1);
        Program.Execute("call PanelInteractionRide.BtnMovePointerUp");
        Assert.Equal(0f, CrossPlatformInputManager.GetAxis(PanelInteractionRide.FLYING_AXIS_NAME));
        Assert.True(Tame.Pet.transform.position.y > 5);
        Assert.True(Ride.btnMoveDown.activeSelf);
        Assert.False(Ride.btnUnSaddle.interactable);
        Assert.Equal(Tame.Pet.transform.position + Vector3.up, UserControlPerson.instance.position);

        // Out of the pet's range, the selection goes.
        UserControlPerson.instance.position = Vector3.zero;
        Tame.Pet.transform.position = new Vector3(0, 0, 40);
        Engine.Run(0.2f);
        Assert.Same(Ride.spSword, Ride.btnAction.GetComponent<Image>().sprite);
        Assert.DoesNotContain("[Exception]", Game.Output.ToString());
    }

    [Fact]
    public void TheAnimalIndicatorShowsMoreTheNearerThePlayerIs () {
        Game.NewGame();
        var indicators = Object.FindObjectOfType<PanelAnimalIndicators>();
        var animal = indicators.GetComponentInParent<AnimalObject>();
        // Close by, the indicator shows HP, aggressive mode and the roaming state. Setting hp to
        // 150 halves the fill, so this animal's maximum is 300.
        Engine.Run(0.5f);
        Assert.True(indicators.HpImage.transform.parent.gameObject.activeSelf);
        Assert.Same(indicators.IconModeAgressive, indicators.ModeImage.sprite);
        Assert.Same(indicators.IconStateRoam, indicators.StateImage.sprite);
        Assert.Equal(1f, indicators.HpImage.fillAmount);
        Player.animals.GetAnimal(2, 1007).hp = 150;
        Engine.Run(0.5f);
        Assert.Equal(0.5f, indicators.HpImage.fillAmount, 2);

        var player = UserControlPerson.instance;
        // At 15 m the HP bar is hidden but the state icon stays. At 30 m the indicator is scaled
        // above 1.5, and at 40 m it is hidden.
        player.position = animal.transform.position + new Vector3(0, 0, 15);
        Engine.Run(0.3f);
        Assert.False(indicators.HpImage.transform.parent.gameObject.activeSelf);
        Assert.True(indicators.StateImage.gameObject.activeSelf);
        player.position = animal.transform.position + new Vector3(0, 0, 30);
        Engine.Run(0.3f);
        Assert.True(indicators.gameObject.activeSelf);
        Assert.True(indicators.transform.localScale.x > 1.5f);
        player.position = animal.transform.position + new Vector3(0, 0, 40);
        Engine.Run(0.3f);
        Assert.False(indicators.gameObject.activeSelf);
    }

    [Fact]
    public void ThePetsBarShowsWhenItIsCalledAndAfterARestartWithItOut () {
        Summon(0);
        Assert.True(SlidersController.Instance.petHPPad.activeSelf);
        Restart(Application.persistentDataPath);
        Assert.True(SlidersController.Instance.petHPPad.activeSelf);
    }

    [Fact]
    public void TamedPetsTheirHpAndTheRiddenPetComeBackAfterARestart () {
        Summon(0);
        string folder = Application.persistentDataPath;
        // 300 - 150 leaves 150 HP. After the restart the HP, colour, called pet and saddle all
        // come back, and pets_data.json exists in the data folder.
        Player.pet.AddHP(-150);
        Program.Execute("call PanelInteractionTame.BtnSaddleClick");
        Restart(folder);
        Assert.Equal(150, Player.petCollection.GetHP("Lion"));
        Assert.Equal(new[] { NPCColorEnum.NORMAL }, Player.petCollection.pets["Lion"].colors);
        Assert.Equal(1007, Player.pet.id);
        Assert.Equal(150, Player.pet.HP);
        Assert.NotNull(Tame.Pet);
        Assert.True(Player.pet.isRiding && Ride.gameObject.activeSelf);
        Assert.True(File.Exists(Path.Combine(folder, "data", "pets_data.json")));
    }
}
