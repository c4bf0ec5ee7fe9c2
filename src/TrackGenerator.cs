/*
 * Builds the current level's track as a chain of mesh sections and answers position queries
 * against it. GenerateTrack picks a design through m_trackOrder, then InitTrackSegments walks a
 * shared pen (m_trackMiddlePos, m_direction) through the design to fix each section's ends, angles
 * and turn centre, and links the sections into a ring. A second pass re-walks each section and
 * emits six-vertex rows that become one mesh and GameObject per section, plus poles at curve
 * centres and two flags. TrackSectionData answers closest-section, off-track, height and
 * distance-along queries. Both passes reuse the pen, so each begins with
 * ResetTrackBuildingProgress.
 */
using System.Collections.Generic;
using UnityEngine;
using DradaVia.Utils;

public class TrackGenerator : MonoSingleton<TrackGenerator>
{
    [SerializeField] private float m_trackWidth;
    /// <summary>
    /// Heading in radians at the start of the track; 0 points along +z, because positions advance
    /// by (sin, 0, cos) of the heading.
    /// </summary>
    [SerializeField] private float m_initialDirection;
    /// <summary>
    /// Vertical depth of the track slab: side-wall base vertices sit this far below the surface,
    /// and flags are raised by it.
    /// </summary>
    [SerializeField] private float m_trackThickness;
    [SerializeField] private GameObject m_polePrefab;
    [SerializeField] private GameObject m_flagPrefab;
    /// <summary>
    /// Cloned once per section to hold that section's mesh.
    /// </summary>
    [SerializeField] private TrackSection m_trackSectionPrefab;
    /// <summary>
    /// Used as both the opaque and the transparent material of the final section only.
    /// </summary>
    [SerializeField] private Material m_endSectionMaterial;
    [SerializeField] private Material m_trackMaterial;
    [SerializeField] private Material m_semiTransparentMaterial;

    /// <summary>
    /// Sections in build order: index 0 is the straight lead-in, then one per design entry, and the
    /// last entry gets the flags and end material. After InitTrackSegments each next points to the
    /// following entry and the last wraps to index 0.
    /// </summary>
    private List<TrackSectionData> m_trackSections = null;
    /// <summary>
    /// Scratch buffers for one section's mesh, cleared per section; six entries per row, with
    /// m_normals parallel to m_vertices.
    /// </summary>
    private List<Vector3> m_vertices = null;
    private List<Vector3> m_normals = null;
    /// <summary>
    /// Pen heading in radians, shared by the geometry pass and the vertex pass.
    /// </summary>
    private float m_direction;
    /// <summary>
    /// Width and height of the next row AddOneRowOfVertices emits; after a section they hold its
    /// last row's values, which the next section's opening row reuses.
    /// </summary>
    private float m_width = 0;
    private float m_height = 0;
    /// <summary>
    /// Pen position on the centre line; y stays 0 because every step is in XZ and height is applied
    /// separately.
    /// </summary>
    private Vector3 m_trackMiddlePos = Vector3.zero;
    /// <summary>
    /// Cached by GenerateTrack; 0 until then.
    /// </summary>
    private float m_trackLength;

    /// <summary>
    /// Maps a 0-based level number to a 1-based index into m_trackDesigns; 40 entries with values
    /// up to 41, so at least 41 designs must be loaded.
    /// </summary>
    int[] m_trackOrder = new int[]{1, 2, 3, 4, 8, 5, 6, 7, 9, 10, 12, 16, 18, 19, 11, 13, 14, 17, 24, 26, 28, 29, 30, 38, 15, 20, 22, 23, 27, 32, 34, 35, 39, 41, 21, 25, 33, 36, 37, 40 };

    private List<TrackDesign> m_trackDesigns;

    public TrackGenerator()
    {
    }

    /// <summary>
    /// Per row: a left wall pair, a top pair and a right wall pair; edge positions are duplicated
    /// so the walls and the top get separate normals.
    /// </summary>
    private const int NUM_VERTICES_PER_ROW = 6;
    private const float LENGTH_OF_TRACK_BEHIND_CAR_AT_START = 20.0f; //needed to render some track behind the start point

    /// <summary>
    /// Loads the designs that TrackDesignForLevelNumber indexes; this must run before
    /// GenerateTrack.
    /// </summary>
    protected override void Init()
    {
        m_trackDesigns = TrackDesigns.InitTrackDesigns();
    }

    private void Start()
    {
    }

