// Stand-in for UnityEngine's Canvas (Unity is not here).
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public bool isRootCanvas
        {
            get
            {
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() != null) return false;
                return true;
            }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                {
                    var c = t.GetComponent<Canvas>();
                    if (c != null) root = c;
                }
                return root;
            }
        }

        // Unity rebuilds pending layouts here; no layout is computed in this stand-in.
        public static void ForceUpdateCanvases() { }
    }
}
