/*
 * Starts the main camera's ambient and music audio sources the first time a collider tagged Player
 * enters this trigger.
 */
using UnityEngine;

public class MusicTrigger : MonoBehaviour {
	
	private GameObject mainCamera;
	private AudioSource ambient;
	private AudioSource horn;

	private bool playing;
	
	// Use this for initialization
	void Start () {
		mainCamera = GameObject.Find("Main Camera");
		ambient = (AudioSource)mainCamera.transform.FindChild("Ambient").gameObject.GetComponent("AudioSource");
		horn = (AudioSource)mainCamera.transform.FindChild("Music").gameObject.GetComponent("AudioSource");
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player" && !playing)
		{
			Debug.Log(ambient + " " + horn);
			// Nothing in this class clears this flag, so later Player entries never restart the
			// audio.
			playing = true;
			ambient.Play();
			horn.Play();
		}

	}
}
