using UnityEngine;
using PrilaLia;
using UILabel = UnityEngine.UI.Text;
using DradaVia.Utils;

/// <summary>
/// Shown over the game when a level unlocks a new livery; its continue button closes it.
/// </summary>
public class LevelUpScreen : MonoBehaviour
{
    [SerializeField]
    private UILabel m_liveryName;

    private System.Action m_onClosed;

    public void Init(System.Action onClosed)
    {
        m_onClosed = onClosed;

        LiveryManager liveryManager = MonoSingleton<LiveryManager>.Instance;
        m_liveryName.text = liveryManager.GetLiveryName(liveryManager.GetCurrentLiveryIndex());

        SimpleSoundManager.PlayEffect(SoundList.Instance.UnlockedNewDriver);
    }

    public void OnContinuePressed()
    {
        m_onClosed();
        Destroy(gameObject);
    }
}
