/*
 * Lazily loads and caches game configuration and player save data behind one shared instance.
 * Configuration types load from text assets named under "data/", while player state types load
 * from persistent storage. Their setters store the new object and save it at once. Each getter
 * decides whether to load again from its own test: a flag, a null field, the current SceneIsland
 * region, or a mix of these. ResetInit clears many of the flags so those getters reload on the
 * next read. The Clear* helpers also drop the cached object.
 */
using Assets.Scripts.Parse.NewsCollection;
using Survival;
using Survival.Incendent;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using Survival.Interface.RewardedChest;
using Survival.Save;
using Survival.Timer;
using UnityEngine;

public class ParseObjects
{
    /// <summary>
    /// Created on the first read of instance and never replaced, so Reset and Clear always act on
    /// this same object.
    /// </summary>
    private static ParseObjects _instance;

    /// <summary>
    /// Prefix for every text asset name loaded here; for example "items" becomes "data/items".
    /// </summary>
    private const string dataPath = "data/";

    /// <summary>
    /// The flag is set before the load runs. A null result therefore stays cached until ResetInit
    /// or a Clear* call clears the flag. If the load throws, later reads return the previous value
    /// without trying again.
    /// </summary>
    private bool itemsIsinit;
    private ItemCollection _items;

    private bool defaultValueIsinit;
    private DefaultCollection _defaultValue;

    private bool recipesIsinit;
    private RecipeCollection _recipes;

    private bool npcsIsinit;
    private NPCCollection _npcs;

    private bool resourcesIsinit;
    private ResourcesCollection _resources;

    private bool shopIsinit;
    private ShopCollection _shop;

    private bool _offersIsInit;
    private OffersCollections _offers;

    private bool _salesIsInit;
    private SalesCollection _sales;

    private bool _currentUserOffersInit;
    private CurrentUserOffers _currentUserOffers;

    private bool _currentUserSaleInit;
    private CurrentUserSale _currentUserSale;

    private bool _currentUserIncendentsInit;
    private CurrentIncendentsCollection _currentUserIncendents;

    private bool _currentBalanceInit;
    private BalanceDataCollection _currentBalance;

    private bool _timerCollectionInit;
    private TimerCollection _timerCollection;

    /// <summary>
    /// Set by ClearInit. The next TimerResPetCollection read then returns null instead of loading,
    /// and the read after that loads again.
    /// </summary>
    private bool _timerResPetCollectionNew;
    private bool _timerResPetCollectionInit;
    private PetResurrectionTimersCollection _timerResPetCollection;

    private bool _atomicActionsLogInit;
    private AtomicActionsLog _atomicActionsLog;

    /// <summary>
    /// Has no flag, so the load repeats for as long as the field is null. The setter ignores its
    /// value and only drops the cache.
    /// </summary>
    private IncendentConfigCollection _incendent;

    private bool _statisticInit;
    private SavePlayerStatistic _statistic;

    private bool positionsIsinit;
    private SavePlayerPosition _savePlayerPosition;
    /// <summary>
    /// Region that the cached position belongs to. It starts empty, so it differs from a real
    /// region name on the first read.
    /// </summary>
    private string _positionRegion = string.Empty;

    private bool _saveItemsInit;
    private SaveItems _saveItems;

    private bool _savePurchasesInit;
    private SavePurchases _savePurchases;

    private bool _saveTutorialInit;
    private SaveTutorial _tutorial;

    private bool _saveResourcesInit;
    private SaveDespawnedResources _despawnedResources;
    /// <summary>
    /// Region that the cached despawned resources belong to. PlayerPosition and Buildings keep
    /// their own region fields.
    /// </summary>
    private string _loadedRegion = string.Empty;

    private bool _saveStatsInit;
    private SaveStats _stats;

    private bool _saveTempInit;
    private SaveTemp _temp;

    private bool _petsDataInit;
    private PetsData _petsData;

    private bool _saveBuildingsInit;
    /// <summary>
    /// Starts null rather than empty, so the first Buildings read always sees a region mismatch.
    /// </summary>
    private string _buildingsRegion;
    private SaveBuildings _buildingsData;

    private bool _chestDataInit;
    private SaveChest _chestData;

    private RewardChestAward _rewardChest;

