/*
 * Keeps a stack of screen instances cloned from prefabs under a root canvas. PushScreen clones the
 * first prefab with a matching ScreenID onto the top, and PopScreen destroys the top. Escape
 * raises the CoreEvents back event, which is routed to the top screen. SetRootCanvas must run
 * before the first push.
 */
using System.Collections.Generic;
using UnityEngine;
using DradaVia.Events;
using DradaVia.Utils;

namespace UI
{
    /// <summary>
    /// The stack of screens under the root canvas; the last pushed is on top and takes the back
    /// key.
    /// </summary>
    public class ScreenManager : MonoSingleton<ScreenManager>
    {
        [SerializeField] private Screen[] m_screens;

        private Canvas m_rootCanvas;
        private List<Screen> m_stack = new List<Screen>();

        protected override void Init()
        {
            CoreEvents.SystemBackPressed += OnSystemBackPressed;
        }

        protected override void OnDestroy()
        {
            CoreEvents.SystemBackPressed -= OnSystemBackPressed;
        }

        protected override void Update()
        {
            // Escape is the Android back button.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                CoreEvents.SendSystemBackPressedEvent();
            }
        }

        public void SetRootCanvas(Canvas canvas)
        {
            m_rootCanvas = canvas;
        }

        /// <summary>
        /// An ID with no matching prefab adds nothing.
        /// </summary>
        public void PushScreen(ScreenID screenID)
        {
            foreach (Screen screen in m_screens)
            {
                if (screen.GetScreenID() == screenID)
                {
                    m_stack.Add(Instantiate(screen, m_rootCanvas.transform));
                    return;
                }
            }
        }

        /// <summary>
        /// Pops even when the new ID has no prefab, leaving the stack one shorter.
        /// </summary>
        public void ReplaceScreen(ScreenID screenID)
        {
            PopScreen();
            PushScreen(screenID);
        }

        public void PopScreen()
        {
            if (m_stack.Count > 0)
            {
                // Destroy is deferred to the end of the frame, but the entry leaves the stack
                // immediately.
                Destroy(m_stack[m_stack.Count - 1].gameObject);
                m_stack.RemoveAt(m_stack.Count - 1);
            }
        }

        /// <summary>
        /// Only the top screen gets the back press; an empty stack ignores it.
        /// </summary>
        private void OnSystemBackPressed()
        {
            if (m_stack.Count > 0)
            {
                m_stack[m_stack.Count - 1].OnBackPressed();
            }
        }
    }
}
