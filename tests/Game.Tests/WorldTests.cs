/*
 * Drives the island scene through whole game flows: weather and rain, hitting resources and
 * animals, bullets and their pool, egg collecting, saving and continuing, sky parts, and a few
 * scene and editor helpers. Each test starts the game or boots it, sets up state, advances
 * simulated time with Engine.Run, and then checks objects, player statistics, saved data and the
 * console output. Tests that continue a game keep the save folder NewGame returns, quit, boot
 * again from it, and pick the normal mode and start through the menu commands. Several tests add
 * components to an inactive object and then activate it, because Unity runs Awake and OnEnable
 * only on activation, so the test's fields are in place first.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Save;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class WorldTests {
    [Fact]
    public void NewGameClearsTheSkyThenTheWeatherRainsAndTheRainFollowsItUntilWater () {
        Game.NewGame();
        var weather = Object.FindObjectOfType<TOD_Weather>();
        var rain = weather.rainController;
        // A new game starts clear, with the next change due in 20 to 30 seconds.
        Assert.False(weather.isRainNow);
        Assert.InRange(weather.timer, 20f, 30f);
        // The third clear spell always ends in rain.
        weather.countWeather = 2;
        // A zero timer makes the change happen on the next update instead of waiting out the
        // spell.
        weather.timer = 0;
        Engine.Run(30);
        Assert.True(weather.isRainNow);
        Assert.Equal(TOD_WeatherType.Storm, TOD_Sky.Instance.Components.Weather.Weather);
        // The target is 1000, and 30 seconds only brings the current intensity within 900 to 1000
        // of it.
        Assert.Equal(1000, rain.Intensity);
        Assert.InRange(rain.intensity, 900f, 1000f);
        var particles = rain.GetComponentInChildren<ParticleSystem>();
        Assert.Equal(rain.intensity, particles.emission.rate.constant);
        // Volume is intensity over 2000, so full rain at 1000 plays at 0.5.
        Assert.Equal(rain.intensity / 2000, rain.sndRain.localVolume);
        Assert.True(rain.sndRain.audio.isPlaying);
        Assert.InRange(rain.AFPS.RangeFog, 0.5f, 0.6f);
        // Far clip is the camera distance scaled by the fog range, checked to 3 decimals.
        Assert.Equal(MyGameManager.cameraDistance * rain.AFPS.RangeFog, Camera.main.farClipPlane, 3);
        var player = SceneIsland.instance.player;
        // The rain sits 10 m above the player and 5 m behind it.
        Assert.Equal(player.position + Vector3.up * 10 - player.forward * 5, rain.transform.position);

        UserControlPerson.instance.m_Character.inWater = true;
        Engine.Run(2);
        // Being in water takes rain intensity and emission to zero within 2 seconds.
        Assert.Equal(0, rain.intensity);
        Assert.Equal(0, particles.emission.rate.constant);
        // Any exception during these updates would appear in the captured output.
        Assert.DoesNotContain("[Exception]", Game.Output.ToString());
    }

    [Fact]
    public void HitsCountDownAResourceDropItsItemsDespawnItAndItComesBackAfterItsTime () {
        Game.NewGame();
        var player = MyPlayer.instance;
        var rock = Scene<ResourceObject>("Rock");
        var manager = SceneIsland.instance.spawnResourceController.resourceManager;
        var panel = new List<EventAttackObjectPanel>();
        Events.instance.AddListener<EventAttackObjectPanel>(panel.Add);
        // Hits of 50 repeat until the manager counts the rock as despawned, which bounds the loop
        // by the rock's health.
        while (manager.isNotDespawned(rock.uniqueId))
            player.Attack(rock.transform, 50);
        Assert.InRange(panel.Count, 4, 7);
        Assert.Equal(Localization.GetText("#Rock"), panel[0].name);
        // The first panel event shows the hits still left, counting down to 0 on the last one.
        Assert.Equal(panel.Count - 1, panel[0].count);
        Assert.Equal(0, panel.Last().count);
        // Each hit drops the fixed stone and a roll of more stone or gold.
        Assert.True(player.items.GetItemCountByTemplateId("Stone") >= panel.Count);
        var despawned = ParseObjects.instance.DespawnedResources.despawnResource.Single();
        Assert.Equal(rock.uniqueId, despawned.id);
        // The despawn entry is due 600 seconds of game time later.
        Assert.Equal(player.statistic.time + 600, despawned.time);
        // Key 2 of the resource statistics counts this single rock.
        Assert.Equal(1, player.statistic.ResourcesDict[2]);
        // Deactivation follows a short delay after despawning, hence the run before checking.
        Engine.Run(2);
        Assert.False(rock.gameObject.activeSelf);

        // A despawned resource takes no more hits.
        int hits = panel.Count;
        player.Attack(rock.transform, 50);
        Assert.Equal(hits, panel.Count);
        Events.instance.RemoveListener<EventAttackObjectPanel>(panel.Add);

        // Moving game time past the due time lets the next check respawn the rock and clear its
        // entry.
        player.statistic.time += 600;
        Engine.Run(1.5f);
        Assert.True(rock.gameObject.activeSelf);
        Assert.Empty(ParseObjects.instance.DespawnedResources.despawnResource);
    }

    [Fact]
    public void ContinueRestoresTheWeatherTheSkyClockAndTheRegionsDespawnedResources () {
        string folder = Game.NewGame();
        var weather = Object.FindObjectOfType<TOD_Weather>();
        // Forces rain right away, as in the weather test.
        weather.countWeather = 2;
        weather.timer = 0;
        Engine.Run(10);
        // The hour is saved with the game, and 5 seconds of play after loading may move it only
        // slightly, hence 21.5 to 21.7.
        TOD_Sky.Instance.Cycle.Hour = 21.5f;
        var tree = Scene<ResourceObject>("Tree");
        var manager = SceneIsland.instance.spawnResourceController.resourceManager;
        while (manager.isNotDespawned(tree.uniqueId))
            MyPlayer.instance.Attack(tree.transform, 20);
        // Quitting writes the save into the folder that Boot reads next.
        Engine.Quit();

        Game.Boot(folder);
        Program.Execute("call PanelMenu.ChooseNormalType");
        Program.Execute("call PanelMenu.StartGame false");
        Engine.Run(5);
        weather = Object.FindObjectOfType<TOD_Weather>();
        Assert.True(weather.isRainNow);
        // The clear spell count starts again from 0 after loading into rain.
        Assert.Equal(0, weather.countWeather);
        Assert.InRange(weather.rainController.intensity, 100f, 1000f);
        Assert.InRange(TOD_Sky.Instance.Cycle.Hour, 21.5f, 21.7f);
        // Only the tree that was felled stays despawned; the untouched rock is active.
        Assert.False(Scene<ResourceObject>("Tree").gameObject.activeSelf);
        Assert.True(Scene<ResourceObject>("Rock").gameObject.activeSelf);
    }

    [Fact]
    public void ABulletPassesThePlayerAndHurtsTheAnimalAFirebollKillsItForItsDropAndBones () {
        Game.NewGame();
        var player = MyPlayer.instance;
        player.AddItem(new[] { new ShopTemplateActionsItems("Primal_Bow") }, "test", false);
        player.items.GetItemWithName("Primal_Bow").isEquipped = true;
        // A collider tagged Player on the player object, which the bullet must pass through.
        UserControlPerson.instance.gameObject.AddComponent<Collider>().tag = "Player";
        var raptor = Scene<AnimalObject>("Raptor");

        // From behind the player, toward the raptor.
        Camera.main.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
        var muzzle = new GameObject("Muzzle").transform;
        // The muzzle is at x = 5 and fires toward -x, past the player toward the raptor.
        muzzle.position = new Vector3(5, 1, 0);
        var bullet = new GameObject("Arrow").AddComponent<Bullet>();
        bullet.StartMove(muzzle, "Primal_Bow");
        // The bow gives the bullet power 6, which is the hp the raptor loses here.
        Assert.Equal(6, bullet.power);
        Engine.Run(3);
        // The bullet logs the name of what it hits; the player's character must not appear.
        Assert.Contains("popali: Raptor", Game.Output.ToString());
        Assert.DoesNotContain("popali: PersonCharacter", Game.Output.ToString());
        Assert.Equal(144, player.animals.GetAnimal(1, 1001).hp);
        Assert.False(bullet.gameObject.activeSelf);
        // A spent bullet is deactivated and kept under the pool object.
        Assert.Equal("PullObjects", bullet.transform.parent.name);

        var ball = new GameObject("Fireboll");
        // Inactive until its power and explosion are set, so the Fireboll's start-up code sees
        // them.
        ball.SetActive(false);
        ball.transform.position = new Vector3(-5, 1, 0);
        ball.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
        var fireboll = ball.AddComponent<Fireboll>();
        fireboll.power = 200;
        fireboll.Explosion = new GameObject("Explosion").AddComponent<ParticleSystem>();
        // Stopped first so that the later isPlaying check shows the Fireboll started it.
        fireboll.Explosion.Stop();
        ball.SetActive(true);
        Engine.Run(1);
        Assert.True(fireboll.Explosion.isPlaying);
        Assert.False(ball.activeSelf);
        Assert.False(raptor.gameObject.activeSelf);
        // A kill removes the animal from the player's list, counts under 1001, and gives at least
        // 2 meat.
        Assert.Null(player.animals.GetAnimal(1, 1001));
        Assert.Equal(1, player.statistic.KillsDict[1001]);
        Assert.True(player.items.GetItemCountByTemplateId("Meat") >= 2);
        var dropped = GameObject.Find("bones(Clone)");
        Assert.True(dropped.activeSelf);
        // Bones appear where the raptor died.
        Assert.Equal(raptor.transform.position, dropped.transform.position);
        Engine.Run(3.5f);
        // Unity's overloaded equality reports a destroyed object as null, so the bones are gone
        // within 3.5 seconds.
        Assert.True(dropped == null);
    }

    [Fact]
    public void TheSecondAnimalDiesAsItselfAndLeavesTheWorld () {
        Game.NewGame();
        var animal = Scene<AnimalObject>("Animal2");
        // 1000 damage kills it with one hit.
        MyPlayer.instance.Attack(animal.transform, 1000);
        Engine.Run(0.1f);
        Assert.False(animal.gameObject.activeSelf);
        // The raptor stays active, so only the animal that was hit died, and the kill counts under
        // 1007.
        Assert.True(Scene<AnimalObject>("Raptor").gameObject.activeSelf);
        Assert.Equal(1, MyPlayer.instance.statistic.KillsDict[1007]);
    }

    [Fact]
    public void TheBowFiresAPooledBulletThatHurtsTheAnimalOnItsWayAndGoesBackToThePool () {
        Game.NewGame();
        var player = MyPlayer.instance;
        player.AddItem(new[] { new ShopTemplateActionsItems("Primal_Bow") }, "test", false);
        // Equipping the bow makes the attack button shoot instead of striking.
        player.EquipItem(player.items.GetItemWithName("Primal_Bow"));
        // The camera looks from the player toward the raptor, 10 m away.
        Camera.main.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
        Program.Execute("call JoystickController.AttackButtonClick");
        var bullet = Object.FindObjectOfType<Bullet>();
        Assert.True(bullet.isMove);
        Engine.Run(2);
        // One arrow of power 6 hits the raptor on its path.
        Assert.Equal(144, player.animals.GetAnimal(1, 1001).hp);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.Equal("PullObjects", bullet.transform.parent.name);
        // The next shot takes the same bullet out of the pool.
        Program.Execute("call JoystickController.AttackButtonClick");
        // Leaving the pool clears the bullet's parent.
        Assert.True(bullet.isMove && bullet.transform.parent == null);
        Engine.Run(2);
        // The reused bullet takes another 6, from 144 to 138.
        Assert.Equal(138, player.animals.GetAnimal(1, 1001).hp);
    }

    [Fact]
    public void APickedEggCountsUpToTwentyInTheTempDataAndShowsOnTheInteractionPanel () {
        Game.NewGame();
        var collecting = CollectingController.instance;
        var panel = SceneController.instance.panelInteraction;
        Assert.Equal(3, collecting.NasatoceratopsEggs.Length);
        collecting.CheckCollection(Scene<ResourceObject>("Tree"));
        // A tree is not a collectable, so the counter stays hidden.
        Assert.False(panel.collectionCount.gameObject.activeSelf);
        collecting.CheckCollection(collecting.NasatoceratopsEggs[0]);
        Assert.Equal("1/20", panel.collectionCount.text);
        Assert.True(panel.collectionCount.gameObject.activeSelf);
        Assert.True(panel.mapNasatoceratopsOffer.activeSelf);
        for (int i = 0; i < 25; i++)
            collecting.CheckCollection(collecting.NasatoceratopsEggs[1]);
        // 25 more picks stop at the limit of 20.
        Assert.Equal("20/20", panel.collectionCount.text);
        MyPlayer.instance.SaveMainData();
        // Saving the main data writes the count to the temp data, where loading reads back 20.
        Assert.Equal(20, SaveTemp.LoadFromPersistentData().NasatoceratopsEggCollectionCount);
    }

    [Fact]
    public void AHitEggIsPickedAndLeavesTheWorldAndAKilledAnimalStaysAwayAfterARestart () {
        string folder = Game.NewGame();
        var egg = CollectingController.instance.NasatoceratopsEggs[0];
        // One metre behind the egg, facing it with identity rotation, so the attack button reaches
        // it.
        UserControlPerson.instance.SetPosition(egg.transform.position - Vector3.forward, Quaternion.identity);
        Program.Execute("call JoystickController.AttackButtonClick");
        // A hit egg is picked at once: set to respawn, hidden and counted.
        Assert.Equal(UniqueObject.ResourceState.RESPAWN, egg.thisState);
        Assert.False(egg.gameObject.activeSelf);
        Assert.Equal("1/20", SceneController.instance.panelInteraction.collectionCount.text);

        var raptor = Scene<AnimalObject>("Raptor");
        while (raptor.gameObject.activeSelf)
            MyPlayer.instance.Attack(raptor.transform, 50);
        var killed = ParseObjects.instance.DespawnedResources.despawnAnimals.Single();
        // The killed animal is kept with a time 600 seconds ahead, which is why it stays away
        // after the restart.
        Assert.Equal(MyPlayer.instance.statistic.time + 600, killed.time);
        Engine.Quit();
        Game.Boot(folder);
        Program.Execute("call PanelMenu.ChooseNormalType");
        Program.Execute("call PanelMenu.StartGame false");
        Engine.Run(5);
        Assert.False(Scene<AnimalObject>("Raptor").gameObject.activeSelf);
    }

    [Fact]
    public void SkyPartsFollowDayNightAndWeatherAndTheSkyboxFollowsTheHour () {
        Game.Boot();
        var sky = TOD_Sky.Instance;
        // Freezes the clock so that only the hours the test sets move the sky.
        sky.GetComponent<TOD_Time>().ProgressTime = false;
        // A far timer keeps the weather from changing during the test.
        Object.FindObjectOfType<TOD_Weather>().timer = 1000;
        var skybox = Object.FindObjectOfType<SkyboxSwap>();
        Assert.Equal(SkyboxSwap.TimeOfDay.Day, skybox._timeOfDay);
        Assert.Equal(0, skybox.SkyboxMaterial.GetFloat("_Blend"));
        // The island's daylight, stars and storm clouds, and made parts of the other kinds.
        var day = new Component[] { Object.FindObjectOfType<LightAtDay>(), Part<ParticleAtDay>(), Part<RenderAtDay>() };
        var night = new Component[] { Part<LightAtNight>(), Object.FindObjectOfType<ParticleAtNight>(), Part<RenderAtNight>() };
        var storm = new Component[] { Part<LightAtWeather>(), Part<ParticleAtWeather>(), Object.FindObjectOfType<RenderAtWeather>() };
        foreach (var part in storm)
            part.GetType().GetField("type").SetValue(part, TOD_WeatherType.Storm);
        Engine.Run(2);
        Assert.All(day, p => Assert.True(On(p)));
        Assert.All(night.Concat(storm), p => Assert.False(On(p)));

        sky.Cycle.Hour = 18;
        Engine.Run(15);
        Assert.Equal(SkyboxSwap.TimeOfDay.Evening, skybox._timeOfDay);
        // 15 seconds after the hour turns evening, the blend is partway, between 0.4 and 0.6.
        Assert.InRange(skybox.SkyboxMaterial.GetFloat("_Blend"), 0.4f, 0.6f);
        sky.Cycle.Hour = 22;
        // Night at 22 with rain switches on every night and storm part and switches off every day
        // part.
        Object.FindObjectOfType<TOD_Weather>().isRainNow = true;
        Engine.Run(2);
        Assert.Equal(SkyboxSwap.TimeOfDay.Night, skybox._timeOfDay);
        // At night the water uses the night material.
        Assert.Same(skybox.WaterNightMaterial, skybox.water.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.All(night.Concat(storm), p => Assert.True(On(p)));
        Assert.All(day, p => Assert.False(On(p)));

        var file = new GameObject("SkyFile");
        file.SetActive(false);
        // The asset is set while the object is inactive, so the load on activation reads this XML
        // with its hour 6.5.
        file.AddComponent<LoadSkyFromFile>().textAsset = new TextAsset("<TOD_Parameters><Cycle><Hour>6.5</Hour></Cycle></TOD_Parameters>");
        file.SetActive(true);
        Engine.Run(0.1f);
        Assert.Equal(6.5f, sky.Cycle.Hour);
        // The skybox follows the loaded hour to morning.
        Assert.Equal(SkyboxSwap.TimeOfDay.Morning, skybox._timeOfDay);
    }

    [Fact]
    public void AFishCirclesAndABillboardTurnsToTheCameraWithoutMovingIt () {
        Game.Boot();
        var fish = new GameObject("Fish");
        // Head and tail are set before activation, so the fish starts with them.
        fish.SetActive(false);
        var force = fish.AddComponent<FishForce>();
        force.Head = Child(fish, "Head", Vector3.zero);
        force.Tail = Child(fish, "Tail", Vector3.zero);
        fish.SetActive(true);
        Engine.Frame();
        // After the first frame the fish sits 60 m out on the x axis with its head turned 20
        // degrees.
        Assert.Equal(new Vector3(60, 0, 0), fish.transform.position);
        Assert.Equal(20, force.Head.localEulerAngles.y, 3);
        Engine.Run(12);
        Assert.InRange(Vector3.Distance(Vector3.zero, fish.transform.position), 50f, 62f);
        // After 12 seconds it is still about 60 m from the origin but has moved around toward +z.
        Assert.True(fish.transform.position.z > 20);
        // The swing starts after a random delay, so the head may just be back at +20; half a
        // second later it can't be there again.
        float head = force.Head.localEulerAngles.y;
        Engine.Run(0.5f);
        // If the head was at 20 both times, it would not be swinging.
        Assert.True(Mathf.Abs(head - 20) > 0.001f || Mathf.Abs(force.Head.localEulerAngles.y - 20) > 0.001f);

        var camera = Camera.main.transform;
        camera.position = new Vector3(3, 8, -4);
        // The camera looks along +x, yaw 90.
        camera.rotation = Quaternion.Euler(30, 90, 0);
        var billboard = new GameObject("Billboard").AddComponent<LookAtCamera>();
        Engine.Run(0.1f);
        // Turning the billboard must not move the camera.
        Assert.Equal(new Vector3(3, 8, -4), camera.position);
        // The billboard takes the camera's yaw of 90 degrees.
        Assert.Equal(90, billboard.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void EditorHelpersDropDuplicatesSetChildrenOnTheGroundAndFindStaticObjects () {
        Game.Boot();
        var root = new GameObject("Props");
        for (int i = 0; i < 3; i++)
            Child(root, "Bush", new Vector3(0, 0, 0.1f * i));
        Child(root, "Far", new Vector3(5, 0, 0));
        root.AddComponent<ChechPosition>().Check();
        // Two bushes are destroyed, leaving one bush and the far child.
        Assert.Equal(2, root.transform.childCount);
        Assert.Contains("Check end. Destroy: 2", Game.Output.ToString());

        // A wide ground whose top lies at y = -10.
        var ground = new GameObject("Ground", typeof(Collider));
        ground.transform.position = new Vector3(2.5f, -1010, 0);
        ground.transform.localScale = Vector3.one * 2000;
        var onGround = root.AddComponent<SetOnGround>();
        onGround.Set();
        // The second remaining child lands on the ground top minus the helper's own offset,
        // checked to 2 places.
        Assert.Equal(-10 - onGround.coeff, root.transform.GetChild(1).position.y, 2);

        var lod = Child(root, "Cliff", Vector3.zero).gameObject;
        lod.AddComponent<LODGroup>();
        lod.layer = LayerMask.NameToLayer("StaticBig");
        // A LOD group on the default layer, which the finder must leave out.
        Child(root, "Shrub", Vector3.zero).gameObject.AddComponent<LODGroup>();
        var statics = new GameObject("Statics").AddComponent<FindStaticObjects>();
        statics.Parent = root.transform;
        statics.Set();
        // Only the child with both a LOD group and the StaticBig layer is found.
        Assert.Equal(new[] { lod }, statics.objects);
    }

    /// <summary>
    /// Searches inactive objects too, and Single throws unless exactly one has the name.
    /// </summary>
    private static T Scene<T> (string name) where T : Component {
        return Object.FindObjectsOfType<T>(true).Single(x => x.name == name);
    }

    /// <summary>
    /// Makes a new standalone object named after the type, holding only that component.
    /// </summary>
    private static Component Part<T> () where T : Component {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    // Whether a sky part is on: its light lit, its particles emitted or its renderer shown.
    private static bool On (Component part) {
        // A light counts as on only when enabled and above zero intensity; particles and renderer
        // are checked only if there is no light.
        if (part.GetComponent<Light>() is Light light) return light.enabled && light.intensity > 0;
        if (part.GetComponent<ParticleSystem>() is ParticleSystem particles) return particles.emissionRate > 0;
        return part.GetComponent<Renderer>().enabled;
    }

    /// <summary>
    /// Setting position after parenting places the child in world space.
    /// </summary>
    private static Transform Child (GameObject parent, string name, Vector3 position) {
        var child = new GameObject(name).transform;
        child.SetParent(parent.transform);
        child.position = position;
        return child;
    }
}
