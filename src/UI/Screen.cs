/*
 * A base screen that exposes its serialized ScreenID and, by default, pops the top screen from
 * ScreenManager on a back press or a black click; subclasses may override either.
 */
using UnityEngine;
using DradaVia.UI;
using DradaVia.Utils;

namespace UI
{
    public class Screen : MonoBehaviour
    {
        [SerializeField] private ScreenID m_screenID;
        [SerializeField] protected UIAnimator m_uiAnimator;

        public ScreenID GetScreenID()
        {
            return m_screenID;
        }

        public virtual void OnBackPressed()
        {
            ScreenManager.Instance.PopScreen();
        }

        public virtual void OnBlackClicked()
        {
            ScreenManager.Instance.PopScreen();
        }
    }
}
