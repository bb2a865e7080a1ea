// Stand-in for the consent SDK (not here): NORBENIA.GDPR.GDPRCanvas and Settings. Consent is given,
// the player is not in the EU; Show reports back at once.
using System;
using UnityEngine;

namespace NORBENIA.GDPR
{
    /// <summary>One consent object, created on first use (no scene object needed).</summary>
    public class GDPRCanvas
    {
        private static GDPRCanvas _instance;

        public static GDPRCanvas instance
        {
            get { return _instance ?? (_instance = new GDPRCanvas()); }
        }

        public bool IsInitialized { get; private set; }

        public void Init()
        {
            IsInitialized = true;
            Debug.Log("GDPR: init (consent given, not in EU)");
        }

        /// <summary>
        /// The consent dialog (fromSettings: opened from the privacy button). Nothing is shown:
        /// consent stands and onDone runs at once.
        /// </summary>
        public void Show(bool fromSettings, Action onDone)
        {
            Debug.Log("GDPR: show (consent given)");
            if (onDone != null) onDone();
        }
    }

    public static class Settings
    {
        public static bool InEU = false;
    }
}

namespace GFM.GDPR
{
    /// <summary>The same consent object under the SDK's other name: instance is the shared one.</summary>
    public class GDPRCanvas : NORBENIA.GDPR.GDPRCanvas
    {
        private GDPRCanvas() { }
    }
}
