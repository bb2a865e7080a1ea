/*
 * Three separate abstract hierarchies describe the parts of an action. What is the entity acted
 * on, WhereFrom is its source, and WhereWith is the means used. Most subclasses add no fields, so
 * the runtime type alone carries the category; a few add a Subtype or a local currency string. The
 * XmlInclude lists on each base let XmlSerializer handle the derived types. The fields carry only
 * JsonProperty attributes, so XmlSerializer writes them under their field names. The Cast helpers
 * test an instance against a subclass without throwing.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Survival.Incendent
{
    #region What 
    /// <summary>
    /// Thirteen What kinds are registered for XML. A new subclass needs an entry here, or
    /// XmlSerializer rejects it when it meets one through an ActionEntityWhat reference.
    /// </summary>
    [XmlInclude(typeof(ActionEntityWhatItem))]
    [XmlInclude(typeof(ActionEntityWhatIncendent))]
    [XmlInclude(typeof(ActionEntityWhatCurrency))]
    [XmlInclude(typeof(ActionEntityWhatBuilding))]
    [XmlInclude(typeof(ActionEntityWhatDino))]
    [XmlInclude(typeof(ActionEntityWhatResBase))]
    [XmlInclude(typeof(ActionEntityWhatOffer))]
    [XmlInclude(typeof(ActionEntityWhatDaily))]
    [XmlInclude(typeof(ActionEntityWhatGoldGacha))]
    [XmlInclude(typeof(ActionEntityWhatCrystalGacha))]
    [XmlInclude(typeof(ActionEntityWhatDailyReward))]
    [XmlInclude(typeof(ActionEntityWhatInventorySlot))]
    [XmlInclude(typeof(ActionEntityWhatButton))]
    public abstract class ActionEntityWhat
    {
            /// <summary>
            /// Starts as an empty string rather than null, so it stays non-null when serialized
            /// data leaves it out.
            /// </summary>
            [JsonProperty("name")]
            public string Name = string.Empty;
        
            /// <summary>
            /// Defaults to 1, so an entity with no amount in the data counts as one unit.
            /// </summary>
            [JsonProperty("amount")]
            public float Amount = 1;
    }

    public static class ActionEntityWhatCastHelper
    {
        /// <summary>
        /// There is one overload per hierarchy. The three bases are unrelated, so the compiler
        /// picks the overload from the receiver's static type, and each returns false with a null
        /// out value on a mismatch.
        /// </summary>
        public static bool Cast<T>(this ActionEntityWhat curAction,out T action) where T:ActionEntityWhat
        {
            action = curAction as T;
            return action != null;
        }

        public static bool Cast<T>(this ActionEntityWhereFrom curAction,out T action) where T:ActionEntityWhereFrom
        {
            action = curAction as T;
            return action != null;
        }

        public static bool Cast<T>(this ActionEntityWhereWith curAction,out T action) where T:ActionEntityWhereWith
        {
            action = curAction as T;
            return action != null;
        }
    }
    
    /// <summary>
    /// An item entity narrowed by a WeaponType subtype.
    /// </summary>
    public sealed class ActionEntityWhatItem : ActionEntityWhat
    {
        [JsonProperty("subtype")]
        public WeaponType Subtype;
    }

    /// <summary>
    /// These empty sealed classes act as tags: checks such as Cast&lt;ActionEntityWhatButton&gt;
    /// use only their type.
    /// </summary>
    public sealed class ActionEntityWhatIncendent : ActionEntityWhat { }
    
    public sealed class ActionEntityWhatButton : ActionEntityWhat { }

    /// <summary>
    /// A currency entity. Subtype picks the Currency value, and LocalCurrency holds a separate
    /// free-form name.
    /// </summary>
    public sealed class ActionEntityWhatCurrency : ActionEntityWhat
    {
        [JsonProperty("subtype")]
        public Currency Subtype;
        
        [JsonProperty("local_currency")]
        public string LocalCurrency;
    }

    public sealed class ActionEntityWhatBuilding : ActionEntityWhat { }

    public sealed class ActionEntityWhatDino : ActionEntityWhat { }

    public sealed class ActionEntityWhatResBase : ActionEntityWhat { }

    public sealed class ActionEntityWhatOffer : ActionEntityWhat { }
    
    public sealed class ActionEntityWhatDaily : ActionEntityWhat { }
    
    public sealed class ActionEntityWhatGoldGacha : ActionEntityWhat { }

    public sealed class ActionEntityWhatCrystalGacha : ActionEntityWhat { }

    public sealed class ActionEntityWhatDailyReward : ActionEntityWhat { }
    
    public sealed class ActionEntityWhatInventorySlot : ActionEntityWhat { }
    #endregion

    #region WhereFrom
    
    /// <summary>
    /// Ten WhereFrom kinds are registered for XML. All of them are field-less tags over the
    /// inherited Name.
    /// </summary>
    [XmlInclude(typeof(ActionEntityWhereFromDino))]
    [XmlInclude(typeof(ActionEntityWhereFromResBase))]
    [XmlInclude(typeof(ActionEntityWhereFromShop))]
    [XmlInclude(typeof(ActionEntityWhereFromGoldGacha))]
    [XmlInclude(typeof(ActionEntityWhereFromCrystalGacha))]
    [XmlInclude(typeof(ActionEntityWhereFromCraft))]
    [XmlInclude(typeof(ActionEntityWhereFromTake))]
    [XmlInclude(typeof(ActionEntityWhereFromDailyReward))]
    [XmlInclude(typeof(ActionEntityWhereFromOffer))]
    [XmlInclude(typeof(ActionEntityWhereFromIncendent))]
    public abstract class ActionEntityWhereFrom
    {
        [JsonProperty("name")] 
        public string Name = string.Empty;
    }

    public sealed class ActionEntityWhereFromIncendent : ActionEntityWhereFrom { }
    
    public sealed class ActionEntityWhereFromDino : ActionEntityWhereFrom { }

    public sealed class ActionEntityWhereFromResBase : ActionEntityWhereFrom { }

    public sealed class ActionEntityWhereFromShop : ActionEntityWhereFrom { }

    public sealed class ActionEntityWhereFromGoldGacha : ActionEntityWhereFrom { }

    public sealed class ActionEntityWhereFromCrystalGacha : ActionEntityWhereFrom { }

    public sealed class ActionEntityWhereFromCraft : ActionEntityWhereFrom { }

    public sealed class ActionEntityWhereFromTake : ActionEntityWhereFrom { }

    public sealed class ActionEntityWhereFromDailyReward : ActionEntityWhereFrom { }

    public sealed class ActionEntityWhereFromOffer : ActionEntityWhereFrom { }
    #endregion

    #region WhereWith
    /// <summary>
    /// Three WhereWith kinds are registered for XML. Instrument and Currency add a subtype; Dino
    /// adds nothing.
    /// </summary>
    [XmlInclude(typeof(ActionEntityWhereWithInstrument))]
    [XmlInclude(typeof(ActionEntityWhereWithCurrency))]
    [XmlInclude(typeof(ActionEntityWhereWithDino))]
    public abstract class ActionEntityWhereWith
    {
        [JsonProperty("name")]
        public string Name = string.Empty;
    }

    /// <summary>
    /// The means used, given as a WeaponType.
    /// </summary>
    public sealed class ActionEntityWhereWithInstrument : ActionEntityWhereWith
    {
        [JsonProperty("subtype")]
        public WeaponType Subtype;
    }

    /// <summary>
    /// A currency spent as the means, given as a Currency value.
    /// </summary>
    public sealed class ActionEntityWhereWithCurrency : ActionEntityWhereWith
    {
        [JsonProperty("subtype")]
        public Currency Subtype;
    }

    public sealed class ActionEntityWhereWithDino : ActionEntityWhereWith
    {
    }
    #endregion
}
