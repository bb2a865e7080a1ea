// Stand-in for UnityEngine.Purchasing's ProductCollection (Unity IAP is not here).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public class ProductCollection
    {
        private readonly Product[] m_Products;

        public ProductCollection(IEnumerable<Product> products) { m_Products = products.ToArray(); }

        public Product[] all { get { return (Product[])m_Products.Clone(); } }
    }
}