    private bool rouletteIsinit;
    private RouletteCollection _roulette;

    private bool dailyRewardIsinit;
    private DailyRewardCollection _dailyReward;

    private SaveUserData _saveUserData;

    private bool isTestIsinit;
    private TestCollection _isTest;

    private bool _newsIsInit;
    private NewsCollection _news;

    private bool _essensesIsInit;
    private EssencesCollection _essenses;

    /// <summary>
    /// Creates the single instance on first access. Nothing here guards against two threads
    /// creating it at once.
    /// </summary>
    public static ParseObjects instance
    {
        get
        {
            if (_instance == null)
                _instance = new ParseObjects();

            return _instance;
        }
    }


    public ItemCollection items
    {
        get
        {
            // Checks only the flag. After ResetInit or ClearRecipes-style resets, the next read
            // loads the asset again, even if the old object is still held.
            if (!itemsIsinit)
            {
                itemsIsinit = true;
                _items = ItemCollection.LoadFromTextAsset(dataPath + "items");
            }

            return _items;
        }
    }

    public DefaultCollection defaultValue
    {
        get
        {
            if (!defaultValueIsinit)
            {
                defaultValueIsinit = true;
                _defaultValue = DefaultCollection.LoadFromTextAsset(dataPath + "default_value");
            }

            return _defaultValue;
        }
    }

    public RecipeCollection recipes
    {
        get
        {
            if (!recipesIsinit)
            {
                recipesIsinit = true;
                _recipes = RecipeCollection.LoadFromTextAsset(dataPath + "recipes");
            }

            return _recipes;
        }
    }

    public NPCCollection npcs
    {
        get
        {
            if (!npcsIsinit)
            {
                npcsIsinit = true;
                _npcs = NPCCollection.LoadFromTextAsset(dataPath + "npcs");
            }

            return _npcs;
        }
    }

    public ResourcesCollection resources
    {
        get
        {
            if (!resourcesIsinit)
            {
                resourcesIsinit = true;
                _resources = ResourcesCollection.LoadFromTextAsset(dataPath + "resources");
            }

            return _resources;
        }
    }

    public ShopCollection shop
    {
        get
        {
            if (!shopIsinit)
            {
                shopIsinit = true;
                // UserData here is this class's own property, so reading shop may first load the
                // user save. If AbTest is "X", the asset is "data/shopX". A later change to AbTest
                // takes effect only after ClearShop or ResetInit.
                _shop = ShopCollection.LoadFromTextAsset(dataPath + "shop" + UserData.AbTest);
            }

            return _shop;
        }
    }

    public OffersCollections Offers
    {
        get
        {
            // Checks both the flag and the field, so a null load result is retried on every read
            // instead of being cached.
            if (_offersIsInit == false || _offers == null)
            {
                _offersIsInit = true;
                _offers = OffersCollections.LoadFromTextAsset(dataPath + "offer");
            }

            return _offers;
        }
    }


    public SalesCollection Sales
    {
        get
        {
            if (!_salesIsInit)
            {
                _salesIsInit = true;
                _sales = SalesCollection.LoadFromTextAsset(dataPath + "sales");
            }

            return _sales;
        }
    }

    public CurrentUserOffers CurrentUserOffers
    {
        get
        {
            // Loads only when the flag is clear. ResetInit sets it false, so the next read
            // replaces any unsaved in-memory changes with the stored data.
            if (!_currentUserOffersInit)
            {
                _currentUserOffersInit = true;
                _currentUserOffers = null;
                _currentUserOffers = CurrentUserOffers.LoadFromPersistentData(Application.persistentDataPath + "/data");

                // Every null array in the loaded data becomes an empty one, so callers can take
                // Length or iterate without checking for null.
                if (_currentUserOffers.CachedTimedOffers == null)
                    _currentUserOffers.CachedTimedOffers = new TimedOffer[0];

                if (_currentUserOffers.BuyedOffers == null)
                    _currentUserOffers.BuyedOffers = new Survival.Interface.Game.Offer.Offer[0];

                if (_currentUserOffers.LookedOffers == null)
                    _currentUserOffers.LookedOffers = new Survival.Interface.Game.Offer.Offer[0];

                if (_currentUserOffers.ActiveAutoOffers == null)
                    _currentUserOffers.ActiveAutoOffers = new AutoOffer[0];

                if (_currentUserOffers.CachedAutoOfferLists == null)
                    _currentUserOffers.CachedAutoOfferLists = new IndividualOffersCollection[0];

                if (_currentUserOffers.CurrentTimedOffers == null)
                    _currentUserOffers.CurrentTimedOffers = new TimedOffer[0];

                if (_currentUserOffers.CachedSubscriptions == null)
                    _currentUserOffers.CachedSubscriptions = new Subscription[0];

                if (_currentUserOffers.CurrentSubscriptions == null)
                    _currentUserOffers.CurrentSubscriptions = new Subscription[0];
            }

            return _currentUserOffers;
        }
        set
        {
            // Assigning replaces the cached object and saves it at once. Changing the returned
            // object without assigning back is not saved by this class.
            _currentUserOffers = value;
            CurrentUserOffers.SaveCurrentUserOffers(_currentUserOffers);
        }
    }

