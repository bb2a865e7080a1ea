// Stand-in for UnityEngine.Purchasing's Product (Unity IAP is not here).
namespace UnityEngine.Purchasing
{
    // Nothing is ever bought here: a product has no receipt and no transaction.
    public class Product
    {
        public Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public string receipt { get { return null; } }
    }
}