    /// <summary>
    /// Rebuilds the track for GameManager's current level; every call instantiates new section,
    /// pole and flag objects.
    /// </summary>
    public void GenerateTrack()
    {
        m_vertices = new List<Vector3>();
        m_normals = new List<Vector3>();

        // First pass: the pen starts at the lead-in start, and InitTrackSegments advances it to
        // fix every section's geometry.
        ResetTrackBuildingProgress();
        InitTrackSegments();

        // The first pass left the pen at the track's end, so reset it; the first section's opening
        // row then starts at the lead-in start, using the width and height set just below.
        ResetTrackBuildingProgress();
        m_width = m_trackSections[0].startWidth;
        m_height = 0.0f;

        for (int i = 0; i < m_trackSections.Count; ++i)
        {
            TrackSectionData trackSection = m_trackSections[i];
            // AddFlags runs before this section's vertices, while the pen still sits at the
            // previous section's end, so the flags mark the last section's start edges.
            if (i == m_trackSections.Count - 1)
            {
                AddFlags();
            }
            GenerateVertices(trackSection);
            // Each section becomes its own mesh and GameObject; the pen, width and height left at
            // this section's end seed the next section's opening row.
            Mesh mesh = BuildMesh();
            TrackSection trackSectionObject = CreateTrackSectionGameObject(mesh);

            if (i == m_trackSections.Count - 1)
            {
                trackSectionObject.SetMaterial(m_endSectionMaterial, m_endSectionMaterial);
            }
            else
            {
                trackSectionObject.SetMaterial(LiveryManager.Instance.GetTrackMaterial(), LiveryManager.Instance.GetTransparentTrackMaterial());
            }
        }

        // Passing null matches no section, so this sums the lengths of indices 1 to Count-2 and
        // leaves out the lead-in and the last section: lengths 20, 10, 30, 15 give 40.
        m_trackLength = TrackDistancePriorToSection(null);
    }

    /// <summary>
    /// The z shift puts the start 20 units back, so with m_initialDirection 0 the lead-in straight
    /// ends at the origin.
    /// </summary>
    private void ResetTrackBuildingProgress()
    {
        m_direction = m_initialDirection;
        m_trackMiddlePos = Vector3.zero;
        m_trackMiddlePos.z -= LENGTH_OF_TRACK_BEHIND_CAR_AT_START;
    }

    /// <summary>
    /// Parents the clone under the generator and registers it with GameController as a level
    /// object.
    /// </summary>
    private TrackSection CreateTrackSectionGameObject(Mesh mesh)
    {
        TrackSection trackGO = Instantiate(m_trackSectionPrefab, transform);
        trackGO.SetMesh(mesh);
        GameController.Instance.AddLevelObject(trackGO.gameObject);
        return trackGO;
    }

    private void GenerateVertices(TrackSectionData ts)
    {
        // Clearing means each mesh holds only this section: one opening row plus one row per
        // segment.
        m_vertices.Clear();
        m_normals.Clear();
        AddOneRowOfVertices(); //initial starting points, if we did one before without this then we'd be drawing from the previous end to this start, but we want to start at the very beginning.
        AddSectionVertices(ts);
    }


    /// <summary>
    /// Levels past the table cycle through its last 20 entries: with 40 entries, level 40 maps to
    /// 20, 59 to 39 and 60 back to 20. Level numbers must be non-negative.
    /// </summary>
    private TrackDesign TrackDesignForLevelNumber(int levelNumber)
    {
        if (levelNumber >= NumberOfTracks)
        {
            levelNumber = ((levelNumber - NumberOfTracks) % (20)) + (NumberOfTracks - 20);
        }
        // Subtract 1 because m_trackOrder values are 1-based.
        return m_trackDesigns[m_trackOrder[levelNumber]-1];
    }

    /// <summary>
    /// t is clamped, so speed stops changing from level 50 on and stays at the 16 bound; level 25
    /// gives t = 0.5.
    /// </summary>
    public float CarSpeedForThisLevel()
    {
        int levelNumber = GameManager.Instance.CurrentLevelNumber();
        float lt = Mathf.Clamp01(levelNumber / 50.0f);
        float speed = Utils.Lerp(12.0f, 16.0f, lt);

        return speed;
    }

    private void InitTrackSegments()
    {
        int levelNumber = GameManager.Instance.CurrentLevelNumber();

        TrackDesign trackDesign = TrackDesignForLevelNumber(levelNumber);

        m_trackSections = new List<TrackSectionData>();

        // Lead-in: a straight with the first design entry's width, no height change and 10
        // segments.
        AddSection(LENGTH_OF_TRACK_BEHIND_CAR_AT_START, 0.0f, trackDesign.trackData[0].width, 0.0f, 10);

        for (int i = 0; i < trackDesign.trackData.Count; ++i)
        {
            TrackSectionDef obj = trackDesign.trackData[i];
            // Two segments per unit, truncated: length 12.3 gives 24 segments, and lengths under
            // 0.5 give 0.
            int numSegments = (int)(obj.length * 2.0f);
            AddSection(obj.length, obj.curvature, obj.width, obj.height, numSegments);
        }
        
        // Link the sections into a ring; the last wraps to the lead-in, which lets the GetNext
        // searches stop when they come back round.
        for (int i = 1; i < m_trackSections.Count; ++i)
        {
            m_trackSections[i - 1].next = m_trackSections[i];
        }
        m_trackSections[m_trackSections.Count - 1].next = m_trackSections[0];
    }

