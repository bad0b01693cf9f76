using UnityEngine;

/// <summary>
/// Spins a helicopter's rotor about its up axis. BulletFire sets the speed to 4000 on each shot.
/// </summary>
[System.Serializable]
public class HeliWing : MonoBehaviour {

	public static float wingsSpeed = 4000.0f;

	void Update () {
		transform.rotation = transform.rotation * Quaternion.Euler(0, wingsSpeed * Time.deltaTime, 0);
	}
}
