/*
 * Covers the player's bag, equipment, food, death loot, map and controls. Each fact starts a new
 * game and drives the live panels and the player object, either directly or through console
 * commands. Helpers wrap repeated steps: Add puts items into the bag through the shop-item path,
 * Stat reads a player stat, OpenInventory shows the options screen on its first tab, and Rows
 * lists the slide-up notification rows in on-screen order. Engine.Run advances the game clock so
 * timed effects can be observed, such as row expiry, hold delays, cooldowns and regeneration.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Interface.Game;
using Survival.Interface.Game.NewItem;
using Survival.Interface.Game.Player;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using Object = UnityEngine.Object;

public class InventoryTests {
    private static MyPlayer player => MyPlayer.instance;

    private static void Add (string name, int amount) {
        // Wraps the named item and amount into the one-entry array that AddItem takes. The other
        // two arguments are passed through unchanged in every call.
        player.AddItem(new[] { new ShopTemplateActionsItems(name) { amount = amount } }, "test", true);
    }

    private static float Stat (StatEnum stat) {
        return player.stats.GetStatValue(stat);
    }

    // The inventory button: the options screen on its first page.
    private static void OpenInventory () {
        SceneOption.instance.panelOption.gameObject.SetActive(true);
        SceneOption.instance.panelOption.ChangeToggle(0);
    }

    // The rows sliding up, newest first.
    private static List<PanelNewItemSlotTemplate> Rows () {
        // Inactive children are skipped, so only the rows currently shown are returned. Child
        // order gives the on-screen order.
        var column = Object.FindObjectOfType<PanelNewItem>();
        return Enumerable.Range(0, column.transform.childCount).Select(i => column.transform.GetChild(i))
            .Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<PanelNewItemSlotTemplate>()).ToList();
    }

    [Fact]
    public void ItemsStackWithinTheBagAndEachChangeSlidesUpARow () {
        Game.NewGame();
        // The game starts with 5 berries and a stack holds 50. Adding 60 puts 45 into the first
        // stack and opens a second stack of 15. Each change gets its own row, newest first, so the
        // rows read 15 then 45.
        Add("Berries", 60);
        Assert.Equal(new[] { 50, 15 }, player.items.Items.Where(i => i.itemName == "Berries").Select(i => i.itemCount));
        Assert.Equal(new[] { "15", "45" }, Rows().Select(r => r.txtCount.text));
        // Capping the bag at the current stack count leaves no empty slot, so only room in
        // existing stacks counts. That room is 100 - 65 = 35, so 35 berries fit, 36 do not, and
        // any meat would need a new slot.
        player.bag.size = player.items.Items.Count;
        Assert.True(player.CheckAddItem("Berries", 35));
        Assert.False(player.CheckAddItem("Berries", 36));
        Assert.False(player.CheckAddItem("Meat", 1));
        // Rows expire within three seconds.
        Engine.Run(3);
        Assert.Empty(Rows());
        // Removing 55 of 65 takes the whole stack of 50 and 5 from the 15, leaving 10. The older
        // row marks the removed stack with its delete icon and no count; the newest row shows -5.
        player.DeleteItem("Berries", 55);
        Assert.Equal(10, player.items.GetItemCountByTemplateId("Berries"));
        var rows = Rows();
        Assert.Equal("-5", rows[0].txtCount.text);
        Assert.True(rows[1].imgDelete.activeSelf);
        Assert.False(rows[1].txtCount.gameObject.activeSelf);
        Engine.Run(3);
        Assert.Empty(Rows());
        // Once the rows expire, the panel's counter of rows on show is back to 0.
        Assert.Equal(0, Object.FindObjectOfType<PanelNewItem>().showingItem);
    }

    [Fact]
    public void EquipmentPanelShowsTheStatsAndEquipsWhatASlotsListPicks () {
        Game.NewGame();
        OpenInventory();
        var panel = Object.FindObjectOfType<PanelPlayer>();
        Assert.Equal("Health", panel.textInfoName[0].text);
        Assert.Equal(" 100 / 100", panel.textInfoCount[0].text);
        Assert.Equal(" 1", panel.textInfoCount[2].text);
        // Slot 0 is the right arm. Turning its toggle on and clicking opens the list of items it
        // can take, with the empty entry selected because nothing is held there yet.
        var right = panel.EquipSlot[0];
        right._thisToogle.isOn = true;
        right.BtnClick();
        Assert.True(panel.panelList.activeSelf);
        var cells = panel.content.GetComponentsInChildren<PanelPlayerSlotTemplate>();
        Assert.Equal(new[] { "Primal_Axe", "Primal_Pickaxe" }, cells.Select(c => c.GetItem().itemName));
        Assert.True(panel.emptySlot._thisToogle.isOn);
        // Clicking every cell in order equips each one in turn. The last one, the pickaxe, ends up
        // held, and the axe is released.
        foreach (var cell in cells) {
            cell._thisToogle.isOn = true;
            cell.BtnClick();
        }
        Assert.Equal("Primal_Pickaxe", player.items.GetItemInSlot(EquipedSlot.RightArm).itemName);
        Assert.False(cells[0].GetItem().isEquipped);
        // Attack is 8 with the pickaxe and 1 with an empty hand. The slot shows the pickaxe icon
        // and full durability.
        Assert.Equal(8, Stat(StatEnum.ATTACK));
        Assert.Equal("Primal_Pickaxe", right.imgIcon.sprite.name);
        Assert.Equal(1f, right.imgDurability.fillAmount);
        // The empty entry unequips the hand, which brings attack back to 1 and hides the icon.
        panel.emptySlot.BtnClick();
        Assert.Null(player.items.GetItemInSlot(EquipedSlot.RightArm));
        Assert.Equal(1, Stat(StatEnum.ATTACK));
        Assert.False(right.imgIcon.gameObject.activeSelf);
        // An entry whose item is unknown to the catalogue shows nothing.
        right.SetTemplate(cells[0].GetItem());
        right.SetTemplate(new SavePlayerItems { itemTemplateId = 999 });
        Assert.False(right.imgIcon.gameObject.activeSelf);
    }

    [Fact]
    public void TheBowFromItsEntryOfTheRightArmListIsEquippedByCommand () {
        Game.NewGame();
        // The bow adds a third item to the right-arm list. Here the list is driven by console
        // commands that name components by type and index.
        Add("Primal_Bow", 1);
        OpenInventory();
        Program.Execute("set PanelPlayerEquipSlotTemplate._thisToogle true");
        Program.Execute("call PanelPlayerEquipSlotTemplate.BtnClick");
        // After the empty entry, the axe and the pickaxe.
        Program.Execute("set PanelPlayerSlotTemplate#4._thisToogle true");
        Assert.Equal("ok", Program.Execute("call PanelPlayerSlotTemplate#4.BtnClick"));
        Assert.True(player.items.GetItemWithName("Primal_Bow").isEquipped);
        // With the bow held, attack is 6.
        Assert.Equal(6, Stat(StatEnum.ATTACK));
    }

    [Fact]
    public void ATwoHandedItemTakesBothHandsAndIsShownInEach () {
        Game.NewGame();
        Add("Primal_Bow", 1);
        var axe = player.items.GetItemWithName("Primal_Axe");
        var bow = player.items.GetItemWithName("Primal_Bow");
        // Equipping the bow after the axe releases the axe, and the left-arm slot (index 1) also
        // shows the bow.
        player.EquipItem(axe);
        player.EquipItem(bow);
        Assert.False(axe.isEquipped);
        OpenInventory();
        var slots = Object.FindObjectOfType<PanelPlayer>().EquipSlot;
        Assert.Equal("Primal_Bow", slots[1].imgIcon.sprite.name);
        // Either hand can clear the bow: equipping the axe unequips it, and so does emptying only
        // the left arm. Attack then falls back to 1.
        player.EquipItem(axe);
        Assert.False(bow.isEquipped);
        player.EquipItem(bow);
        player.UnEquipItem(EquipedSlot.LeftArm);
        Assert.False(bow.isEquipped);
        Assert.Equal(1, Stat(StatEnum.ATTACK));
    }

    [Fact]
    public void RefillButtonsUseAnItemWithTheStatElseOfferTheVideo () {
        Game.NewGame();
        var sliders = Object.FindObjectOfType<SlidersController>();
        // HP 100 - 60 = 40 gives a 0.4 bar. The refill button eats a meat, which adds 5 HP (to 45)
        // and brings food back to 100, and the bar follows to 0.45.
        Add("Meat", 2);
        player.AddHP("test", -60, false);
        player.AddFood(-10);
        Assert.Equal(0.4f, sliders.HPBar.fillAmount, 3);
        Assert.True(sliders.HPAddButton.activeSelf);
        sliders.AddHPButton();
        Assert.Equal(45, Stat(StatEnum.HP));
        Assert.Equal(100, Stat(StatEnum.FOOD));
        Assert.Equal(1, player.items.GetItemCountByTemplateId("Meat"));
        Assert.Equal(0.45f, sliders.HPBar.fillAmount, 3);
        // With no item that restores HP, the button opens the video panel instead. Accepting fills
        // HP to 100, and a full bar hides the button.
        player.DeleteItem("Meat", 1);
        sliders.AddHPButton();
        Assert.True(sliders.panelAddStat.activeSelf);
        sliders.BtnAddStatYes();
        Assert.False(sliders.panelAddStat.activeSelf);
        Assert.Equal(100, Stat(StatEnum.HP));
        Assert.False(sliders.HPAddButton.activeSelf);
        // The pet's bar: fed from the bag's food.
        player.pet = new SavePlayerPet { id = 1007, HP = 100 }.GetPet();
        player.pet.AddHP(0);
        Assert.True(sliders.petHPPad.activeSelf);
        sliders.AddPetHPButton();
        Assert.Equal(110, player.pet.HP);
        Assert.Equal(4, player.items.GetItemCountByTemplateId("Berries"));
    }

    [Fact]
    public void QuickEatEatsTheCurrentFoodThenMovesToTheNext () {
        Game.NewGame();
        var food = PanelFood.instance;
        Add("Meat", 1);
        // Food starts at 100 - 80 = 20, with the starting berries as the current food. Four taps
        // eat four berries at 10 each, reaching 60 and leaving a count of 1.
        player.AddFood(-80);
        for (int i = 0; i < 4; i++) {
            food.FoodBtnDown();
            food.FoodBtnUp();
        }
        Assert.Equal(60, Stat(StatEnum.FOOD));
        Assert.Equal("1", food.txtCurrentCount.text);
        // The fifth tap eats the last berry (food 70), and the current food moves on to the meat.
        food.FoodBtnDown();
        food.FoodBtnUp();
        Assert.Equal("Meat", food.CurrentFood.FoodName);
        Assert.Equal("Meat", food.imgCurrentFood.sprite.name);
        Assert.Equal("1", food.txtCurrentCount.text);
        // In the picker, a food with none left is dimmed (red 0.57), while a food in stock keeps
        // full colour.
        food.panelFood.SetActive(true);
        Assert.Equal("0", food.AllFoodIcons[0].textFoodCount.text);
        Assert.Equal(0.57f, food.AllFoodIcons[0].FoodImage.color.r, 2);
        Assert.Equal(1f, food.AllFoodIcons[1].FoodImage.color.r);
        food.panelFood.SetActive(false);
        // Eating the only meat adds 25 (70 to 95). With nothing left there is no current food, and
        // the back text is hidden.
        food.FoodBtnDown();
        food.FoodBtnUp();
        Assert.Null(food.CurrentFood);
        Assert.False(food.textBack.activeSelf);
        Assert.Equal(95, Stat(StatEnum.FOOD));
    }

    [Fact]
    public void HoldingQuickEatOpensThePickerAndTheReleasePicksWithoutEating () {
        Game.NewGame();
        var food = PanelFood.instance;
        Add("Meat", 2);
        Program.Execute("call PanelFood.FoodBtnDown");
        // The picker opens somewhere between 0.3 s and 0.6 s of holding the button.
        Engine.Run(0.3f);
        Assert.False(food.panelFood.activeSelf);
        Engine.Run(0.3f);
        Assert.True(food.panelFood.activeSelf);
        Assert.Equal("2", food.AllFoodIcons[1].textFoodCount.text);
        // Hovering over the meat and then releasing selects it as the current food without eating
        // it, so both meats remain.
        food.AllFoodIcons[1].FoodIconEnter();
        Program.Execute("call PanelFood.FoodBtnUp");
        Assert.False(food.panelFood.activeSelf);
        Assert.Equal("Meat", food.imgCurrentFood.sprite.name);
        Assert.Equal(2, player.items.GetItemCountByTemplateId("Meat"));
    }

    [Fact]
    public void TheBagLeftAtDeathOpensInTheLootWindowAndIsTakenBack () {
        Game.NewGame();
        var person = UserControlPerson.instance;
        var loot = SceneController.instance.panelLoot;
        // With the loot window inactive, the command reports that instead of calling the method.
        Assert.Equal("no active PanelLoot", Program.Execute("call PanelLoot.ClosePanel"));
        // On hard difficulty, with the first item equipped, dying at (7,1,7) leaves a bag at that
        // spot.
        player.difficult.difficult = Difficult.HARD;
        player.items.Items[0].isEquipped = true;
        person.position = new Vector3(7, 1, 7);
        player.AddHP("test", -1000, false);
        // Right after respawning the bag's window stays empty. Stepping back onto the spot opens
        // the window and sets the time scale to 0.
        Program.Execute("call SaveManager.BtnMoveToBedClick");
        Engine.Run(0.1f);
        Assert.Empty(loot.CurrentLootIcons);
        person.position = new Vector3(7, 1, 7);
        Engine.Run(0.1f);
        Assert.True(loot.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, loot.CurrentLootIcons.Count);
        // Free slots counts the bag's empty slots. Each CheckSlots(1) call toggles the second
        // entry, so the count goes 29, 28, 29, and the third call selects it again.
        Assert.Equal("Free slots: 29", loot.FreeSlotsCount.text);
        // The berries need a slot of their own: the player holds none.
        loot.CheckSlots(1);
        Assert.Equal("Free slots: 28", loot.FreeSlotsCount.text);
        loot.CheckSlots(1);
        Assert.Equal("Free slots: 29", loot.FreeSlotsCount.text);
        loot.CheckSlots(1);
        // Taking the selection plays the pickup sound, closes the window, sets the time scale back
        // to 1 and returns the 5 berries.
        loot.TakeSelected();
        Assert.True(UserControlPerson.instance.transform.Find("TakeItem").GetComponent<MySound>().audio.isPlaying);
        Assert.False(loot.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(5, player.items.GetItemCountByTemplateId("Berries"));
        // Leaving the spot and coming back reopens the bag with only the pickaxe. Taking all
        // removes the box from the saved buildings and from the scene.
        person.position = Vector3.zero;
        Engine.Run(0.1f);
        person.position = new Vector3(7, 1, 7);
        Engine.Run(0.1f);
        Assert.Equal("Primal_Pickaxe", loot.CurrentLootItems.Single().itemName);
        loot.TakeAll();
        Engine.Run(0.1f);
        Assert.Empty(ParseObjects.instance.Buildings.boxes);
        Assert.Null(Object.FindObjectOfType<DropBoxObject>());
        Assert.Equal(3, player.items.Items.Count);
    }

    [Fact]
    public void WhatDoesNotFitInTheBagStaysInTheBox () {
        Game.NewGame();
        // This leaves one free slot. Template 7 is the meat, and a stack of 50 fills that slot, so
        // 10 stay in the box. The box also stays registered under its id.
        player.bag.size = player.items.Items.Count + 1;
        var box = new DropBox { id = 5, items = { new SavePlayerItems { itemTemplateId = 7, itemCount = 60 } } };
        ParseObjects.instance.Buildings.boxes.Add(box.id, box);
        player.GetDropBox(box, box.items);
        Assert.Equal(50, player.items.GetItemCountByTemplateId("Meat"));
        Assert.Equal(10, box.items.Single().itemCount);
        Assert.Same(box, ParseObjects.instance.Buildings.boxes[5]);
    }

    [Fact]
    public void MapPlacesThePlayerTheBedAndTheEggsOnceEach () {
        Game.NewGame();
        var map = SceneOption.instance.panelMap;
        var options = SceneOption.instance.panelOption;
        player.bedPosition = new Vector3(10, 1, 20);
        player.bedRegion = "Island_1";
        UserControlPerson.instance.rotation = Quaternion.Euler(0, 90, 0);
        options.ShowGroup(OptionTabs.Map);
        Engine.Run(0.1f);
        // The bed at x 10, z 20 lands 3.5 right of and 7.0 above the player's mark.
        Assert.Equal(32.55f, map.MapPlayer.anchoredPosition.x, 2);
        Assert.Equal(22.75f, map.MapPlayer.anchoredPosition.y, 2);
        Assert.Equal(180f, map.MapPlayer.localEulerAngles.z, 1);
        Assert.True(map.Bed.gameObject.activeSelf);
        Assert.Equal(36.05f, map.Bed.anchoredPosition.x, 2);
        Assert.Equal(29.75f, map.Bed.anchoredPosition.y, 2);
        Assert.False(map.Grave.gameObject.activeSelf);
        Assert.Empty(map.Eggs);
        // After enabling the egg map, the tab is shown twice more and there are still three
        // markers, so reopening adds no duplicates. The default content scale is 3, and setting
        // Zoom changes it.
        Balance.eggMap = true;
        for (int i = 0; i < 2; i++) {
            options.Hide();
            options.ShowGroup(OptionTabs.Map);
        }
        Assert.Equal(3, map.Eggs.Count);
        Assert.Equal(39.55f, map.Eggs[0].anchoredPosition.x, 2);
        Assert.Equal(3f, map.Content.localScale.x);
        Program.Execute("set PanelMap.Zoom 4");
        Assert.Equal(4f, map.Content.localScale.x);
    }

    [Fact]
    public void BuildModeStowsTheHeldItemsSwapsTheButtonsAndMoveModeGivesThemBack () {
        Game.NewGame();
        var joystick = SceneController.instance.panelInteraction.joystick;
        var shooter = UserControlPerson.instance.m_Character.shootControllerCharacter;
        var axe = player.items.Items[0];
        player.EquipItem(axe);
        // Build mode unequips the held axe and hides the weapon. It swaps the move buttons for
        // build buttons, switches to first person with the aim shown, and removes the Player layer
        // from the camera mask. Switching back reverses each step.
        joystick.SwithActionBtn();
        Assert.True(joystick.isBuild);
        Assert.False(axe.isEquipped);
        Assert.False(shooter.weapon.activeSelf);
        Assert.True(joystick.btn_off_build.activeSelf);
        Assert.False(joystick.BtnMove[0].activeSelf);
        Assert.True(joystick.BtnBuild[0].activeSelf);
        Assert.True(UserControlPerson.instance.isFirst);
        Assert.True(joystick.goAim.activeSelf);
        Assert.Equal(0, Camera.main.cullingMask & (1 << LayerMask.NameToLayer("Player")));
        joystick.SwithActionBtn();
        Assert.True(axe.isEquipped);
        Assert.True(shooter.weapon.activeSelf);
        Assert.True(joystick.BtnMove[0].activeSelf);
        Assert.False(UserControlPerson.instance.isFirst);
        Assert.False(joystick.goAim.activeSelf);
        // Build mode left by its off button shows the player again.
        joystick.SwithActionBtn();
        joystick.SetBuildOff();
        Assert.NotEqual(0, Camera.main.cullingMask & (1 << LayerMask.NameToLayer("Player")));
        Add("Primal_Bow", 1);
        // Equipping a bow after build mode is left brings the aim back.
        player.EquipItem(player.items.GetItemWithName("Primal_Bow"));
        Assert.True(joystick.goAim.activeSelf);
    }

    [Fact]
    public void ControlButtonsReachTheCharacterAndTheStickFloatsWherePressed () {
        Game.NewGame();
        var joystick = SceneController.instance.panelInteraction.joystick;
        var person = UserControlPerson.instance;
        // A jump pressed during the attack does not replace it; after 1.1 s a jump goes through.
        joystick.AttackButtonClick();
        joystick.JumpButtonClick();
        Assert.Equal("Attack", person.m_Character.action);
        Engine.Run(1.1f);
        joystick.JumpButtonClick();
        Assert.Equal("Jump", person.m_Character.action);
        Engine.Run(1);
        joystick.DiveRollButtonClick();
        Assert.Equal("DiveRoll", person.m_Character.action);
        joystick.SpeedButtonSwith();
        Assert.True(person.isRun);
        joystick.CameraSwith();
        Assert.True(person.isFirst);

        var stick = Object.FindObjectOfType<PanelJoystick>(true);
        stick.gameObject.SetActive(true);
        stick.OnPointerDown(new PointerEventData(null));
        Assert.True(stick.basejoystick.gameObject.activeSelf);
        Vector3 rest = stick.joystick.transform.position;
        // Dragging 50 px right of the stick's rest position gives a horizontal axis of 0.5, so
        // full deflection is 100 px.
        stick.OnDrag(new PointerEventData(null) { position = new Vector2(rest.x + 50, rest.y) });
        Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Horizontal"), 3);
        // The base stays visible briefly after release, and by 0.2 s it is gone and the axis reads
        // 0.
        stick.OnPointerUp(null);
        Assert.True(stick.basejoystick.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(stick.basejoystick.gameObject.activeSelf);
        Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Horizontal"));
    }

    [Fact]
    public void TheStickFromWherePressedWalksOrRunsAlongTheCameraToTheTreeAndThePetCarriesTheRider () {
        Game.NewGame();
        SceneController.instance.panelInteraction._joystick.SetActive(true);
        var person = UserControlPerson.instance;
        var stick = Object.FindObjectOfType<PanelJoystick>();
        // The base appears where the press happened. A drag of (50, 60) px from there gives axes
        // of 0.5 and 0.6.
        Program.Execute("call PanelJoystick.OnPointerDown 300,200");
        Assert.Equal(new Vector3(300, 200, 0), stick.basejoystick.position);
        Program.Execute("call PanelJoystick.OnDrag 350,260");
        Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Horizontal"), 3);
        Assert.Equal(0.6f, CrossPlatformInputManager.GetAxis("Vertical"), 3);
        // The camera looks along z: a walk of 2 m/s at that deflection, facing the way it goes.
        person.position = Vector3.zero;
        Engine.Run(1);
        Assert.Equal(1f, person.position.x, 1);
        Assert.Equal(1.2f, person.position.z, 1);
        Assert.Equal(Quaternion.LookRotation(person.position).eulerAngles.y, person.rotation.eulerAngles.y, 1);
        // With the camera turned 90° about y, its right is -z and its forward is +x. Running
        // covers 5 m/s, so x = 0.6 × 5 = 3 and z = -0.5 × 5 = -2.5.
        Camera.main.transform.rotation = Quaternion.Euler(0, 90, 0);
        person.RunClick();
        person.position = Vector3.zero;
        Engine.Run(1);
        Assert.Equal(3f, person.position.x, 1);
        Assert.Equal(-2.5f, person.position.z, 1);

        // Walking up to the tree at (0,1,10), the attack reaches it.
        Camera.main.transform.rotation = Quaternion.identity;
        person.RunClick();
        // The second RunClick returns to walking. A straight-up drag of 100 px is full vertical
        // deflection, so 3.9 s at 2 m/s covers about 7.8 m toward the tree.
        Program.Execute("call PanelJoystick.OnDrag 300,300");
        person.position = new Vector3(0, 1, 0);
        Engine.Run(3.9f);
        Program.Execute("call PanelJoystick.OnPointerUp 300,300");
        Engine.Run(0.2f);
        var hits = new List<EventAttackObjectPanel>();
        // The listener is attached only around the click, so exactly one hit event must come from
        // this attack.
        Events.instance.AddListener<EventAttackObjectPanel>(hits.Add);
        Program.Execute("call JoystickController.AttackButtonClick");
        Events.instance.RemoveListener<EventAttackObjectPanel>(hits.Add);
        Assert.Equal(Localization.GetText("#Tree"), hits.Single().name);

        // Riding, the pet moves the same way and carries the rider.
        SceneOption.instance.panelPet.SelectSlot(0);
        Program.Execute("call PanelPetTame.BtnBuyClick");
        Program.Execute("call PanelPetTame.BtnSelectPet");
        Program.Execute("call PanelInteractionTame.BtnSaddleClick");
        var pet = SceneIsland.instance.tameManager.Pet.transform;
        Program.Execute("call PanelJoystick.OnPointerDown 300,200");
        // A drag 100 px left moves the pet 2 m in one second, and the rider stays 1 m above it.
        Program.Execute("call PanelJoystick.OnDrag 200,200");
        float x = pet.position.x;
        Engine.Run(1);
        Assert.Equal(x - 2, pet.position.x, 1);
        Assert.Equal(pet.position + Vector3.up, person.position);
    }

    [Fact]
    public void TheChristmasTreeRestoresWhileThePlayerStandsByIt () {
        Game.NewGame();
        player.pet = new SavePlayerPet { id = 1007, HP = 40 }.GetPet();
        // Standing by the tree for 4.1 s raises HP and food from 50 to 60 and the pet from 40 to
        // 50. Away from the tree, HP does not change.
        player.AddHP("test", -50, false);
        player.AddFood(-50);
        UserControlPerson.instance.position = new Vector3(20, 1, 22);
        Engine.Run(4.1f);
        Assert.Equal(60, Stat(StatEnum.HP));
        Assert.Equal(60, Stat(StatEnum.FOOD));
        Assert.Equal(50, player.pet.HP);
        UserControlPerson.instance.position = Vector3.zero;
        Engine.Run(4.1f);
        Assert.Equal(60, Stat(StatEnum.HP));
    }

    [Fact]
    public void InventoryShowsTheAncillaryBalanceAndResetsItsFilter () {
        Game.NewGame();
        // The filter sprite follows the enable and disable calls. Closing and reopening the
        // inventory turns the filter toggle off.
        Balance.Add(Currency.ANCILLARY, 7);
        OpenInventory();
        Assert.Equal("7", Object.FindObjectOfType<PanelInventoryAncillaryItem>().Amout.text);
        var filter = Object.FindObjectOfType<PanelInventoryFilterToggle>();
        filter.toggle.isOn = true;
        filter.EnableFilerImage();
        Assert.Same(filter.enabledFilterSprite, filter.filterImage.sprite);
        filter.DisableFilerImage();
        Assert.Same(filter.disabledFilterSprite, filter.filterImage.sprite);
        SceneOption.instance.panelOption.Hide();
        OpenInventory();
        Assert.False(filter.toggle.isOn);
    }
}
