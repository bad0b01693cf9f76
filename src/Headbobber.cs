/*
 * Each frame sets this object's local Y to midpoint plus a sine offset, advancing the phase timer
 * by bobbingSpeed per frame and scaling the offset by bobbingAmount; local X and Z are kept.
 */
using UnityEngine;

[System.Serializable]

public class Headbobber : MonoBehaviour {
	
	private float timer;
	public float bobbingSpeed = 0.18f;
	public float bobbingAmount = 0.2f;
	public float midpoint = 2f;
	
	void Update () {
		
		var vertInput = Vector3.up.y;
		var vertInput2 = Vector3.down.y;
		
		float waveslice = 0.0f;
		
		if(Mathf.Abs(vertInput) == 0 && Mathf.Abs(vertInput2) == 0) 
		{
			timer = 0.0f;
		}
		else
		{
			// The sine is taken before timer advances, so the very first frame gives 0 and Y sits
			// at midpoint.
			waveslice = Mathf.Sin(timer);
			timer = timer + bobbingSpeed;
			if (timer > Mathf.PI*2)
				timer = timer - (Mathf.PI*2);
		}
		
		if (waveslice != 0)
		{
			float translateChange = waveslice * bobbingAmount;
			float totalAxes = Mathf.Abs (vertInput) + Mathf.Abs (vertInput2);
			// Magnitudes 1 and 1 sum to 2, which clamps to 1.
			totalAxes = Mathf.Clamp (totalAxes, 0.0f, 1.0f);
			translateChange = totalAxes * translateChange;
			float translateY = midpoint + translateChange;
			transform.localPosition = new Vector3(transform.localPosition.x, translateY, transform.localPosition.z);
		}
		else{
			
			float translateY = midpoint;
			transform.localPosition = new Vector3(transform.localPosition.x, translateY, transform.localPosition.z);
		}
		
		
	}
}