    public CurrentUserSale CurrentUserSale
    {
        get
        {
            // Reloads only while the field is null, so ResetInit does not force a reload of this
            // value.
            if (_currentUserSale == null)
            {
                _currentUserSaleInit = true;
                _currentUserSale = CurrentUserSale.LoadFromPersistentData();
            }

            return _currentUserSale;
        }
        set
        {
            _currentUserSale = value;
            CurrentUserSale.SaveCurrentUserSales(_currentUserSale);
        }
    }

    public CurrentIncendentsCollection CurrentUserIncendents
    {
        get
        {
            // Loads from the "/data" folder under persistentDataPath, then fills in any lists the
            // save lacked.
            if (_currentUserIncendents == null)
            {
                _currentUserIncendentsInit = true;
                _currentUserIncendents = CurrentIncendentsCollection.LoadFromPersistentData(Application.persistentDataPath + "/data");

                if (_currentUserIncendents.Completed == null)
                {
                    // Each missing group gets three empty reactive collections, so indexes 0 to 2
                    // are usable straight after a load.
                    _currentUserIncendents.Completed = new UniRx.ReactiveCollection<Incendent>[3];
                    for (int i = 0; i < _currentUserIncendents.Completed.Length; i++)
                        _currentUserIncendents.Completed[i] = new UniRx.ReactiveCollection<Incendent>();
                }

                if (_currentUserIncendents.Started == null)
                {
                    _currentUserIncendents.Started = new UniRx.ReactiveCollection<Incendent>[3];
                    for (int i = 0; i < _currentUserIncendents.Started.Length; i++)
                        _currentUserIncendents.Started[i] = new UniRx.ReactiveCollection<Incendent>();
                }

                if (_currentUserIncendents.Failed == null)
                {
                    _currentUserIncendents.Failed = new UniRx.ReactiveCollection<Incendent>[3];
                    for (int i = 0; i < _currentUserIncendents.Failed.Length; i++)
                        _currentUserIncendents.Failed[i] = new UniRx.ReactiveCollection<Incendent>();
                }
            }

            return _currentUserIncendents;
        }
        set
        {
            _currentUserIncendents = value;
            CurrentIncendentsCollection.SaveCurrentIncendents(_currentUserIncendents);
        }
    }

    public BalanceDataCollection CurrentBalance
    {
        get
        {
            // Reload depends only on the field being null. The setter both caches and saves the
            // assigned value.
            if (_currentBalance == null)
            {
                _currentBalanceInit = true;
                _currentBalance = BalanceDataCollection.LoadFromPersistentData();
            }

            return _currentBalance;
        }
        set
        {
            _currentBalance = value;
            BalanceDataCollection.SaveCurrentBalance(_currentBalance);
        }
    }

    public TimerCollection TimerCollection
    {
        get
        {
            // Like the balance, loads only while the field is null and saves through the setter.
            if (_timerCollection == null)
            {
                _timerCollectionInit = true;
                _timerCollection = TimerCollection.LoadFromPersistentData(Application.persistentDataPath + "/data");
            }

            return _timerCollection;
        }
        set
        {
            _timerCollection = value;
            TimerCollection.SaveTimers(_timerCollection);
        }
    }

