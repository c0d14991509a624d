/*
 * Animation-event handler: when its animation ends it clears GameManager.isWin, calls
 * EndPointController.SetIsKinermatic(false), hides itself and turns touch and camera fixing back
 * on.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
    //call in aniamtion event handle
    public void OnFinishAnimation() {
        GameManager.isWin = false;
        EndPointController.Instance.SetIsKinermatic(false);
        gameObject.SetActive(false);
        ButtonController.Instance.ActiveTouch(true);
        CameraController.startFixCamera = true;
    }
}
