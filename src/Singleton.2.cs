using UnityEngine;

/// <summary>
/// Nothing here assigns mInstance, so Instance stays null until a subclass sets it.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T> {
    protected Singleton() { }

    public static T Instance { get { return mInstance; } }

    protected static T mInstance;
}