    /// <summary>
    /// Scans every section. A section returns float.MaxValue when the point is outside its span or
    /// height band, so if none accepts it the result is null with offTrack false. Ties keep the
    /// earlier section, and offTrack comes from the winner.
    /// </summary>
    public TrackSectionData GetClosestTrackSection(Vector3 point, out bool offTrack)
    {
        bool offTS = false;
        float min = float.MaxValue;
        TrackSectionData closestTS = null;
        foreach (TrackSectionData ts in m_trackSections)
        {
            bool ot;
            var d = ts.GetDistanceFromTrackSection(point, out ot);
            if (d < min)
            {
                min = d;
                closestTS = ts;
                offTS = ot;
            }
        }
        offTrack = offTS;
        return closestTS;
    }

    /// <summary>
    /// Starts at closestTS itself, so a curved closestTS is returned; walks the ring and returns
    /// null if no section curves.
    /// </summary>
    public TrackSectionData GetNextCurvedSection(TrackSectionData closestTS)
    {
        TrackSectionData ts = closestTS;
        do
        {
            if (ts.curvature != 0.0f)
            {
                return ts;
            }
            ts = ts.next;
        }while (ts != closestTS);
        return null;
    }

    /// <summary>
    /// Same walk for straights; the lead-in is straight, so on a built ring this always finds one.
    /// </summary>
    public TrackSectionData GetNextStraightSection(TrackSectionData closestTS)
    {
        TrackSectionData ts = closestTS;
        do
        {
            if (ts.curvature == 0.0f)
            {
                return ts;
            }
            ts = ts.next;
        } while (ts != closestTS);
        return null;
    }

    /// <summary>
    /// Places a flag at each edge of the pen's current row, at the surface height plus
    /// m_trackThickness; offsetLeft is the half-width vector perpendicular to the heading.
    /// </summary>
    private void AddFlags()
    {
        var height = new Vector3(0.0f, m_height, 0.0f);
        var heightCenterLine = new Vector3(0.0f, m_trackThickness, 0.0f);
        var offsetLeft = new Vector3(m_width / 2.0f * Mathf.Cos(m_direction), 0, m_width / 2.0f * -Mathf.Sin(m_direction));

        var left = m_trackMiddlePos - offsetLeft + height + heightCenterLine;
        var right = m_trackMiddlePos + offsetLeft + height + heightCenterLine;


        var go = Instantiate(m_flagPrefab, left, Quaternion.identity);
        GameController.Instance.AddLevelObject(go);
        var go2 = Instantiate(m_flagPrefab, right, Quaternion.identity);
        GameController.Instance.AddLevelObject(go2);
    }

    /// <summary>
    /// Emits one cross-section at the pen. With heading 0, width 4, height 0, thickness 1 and the
    /// pen at the origin, left is (-2,0,0), right is (2,0,0), and both bases are 1 lower.
    /// </summary>
    private void AddOneRowOfVertices()
    {
        var height = new Vector3(0.0f, m_height, 0.0f);
        var offsetLeft = new Vector3(m_width / 2.0f * Mathf.Cos(m_direction), 0, m_width / 2.0f * -Mathf.Sin(m_direction));
        // Side normals point out from the track; Vector3.normalized gives zero for zero width,
        // leaving the side normals zero.
        var normal = offsetLeft.normalized;

        var left = m_trackMiddlePos - offsetLeft + height;
        var right = m_trackMiddlePos + offsetLeft + height;
        var leftBase = left + new Vector3(0, -m_trackThickness, 0);
        var rightBase = right + new Vector3(0, -m_trackThickness, 0);

        // Order matters for BuildMesh: pairs 0-1, 2-3 and 4-5 are the left wall, top and right
        // wall strips.
        m_vertices.Add(leftBase);
        m_vertices.Add(left);

        m_vertices.Add(left);
        m_vertices.Add(right);

        m_vertices.Add(right);
        m_vertices.Add(rightBase);


        m_normals.Add(-normal);
        m_normals.Add(-normal);

        m_normals.Add(Vector3.up);
        m_normals.Add(Vector3.up);

        m_normals.Add(normal);
        m_normals.Add(normal);
    }

