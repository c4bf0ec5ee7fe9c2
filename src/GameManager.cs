/*
 * Singleton that, when initialised, gives its canvas to the screen manager and opens the start
 * screen. It then serves the car prefab, the canvas, a level counter kept in PlayerPrefs, and a
 * lookup against a configured list of level-up levels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using DradaVia.Utils;
using UI;

public class GameManager : MonoSingleton<GameManager> {
    [SerializeField] Canvas m_canvas;
    [SerializeField] Car m_carPrefab;
    [SerializeField] private int[] m_levelUpLevels;
    //parameters
    static readonly string LEVELNUM_KEY = "level";

    protected override void Init() {

        Debug.Log("GameManager Init");
        ScreenManager.Instance.SetRootCanvas(m_canvas);
        ScreenManager.Instance.PushScreen(ScreenID.START_SCREEN);
    }

    #region Level
    public Car CarPrefab() {
        return m_carPrefab;
    }

    public Canvas GetCanvas() {
        return m_canvas;
    }

    public int CurrentLevelNumber() {
        return PlayerPrefs.GetInt(LEVELNUM_KEY, 0);
    }

    /// <summary>
    /// Reads the stored number, adds one and writes it back; with nothing stored yet it returns 1.
    /// </summary>
    public int IncrementCurrentLevelNumber() {
        int levelNum = PlayerPrefs.GetInt(LEVELNUM_KEY, 0);
        levelNum++;
        PlayerPrefs.SetInt(LEVELNUM_KEY, levelNum);
        return levelNum;
    }
    #endregion
    public bool IsALevelUpLevel(int levelNumber)
    {
        // A linear scan; an empty or unassigned-length array simply returns false.
        for(int i = 0; i < m_levelUpLevels.Length; i++)
        {
            if(levelNumber == m_levelUpLevels[i])
            {
                return true;
            }
        }
        return false;
    }
}
