// Stand-in for the TOD sky asset (not here): TOD_Sky, the day/night state from its cycle's hour
// (day between sunrise and sunset), its Components, and LoadParameters (the asset's XML settings).
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class TOD_Sky : MonoBehaviour
{
    private static TOD_Sky _instance;

    /// <summary>The live sky (the last one enabled).</summary>
    public static TOD_Sky Instance
    {
        get
        {
            if (_instance == null) _instance = (TOD_Sky)FindObjectOfType(typeof(TOD_Sky));
            return _instance;
        }
    }

    public TOD_CycleParameters Cycle = new TOD_CycleParameters();

    /// <summary>Hours of sunrise and sunset.</summary>
    public float SunriseTime = 6f;
    public float SunsetTime = 18f;

    private TOD_Components _components;

    public TOD_Components Components
    {
        get
        {
            if (_components == null)
            {
                _components = GetComponent<TOD_Components>();
                if (_components == null) _components = gameObject.AddComponent<TOD_Components>();
            }
            return _components;
        }
    }

    public bool IsDay { get { return Cycle.Hour >= SunriseTime && Cycle.Hour < SunsetTime; } }
    public bool IsNight { get { return !IsDay; } }

    private void OnEnable()
    {
        _instance = this;
    }

    private void OnDisable()
    {
        if (_instance == this) _instance = null;
    }

    /// <summary>The asset's saved parameters (XML); only the cycle is kept by this stand-in.</summary>
    [XmlRoot("TOD_Parameters")]
    public class Parameters
    {
        public TOD_CycleParameters Cycle;
    }

    /// <summary>Applies parameters saved as XML (TOD_Parameters); unknown parts are ignored.</summary>
    public void LoadParameters(string xml)
    {
        var serializer = new XmlSerializer(typeof(Parameters));
        using (var reader = new StringReader(xml))
        {
            var p = (Parameters)serializer.Deserialize(reader);
            if (p != null && p.Cycle != null) Cycle = p.Cycle;
        }
    }
}
