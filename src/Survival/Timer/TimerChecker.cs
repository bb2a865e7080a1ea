/*
 * Runs per-save-slot timers identified by Guid, counting elapsed seconds in each TimerDataModel's
 * Ticks. Start takes the TimerCollection from ParseObjects.instance and fills in missing arrays
 * for three slots. It then adds 1 to every timer of SaveController.CurrentSlot once a second on
 * the main thread, ignoring time scale. The query methods look timers up in the current slot by
 * Guid, and the collection is handed back to ParseObjects on pause and on quit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Save;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;

namespace Survival.Timer
{
    public class TimerChecker : MonoBehaviour
    {
        public TimerCollection Timers;
        private CompositeDisposable _disposables = new CompositeDisposable();

        /// <summary>
        /// Registers a new timer at zero ticks in the current slot and returns its Guid; StartTime
        /// is stamped from network UTC time but is not read in this class.
        /// </summary>
        public Guid AddTimer()
        {
            DateTime time = MyNetworkTime.Instance.GetTimeUTC();
            var model = new TimerDataModel()
            {
                Guid = Guid.NewGuid(),
                StartTime = time,
                Ticks = 0
            };

            Timers.Timers[SaveController.CurrentSlot].Add(model);
            return model.Guid;
        }

        public bool CheckInitStartTimer(int i)
        {
            List<TimerDataModel> finded = Timers.Timers[SaveController.CurrentSlot].Where(q => q.Guid == Timers.GamestartTimers[SaveController.CurrentSlot]).ToList();
            return finded.Any();
        }

        /// <summary>
        /// Replaces the current slot's game-start timer: the previous one is removed if it is
        /// found, and the new Guid is stored in GamestartTimers.
        /// </summary>
        public void AddGameStartTimer()
        {
            var finded = Timers.Timers[SaveController.CurrentSlot].Where(q => q.Guid == Timers.GamestartTimers[SaveController.CurrentSlot]).ToList();
            if (finded.Any())
            {
                RemoveTimer(finded.First().Guid);
            }

            Timers.GamestartTimers[SaveController.CurrentSlot] = AddTimer();
        }


        /// <summary>
        /// For an unknown guid, GetTimer returns null, and removing null from the list removes
        /// nothing.
        /// </summary>
        public void RemoveTimer(Guid guid)
        {
            var find = GetTimer(guid);
            Timers.Timers[SaveController.CurrentSlot].Remove(find);
        }

        public void ZeroTimer(Guid guid)
        {
            var find = GetTimer(guid);
            if (find == null)
            {
                return;
            }

            find.Ticks = 0;
        }

        private TimerDataModel GetTimer(Guid guid)
        {
            List<TimerDataModel> finded = Timers.Timers[SaveController.CurrentSlot].Where(q => q.Guid == guid).ToList();
            if (!finded.Any())
            {
                return null;
            }

            return finded.First();
        }

        /// <summary>
        /// Returns null for an unknown guid; otherwise it returns whether strictly more ticks than
        /// seconds have passed. With seconds 60, 60 ticks gives false and 61 gives true.
        /// </summary>
        public bool? CheckTimer(Guid guid, float seconds)
        {
            var find = GetTimer(guid);
            if (find == null)
            {
                return null;
            }

            return find.Ticks > seconds;
        }

        /// <summary>
        /// Goes negative once the timer overruns; for example, seconds 60 with 75 ticks returns
        /// -15. An unknown guid throws instead.
        /// </summary>
        public float LeftTime(Guid guid, float seconds)
        {
            var find = GetTimer(guid);
            if (find == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            return seconds - find.Ticks;
        }

        public float ProceedTimer(Guid guid)
        {
            var find = GetTimer(guid);
            if (find == null)
            {
                throw new ArgumentOutOfRangeException();
            }

            return find.Ticks;
        }

        private void LoarTimers()
        {
            Timers = ParseObjects.instance.TimerCollection;
            if (Timers == null)
            {
                Timers = new TimerCollection();
            }

            if (Timers.Timers == null)
            {
                Timers.Timers = new List<TimerDataModel>[3];
                for (int i = 0; i < 3; i++)
                {
                    Timers.Timers[i] = new List<TimerDataModel>();
                }
            }

            if (Timers.GamestartTimers == null)
            {
                Timers.GamestartTimers = new Guid[3];
            }
        }

        private void Start()
        {
            LoarTimers();
            Observable.Interval(TimeSpan.FromSeconds(1), Scheduler.MainThreadIgnoreTimeScale)
                .Subscribe(x =>
                {
                    // Outside slots 0 to 2 the tick is skipped, which keeps the index within the
                    // three lists created by LoarTimers.
                    if (SaveController.CurrentSlot < 0 || SaveController.CurrentSlot > 2)
                    {
                        return;
                    }

                    foreach (TimerDataModel model in Timers.Timers[SaveController.CurrentSlot])
                    {
                        model.Ticks++;
                    }
                }).AddTo(_disposables);
        }


        /// <summary>
        /// Only hands the collection back to ParseObjects; no file is written here.
        /// </summary>
        private void Save()
        {
            ParseObjects.instance.TimerCollection = Timers;
        }

        private void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                Save();
            }
        }

        private void OnApplicationQuit()
        {
            Save();
            _disposables.Clear();
        }

        /// <summary>
        /// The ticks stop with the scene, so the next scene's checker is the only one counting.
        /// </summary>
        private void OnDestroy()
        {
            _disposables.Clear();
        }
    }
}
