/*
 * A MonoBehaviour that owns the atomic action log. It takes the log from ParseObjects.instance at
 * Start and writes the reference back every 30 minutes, when the app is paused and when it quits.
 * Zenject's Init call sets the static Instance and IncendentChecker, so both stay null until
 * injection has run. AddAction returns at once while GameActive is false.
 */
using Newtonsoft.Json;
using Script.NewIncident;
using UniRx;
using UnityEngine;
using Zenject;

namespace Survival.Incendent
{   
    public class AtomicActionChecker : MonoBehaviour
    {
        public static AtomicActionChecker Instance;
        public static IncendentChecker IncendentChecker;
        public static bool GameActive;
        
        public AtomicActionsLog Log;

        private CompositeDisposable _disposables = new CompositeDisposable();
        
        void LoadActions()
        {
            Log = ParseObjects.instance.ActionsLog;
        }

        public static void AddAction(AtomicAction act)
        {
            if (!GameActive) return;
        }

        [Inject]
        public void Init(IncendentChecker checker)
        {
            Instance = this;
            IncendentChecker = checker;
        }

        /// <summary>
        /// slot indexes the log's array of lists, which a new log file creates with three entries;
        /// an index outside the array throws.
        /// </summary>
        public void ClearLog(int slot)
        {
            Log.AtomicActionsSlot[slot].Clear();
        }
        
        void Start()
        {
            LoadActions();
            // The 30-minute save is added to _disposables, which OnApplicationQuit and OnDestroy
            // clear, so it stops with this object.
            Observable.Interval(System.TimeSpan.FromMinutes(30)).Subscribe(x =>
            {
                ParseObjects.instance.ActionsLog = Log;
            }).AddTo(_disposables);
        }

        public void SaveLog()
        {
            ParseObjects.instance.ActionsLog = Log;
        }

        void OnApplicationQuit()
        {
            SaveLog();
            _disposables.Clear();
        }
        
        void OnDestroy()
        {
            _disposables.Clear();
        }

        void OnApplicationPause(bool pause)
        {
            // Saves only when pausing begins, not when the app resumes.
            if (pause) SaveLog();
        }
    }
}
