/*
 * Each frame, once a shared static flag is set, pins the camera to x 0 and z -10 and keeps its
 * height within two clamped ranges.
 */
using UnityEngine;



public class CameraController : MonoBehaviour
{

    public GameObject endPoint;
    public Transform[] background;
    private float lastPosY;
    public static float posCameraStartY;
    private float posYCam;
    public static bool startFixCamera = false;

    string isMusic;
    AudioSource audioSource = null;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (!startFixCamera)
        {
            return;
        }
        // First clamps y to [endPoint y - 5, endPoint y], then to [finishGame local y + 3, 0];
        // with endPoint at y 2, a camera at 4 becomes 2.
        transform.position = new Vector3(0, Mathf.Clamp(Mathf.Clamp(transform.position.y, endPoint.transform.position.y - 5, endPoint.transform.position.y), GameManager.levelList[GameManager.numLevelNow].GetComponent<LevelController>().finishGame.localPosition.y + 3, 0), -10);
   }

}
