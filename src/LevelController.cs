using UnityEngine;

/// <summary>
/// Data holder with no behaviour; Anchor may hold objects other than pillars.
/// </summary>
public class LevelController : MonoBehaviour
{

    public GameObject[] Anchor; // can add more than Pillars!
    public Transform finishGame;
    public float LenghLevel;
}