    public PetResurrectionTimersCollection TimerResPetCollection
    {
        get
        {
            // The New flag wins over everything else. After Clear, the first read clears the flag,
            // nulls the field and returns null. The second read sees the null field and loads,
            // because the else-if branch runs.
            if(_timerResPetCollectionNew)
            {
                _timerResPetCollectionNew = false;
                _timerResPetCollection = null;
            }
            else if (!_timerResPetCollectionInit || _timerResPetCollection == null)
            {
                _timerResPetCollectionInit = true;
                _timerResPetCollection = PetResurrectionTimersCollection.LoadFromPersistentData();
            }

            return _timerResPetCollection;
        }
        set
        {
            _timerResPetCollection = value;
            PetResurrectionTimersCollection.SaveTimers(_timerResPetCollection);
        }
    }

    public AtomicActionsLog ActionsLog
    {
        get
        {
            if (_atomicActionsLog == null)
            {
                _atomicActionsLogInit = true;
                _atomicActionsLog = AtomicActionsLog.LoadFromPersistentData(Application.persistentDataPath + "/data");
            }

            return _atomicActionsLog;
        }
        set
        {
            _atomicActionsLog = value;
            AtomicActionsLog.SaveCurrentLog(_atomicActionsLog);
        }
    }

    public IncendentConfigCollection incendent
    {
        get
        {
            // Reloads while null. Assigning any value, even a non-null one, only clears the cache,
            // so the next read loads the asset again.
            if (_incendent == null)
            {
                _incendent = IncendentConfigCollection.LoadFromTextAsset(dataPath + "incendent");
            }

            return _incendent;
        }
        set
        {
            _incendent = null;
        }
    }

    public SavePlayerStatistic PlayerStatistic
    {
        get
        {
            // Flag-only check. A null loaded statistic stays cached until ResetInit.
            if (!_statisticInit)
            {
                _statisticInit = true;
                _statistic = SavePlayerStatistic.LoadFromPersistentData();
            }

            return _statistic;
        }
        set
        {
            _statistic = value;
            SavePlayerStatistic.SaveCurrentStatistic(_statistic);
        }
    }

    public SavePlayerPosition PlayerPosition
    {
        get
        {
            // Reloads when the scene's region differs from the region that was cached. For
            // example, data loaded in region "A" is reloaded on the first read after the region
            // becomes "B". The region is stored before the load.
            if (!positionsIsinit || _savePlayerPosition == null || _positionRegion != SceneIsland.instance.Region)
            {
                positionsIsinit = true;
                _positionRegion = SceneIsland.instance.Region;
                _savePlayerPosition = SavePlayerPosition.LoadFromPersistentData();
            }

            return _savePlayerPosition;
        }
        set
        {
            _savePlayerPosition = value;
            SavePlayerPosition.SaveCurrentPosition(_savePlayerPosition);
        }
    }

    public SaveItems ItemsSave
    {
        get
        {
            if (!_saveItemsInit)
            {
                _saveItemsInit = true;
                _saveItems = SaveItems.LoadFromPersistentData();
            }

            return _saveItems;
        }
        set
        {
            _saveItems = value;
            SaveItems.SaveCurrentItems(_saveItems);
        }
    }

    public SavePurchases PurchasesSave
    {
        get
        {
            // Has no setter, so purchases are saved elsewhere, not through this class.
            if (!_savePurchasesInit || _savePurchases == null)
            {
                _savePurchasesInit = true;
                _savePurchases = SavePurchases.LoadFromPersistentData();
            }

            return _savePurchases;
        }
    }

    public SaveTutorial Tutorial
    {
        get
        {
            // Checks both the flag and null, so a missing tutorial save is retried on each read.
            if (!_saveTutorialInit || _tutorial == null)
            {
                _saveTutorialInit = true;
                _tutorial = SaveTutorial.LoadFromPersistentData();
            }

            return _tutorial;
        }
        set
        {
            _tutorial = value;
            SaveTutorial.SaveCurrentTutorial(_tutorial);
        }
    }

