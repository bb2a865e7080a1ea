// Stand-in for the store SDK (not here): NORBENIA.IAP.PlatformConfiguration and
// NORBENIA.IAP.Validate.Validator, as MyIAP holds them (it validates nothing: nothing is sold).
namespace NORBENIA.IAP
{
    /// <summary>Which store the purchases go to.</summary>
    public class PlatformConfiguration
    {
        public string storeName = "GooglePlay";

        public PlatformConfiguration() { }

        public PlatformConfiguration(string storeName)
        {
            this.storeName = storeName;
        }
    }
}

namespace NORBENIA.IAP.Validate
{
    /// <summary>Receipt validator; MyIAP only constructs it.</summary>
    public class Validator
    {
    }
}
