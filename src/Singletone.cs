/*
 * Gives each subclass a static instance that is found on first use. The first access searches the
 * scene with FindObjectOfType and caches the result; if none exists, it logs an error and returns
 * null.
 */
using UnityEngine;

public class Singletone<T> : MonoBehaviour where T : MonoBehaviour
{
    static private T _instance;
    static public T instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    Debug.LogError("Can't find " + typeof(T) + "!");
                }
            }
            return _instance;
        }
    }
}