    /// <summary>
    /// Appends one section and advances the pen to its end; it fixes the ends, angles, turn centre,
    /// widths and heights, but adds no vertices.
    /// </summary>
    private void AddSection(float length, float curvature, float width, float height, int numSegments)
    {
        TrackSectionData trackSegment = new TrackSectionData();
        trackSegment.length = length;
        trackSegment.curvature = curvature;
        trackSegment.numSegments = numSegments;

        float turnInRadians = curvature * Mathf.Deg2Rad; //curvature is in degrees, turnInRadians gives how many radians the direction changes over the whole section
        // Positive curvature raises the heading, so from heading 0 (+z) it turns toward +x. For a
        // straight, turnInRadians is 0, so radius is infinite; straights use startPos and endPos
        // instead.
        float radius = length / turnInRadians;
        trackSegment.radius = Mathf.Abs(radius);
        //Find the relative position of the centre of rotation of this part of the track (towards the positive X direction is straight ahead) and move it to this direction. 
        var tentativeRotationFocus = new Vector3(radius * Mathf.Cos(m_direction), 0, radius * -Mathf.Sin(m_direction));
        trackSegment.rotationFocus = m_trackMiddlePos + tentativeRotationFocus;

        trackSegment.startPos = m_trackMiddlePos;
        trackSegment.startAngle = m_direction; //the angle from the centre of the rotation to the start position of the track segment
        m_direction = m_direction + turnInRadians; //the angle from the starting position angle to the end position angle
        trackSegment.endAngle = m_direction;
        trackSegment.UnwrapStartEndAngles(); //keeps startAngle in the range 0 to TWOPI, shifting endAngle by the same amount

        if (curvature == 0)
        {
            // Straight: the heading is unchanged, so the pen moves length along (sin, 0, cos).
            m_trackMiddlePos = m_trackMiddlePos + new Vector3(length * Mathf.Sin(m_direction), 0, length * Mathf.Cos(m_direction));
            trackSegment.endPos = m_trackMiddlePos;
        }
        else
        {
            // The pen always lies at rotationFocus minus radius along (cos, 0, -sin) of its
            // heading. Curvature 90 with length 15.708 from the origin at heading 0 gives radius
            // 10, focus (10,0,0), and an end at (10,0,10) heading π/2, along +x.
            var radPos = new Vector3(radius * Mathf.Cos(trackSegment.endAngle), 0, radius * -Mathf.Sin(trackSegment.endAngle));
            trackSegment.endPos = trackSegment.rotationFocus - radPos; //for curved sections, the end position is the rotation focus - the position from the focus which is what radPos is.
            m_trackMiddlePos = trackSegment.endPos;
        }
        // Only the first section takes its start width from the argument and starts at height 0;
        // later ones continue from the previous end, so width and height never jump between
        // sections.
        if (m_trackSections.Count == 0)
        {
            trackSegment.startWidth = width;
            trackSegment.startHeight = 0;
        }
        else
        {
            trackSegment.startWidth = m_trackSections[m_trackSections.Count - 1].endWidth;
            trackSegment.startHeight = m_trackSections[m_trackSections.Count - 1].endHeight;
        }
        trackSegment.endWidth = width;
        // The height argument is a change: a previous end of 3 plus height 2 gives an end of 5.
        trackSegment.endHeight = trackSegment.startHeight + height;
        m_trackSections.Add(trackSegment);
    }

    /// <summary>
    /// Re-walks one section from its stored start and appends a row per segment after the opening
    /// row GenerateVertices added; it also adds a pole at each curve's turn centre.
    /// </summary>
    private void AddSectionVertices(TrackSectionData trackSection)
    {
        m_trackMiddlePos = trackSection.startPos;
        m_direction = trackSection.startAngle;

        float turnInRadians = trackSection.curvature * Mathf.Deg2Rad; //curvature is in degrees, turnInRadians gives how many radians the direction changes over the whole section

        bool isCurved = (trackSection.curvature != 0.0f); //Straights are curvature 0.


        if (isCurved)
        {
            var pos = trackSection.rotationFocus;
            // The pole spans both end heights plus 4: heights 0 and 6 give tallest 10, placed at y
            // = 3.
            float tallest = Mathf.Max(trackSection.startHeight, trackSection.endHeight) + 4.0f;
            pos.y = (tallest / 2.0f) - 2.0f;
            var p = AddPole(pos);
            p.SetHeight(tallest);
            trackSection.SetPole(p);
        }
        float segmentCurvatureAngle = turnInRadians / trackSection.numSegments;

        float trackSegmentLength = trackSection.length / trackSection.numSegments;

        // Each step moves along the heading at the middle of its segment's turn: a 90° section in
        // 4 segments starts at startAngle + π/16 and then steps π/8.
        m_direction = m_direction + segmentCurvatureAngle / 2.0f;
        for (int trackSegmentNumber = 0; trackSegmentNumber < trackSection.numSegments; ++trackSegmentNumber)
        {
            // The row after step n sits at t = (n+1)/numSegments; the opening row covers t = 0 and
            // the last row reaches t = 1.
            float t = (float)(trackSegmentNumber + 1) / trackSection.numSegments;
            m_width = Utils.Lerp(trackSection.startWidth, trackSection.endWidth, t);

            if ((GameController.USE_QUADRATIC_INTERPOLATION_FOR_CURVES && isCurved) || (GameController.USE_QUADRATIC_INTERPOLATION_FOR_STRAIGHTS && !isCurved))
            {
                //A quadratic interpolation makes the bumps more pronounced and makes the straight section flatter giving thicker more dangerous corners or intersections.
                m_height = Utils.QuadInterp(trackSection.startHeight, trackSection.endHeight, t);
            }
            else
            {
                m_height = Utils.Lerp(trackSection.startHeight, trackSection.endHeight, t);
            }



            float heading = m_direction;

            Vector3 offset = new Vector3(trackSegmentLength*Mathf.Sin(heading), 0.0f,trackSegmentLength*Mathf.Cos(heading));
           
            m_trackMiddlePos = m_trackMiddlePos + offset;
            // The last row is turned to the exact end heading so it lines up with the next
            // section's opening row, which reuses this pen state.
            if (trackSegmentNumber == trackSection.numSegments - 1)
            {
                m_direction = trackSection.endAngle;
            }

            AddOneRowOfVertices();

            // Skipped on the last step, so m_direction stays at endAngle for the next section.
            if (trackSegmentNumber != trackSection.numSegments - 1)
            {
                m_direction = m_direction + segmentCurvatureAngle;
            }

        }
    }

