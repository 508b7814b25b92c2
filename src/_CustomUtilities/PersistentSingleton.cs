/*
 * Keeps one instance of each subclass T alive across scene loads. Instance finds an existing T or
 * creates a GameObject for one, and Awake registers the first object and destroys the GameObject
 * of any later duplicate.
 */
using UnityEngine;

namespace _CustomUtilities
{
    public class PersistentSingleton<T> : MonoBehaviour where T : Component
    {
        protected static T _instance;
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType(typeof(T)) as T;
                    if (_instance == null)
                    {
                        var obj = new GameObject();
                        // AddComponent runs Awake before it returns, so the new object registers
                        // itself and persists across loads.
                        _instance = obj.AddComponent<T>();
                    }
                }

                return _instance;
            }
        }

        protected virtual void Awake()
        {
            if (_instance == null)
            {
                _instance = this as T;
                DontDestroyOnLoad(transform.gameObject);
            }
            else
            {
                // The whole GameObject is destroyed, including any other components on it.
                if (this != _instance)
                    Destroy(this.gameObject);
            }
        }
    }
}
