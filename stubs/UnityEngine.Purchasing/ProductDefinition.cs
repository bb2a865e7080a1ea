// Stand-in for UnityEngine.Purchasing's ProductDefinition (Unity IAP is not here).
namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Compared by reference here, whereas Unity IAP's Equals compares ids.
    /// </summary>
    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public ProductDefinition(string id, ProductType type) : this(id, id, type) { }

        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }
    }
}