    /// <summary>
    /// Returns the clone's Pole component, which AddSectionVertices sizes and stores on the
    /// section; GetComponent gives null if the prefab has none.
    /// </summary>
    private Pole AddPole(Vector3 position)
    {
        GameObject g = Instantiate(m_polePrefab, position, Quaternion.identity);
        GameController.Instance.AddLevelObject(g);
        Pole p = g.GetComponent<Pole>();
        return p;
        
    }

    /// <summary>
    /// Turns the row buffers into one mesh: a section with 10 segments has 11 rows, 66 vertices, 10
    /// faces, 60 triangles and 180 indices.
    /// </summary>
    private Mesh BuildMesh()
    {
        Mesh mesh = new Mesh();

        int numVerts = m_vertices.Count;

        Vector3[] verts = new Vector3[numVerts];
        for (int i = 0; i < numVerts; ++i)
        {
            verts[i] = m_vertices[i];
        }
        mesh.vertices = verts;

        // A face joins a row to the next, so there are rows minus one faces; each face has three
        // strips of two triangles, which is why triPerFace reuses the row size 6.
        int numFaces = (numVerts / NUM_VERTICES_PER_ROW) - 1;
        int triPerFace = NUM_VERTICES_PER_ROW;
        int numTrisToDraw = numFaces * triPerFace;

        int ind = 0;

        int[] triangles = new int[numTrisToDraw * 3];

        for (int f = 0; f < numFaces; ++f)
        {
            // l = 0, 2, 4 picks the left wall, top or right wall pair. Each quad splits into (vi,
            // vi+6, vi+1) and (vi+6, vi+7, vi+1), where vi+6 is the same vertex in the next row.
            for (int l = 0; l < 5; l += 2)
            {
                int vi = f * NUM_VERTICES_PER_ROW + l;
                triangles[ind] = vi;
                triangles[ind + 1] = vi + NUM_VERTICES_PER_ROW;
                triangles[ind + 2] = vi + 1;

                triangles[ind + 3] = vi + NUM_VERTICES_PER_ROW;
                triangles[ind + 4] = vi + NUM_VERTICES_PER_ROW + 1;
                triangles[ind + 5] = vi + 1;
                ind = ind + 6;
            }
        }

        mesh.triangles = triangles;

        Vector3[] normals = new Vector3[numVerts];

        for (int i = 0; i < numVerts; ++i)
        {
            normals[i] = m_normals[i];
        }

        mesh.normals = normals;

        Vector2[] uvs = new Vector2[numVerts];

        for (int i = 0; i < numVerts; ++i)
        {
            // u alternates 0 and 1 within each pair; v is the pair index over numVerts/2, so with
            // 66 vertices, vertex 7 (pair 3) gets v = 3/33.
            uvs[i] = new Vector2((i & 1), (i / 2) / (float)(numVerts / 2));
        }

        mesh.uv = uvs;
        return mesh;
    }

    /// <summary>
    /// Compares by reference against the final list entry, the one with the flags.
    /// </summary>
    public bool IsLastTrackSection(TrackSectionData trackSection)
    {
        return trackSection == m_trackSections[m_trackSections.Count-1];
    }

