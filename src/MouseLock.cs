using UnityEngine;

/// <summary>
/// The player's look on the gameplay camera. GameManager sets the sensitivity: 2.65 normally, 1.2
/// in the scope and 0 on the end screens, where the look freezes.
/// </summary>
[System.Serializable]
public class MouseLock : MonoBehaviour {

	public static float sensitivityX, sensitivityY;

	void Update () {
		// Yaw turns about the vertical, pitch about the camera's own horizontal axis; looking up
		// is a negative pitch.
		transform.rotation = Quaternion.Euler(0, Input.GetAxis("Mouse X") * sensitivityX, 0) * transform.rotation * Quaternion.Euler(-Input.GetAxis("Mouse Y") * sensitivityY, 0, 0);
	}
}
