/*
 * An asset holding a car speed and an ordered list of track sections, each built by AddSection
 * from its length, curvature, width and height.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New TrackDesign", menuName = ("TrackDesign"))]
public class TrackDesign : ScriptableObject
{
    public float m_carSpeed = 12f;
    public List<TrackSectionDef> trackData = new List<TrackSectionDef>();

    public TrackDesign()
    {
        
    }

    public void AddSection(float length, float curvature, float width, float height)
    {
        // Every field is assigned before Add, so the struct is fully set.
        TrackSectionDef section;
        section.length = length;
        section.curvature = curvature;
        section.width = width;
        section.height = height;

        trackData.Add(section);
    }

    public void SetCarSpeed(float speed)
    {
        m_carSpeed = speed;
    }
}
