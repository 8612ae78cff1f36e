/*
 * Counts collected items through CollectedOne. Once the count reaches 13, it plays the attached
 * audio a single time, with dontRepeat preventing repeats.
 */
using UnityEngine;

public class WinEvent : MonoBehaviour {
	
	private int count;
	private bool dontRepeat = false;

	void Start () {
	
	}
	
	public void CollectedOne() {
		
		count = count + 1;
	}
	// Update is called once per frame
	void Update () {
		if (count >= 13 && !dontRepeat) {
			((AudioSource) gameObject.GetComponent(typeof(AudioSource))).Play();
			dontRepeat = true;
		}
	}
}
