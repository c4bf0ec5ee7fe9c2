/*
 * Switches a car to one livery: the same index picks which livery object is shown and which
 * material the car body and ragdoll renderers get.
 */
using UnityEngine;

public class CarCosmetics : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_liveries;

    [SerializeField]
    private Material[] m_characterMaterials;

    [SerializeField]
    private Material[] m_carMaterials;

    [SerializeField]
    private MeshRenderer m_carRenderer;

    [SerializeField]
    private SkinnedMeshRenderer m_ragdollRenderer;

	private void Start()
	{
		
	}

	/// <summary>
	/// liveryNum must be a valid index into both material arrays, so the three arrays have to be
	/// kept in the same order.
	/// </summary>
	public void SetLivery(int liveryNum)
	{
        for (int i = 0; i < m_liveries.Length; i++)
        {
            if (m_liveries[i] != null)
            {
                // Shows only the matching entry and hides every other one; null entries are
                // skipped.
                m_liveries[i].SetActive(i == liveryNum);
            }
        }

        m_carRenderer.material = m_carMaterials[liveryNum];

        m_ragdollRenderer.material = m_characterMaterials[liveryNum];
    }
}
