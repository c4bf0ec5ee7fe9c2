/*
 * Stores the current livery index in PlayerPrefs and reads it back on every call, using it to pick
 * entries from serialized arrays of names and track materials. IncrementLivery advances that index
 * until IsAtFinalLivery reports the last name.
 */
using UnityEngine;
using DradaVia.Utils;

public class LiveryManager : MonoSingleton<LiveryManager>
{
    [SerializeField] private string[] m_liveryNames;
    [SerializeField] private Material[] m_trackMaterials;
    [SerializeField] private Material[] m_transparentTrackMaterials;

    private const string LIVERY_INDEX_KEY = "LiveryIndex";

    protected override void Init()
    {
    }

    public int GetCurrentLiveryIndex()
    {
        return PlayerPrefs.GetInt(LIVERY_INDEX_KEY, 0);
    }

    public Material GetTrackMaterial()
    {
        // The stored index is used directly, so it must lie within this array's bounds.
        return m_trackMaterials[GetCurrentLiveryIndex()];
    }

    public Material GetTransparentTrackMaterial()
    {
        return m_transparentTrackMaterials[GetCurrentLiveryIndex()];
    }

    public void SetCurrentLiveryIndex(int i)
    {
        PlayerPrefs.SetInt(LIVERY_INDEX_KEY, i);
    }

    //Returns true if still "racing", returns false if at final livery
    public bool IncrementLivery()
    {
        if(IsAtFinalLivery()) return false;

        var currentLivery = GetCurrentLiveryIndex();
        SetCurrentLiveryIndex(currentLivery + 1);

        return true;
    }

    public bool IsAtFinalLivery()
    {
        var currentLivery = GetCurrentLiveryIndex();
        // With three names, an index of 2 or above counts as final.
        return currentLivery >= m_liveryNames.Length - 1;
    }

    public string GetLiveryName(int index)
    {
        return m_liveryNames[index];
    }

    public void SetCarLivery(int liveryIndex, Car car)
    {
        var cosmetics = car.gameObject.GetComponent<CarCosmetics>();
        // The car's GameObject is expected to carry a CarCosmetics component.
        cosmetics.SetLivery(liveryIndex);
    }
}