    public SaveDespawnedResources DespawnedResources
    {
        get
        {
            // Same region test as PlayerPosition. Here the region is recorded after the load, so a
            // load that throws leaves the old region, and the next read tries again.
            if (!_saveResourcesInit || _despawnedResources == null || _loadedRegion != SceneIsland.instance.Region)
            {
                _saveResourcesInit = true;
                _despawnedResources = SaveDespawnedResources.LoadFromPersistentData();

                _loadedRegion = SceneIsland.instance.Region;
            }

            return _despawnedResources;
        }
        set
        {
            _despawnedResources = value;
            SaveDespawnedResources.SaveCurrentDespawnedResources(_despawnedResources);
        }
    }

    public SaveStats Stats
    {
        get
        {
            // Checks both the flag and null, so ResetInit or an empty load result both cause a
            // reload.
            if (!_saveStatsInit || _stats == null)
            {
                _saveStatsInit = true;
                _stats = SaveStats.LoadFromPersistentData();
            }

            return _stats;
        }
        set
        {
            _stats = value;
            SaveStats.SaveCurrentStats(_stats);
        }
    }

    public SaveTemp Temp
    {
        get
        {
            // Same pattern as Stats: the flag or a null field triggers a load, and the setter
            // saves.
            if (!_saveTempInit || _temp == null)
            {
                _saveTempInit = true;
                _temp = SaveTemp.LoadFromPersistentData();
            }

            return _temp;
        }
        set
        {
            _temp = value;
            SaveTemp.SaveCurrentTemp(_temp);
        }
    }

    public PetsData Pets
    {
        get
        {
            // Flag-only check. Pets reload only after ResetInit.
            if (!_petsDataInit)
            {
                _petsDataInit = true;
                _petsData = PetsData.LoadFromPersistentData();
            }

            return _petsData;
        }
        set
        {
            _petsData = value;
            PetsData.SaveCurrentPets(_petsData);
        }
    }

    public SaveBuildings Buildings
    {
        get
        {
            // Region-keyed like PlayerPosition, with the region stored before the load.
            if (!_saveBuildingsInit || _buildingsData == null || _buildingsRegion != SceneIsland.instance.Region)
            {
                _saveBuildingsInit = true;
                _buildingsRegion = SceneIsland.instance.Region;
                _buildingsData = SaveBuildings.LoadFromPersistentData();
            }

            return _buildingsData;
        }
        set
        {
            _buildingsData = value;
            SaveBuildings.SaveCurrentBuildings(_buildingsData);
        }
    }

    public SaveChest Chests
    {
        get
        {
            // Flag-only check. The setter saves the chest data immediately.
            if (!_chestDataInit)
            {
                _chestDataInit = true;
                _chestData = SaveChest.LoadFromPersistentData();
            }

            return _chestData;
        }
        set
        {
            _chestData = value;
            SaveChest.SaveCurrentChest(_chestData);
        }
    }

    public RewardChestAward RewardChest
    {
        get
        {
            // No flag is used. Loading repeats while the field is null.
            if (_rewardChest == null)
            {
                _rewardChest = RewardChestAward.LoadFromTextAsset(dataPath + "rewardChestAward");
            }

            // Logs the Awards value on every read, not only when the asset is loaded.
            Debug.Log(_rewardChest.Awards + "---------------------------------------------");
            return _rewardChest;
        }
        // Ignores the assigned value and drops the cache, so the next read loads again.
        set { _rewardChest = null; }
    }

    public RouletteCollection roulette
    {
        get
        {
            // Flag-only check. ClearRoulette and ResetInit both cause a reload.
            if (!rouletteIsinit)
            {
                rouletteIsinit = true;
                _roulette = RouletteCollection.LoadFromTextAsset(dataPath + "roulette");
            }

            return _roulette;
        }
    }

    public DailyRewardCollection dailyReward
    {
        get
        {
            // Flag-only check. ClearDailyReward and ResetInit both cause a reload.
            if (!dailyRewardIsinit)
            {
                dailyRewardIsinit = true;
                _dailyReward = DailyRewardCollection.LoadFromTextAsset(dataPath + "daily_rewards");
            }

            return _dailyReward;
        }
    }

    public SaveUserData UserData
    {
        get
        {
            // Loaded once, while null. There is no setter, and ResetInit does not touch it, so the
            // same object lives for the whole process.
            if (_saveUserData == null)
                _saveUserData = SaveUserData.LoadFromPersistentData();

            return _saveUserData;
        }
    }