    /// <summary>
    /// Lerps a quarter of the way between the last section's startPos and endPos, not along its
    /// curve, and sets y 2 below the interpolated height.
    /// </summary>
    public Vector3 FireworkPosition()
    {
        TrackSectionData lastSection = m_trackSections[m_trackSections.Count - 1];

        var firework = Utils.Lerp(lastSection.startPos, lastSection.endPos, 0.25f);
        var height = Utils.Lerp(lastSection.startHeight, lastSection.endHeight, 0.25f);
        firework.y = height - 2.0f;
        return firework;
    }

    /// <summary>
    /// Sums lengths from index 1 up to, but not including, trackSection; the lead-in is never
    /// counted and the last section is never reached. With lengths 20, 10, 30, 15, the section at
    /// index 2 gives 10 and the last gives 40.
    /// </summary>
    public float TrackDistancePriorToSection(TrackSectionData trackSection)
    {
        float dist = 0.0f;
        for (int i = 1; i < m_trackSections.Count-1; ++i)
        {
            TrackSectionData ts = m_trackSections[i];
            if (ts == trackSection)
            {
                return dist;
            }
            dist += ts.length;
        }
        return dist;
    }

    public float TrackLength
    {
        get { return m_trackLength; }
    }

    /// <summary>
    /// Counts m_trackOrder entries, not loaded designs.
    /// </summary>
    public int NumberOfTracks
    {
        get { return m_trackOrder.Length; }
    }
}

/// <summary>
/// One built section's geometry plus queries that place a point relative to it; the queries return
/// float.MaxValue when the point does not belong to the section.
/// </summary>
public class TrackSectionData
{
    public TrackSectionData()
    {
    }

    public Vector3 startPos;
    public Vector3 endPos;
    /// <summary>
    /// Headings in radians. startAngle is wrapped into [0, 2π), and endAngle keeps the same
    /// difference, so it may fall outside that range.
    /// </summary>
    public float startAngle;
    public float endAngle;
    public float startWidth;
    public float endWidth;
    public float startHeight;
    public float endHeight;
    public float curvature;
    /// <summary>
    /// Absolute turn radius; infinite for straights.
    /// </summary>
    public float radius;
    public float length;
    /// <summary>
    /// Centre the curve turns around; its y is 0.
    /// </summary>
    public Vector3 rotationFocus;
    public int numSegments;

    /// <summary>
    /// Next section in the ring; the last links back to the first.
    /// </summary>
    public TrackSectionData next;

    /// <summary>
    /// Set only for curved sections.
    /// </summary>
    public Pole pole = null;

    public const float TWOPI = 2.0f * Mathf.PI;

    /// <summary>
    /// Vertical tolerance: a point more than 2 units beyond the section's height range does not
    /// belong to it.
    /// </summary>
    private const float Y_BUFFER = 2.0f;

    public float GetDistanceFromTrackSection(Vector3 point, out bool offTrack)
    {
        if (curvature == 0.0)
        {
            return DistanceFromStraight(point, out offTrack);
        }
        else
        {
            return DistanceFromCurve(point, out offTrack);
        }
    }

    /// <summary>
    /// The band runs from the lower end height minus 2 to the higher plus 2: heights 1 and 4 accept
    /// y from -1 to 6.
    /// </summary>
    private bool OutsideYRange(Vector3 point)
    {
        float minY = Mathf.Min(startHeight, endHeight) - Y_BUFFER;
        float maxY = Mathf.Max(startHeight, endHeight) + Y_BUFFER;
        return (point.y < minY || point.y > maxY);
    }

    /// <summary>
    /// Projects the point onto the centre line in XZ and rejects it outside 0..length, then
    /// measures its sideways distance; offTrack is true past half the linearly blended width.
    /// </summary>
    private float DistanceFromStraight(Vector3 point, out bool offTrack)
    {
        offTrack = false;

        if (OutsideYRange(point))
        {
            return float.MaxValue;
        }
        //Compress the point in the direction of the track (effectively, rotate so we are checking on an axis aligned bounding box) don't need the vertical direction as loop over sections just finds closests and that's by distance from centre line.
        point.y = 0;
        // startPos and endPos have y 0, so this direction and the projection are purely
        // horizontal.
        Vector3 pointAlongNormalised = (endPos - startPos).normalized;
        Vector3 fromStart = point - startPos;
        float distanceAlongCentreLine = Vector3.Dot(fromStart, pointAlongNormalised);
        if (distanceAlongCentreLine < 0 || distanceAlongCentreLine > length)
        {
            //if test fails, the point is too far behind the start of the straight, or in front of the end
            //For simplicity we then treat every point behind the start or in front of the end as away from the centre line, and so that won't be the closest if the car is actually on another straight or a curve section.
            //also it means if a car wraps around he won't end up closest to the start again.
            return float.MaxValue;
        }

        // Perpendicular to the centre line in XZ. Start (0,0,0), end (0,0,10), width 4 and point
        // (3,0,5) give along 5 and across -3, so distance 3 > 2 is off track.
        Vector3 acrossCentreLineNormalised = new Vector3(-pointAlongNormalised.z, 0, pointAlongNormalised.x);
        float distanceFromCentreLine = Vector3.Dot(fromStart, acrossCentreLineNormalised);
        float d = Mathf.Abs(distanceFromCentreLine);
        float percLength = distanceAlongCentreLine / length;
        float w = startWidth + (endWidth - startWidth) * percLength;
        offTrack = (d > w / 2.0f);
        return d;
    }

