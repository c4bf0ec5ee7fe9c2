/*
 * One authored track piece: length, turn in degrees, end width, height change.
 */
using UnityEngine;

[System.Serializable]
public struct TrackSectionDef
{
    public float length;
    public float curvature;
    public float width;
    public float height;
}
