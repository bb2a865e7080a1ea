/*
 * Describes parachute reward tables loaded from JSON and runs the parachute chest drop. Once
 * StartChestTimer has been called, a chest falls across the screen every five minutes of unscaled
 * time unless the player is in the menu. Clicking the chest or its parachute opens the reward
 * panel. A finished video calls Watchad, which rolls one weighted item and one weighted money
 * prize per award entry and shows them in RewardPanel. The timer subscriptions are cleared when a
 * scene unloads.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json;
using Survival.Incendent;
using Survival.Interface.Game.Offer;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;
using Random = UnityEngine.Random;

namespace Survival.Interface.RewardedChest
{
    /// <summary>
    /// One award entry. Its item list and its money list each produce at most one prize per roll.
    /// </summary>
    public class ParachuteAwards
    {
        [JsonProperty("name")]
        public ParachuteAwardType Name;

        [JsonProperty("add_item")]
        public List<ParachuteRewardItem> RewardItems;

        [JsonProperty("add_money")]
        public List<ParachuteRewardMoney> RewardMoneys;
    }

    public class ParachuteRewardItem
    {
        [JsonProperty("name")]
        public string name;

        [JsonProperty("amount")]
        public int amount;

        /// <summary>
        /// Relative weight within its list: weights 1 and 3 give about 25% and 75%.
        /// </summary>
        [JsonProperty("weight")]
        public int weight;
    }

    public class ParachuteRewardMoney
    {
        [JsonProperty("currency")]
        public Currency currency;

        [JsonProperty("amount")]
        public int amount;

        [JsonProperty("weight")]
        public int weight;
    }

    public class RewardChestAward
    {
        [JsonProperty("awards")]
        public List<ParachuteAwards> Awards;

        /// <summary>
        /// Resources.Load returns null for a missing asset, and the .text access then throws.
        /// TypeNameHandling.All lets the JSON carry type names.
        /// </summary>
        public static RewardChestAward LoadFromTextAsset(string path)
        {
            var js = Resources.Load<TextAsset>(path);
            return JsonConvert.DeserializeObject<RewardChestAward>(js.text, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.All });
        }

        /// <summary>
        /// Builds a one-entry table (a single "egg" item, amount 1, weight 1) and writes it as JSON
        /// under persistentDataPath. The "sdata" directory is created first.
        /// </summary>
        private static void NewTestCollections(string path)
        {
            var newRewardChestAward = new RewardChestAward();
            newRewardChestAward.Awards = new List<ParachuteAwards>();
            newRewardChestAward.Awards.Add(new ParachuteAwards(){Name = ParachuteAwardType.Egg, RewardItems = new List<ParachuteRewardItem>(){new ParachuteRewardItem(){amount = 1,name = "egg", weight = 1}}});

            var storeDirectory = new System.IO.DirectoryInfo(Application.persistentDataPath + "sdata");
            if (!storeDirectory.Exists)
                storeDirectory.Create();

            JsonPersistentHelper.Save(Application.persistentDataPath + "s" + path, newRewardChestAward, false);
        }
    }

    public class RewardedVideoChecker : MonoBehaviour
    {
        /// <summary>
        /// Set to true only while Watchad runs.
        /// </summary>
        public bool iswatchads = false;

        public static RewardedVideoChecker Instance;
        public RectTransform RewardChest;
        public ObservablePointerClickTrigger ChestTrigger;
        public ObservablePointerClickTrigger ParachuteTrigger;
        public GameObject ParachutePanel;
        public GameObject Black;
        public Image Parachute;
        public Image Chest;

        private RewardChestAward _award;

        private readonly CompositeDisposable _disposable = new CompositeDisposable();

        public GameObject CanvasChestPanel;
        
        /// <summary>
        /// Awake runs Init directly. ClearDisposables is also hooked to scene unloads.
        /// </summary>
        private void Awake()
        {
            Init();
            SceneManager.sceneUnloaded += ClearDisposables;
        }

        [Inject]
        public void Init()
        {
            // Awake and the injector both call Init; the second call would subscribe the clicks again.
            if (Instance == this)
                return;
            Instance = this;
            ChestTrigger.OnPointerClickAsObservable()
                .Subscribe(x =>
                {
                     ChestClick();
                });
            ParachuteTrigger.OnPointerClickAsObservable()
                .Subscribe(x =>
                {
                    ChestClick();
                });
            RewardChest.gameObject.SetActive(false);
            // The reward table is taken from ParseObjects when the object starts, not when a roll
            // is made.
            _award = ParseObjects.instance.RewardChest;
        }

        /// <summary>
        /// Every call adds its own interval to _disposable. MainThreadIgnoreTimeScale keeps it
        /// ticking while Time.timeScale is 0. The first tick comes after five minutes, not at once.
        /// </summary>
        public void StartChestTimer()
        {
            Observable.Interval(TimeSpan.FromMinutes(5), Scheduler.MainThreadIgnoreTimeScale)
                .Subscribe(x =>
                {
                    if (!MyPlayer.instance.inMenu)
                    {
                        StartChestFall();
                    }
                }).AddTo(_disposable);
        }

        private void StartChestFall()
        {
            // The integer Range excludes its upper bound, so on a 1920-pixel-wide screen x falls
            // between 400 and 1519.
            var startpos = Random.Range(400, Screen.width - 400);
            RewardChest.transform.position = new Vector3(startpos, Screen.height);
            RewardChest.gameObject.SetActive(true);
            // Falls from the top edge to y = -400 over 30 s, ignoring time scale. If nobody clicks
            // it, it hides itself at the end.
            RewardChest.DOMoveY(-400, 30)
                .SetUpdate(true)
                .OnComplete(() =>
                {
                    RewardChest.gameObject.SetActive(false);
                });
            // анимация
            // The previous drop's endless loops are stopped first, so they do not pile up.
            Parachute.transform.DOKill();
            Chest.transform.DOKill();
            // X scale snaps back to 1 before the parachute's endless 0.5 s squash loop. The chest
            // snaps to 6 degrees, then swings to -6 degrees and back every second.
            Parachute.transform.DOScaleX(1, 0).SetUpdate(true);
            Parachute.transform.DOScale(new Vector3(1.2f, 1.1f, 1f), 0.5f)
                .SetUpdate(true)
                .SetEase(Ease.InOutSine)
                .SetLoops(-1, LoopType.Yoyo);
            Chest.transform.DORotate(new Vector3(0, 0, 6), 0f)
                .SetUpdate(true);
            Chest.transform.DORotate(new Vector3(0, 0, -6), 1f)
                .SetUpdate(true)
                .SetEase(Ease.Linear)
                .SetLoops(-1, LoopType.Yoyo);
        }

        /// <summary>
        /// Both click triggers end up here. The panel's root canvas is switched on with Show as the
        /// callback, and the falling chest is hidden.
        /// </summary>
        private void ChestClick()
        {
            CanvasSwitcher.SwitchOnCanvas(ParachutePanel.transform.root.GetComponent<Canvas>(),Show);
            RewardChest.gameObject.SetActive(false);
        }

        /// <summary>
        /// Watchad is passed as the callback for the finished video.
        /// </summary>
        public void ShowVideo()
        {
            CytarenSdk.PlayVideo(Watchad);
        }

        /// <summary>
        /// The rewards are rolled and shown before the game is paused, the chest canvas is hidden
        /// and the panel's scale is restored.
        /// </summary>
        public void Watchad()
        {
            iswatchads = true;
            Instance.VideoHasShown();
            MyAppodeal.GamePause();
            CanvasChestPanel.gameObject.SetActive(false);
            ParachutePanel.transform.localScale = Vector3.one;
            CanvasSwitcher.SwitchOffCanvas(ParachutePanel.transform.root.GetComponent<Canvas>());
            iswatchads = false;
        }
        
        /// <summary>
        /// Each list becomes running thresholds. For example, weights 1, 3, 6 give 1, 4, 10. A
        /// float in 0..10 then picks the first threshold it does not exceed: 3.5 is above 1 but not
        /// above 4, so index 1 wins. When all weights are 0, both the roll and the threshold are 0,
        /// so the first entry wins.
        /// </summary>
        public void VideoHasShown()
        {
            // значения наград из файла
            var items = new List<ShopTemplateActionsItems>();
            var moneys = new List<ShopTemplateActionsMoney>();
            foreach (var reward in _award.Awards)
            {
                // призы предметы
                if (reward.RewardItems != null && reward.RewardItems.Count > 0)
                {
                    float summ = 0;
                    var thresholds = new List<float>();
                    var prize = new List<ShopTemplateActionsItems>();
                    foreach (var rw in reward.RewardItems)
                    {
                        prize.Add(new ShopTemplateActionsItems() { amount = rw.amount, name = rw.name, Weight = rw.weight });
                        summ += rw.weight;
                        thresholds.Add(summ);
                    }
                    if (thresholds.Count > 0)
                    {
                        // The float Range includes both ends, so the roll never exceeds the last
                        // threshold and the loop stops inside the list.
                        var random = Random.Range(0, summ);
                        var i = 0;
                        while (random > thresholds[i]) i++;
                        items.Add(prize[i]);
                    }
                }
                // призы деньги
                if (reward.RewardMoneys != null && reward.RewardMoneys.Count > 0)
                {
                    float summ = 0;
                    var thresholds = new List<float>();
                    var prize = new List<ShopTemplateActionsMoney>();
                    foreach (var rw in reward.RewardMoneys)
                    {
                        prize.Add(new ShopTemplateActionsMoney() { amount = rw.amount, currency = rw.currency, Weight = rw.weight });
                        summ += rw.weight;
                        thresholds.Add(summ);
                    }
                    if (thresholds.Count > 0)
                    {
                        var random = Random.Range(0, summ);
                        var i = 0;
                        while (random > thresholds[i]) i++;
                        moneys.Add(prize[i]);
                    }
                }
            }
            // Параметры награды для отправки в аналитику
            MyAnalytics.AddCurrency(moneys, "Parachute");
            // Отправляем награду на панель, для отображения.
            RewardPanel.Instance.Show(items.ToArray(), moneys.ToArray(), new ShopTemplateActionsPet[0], Currency.GOLD, new ActionEntityWhereFromGoldGacha());
        }

        /// <summary>
        /// Opens the black backdrop and the panel, sets MApplication.pause and plays a click sound.
        /// </summary>
        public void Show()
        {
            Black.SetActive(true);
            MApplication.pause = true;
            ClickSound.instance.PlayClick2();
            ParachutePanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Shrinks the panel to zero over 0.35 s of unscaled time. Only after that does it unpause,
        /// restore the scale, hide the backdrop and switch the canvas off.
        /// </summary>
        public void OnCloseClick()
        {
            ParachutePanel.transform.DOScale(Vector3.zero, 0.35f)
                .SetEase(Ease.OutExpo)
                .SetUpdate(true)
                .OnComplete(() =>
                {
                    MApplication.pause = false;
                    ParachutePanel.SetActive(false);
                    ParachutePanel.transform.localScale = Vector3.one;
                    Black.SetActive(false);
                    CanvasSwitcher.SwitchOffCanvas(ParachutePanel.transform.root.GetComponent<Canvas>());
                });
        }

        /// <summary>
        /// Clears the timer subscriptions held in _disposable. The handler then unhooks itself, so
        /// only the first unload after Awake reaches it.
        /// </summary>
        private void ClearDisposables(Scene CurrentScene)
        {
            _disposable.Clear();
            SceneManager.sceneUnloaded -= ClearDisposables;
        }
    }
}
