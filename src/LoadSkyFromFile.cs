/*
 * On start, applies sky parameters from the assigned text asset to the given or singleton sky;
 * without an asset nothing changes.
 */
using UnityEngine;

public class LoadSkyFromFile : MonoBehaviour
{
    public TOD_Sky sky;
    public TextAsset textAsset;

    protected void Start()
    {
        if (!sky)
        {
            sky = TOD_Sky.Instance;
        }

        if (textAsset)
        {
            sky.LoadParameters(textAsset.text);
        }
    }
}