    /// <summary>
    /// Signed projection with no range check, so it can be negative or exceed length; the direction
    /// has y 0, so point.y has no effect.
    /// </summary>
    private float DistanceAlongStraight(Vector3 point)
    {
        Vector3 pointAlongNormalised = (endPos - startPos).normalized;
        Vector3 fromStart = point - startPos;
        float distanceAlongCentreLine = Vector3.Dot(fromStart, pointAlongNormalised);
        return distanceAlongCentreLine;
    }

    /// <summary>
    /// Example: a start of -π/2 and an end of 0 become 3π/2 and 2π.
    /// </summary>
    public void UnwrapStartEndAngles()
    {
        while(startAngle < 0)
        {
            startAngle += TWOPI;
            endAngle += TWOPI;
        }
        while(startAngle >= TWOPI)
        {
            startAngle -= TWOPI;
            endAngle -= TWOPI;
        }
    }

    /// <summary>
    /// Inverts the pen rule in AddSection: for a point on the centre line it returns the heading
    /// the pen had there, up to a multiple of 2π, in Atan2's range. The two branches cover the
    /// focus lying on either side, since the raw radius takes the sign of curvature.
    /// </summary>
    public float AngleRoundCurve(Vector3 point)
    {
        Vector3 v = point - rotationFocus;
        float angle;
        if (curvature > 0.0f)
        {
            angle = Mathf.Atan2(v.z, -v.x);
        }
        else
        {
            angle = Mathf.Atan2(-v.z, v.x);
        }
        return angle;
    }

    /// <summary>
    /// Inverse of AngleRoundCurve: with this section's radius it gives the centre-line point at
    /// heading angle, with y 0 like rotationFocus.
    /// </summary>
    public Vector3 PositionFromRadiusAndAngle(float radius, float angle)
    {
        Vector3 v = Vector3.zero;
        v.z = radius * Mathf.Sin(angle);
        v.x = radius * Mathf.Cos(angle);
        if (curvature>0.0f)
        {
            v.x = -v.x;
        }
        else
        {
            v.z = -v.z;
        }
        Vector3 w = rotationFocus + v;
        return w;
    }

    /// <summary>
    /// Same (sin, cos) heading convention as the track: angle 0 moves along +z.
    /// </summary>
    public static Vector3 VelocityFromAngleAndSpeed(float angle, float speed)
    {
        Vector3 v = Vector3.zero;
        v.z = speed * Mathf.Cos(angle);
        v.x = speed * Mathf.Sin(angle);
        return v;
    }

    /// <summary>
    /// Accepts the point only if its angle is within the section's span and its height is within 2
    /// of the expected surface height, using the same interpolation flag as the mesh. It then
    /// returns the radial distance from the centre line: radius 10, a point 12 from the focus and
    /// width 3 give distance 2 &gt; 1.5, so off track.
    /// </summary>
    private float DistanceFromCurve(Vector3 point, out bool offTrack)
    {
        offTrack = false;

        float angle = AngleRoundCurve(point);

        float theP;

        if(ContainedBetweenStartAndEndAngles(angle, point, out theP))
        {
            Vector3 P = point - rotationFocus;
            P.y = 0.0f;
            float rP = P.magnitude;
            float distanceFromCurve = Mathf.Abs(radius - rP);
            var width = Utils.Lerp(startWidth, endWidth, theP);
            offTrack = (distanceFromCurve > width/2.0f);

            if (GameController.USE_QUADRATIC_INTERPOLATION_FOR_CURVES)
            {
                var idealHeightOnTrack = Utils.QuadInterp(startHeight, endHeight, theP);
                if (Mathf.Abs(idealHeightOnTrack - point.y) > Y_BUFFER)
                {
                    return float.MaxValue;
                }
            }
            else
            {
                var idealHeightOnTrack = Utils.Lerp(startHeight, endHeight, theP);
                if (Mathf.Abs(idealHeightOnTrack - point.y) > Y_BUFFER)
                {
                    return float.MaxValue;
                }
            }
            return distanceFromCurve;
        }
        return float.MaxValue;
    }

