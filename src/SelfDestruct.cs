using UnityEngine;

/// <summary>
/// Destroys its own GameObject after a number of seconds, 15 by default.
/// </summary>
public class SelfDestruct : MonoBehaviour {

	public float timer = 15f;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		// The strict less-than means it is destroyed on the first frame after the timer passes
		// zero.
		if (timer < 0) {
			DestroyObject(gameObject);
		}
	}
}
