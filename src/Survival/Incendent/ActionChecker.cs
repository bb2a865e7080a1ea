/*
 * Holds a type-test helper for actions and a partial ActionChecker MonoBehaviour. Instance is set
 * in Init rather than Awake, so it stays null until Init is called. Start runs LoadActions.
 */
using System;
using Script.NewIncident;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Survival.Incendent
{
    public static class ActionCastHelper
    {
        /// <summary>
        /// Returns false with a null out value when curAction is null or is not a T; no cast
        /// exception is thrown.
        /// </summary>
        public static bool Cast<T>(this Action curAction, out T action) where T : Action
        {
            action = curAction as T;
            return action != null;
        }
    }

    public partial class ActionChecker : MonoBehaviour
    {
        public static ActionChecker Instance;

        void AddAmount(Action act, float amount)
        {
            act.Amount += amount;
        }

        public bool CheckActionCondition(Action action)
        {
            // The result is stored on the action as well as returned, and ActionSorter reads it.
            // Example: CurrentAmount 2 and Amount 3 give false; at 3 it becomes true.
            action.Check = action.CurrentAmount >= action.Amount;
            return action.Check;
        }

        public void Init()
        {
            Instance = this;
        }

        void Start()
        {
            LoadActions();
        }

        void Update()
        {
        }
    }
}
