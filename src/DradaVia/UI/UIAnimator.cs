using UnityEngine;

namespace DradaVia.UI
{
    /// <summary>
    /// Animates a screen's parts in the scene; the screens only hold it.
    /// </summary>
    public class UIAnimator : MonoBehaviour
    {
    }
}
