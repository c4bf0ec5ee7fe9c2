/*
 * Builds a single rectangular quad at start, width by height in the local x-y plane, and assigns
 * it to this object's MeshFilter. Each call makes a new Mesh.
 */
using UnityEngine;

public class RoadGenerator : MonoBehaviour {
    [SerializeField] private float width;
    [SerializeField] private float height;

    // Start is called before the first frame update
    private void Start() {
        BuildMesh();
    }

    // Update is called once per frame
    private void Update() {
    }

    private void BuildMesh() {
        MeshFilter filter = GetComponent<MeshFilter>();
        Mesh mesh = new Mesh();
        filter.mesh = mesh;

        Vector3[] vertices = new Vector3[4];
        // Corners in order bottom-left, bottom-right, top-left, top-right; the triangle and UV
        // arrays below rely on these indices.
        vertices[0] = new Vector3(0,0,0);
        vertices[1] = new Vector3(width, 0, 0);
        vertices[2] = new Vector3(0, height, 0);
        vertices[3] = new Vector3(width, height, 0);
        mesh.vertices = vertices;

        // Triangles 0-2-1 and 2-3-1 share the 1-2 diagonal and wind clockwise seen from -z, so the
        // front face points along -z, matching the normals.
        int[] tri = new int[6];
        tri[0] = 0;
        tri[1] = 2;
        tri[2] = 1;
        tri[3] = 2;
        tri[4] = 3;
        tri[5] = 1;
        mesh.triangles = tri;

        Vector3[] normals = new Vector3[4];
        normals[0] = -Vector3.forward;
        normals[1] = -Vector3.forward;
        normals[2] = -Vector3.forward;
        normals[3] = -Vector3.forward;
        mesh.normals = normals;

        // The texture is stretched once over the whole quad, whatever width and height are.
        Vector2[] uv = new Vector2[4];
        uv[0] = new Vector2(0, 0);
        uv[1] = new Vector2(1, 0);
        uv[2] = new Vector2(0, 1);
        uv[3] = new Vector2(1, 1);
        mesh.uv = uv;
    }
}
