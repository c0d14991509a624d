using UnityEngine;

/// <summary>
/// Instance is the one object that mInstance (Singleton.cs) finds in the scene.
/// </summary>
public partial class Singleton<T> : MonoBehaviour where T : Singleton<T> {
    protected Singleton() { }

    public static T Instance { get { return mInstance as T; } }
}