    public TestCollection isTest
    {
        get
        {
            // Flag-only check. ResetInit clears the flag.
            if (!isTestIsinit)
            {
                isTestIsinit = true;
                _isTest = TestCollection.LoadFromTextAsset(dataPath + "test");
            }

            return _isTest;
        }
    }

    public NewsCollection News
    {
        get
        {
            // Checks both the flag and null. ResetInit leaves this flag alone, so News reloads
            // only when the load returned null.
            if (!_newsIsInit || _news == null)
            {
                _newsIsInit = true;
                _news = NewsCollection.LoadFromTextAsset(dataPath + "news");
            }

            return _news;
        }
    }
    
    public EssencesCollection Essences
    {
        get
        {
            // Same as News. ResetInit does not clear this flag.
            if (!_essensesIsInit || _essenses == null)
            {
                _essensesIsInit = true;
                _essenses = EssencesCollection.LoadFromTextAsset(dataPath + "essenses");
            }

            return _essenses;
        }
    }

    /// <summary>
    /// Static shortcut. It creates the instance if none exists yet, then clears the load flags.
    /// </summary>
    public static void Reset()
    {
        instance.ResetInit();
    }

    /// <summary>
    /// Clears flags only, not the cached objects. Getters that test a flag reload on their next
    /// read, while getters that test only null, such as CurrentUserSale, CurrentBalance and
    /// UserData, keep their data. The News, Essences and scene flags are not cleared here.
    /// </summary>
    public void ResetInit()
    {
        _timerResPetCollectionInit = false;
        itemsIsinit = false;
        recipesIsinit = false;
        npcsIsinit = false;
        resourcesIsinit = false;
        shopIsinit = false;
        positionsIsinit = false;
        _statisticInit = false;
        _saveItemsInit = false;
        _savePurchasesInit = false;
        _saveTutorialInit = false;
        _saveResourcesInit = false;
        _saveStatsInit = false;
        _saveTempInit = false;
        _petsDataInit = false;
        _saveBuildingsInit = false;
        _chestDataInit = false;
        rouletteIsinit = false;
        dailyRewardIsinit = false;
        _salesIsInit = false;
        _offersIsInit = false;
        _currentUserSaleInit = false;
        _currentUserOffersInit = false;
        defaultValueIsinit = false;
        isTestIsinit = false;
    }

    public static void Clear()
    {
        instance.ClearInit();
    }

    /// <summary>
    /// Touches only the pet resurrection timer state. No other cache is affected.
    /// </summary>
    private void ClearInit()
    {

        _timerResPetCollectionNew = true;
    }

    /// <summary>
    /// Unlike ResetInit, this also drops the object, so the old collection is released even before
    /// the next read.
    /// </summary>
    public void ClearRecipes()
    {
        recipesIsinit = false;
        _recipes = null;
    }

    /// <summary>
    /// Clears the shop cache. The next read rebuilds the asset name from the current AbTest value.
    /// </summary>
    public void ClearShop()
    {
        shopIsinit = false;
        _shop = null;
    }

    public void ClearRoulette()
    {
        rouletteIsinit = false;
        _roulette = null;
    }

    public void ClearDailyReward()
    {
        dailyRewardIsinit = false;
        _dailyReward = null;
    }

    /// <summary>
    /// Never cleared by ResetInit or any Clear method, so scenes are loaded once for the process.
    /// </summary>
    private bool sceneIsinit;
    private SceneCollection _scene;

    public SceneCollection scene
    {
        get
        {
            if (!sceneIsinit)
            {
                sceneIsinit = true;
                _scene = SceneCollection.LoadFromTextAsset(dataPath + "scenes");
                
                // Runs ConvertQualityLevels once per load on each additional scene entry. Scenes
                // with a null additional_scene list are skipped. Because of the flag, the
                // conversion is never applied twice to the same object.
                for (int i = 0; i < _scene.Scenes.Length; i++)
                {
                    if (_scene.Scenes[i].additional_scene != null)
                    {
                        for (int j = 0; j < _scene.Scenes[i].additional_scene.Length; j++)
                        {
                            _scene.Scenes[i].additional_scene[j].ConvertQualityLevels();
                        }
                    }
                    
                }
            }

            return _scene;
        }
    }
}
