using UnityEngine;

/// <summary>
/// The enemy helicopter's fall. Once GameManager says it is shot down it sinks each frame, and
/// when the terrain lies close below it, isterrainhit tells GameManager to play the crash sound.
/// </summary>
[System.Serializable]
public class helidestoryscript : MonoBehaviour {

	[System.NonSerialized]
	public static bool isterrainhit;
	public float fallSpeed = 10.0f;
	bool isground;

	void Update () {
		if (!GameManager.enemyHelifire_2 || isground)
			return;
		transform.position = transform.position + Vector3.down * fallSpeed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, Vector3.down, out hit) && hit.collider.tag == "Terrain" && hit.distance < 1) {
			// The flag is set once; GameManager clears it after the sound.
			isground = true;
			isterrainhit = true;
		}
	}
}
