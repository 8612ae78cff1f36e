/*
 * Toggles this object's AudioSource mute with the E key while the Player-tagged object, found once
 * in Start, is within 2 units, showing a half-second prompt each frame.
 */
using UnityEngine;

public class Radio : MonoBehaviour {

	private GameObject player;
	private AudioSource music;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		music = (AudioSource)GetComponent(typeof(AudioSource));
	}
	
	// Update is called once per frame
	protected virtual void Update () {
		if (Vector3.Distance(player.transform.position, transform.position) < 2) {
			if (!music.mute) {
				InventoryText.textToDisplay("E to turn off radio", .5f);
				if (Input.GetKeyDown("e")) {
					music.mute = true;
				}
			} else {
				InventoryText.textToDisplay("E to turn on radio", .5f);
				if (Input.GetKeyDown("e")) {
					music.mute = false;
				}
			}
		}
	}
}
