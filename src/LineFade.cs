using UnityEngine;

/// <summary>
/// Fades a LineRenderer from 0.75 alpha down to zero over fadeTime, then destroys its object.
/// </summary>
public class LineFade : MonoBehaviour {
	
	//if global lighting isn't your friend and you somehow find the need to opacity fade a 3d line, here's a nice script.
	//Also could be used for lines and text and stuff but not the scrolly thingies I used.

	private LineRenderer lineTrail;		//we want to shrink its opacity so we can kill it eventually.
	private float spawnTime;			//its spawn time so we know how long it has lived.
	public float fadeTime = 1.5f;		//default time for it to fade
	
	// Use this for initialization
	void Start () {
		lineTrail = (LineRenderer)gameObject.GetComponent(typeof(LineRenderer));
		// Real time is used, so the fade keeps going while timeScale is zero.
		spawnTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha falls linearly from 0.75: with fadeTime 1.5, at 0.75 s it is 0.375, and at 1.5 s
		// it reaches 0.
		float alpha = (0.75f*(1-1*((Time.realtimeSinceStartup-spawnTime)/fadeTime)));
		lineTrail.SetColors(new Vector4(1,1,1,alpha),new Vector4(1,1,1,alpha));
		if(alpha <= 0.0f)
		{
			// This assignment is never read because the object is destroyed right after.
			alpha = 0.0f;
			DestroyObject(gameObject);
		}
	}
}
