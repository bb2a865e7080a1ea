/*
 * Keeps resurrection timers for dead pets, one list per save slot. Timers are loaded from
 * ParseObjects on Awake, and a pet death event adds one. A one-second UniRx tick resurrects a pet
 * once its end time passes and holds its HP at 0 until then. The collection is written back to
 * ParseObjects on pause and quit unless the player is in the menu. All times come from
 * MyNetworkTime's UTC clock.
 */
using System.Collections.Generic;
using UnityEngine;
using Survival.NetworkTime.Scripts;
using System;
using UniRx;
using Survival.Save;

namespace Survival.Interface.Game.Pet
{
    public class PetTimerChecker : MonoBehaviour
    {
        /// <summary>
        /// Awake sets this field to the most recently woken instance.
        /// </summary>
        public static PetTimerChecker instance;
        /// <summary>
        /// An array of three lists, one per save slot, indexed by SaveController.CurrentSlot.
        /// </summary>
        public PetResurrectionTimersCollection Timers;
        private CompositeDisposable _disposable=new CompositeDisposable();

        /// <summary>
        /// Reuses the loaded collection and creates empty lists for slots 0 to 2 when none were
        /// saved.
        /// </summary>
        private void LoarTimers()
        {
            Timers = ParseObjects.instance.TimerResPetCollection;
            if(Timers==null){
                Timers=new PetResurrectionTimersCollection();
            }
            if(Timers.Timers==null){
                 Timers.Timers=new List<PetRessurectionTimer>[3];
                for (int i = 0; i < 3; i++)
                {
                    Timers.Timers[i] = new List<PetRessurectionTimer>();
                }
            }
        }
        /// <summary>
        /// Expects CurrentSlot to be within 0–2. The end time is network time plus tame.ResTime
        /// seconds, so 600 gives now plus 10 minutes. If a timer is already stored under the same
        /// name, it keeps its end time, and the new one is returned but not added.
        /// </summary>
        public PetRessurectionTimer AddTimer(NPCTemplate template)
        {
            if (template == null)
            {
                return null;
            }
            var netTime = MyNetworkTime.Instance.GetTimeUTC();

            var newTimer = new PetRessurectionTimer() { EndTime = netTime.AddSeconds(template.tame.ResTime), DinoName = template.name };
            if (Timers.Timers[SaveController.CurrentSlot].Find(x => x.DinoName == newTimer.DinoName) == null)
            {
                Timers.Timers[SaveController.CurrentSlot].Add(newTimer);
            }
            return newTimer;
        }
        public void AddTimer(EventTamePetDie arg)
        {
            AddTimer(arg.Template);
        }

        private void CheckTimers()
        {
            // Slots outside 0–2 have no list, so the check is skipped.
            if (SaveController.CurrentSlot < 0 || SaveController.CurrentSlot > 2)
            {
                return;
            }

            var nowTime = MyNetworkTime.Instance.GetTimeUTC();
            List<PetRessurectionTimer> itemToDelete=new List<PetRessurectionTimer>();
            // Expired timers are collected here and removed after the loop, because removing them
            // inside the foreach would throw.
            foreach (var petRessurectionTimer in Timers.Timers[SaveController.CurrentSlot])
            {
                if (nowTime > petRessurectionTimer.EndTime)
                {
                    MyPlayer.instance.petCollection.Resurrect(ParseObjects.instance.npcs.GetTemplateByName(petRessurectionTimer.DinoName));
                    itemToDelete.Add(petRessurectionTimer);
                }
                else
                {
                    // Until the timer ends, the pet's HP is forced back to 0 so it stays dead even
                    // if HP was raised.
                    if (MyPlayer.instance.petCollection.GetHP(petRessurectionTimer.DinoName) > 0)
                    {
                        MyPlayer.instance.petCollection.SetHP(petRessurectionTimer.DinoName, 0);
                    }
                }
            }

            foreach (var petRessurectionTimer in itemToDelete)
            {
                Timers.Timers[SaveController.CurrentSlot].Remove(petRessurectionTimer);
            }
        }


        /// <summary>
        /// Creates a timer when none exists, so asking for a pet's time also starts its countdown.
        /// The result goes negative once the end time passes and stays so until the next
        /// CheckTimers removes the timer.
        /// </summary>
        public TimeSpan LeftTime(NPCTemplate template)
        {
            
            var timer = Timers.Timers[SaveController.CurrentSlot].Find(x=>x.DinoName==template.name);
            if (timer == null)
            {
                timer = AddTimer(template);
            }
            var nowTime = MyNetworkTime.Instance.GetTimeUTC();

            return (timer.EndTime - nowTime);
        }

        public void DeleteTimer(string timername)
        {
            var timer = Timers.Timers[SaveController.CurrentSlot].Find(x=>x.DinoName==timername);
            if (timer != null)
            {
                Timers.Timers[SaveController.CurrentSlot].Remove(timer);
            }
        }
        
        public void Awake()
        {
            instance = this;
            // Disposables are cleared on the first scene unload, which stops the one-second tick.
            // The handler then removes itself.
            UnityEngine.SceneManagement.SceneManager.sceneUnloaded+=ClearDisposables;
            Init();
        }
        private void ClearDisposables(UnityEngine.SceneManagement.Scene CurrentScene)
        {
            _disposable.Clear();
            UnityEngine.SceneManagement.SceneManager.sceneUnloaded-=ClearDisposables;
        }

        public void Init()
        {
            LoarTimers();
            
            // MainThreadIgnoreTimeScale keeps the tick running on the main thread even when
            // Time.timeScale is 0.
            Observable.Interval(TimeSpan.FromSeconds(1),Scheduler.MainThreadIgnoreTimeScale).Subscribe(x =>
            {
                CheckTimers();
            }).AddTo(_disposable);
        }
        private void OnEnable()
        {
            Events.instance.AddListener<EventTamePetDie>(AddTimer);
        }

        private void OnDisable()
        {
            Events.instance.RemoveListener<EventTamePetDie>(AddTimer);
        }


        public void Save()
        {
            if (MyPlayer.instance.inMenu)
                return;
            ParseObjects.instance.TimerResPetCollection = Timers;
        }

        private void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                Save();
            }
        }

        private void OnApplicationQuit() {
            Save();
        }
    }
}
