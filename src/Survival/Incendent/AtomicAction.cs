/*
 * Abstract base for the atomic events kept in AtomicActionsLog. Every event records a position and
 * a time. The XmlInclude list registers the fourteen event subclasses for XmlSerializer. The Cast
 * helper tests an event against a subclass without throwing.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Script.NewIncident;
using UniRx;
using UnityEngine;

namespace Survival.Incendent
{
    [Serializable]
    [XmlInclude(typeof(AtomicDestruction))]
    [XmlInclude(typeof(AtomicUse))]
    [XmlInclude(typeof(AtomicGet))]
    [XmlInclude(typeof(AtomicAccustom))]
    [XmlInclude(typeof(AtomicCallPet))]
    [XmlInclude(typeof(AtomicResurrect))]
    [XmlInclude(typeof(AtomicDrop))]
    [XmlInclude(typeof(AtomicImplement))]
    [XmlInclude(typeof(AtomicSpend))]
    [XmlInclude(typeof(AtomicTime))]
    [XmlInclude(typeof(AtomicEnter))]
    [XmlInclude(typeof(AtomicExit))]
    [XmlInclude(typeof(AtomicDeath))]
    [XmlInclude(typeof(AtomicButton))]
    public abstract class AtomicAction
    {
        [JsonProperty("position")]
        public Coordinate Position;
        
        /// <summary>
        /// Serialized under the JSON key time together with position, so each log entry can be
        /// placed in time and space.
        /// </summary>
        [JsonProperty("time")]
        public DateTime Time;
    }
    
    public static class AtomicActionCastHelper
    {
        /// <summary>
        /// Returns false with a null out value when curAction is null or is not a T.
        /// </summary>
        public static bool Cast<T>(this AtomicAction curAction, out T action) where T : AtomicAction
        {
            action = curAction as T;
            return action != null;
        }
    }
}
