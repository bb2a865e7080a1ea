using System;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Survival.Incendent
{
    /// <summary>
    /// Each subclass is listed so XmlSerializer can write and read the concrete action type behind
    /// an Action reference; a new subclass needs its own XmlInclude here.
    /// </summary>
    [XmlInclude(typeof(Time))]
    [XmlInclude(typeof(Get))]
    [XmlInclude(typeof(Use))]
    [XmlInclude(typeof(Destruction))]
    [XmlInclude(typeof(Accustom))]
    [XmlInclude(typeof(Spend))]
    [XmlInclude(typeof(Implement))]
    [XmlInclude(typeof(Resurrect))]
    [XmlInclude(typeof(CallPet))]
    [XmlInclude(typeof(ButtonAction))]
    public abstract class Action
    {
        [XmlElement("coordinates")]
        [JsonProperty("coordinates")]
        public RectCoords Coords;

        /// <summary>
        /// XmlSerializer takes no nullable attribute, so MaxAmount, Weight and CurrencySkip are
        /// read and written as XML through a string twin; an absent attribute leaves them null.
        /// </summary>
        [XmlIgnore]
        [JsonProperty("max_amount")]
        public float? MaxAmount;

        [XmlAttribute("max_amount")]
        [JsonIgnore]
        public string MaxAmountXml
        {
            get { return MaxAmount.HasValue ? XmlConvert.ToString(MaxAmount.Value) : null; }
            set { MaxAmount = XmlConvert.ToSingle(value); }
        }

        [XmlAttribute("current_amount")]
        [JsonProperty("current_amount")]
        public float CurrentAmount;

        [XmlAttribute("amount")]
        [JsonProperty("amount")]
        public float Amount = 1;

        [XmlAttribute("check")]
        [JsonProperty("check")]
        public bool Check;

        [XmlAttribute("icon")]
        [JsonProperty("icon")]
        public string Icon;
        
        [XmlAttribute("desc")]
        [JsonProperty("desc")]
        public string Text;

        [XmlIgnore]
        [JsonProperty("weight")]
        public float? Weight;

        [XmlAttribute("weight")]
        [JsonIgnore]
        public string WeightXml
        {
            get { return Weight.HasValue ? XmlConvert.ToString(Weight.Value) : null; }
            set { Weight = XmlConvert.ToSingle(value); }
        }

        [XmlIgnore]
        [JsonProperty("currency_skip")]
        public Currency? CurrencySkip;

        [XmlAttribute("currency_skip")]
        [JsonIgnore]
        public string CurrencySkipXml
        {
            get { return CurrencySkip.HasValue ? CurrencySkip.Value.ToString() : null; }
            set { CurrencySkip = (Currency)Enum.Parse(typeof(Currency), value); }
        }

        [XmlAttribute("cost")]
        [JsonProperty("cost")]
        public float Cost;

        [XmlAttribute("switch")]
        [JsonProperty("switch")]
        public SkipSwitch Switch;

        /// <summary>
        /// Copies only Coords, Amount and Weight from a newer definition, so saved progress in
        /// CurrentAmount and Check stays; Coords is kept when the newer one has none.
        /// </summary>
        public void UpdateVersion(Action action)
        {
            if (action.Coords != null) Coords = action.Coords;
            Amount = action.Amount;
            Weight = action.Weight;
        }
        
    }
}
