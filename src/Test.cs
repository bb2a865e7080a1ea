/*
 * Scene-wide instance holding the map-to-world scale and offset; with the defaults, mapToReal is
 * 350/1300, about 0.269.
 */
using UnityEngine;

public class Test : MonoBehaviour {
    public static Test Instance;
    private float mapLength = 350f;
    public float realLength = 1300f;
    public float offsetX;
    public float offsetY;

    public void Awake()
    {
        // The newest instance wins: the GameObject of any earlier instance is destroyed before
        // this one takes its place.
        if (Instance != null)
        {
            Destroy(Instance.gameObject);
        }
        Instance = this;
    }

    public float mapToReal
    {
        get{
            return mapLength / realLength;
        }
    }
    public Vector2 offset
    {
        get
        {
            return new Vector2(offsetX,offsetY);
        }
    }
}
