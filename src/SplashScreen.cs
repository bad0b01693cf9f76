/*
 * Shows a full-screen splash texture, applies the SoundOn preference to listener volume, and after
 * five seconds loads build-index scene 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class SplashScreen :  MonoBehaviour
{
	public Texture splashTexture;

	

	public virtual void Start ()
{
	StartCoroutine(Load());
	if(PlayerPrefs.GetString("SoundOn") == "False")
	{
		AudioListener.volume = 0;
	}
	else
	{
		AudioListener.volume = 1;
	}
}

	public virtual void OnGUI()	
{	
	GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), splashTexture);
	// Queued on every GUI pass; the earliest call fires five seconds after the first draw.
	Invoke("LoadMenueScene",5);
}

public virtual void LoadMenueScene()
{
	{
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
		}
		Application.LoadLevel(1);
	}
}

public virtual IEnumerator Load()
{
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0.0f);
}

public virtual void Main ()
{
}

}
