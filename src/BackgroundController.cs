using UnityEngine;

/// <summary>
/// Sits on each background and, while a level plays, keeps it behind the camera with a parallax
/// that scrolls it by one view height over the length of the level.
/// </summary>
public class BackgroundController : MonoBehaviour
{
	public static float LenghtLevelNow;
	public static bool status;

	void Update()
	{
		if (!status)
		{
			return;
		}
		Camera cam = GameManager.Instance.cam;
		Vector3 pos = transform.position;
		pos.y = cam.transform.position.y * (1 - 2 * cam.orthographicSize / LenghtLevelNow);
		transform.position = pos;
	}
}
