/*
 * A serializable named layer with an id and a distance that the Range attribute limits to 0–1 in
 * the inspector.
 */
using System;
using UnityEngine;

[Serializable] public class ClipLayer {
    public string name;

    public int id;

    [Range (0f, 1f)] public float distance;

    public ClipLayer (int id, string name, float distance) {
        this.id = id;
        this.name = name;
        this.distance = distance;
    }
}
