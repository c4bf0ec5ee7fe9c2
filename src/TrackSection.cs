/*
 * Gives a track piece its mesh, collider and material, and switches its renderer between an opaque
 * and a semi-transparent material. SetMaterial must run before MakeTranslucent, because both
 * stored materials start out null.
 */
using UnityEngine;

public class TrackSection : MonoBehaviour
{
    private Material m_material;
    private Material m_semiTransMaterial;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetMesh(Mesh mesh)
    {
        MeshFilter filter = GetComponent<MeshFilter>();
        filter.mesh = mesh;

        // The collider is added here rather than fetched, and it gets the same mesh so physics
        // matches what is drawn.
        MeshCollider collider = (MeshCollider)gameObject.AddComponent(typeof(MeshCollider));
        collider.sharedMesh = mesh;
    }

    public void SetMaterial(Material material, Material semiTransMaterial)
    {
        MeshRenderer renderer = GetComponent<MeshRenderer>();
        renderer.material = material;
        m_material = material;
        m_semiTransMaterial = semiTransMaterial;
    }

    public void MakeTranslucent(bool translucent)
    {
        MeshRenderer renderer = GetComponent<MeshRenderer>();
        if (translucent)
        {
            renderer.material = m_semiTransMaterial;
        }
        else
        {
            // Turning translucency off restores whichever material SetMaterial last supplied.
            renderer.material = m_material;
        }
    }
}