    /// <summary>
    /// Brings angle into (startAngle - 2π, startAngle + 2π), then tries it and each 2π step toward
    /// endAngle while inside the span, keeping the fraction whose linear height is nearest point.y.
    /// This picks the right lap on sections that turn more than 360°: start 0, end 4π, heights 0 to
    /// 10, angle π/2 and y 7.6 try p 0.125 (height 1.25) and 0.625 (6.25), and return 0.625.
    /// </summary>
    private float GetPForAngle(float angle, Vector3 point)
    {
        while(angle>=startAngle+TWOPI)
        {
            angle -= TWOPI;
        }
        while (angle <= startAngle-TWOPI)
        {
            angle += TWOPI;
        }
        float testAngle = angle;
        float result = float.MaxValue;
        float p;
        float closestPFound = -1.0f;
        do
        {
            p = (testAngle - startAngle) / (endAngle - startAngle);
            float height = Utils.Lerp(startHeight, endHeight, p);
            float diff = Mathf.Abs(height - point.y);
            if (diff < result)
            {
                result = diff;
                closestPFound = p;
            }
            testAngle = testAngle + TWOPI * Mathf.Sign(endAngle - startAngle);
        } while (Mathf.Abs(testAngle - startAngle) <= Mathf.Abs(endAngle - startAngle));
        return closestPFound;
    }

    /// <summary>
    /// d1 * d2 &lt;= 0 holds when angle lies between startAngle and endAngle in either turn
    /// direction. Otherwise angle moves 2π toward startAngle; if that direction reverses, it has
    /// skipped over the span, so the result is false with p left at 0. Start 5.5, end 7.0 and angle
    /// 0.3 become 6.58, which is contained.
    /// </summary>
    public bool ContainedBetweenStartAndEndAngles(float angle, Vector3 point, out float p)
    {
        p = 0.0f;
        float lastIncrement = 0.0f;
        bool looped = false;
        do
        {
            float d1 = angle - startAngle;
            float d2 = angle - endAngle;
            if (d1 * d2 <= 0.0f)
            {
                p = GetPForAngle(angle, point);
                return true;
            }
            float newIncrement = 0.0f;
            if (d1 > 0)
            {
                newIncrement = -TWOPI;
            }
            else
            {
                newIncrement = TWOPI; //angle starts at zero, we want to keep adding 2PI till we're past the start, should be close for curves at least
            }
            if (lastIncrement != 0.0f && lastIncrement != newIncrement)
            {
                looped = true; //this happens if we've stepped to TWOPI then having done the loop again we step to TWO_PI again. This indicates that there is no matching angle to the one calculated based on the cars position.
            }
            lastIncrement = newIncrement;
            angle = angle + lastIncrement;
        } while (looped == false);
        return false;
    }

    public bool IsAStraight()
    {
        return (curvature == 0.0f);
    }

    /// <summary>
    /// Surface height at pos, using the same interpolation flags as the mesh. On a straight the
    /// fraction is unclamped. On a curve, pos.y is replaced by previousYCoord so GetPForAngle picks
    /// the lap nearest the caller's last height; an angle outside the span leaves p at 0, which
    /// gives the start height.
    /// </summary>
    public float GetYCoord(Vector3 pos, float previousYCoord)
    {
        if (curvature == 0.0f) //then it's a straight
        {
            float d = DistanceAlongStraight(pos);
            float p = d / length;
            if (GameController.USE_QUADRATIC_INTERPOLATION_FOR_STRAIGHTS)
            {
                return (Utils.QuadInterp(startHeight, endHeight, p));
            }
            else
            {
                return (Utils.Lerp(startHeight, endHeight, p));
            }
        }
        else
        {
            float angle = AngleRoundCurve(pos);
            pos.y = previousYCoord;
            float p;
            ContainedBetweenStartAndEndAngles(angle, pos, out p);
            if (GameController.USE_QUADRATIC_INTERPOLATION_FOR_CURVES)
            {
                return Utils.QuadInterp(startHeight, endHeight, p);
            }
            else
            {
                return Utils.Lerp(startHeight, endHeight, p);
            }
        }
    }

    /// <summary>
    /// Distance from the section's start: the signed projection on a straight, or fraction p times
    /// length on a curve, which is 0 when the angle is outside the span.
    /// </summary>
    public float GetDistanceAlongTrackSection(Vector3 pos, float previousYCoord)
    {
        float d;
        if (curvature == 0.0f) //then it's a straight
        {
            d = DistanceAlongStraight(pos);
        }
        else
        {
            float angle = AngleRoundCurve(pos);
            pos.y = previousYCoord;
            float p;
            ContainedBetweenStartAndEndAngles(angle, pos, out p);
            d = p * length;
        }
        return d;
    }
    
    public void SetPole(Pole p)
    {
        this.pole = p;
    }
}
