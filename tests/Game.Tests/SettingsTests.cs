/*
 * Drives the settings panel and a set of menu, helper and data types through text commands and a
 * simulated engine, checking both the live effect and what is still there after a restart. Most
 * tests start with Game.NewGame or Game.Boot and open the options window through OpenSettings when
 * they need it. They then call panel methods through Program.Execute and step time with Engine.Run
 * or Engine.Frame before asserting. Some tests change static values such as MySound.volume or
 * Application.systemLanguage and set them back afterwards. Persistence is checked by quitting the
 * engine and booting again from the folder that NewGame returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using frame8.Logic.Misc.Other.Extensions;
using frame8.Logic.Misc.Reflection;
using frame8.Logic.Misc.Visual.UI;
using PelteTra.Unity.Api;
using Survival.Interface.Game.Settings;
using Survival.Interface.Menu;
using Survival.Save;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Steps = TutorialController.TutorialSteps;

public class SettingsTests {
    // The options window from the inventory button, on its settings page.
    private static PanelSettings OpenSettings () {
        // Order matters: the inventory click opens the options window first, and toggle 5 then
        // switches it to the settings page whose panel is returned.
        Program.Execute("call PanelInteraction.InventoryClick");
        Program.Execute("call PanelOption.ChangeToggle 5");
        return SceneOption.instance.panelSettings;
    }

    [Fact]
    public void SlidersAndAutoTargetApplyAtOnceAndPersistAcrossRestarts () {
        // The folder is kept so the game can be booted again from the same saved data at the end
        // of the test.
        string folder = Game.NewGame();
        var settings = OpenSettings();
        var heard = new List<int>();
        // The listener records every sensitivity value the panel raises while the sliders move; it
        // is removed right after the sliders are set so it does not outlive the test.
        Action<EventSetCameraSesitivity> onSensitivity = e => heard.Add(e.sensitivity);
        Events.instance.AddListener(onSensitivity);
        // Only the first command's reply is checked; "ok" shows that the set command reached the
        // field.
        Assert.Equal("ok", Program.Execute("set PanelSettings.sliderMusic 0.3"));
        Program.Execute("set PanelSettings.sliderSound 0.6");
        Program.Execute("set PanelSettings.sliderSensitivity 0.75");
        Program.Execute("set PanelSettings.toggleAutoTarget false");
        Program.Execute("set PanelSettings.sliderAutoDistance 0.25");
        Events.instance.RemoveListener(onSensitivity);
        Assert.Equal(0.3f, MyMusic.volume, 3);
        Assert.Equal(0.6f, MySound.volume, 3);
        // The 0.75 slider is reported as 8, and after the reboot below the slider reads 0.7 rather
        // than 0.75, so the stored value is derived from the slider position rather than being the
        // raw position.
        Assert.Equal(8, heard.Last());
        Assert.False(MyGameManager.autoTarget);
        // Auto-target distance 0.25 yields a far clip plane of 200 on the main camera.
        Assert.Equal(200, Camera.main.farClipPlane);
        // Reopened, the distance slider keeps the chosen distance.
        settings.gameObject.SetActive(false);
        // Deactivating and reactivating the panel makes it refresh its controls, and the distance
        // slider must come back from the chosen value rather than a default.
        settings.gameObject.SetActive(true);
        Assert.Equal(0.25f, settings.sliderAutoDistance.value, 3);

        // Quitting and booting from the same folder proves that every setting was saved, not just
        // held in memory.
        Engine.Quit();
        Game.Boot(folder);
        settings = SceneOption.instance.panelSettings;
        Assert.Equal(0.3f, settings.sliderMusic.value, 3);
        Assert.Equal(0.6f, settings.sliderSound.value, 3);
        Assert.Equal(0.7f, settings.sliderSensitivity.value, 3);
        Assert.False(settings.toggleAutoTarget.isOn);
        Assert.Equal(0.25f, settings.sliderAutoDistance.value, 3);
    }

    [Fact]
    public void QualityLevelsSwitchTheirCheckmarksAndExtraScenes () {
        Game.NewGame();
        var settings = OpenSettings();
        // Energy saving drops the quality level to 0 and turns on its own checkmark.
        Program.Execute("call PanelSettings.ToggleEnergySaving");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.True(settings.checkmarkEnergySaving.activeSelf);
        Program.Execute("call PanelSettings.ToggleShadow");
        // The short run lets the extra detail scene finish loading before the check.
        Engine.Run(0.1f);
        Assert.False(settings.checkmarkEnergySaving.activeSelf);
        Assert.True(settings.checkmarkShadows.activeSelf);
        // Choosing shadows turns off the energy-saving checkmark and loads the island's detail
        // scene.
        Assert.True(SceneManager.GetSceneByName("Island_1_Details").IsValid());
        Program.Execute("call PanelSettings.ToggleEnergySaving");
        Engine.Run(0.1f);
        // Going back to energy saving unloads the detail scene, and the stored quality level is 0
        // again.
        Assert.False(SceneManager.GetSceneByName("Island_1_Details").IsValid());
        Assert.Equal(0, MyGameManager.qualityLevel);
    }

    [Fact]
    public void LanguageSwitchGoesToTheNextFlagAndRefreshesTexts () {
        Game.NewGame();
        var settings = OpenSettings();
        // English is the starting language, so the key resolves to "Settings" before any switch.
        Assert.Equal("Settings", NewsLocalization.GetText("#Settings"));
        // Each switch moves to the next language flag: EN goes to RU here, and the second switch
        // goes back to EN.
        Program.Execute("call PanelSettings.SwitchLang");
        Assert.Equal("RU", Localization.instance.Lang);
        Assert.Equal("RU", settings.imglang.sprite.name);
        // Both the static text already in the scene and later lookups must show the new language
        // at once, without reopening the panel.
        Assert.Equal("Настройки", Object.FindObjectOfType<LocalizationStaticText>().thisText.text);
        Assert.Equal("Настройки", NewsLocalization.GetText("#Settings"));
        Program.Execute("call PanelSettings.SwitchLang");
        Assert.Equal("EN", settings.imglang.sprite.name);
        Assert.Equal("Settings", Object.FindObjectOfType<LocalizationStaticText>().thisText.text);
    }

    [Fact]
    public void DifficultyCloudBedAndSaveAndExitToTheMenu () {
        Game.NewGame();
        OpenSettings();
        // The current difficulty is read first so the check can show that SetDifficult changed it,
        // whatever the starting value was.
        var difficulty = MyPlayer.instance.difficult.difficult;
        Program.Execute("call PanelSettings.SetDifficult");
        Assert.NotEqual(difficulty, MyPlayer.instance.difficult.difficult);
        Program.Execute("call PanelSettings.ToggleCloud");
        // The first cloud toggle gives save slot 0 a cloud file name, and the second clears it
        // back to an empty string.
        Assert.NotEqual("", SaveController.GetCloudFileName(0));
        Program.Execute("call PanelSettings.ToggleCloud");
        Assert.Equal("", SaveController.GetCloudFileName(0));
        // The player is moved away from the spawn point first, so the check shows that MoveToBed
        // really moved them.
        UserControlPerson.instance.position = new Vector3(5, 1, 5);
        Program.Execute("call PanelSettings.MoveToBed");
        Assert.Equal(SceneIsland.instance.SpawnPoint.position, UserControlPerson.instance.position);
        // Moving to bed also closes the options window.
        Assert.False(SceneOption.instance.panelOption.gameObject.activeSelf);

        // 3725 seconds are 1 h 2 min 5 s, which the load slot for slot 0 must show as "01:02:05".
        MyPlayer.instance.statistic.time = 3725;
        OpenSettings();
        Program.Execute("call PanelSettings.SaveAndExit");
        // Five seconds give the save-and-exit sequence time to show its interstitial and return to
        // the main menu.
        Engine.Run(5);
        Assert.Contains("Interstitial: Save_And_Exit", Game.Output.ToString());
        Assert.True(Object.FindObjectOfType<PanelMenu>().gameObject.activeInHierarchy);
        var slot = Object.FindObjectsOfType<PanelLoadSlot>().First(s => s.id == 0);
        Assert.Equal("01:02:05", slot.textSaveTime.text);
        // No exception may be logged while saving and switching to the menu.
        Assert.DoesNotContain("[Exception]", Game.Output.ToString());
    }

    [Fact]
    public void TutorialWalksItsStepsThroughThePanelsAndSavesTheStep () {
        Game.NewGame();
        var tutorial = TutorialController.instance;
        var interaction = SceneController.instance.panelInteraction;
        var option = SceneOption.instance.panelOption;
        var arrow = tutorial.TutorialArrow.transform;
        // A new game starts at the Gift step, with the arrow on the gift button, the joystick
        // hidden and the inventory button locked.
        Assert.Equal(Steps.Gift, tutorial.TutorialStep);
        // Reading the tutorial data twice must give one and the same object.
        Assert.Same(ParseObjects.instance.Tutorial, ParseObjects.instance.Tutorial);
        Assert.Equal(interaction._giftArrowPosition.position.x, arrow.position.x);
        Assert.False(interaction._joystick.activeSelf);
        Assert.False(interaction.Inventory.interactable);
        // A click that ends another step leaves the step as it is.
        Program.Execute("call PanelInteraction.InventoryClick");
        // The inventory click belongs to a later step, so the tutorial does not move on while the
        // step is Gift.
        Assert.Equal(Steps.Gift, tutorial.TutorialStep);

        Program.Execute("call PanelInteraction.GiftClick");
        Assert.Equal(Steps.Inventory, tutorial.TutorialStep);
        Assert.False(interaction.GiftButton.gameObject.activeSelf);
        // After the gift is taken the arrow moves to the inventory button, somewhere between x
        // 1800 and 1815.
        Assert.InRange(arrow.position.x, 1800, 1815);
        Program.Execute("call PanelInteraction.InventoryClick");
        Assert.Equal(Steps.DinoInventory, tutorial.TutorialStep);
        Assert.True(option.gameObject.activeSelf);
        // During the DinoInventory step the options window cannot be closed and only the pet
        // button is enabled.
        Assert.False(option.CloseButton.interactable);
        Assert.True(option.DinoButton.interactable);
        Program.Execute("call PanelOption.DinoClick");
        Assert.Equal(Steps.Tame, tutorial.TutorialStep);
        // What the pet panel's tame button does at this step.
        Program.Execute("call TutorialController.SetStep Close");
        // Setting the step saves it at once, so the saved data already holds Close before the
        // window is closed.
        Assert.Equal((int)Steps.Close, SaveTutorial.LoadFromPersistentData().TutorialStep);
        // Closing the options window at the Close step ends the tutorial, hides the arrow, shows
        // the joystick and unlocks the close button again.
        Program.Execute("call PanelOption.Close");

        Assert.Equal(Steps.End, tutorial.TutorialStep);
        Assert.False(tutorial.IsActive);
        Assert.False(tutorial.TutorialArrow.activeSelf);
        Assert.True(interaction._joystick.activeSelf);
        Assert.True(option.CloseButton.interactable);
        // Five berries tame the lion; the axe and pickaxe are held, so no tool is offered.
        Assert.True(interaction.DinoIndicator.activeSelf);
        Assert.False(interaction.GoldenWeapon.activeSelf);
        // The End step is saved as well, so a restart does not bring the tutorial back.
        Assert.Equal((int)Steps.End, SaveTutorial.LoadFromPersistentData().TutorialStep);
        Assert.DoesNotContain("[Exception]", Game.Output.ToString());
    }

    [Fact]
    public void NewsShowTheNewestEntryAndMarkUnseenOnes () {
        Game.Boot();
        var news = SceneNews.instance.NewsPanel;
        // The panel shows the newest entry, here "Pets" with the matching picture, and marks it as
        // not yet seen.
        Assert.Equal("Pets", news.textTitle.text);
        Assert.Equal("pets", news.imageNews.sprite.name);
        Assert.True(news.notLookedIndicator.activeSelf);
    }

    [Fact]
    public void OtherPanelsOpenFromTheirButtonsAndEvents () {
        Game.Boot();
        var other = SceneOther.instance;
        // Both panels start hidden, so each later check shows that its own button or event opened
        // it.
        Assert.False(other.panelRateUs.gameObject.activeSelf);
        Assert.False(other.panelWaitLoading.gameObject.activeSelf);
        Program.Execute("call PanelMenu.BthRateAppClick");
        Assert.True(other.panelRateUs.gameObject.activeSelf);
        Program.Execute("call JoystickController.ShowPanelAdmin");
        Assert.True(other.panelAdmin.gameObject.activeSelf);
        Program.Execute("call JoystickController.TakeScreenShot");
        // The screenshot is taken one frame later, so the share panel is checked only after a
        // frame; the shot is 480 pixels wide.
        Engine.Frame();
        Assert.True(other.panelShare.gameObject.activeSelf);
        Assert.Equal(480, other.panelShare.imageShot.texture.width);
        // A raised big-system-message event opens its panel and shows the message text.
        Events.instance.Raise(new EventBigSystemMsg("Storm"));
        Assert.True(other.panelBigSystemMsg.gameObject.activeSelf);
        Assert.Equal("Storm", other.panelBigSystemMsg.textMsg.text);
    }

    [Fact]
    public void ClicksPlayAtTheSoundVolumeAndCanvasSwitchCallsItsPanelLater () {
        Game.Boot();
        // The click must take the sound volume at the moment it plays, so 0.5 here gives a volume
        // of 0.5.
        MySound.volume = 0.5f;
        Program.Execute("call ClickSound.PlayClick3");
        var click = ClickSound.instance.click3;
        Assert.True(click.audio.isPlaying);
        Assert.Equal(0.5f, click.audio.volume);
        Program.Execute("call ClickSound.PlayClickAll");
        // PlayClickAll plays one clip chosen from its own list of clips.
        Assert.Contains(ClickSound.instance.clickAll.audio.clip, ClickSound.instance.clickAll.clips);
        // The volume is put back so later tests hear clicks at full volume.
        MySound.volume = 1f;

        var canvas = new GameObject("Canvas").AddComponent<Canvas>();
        // The canvas starts inactive, so the check below shows that SwitchOnCanvas activated it.
        canvas.gameObject.SetActive(false);
        int shown = 0;
        CanvasSwitcher.SwitchOnCanvas(canvas, () => shown++);
        Assert.False(SceneController.instance.gameObject.activeSelf);
        Assert.True(canvas.gameObject.activeSelf);
        // The callback is not run right away: nothing is called until time passes, and after 0.2 s
        // it has been called exactly once.
        Assert.Equal(0, shown);
        Engine.Run(0.2f);
        Assert.Equal(1, shown);
        // Switching the canvas off hides it and shows the main scene controller again.
        CanvasSwitcher.SwitchOffCanvas(canvas);
        Assert.False(canvas.gameObject.activeSelf);
        Assert.True(SceneController.instance.gameObject.activeSelf);
    }

    [Fact]
    public void OpenUrlAnswersAtOnceThenFalseOnTheMainThreadUnlessFocusWasLost () {
        Game.Boot();
        var answers = new List<bool>();
        // OpenUrl answers true at once; losing focus within the next second stops any later
        // answer, so after 1.3 s and a frame only that first true is there.
        MyOpenURL.OpenUrl(answers.Add);
        MyOpenURL.OnApplicationFocus(false);
        Thread.Sleep(1300);
        Engine.Frame();
        Assert.Equal(new[] { true }, answers);
        MyOpenURL.OpenUrl(answers.Add);
        Thread.Sleep(1300);
        // Without lost focus a false is queued after the second passes, but it reaches the
        // callback only on the main thread, so the count stays 2 until the next frame.
        Assert.Equal(2, answers.Count);
        Engine.Frame();
        Assert.Equal(new[] { true, true, false }, answers);
        // Once the second has passed, the next call answers again.
        MyOpenURL.OpenUrl(answers.Add);
        MyOpenURL.OnApplicationFocus(false);
        // A count of 4 means the third call answered true at once even though focus was lost
        // straight after.
        Assert.Equal(4, answers.Count);
    }

    [Fact]
    public void ConsentRouterAndWalletCallsAnswerWithoutANetwork () {
        Game.Boot();
        foreach (var consent in new[] { 0, 1 }) {
            // The saved consent choice picks the scene to load: 0 opens the consent scene and 1
            // the other start scene.
            PlayerPrefs.SetInt("result_gdpr", consent);
            new GameObject("loading").AddComponent<loading>();
            Engine.Run(0.1f);
            Assert.True(SceneManager.GetSceneByName(consent == 0 ? "GDPR" : "AppodealDemo").IsValid());
        }
        // PanelAdmin is used here only as an object that can run coroutines.
        var runner = new GameObject("Runner").AddComponent<PanelAdmin>();
        var balances = new List<float>();
        runner.StartCoroutine(SnuckScrypts.instance.CheckSnuckBalance("guid", "bonus", "package", balances.Add));
        runner.StartCoroutine(SnuckScrypts.instance.ConsumeSnuckBalance("guid", "bonus", "package", 5, balances.Add));
        Engine.Run(0.1f);
        // With no network both the balance check and the consume call report -1.
        Assert.Equal(new[] { -1f, -1f }, balances);
    }

    [Fact]
    public void SmallHelpers () {
        Game.Boot();
        Application.systemLanguage = SystemLanguage.Russian;
        // Russian maps to "RU", and an unknown language falls back to "EN"; English is set back
        // afterwards for the other tests.
        Assert.Equal("RU", LanguageHelper.Get2LetterISOCodeFromSystemLanguage());
        Application.systemLanguage = SystemLanguage.Unknown;
        Assert.Equal("EN", LanguageHelper.Get2LetterISOCodeFromSystemLanguage());
        Application.systemLanguage = SystemLanguage.English;

        var first = new GameObject("Map").AddComponent<Test>();
        var second = new GameObject("Map").AddComponent<Test>();
        // After one frame the second map object has removed the first, so the first compares false
        // as a destroyed object and the second is the instance.
        Engine.Frame();
        Assert.False(first);
        Assert.Same(second, Test.Instance);
        // The map-to-world scale is 350 / 1300, about 0.269.
        Assert.Equal(350f / 1300f, Test.Instance.mapToReal);

        second.transform.position = new Vector3(3, 0, 0);
        // The reflector walks a dotted path of members from the object it is given down to the
        // value.
        var reflector = new DeepObjectReflector("transform.position.x");
        Assert.Equal(3f, reflector.GetTargetValue(second.gameObject));
        // A path with a member that does not exist throws UnityException rather than returning a
        // default.
        Assert.Throws<UnityException>(() => new DeepObjectReflector("transform.nothing").GetTargetValue(second));

        // With no Content-Length header, both the old and the new web request types report -1.
        Assert.Equal(-1, new WWW("http://localhost/").GetContentLengthFromHeader());
        var request = UnityWebRequest.Get("http://localhost/");
        request.Send();
        Assert.Equal(-1, request.GetContentLengthFromHeader());
    }

    [Fact]
    public void JsonNodesKeepTheirChildrenAndWriteThem () {
        var root = new JSONClass();
        var list = new JSONArray();
        // Add with an empty key appends, and writing index 5 of a one-item array also appends, so
        // the list holds 2 nodes, not 6.
        list.Add("", new JSONClass());
        list[5] = new JSONArray();
        root["list"] = list;
        root.Add("", new JSONClass());
        Assert.Equal(2, root.Count);
        Assert.Equal(2, list.Count);
        // Reading a missing key or an index past the end gives a node that compares equal to null
        // instead of throwing.
        Assert.True(root["missing"] == null);
        Assert.True(list[9] == null);
        // The text form puts the list first, with its children written as " {}" and "[  ]".
        Assert.StartsWith("{\"list\":[ {}, [  ] ], \"", root.ToString());
        // Remove returns the node it took out; removing the same key again gives null.
        Assert.Same(list, root.Remove("list"));
        Assert.Null(root.Remove("list"));
        var bytes = new MemoryStream();
        list.Serialize(new BinaryWriter(bytes));
        // The binary form of the two-child list is 24 bytes long.
        Assert.Equal(4 * 6, bytes.Length);
    }

    [Fact]
    public void ScrollDemosFillScrollAndExpandTheirLists () {
        Game.Boot();
        var demo = new GameObject("SimpleTutorial").AddComponent<SimpleTutorial>();
        Engine.Wire(demo);
        demo.adapterParams.scrollRect = new GameObject("Scroll").AddComponent<ScrollRect>();
        demo.adapterParams.content = new GameObject("Content", typeof(RectTransform)).GetComponent<RectTransform>();
        demo.adapterParams.scrollRect.horizontal = false;
        // One icon is enough for the demo to fill its rows.
        demo.adapterParams.availableIcons = new[] { new Texture2D(2, 2) };
        // The row has the title text and three icon images at the paths the demo looks up.
        demo.adapterParams.prefab = Row("TitlePanel/TitleText", "Icon1Image", "Icon2Image", "TitlePanel/Icon3Image");
        // UpdateItems reads the item count from this text, so the list should hold 12 items.
        demo.countText.text = "12";
        // The first run lets the demo set itself up before the list is filled.
        Engine.Run(0.1f);
        demo.UpdateItems();
        Engine.Run(0.2f);
        Assert.Equal(12, demo.adapterParams.data.Count);
        demo.ScrollToItemWithIndex10();
        Engine.Run(1.1f);
        // Each row is 100 high, so scrolling to index 10 moves the content to 10 × 100 = 1000.
        Assert.Equal(1000, demo.adapterParams.content.anchoredPosition.y);
        // With no list there is nothing to scroll to.
        demo.adapterParams.data = null;
        demo.adapterParams.content.anchoredPosition = Vector2.zero;
        demo.ScrollToItemWithIndex10();
        Engine.Run(1.1f);
        Assert.Equal(0, demo.adapterParams.content.anchoredPosition.y);

        var panel = new GameObject("ScrollToPanelUI").AddComponent<ScrollToPanelUI>();
        Engine.Wire(panel);
        // Both the vertical and the horizontal list get the same five items and a one-text row
        // prefab.
        foreach (var list in new[] { panel.vert, panel.hor }) {
            list.adapterParams = new ScrollRectItemsAdapterExample.MyParams();
            list.adapterParams.scrollRect = new GameObject("Scroll").AddComponent<ScrollRect>();
            list.adapterParams.scrollRect.content = new GameObject("Content", typeof(RectTransform)).GetComponent<RectTransform>();
            list.adapterParams.prefab = Row("Title");
            for (int i = 0; i < 5; i++) list.adapterParams.data.Add(new ScrollRectItemsAdapterExample.ItemModel { title = "Item " + i });
        }
        // Only the vertical list is made vertical; the horizontal one keeps horizontal scrolling
        // on.
        panel.vert.adapterParams.scrollRect.horizontal = false;
        panel.locationScrollAndExpand = 2;
        Engine.Frame();
        panel.scrollExpand.onClick.Invoke();
        Engine.Run(1.5f);
        // Scroll-and-expand to index 2 moves the vertical content to 2 × 100 = 200 and marks that
        // item as expanded.
        Assert.Equal(200, panel.vert.adapterParams.scrollRect.content.anchoredPosition.y);
        Assert.True(panel.vert.Data[2].expanded);
    }

    // A hidden list row 100 high with a text at each path and an expand-on-click part.
    private static RectTransform Row (params string[] paths) {
        var row = new GameObject("Row", typeof(RectTransform)).GetComponent<RectTransform>();
        row.sizeDelta = new Vector2(100, 100);
        foreach (var path in paths) {
            Transform parent = row;
            foreach (var name in path.Split('/')) {
                // An existing child is reused, so "TitlePanel/TitleText" and
                // "TitlePanel/Icon3Image" share one TitlePanel.
                var child = parent.Find(name) ?? new GameObject(name, typeof(RectTransform)).transform;
                child.SetParent(parent);
                parent = child;
            }
            // Only the last part of each path gets a component: a RawImage when the path contains
            // "Icon", otherwise a Text.
            parent.gameObject.AddComponent(path.Contains("Icon") ? typeof(RawImage) : typeof(Text));
        }
        row.gameObject.AddComponent<ExpandCollapseOnClick>();
        // The row stays hidden, so it serves only as a template for the lists.
        row.gameObject.SetActive(false);
        return row;
    }

    [Fact]
    public void PromoHubWithAKeyStaysAndKeepsItsBannerCacheFile () {
        Game.Boot();
        // The key is set before the hub is created and cleared right after, so the hub must take
        // it while it is being added.
        BuildSettings.promohubKey = "key";
        var hub = new GameObject("PromoHub").AddComponent<PromoHub>();
        BuildSettings.promohubKey = string.Empty;
        Engine.Run(6);
        // Six seconds later the hub still exists and its settings still hold "key".
        Assert.True(hub);
        Assert.Equal("key", PromoHubSettings.Current.apiKey);
        // With no banner to show, Show returns null.
        Assert.Null(PromoHub.Show());

        // The banner cache starts empty, saves and loads an entry, and deleting it removes the
        // cache file.
        Assert.Empty(ImageCacheCollection.LoadFromPersistentData().CachedBanners);
        ImageCacheCollection.SaveToPersistentData(new ImageCacheCollection { CachedBanners = new List<ImageCacheDataModel> { new ImageCacheDataModel { id = "b1" } } });
        Assert.Equal("b1", ImageCacheCollection.LoadFromPersistentData().CachedBanners[0].id);
        ImageCacheCollection.DeleteCurrentCachedBanners();
        Assert.False(File.Exists(ImageCacheCollection.PersistentPathWithFileName));

        var banner = new BannerObject(new BBObject { androidLink = "store://game" }) { token = "t" };
        var copy = new BannerObject();
        // Set copies the link and the token from another banner.
        copy.Set(banner);
        Assert.Equal("store://game", copy.LinkToPlatfom());
        Assert.Equal("t", copy.token);
        copy.Set((BannerObject)null);
        // Setting from null clears the token to an empty string.
        Assert.Equal("", copy.token);
    }
}
