/*
 * Provides plain float structs that mirror Unity's Vector3 and Quaternion and can be serialized.
 * Implicit conversions in both directions let code store these values and assign them back to
 * transforms without explicit casts.
 */
using UnityEngine;
using SimpleJSON;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

[Serializable]
public struct SerializableVector3
{
    public float x;
    public float y;
    public float z;

    public SerializableVector3(float rX, float rY, float rZ )
    {
        x = rX;
        y = rY;
        z = rZ;
    }

    /// <summary>
    /// Formats the components in brackets, so (1, 2.5, 0) gives [1, 2.5, 0]; number formatting
    /// follows the current culture.
    /// </summary>
    public override string ToString ()
    {
        //vector to string 
        return String.Format ( "[{0}, {1}, {2}]", x, y, z );
    }

    public static implicit operator Vector3 ( SerializableVector3 rValue )
    {
        return new Vector3 ( rValue.x, rValue.y, rValue.z );
    }

    public static implicit operator SerializableVector3 ( Vector3 rValue )
    {
        return new SerializableVector3 ( rValue.x, rValue.y, rValue.z );
    }
}

[Serializable]
public struct SerializableQuaternion
{
    public float x;
    public float y;
    public float z;
    public float w;

    public SerializableQuaternion ( float rX, float rY, float rZ, float rW )
    {
        x = rX;
        y = rY;
        z = rZ;
        w = rW;
    }

    public override string ToString ()
    {
        return String.Format ( "[{0}, {1}, {2}, {3}]", x, y, z, w );
    }

    public static implicit operator Quaternion ( SerializableQuaternion rValue )
    {
        // Components are copied as stored with no normalization, so a round trip gives back the
        // same four values.
        return new Quaternion ( rValue.x, rValue.y, rValue.z, rValue.w );
    }

    public static implicit operator SerializableQuaternion ( Quaternion rValue )
    {
        return new SerializableQuaternion ( rValue.x, rValue.y, rValue.z, rValue.w );
    }
}
