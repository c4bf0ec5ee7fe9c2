using UnityEngine;

namespace DradaVia.Utils
{
    /// <summary>
    /// Base of the scene's managers: Instance is null until the object's Awake sets it, and Awake
    /// then calls Init.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        public static T Instance { get; private set; }

        private void Awake()
        {
            Instance = (T)this;
            Init();
        }

        protected virtual void Init()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void Update()
        {
        }

        protected virtual void OnDestroy()
        {
        }
    }
}
