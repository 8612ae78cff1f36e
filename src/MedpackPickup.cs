/*
 * Trigger pickup: when an object named Player enters, it announces a medpack, plays the player's
 * MedAudio sound, adds one to the InvGUI medpacks count, then destroys itself.
 */
using UnityEngine;

public class MedpackPickup : MonoBehaviour
{
	private GameObject player;
	private InvGUI bag;
		
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		bag = (InvGUI) player.GetComponent("InvGUI"); //The player script is just a player script as attached to player
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Matches the entering object by name, while Start finds the player by tag, so both must
		// agree.
		if(other.gameObject.name == "Player")
		{
			AddMedpack();
		}
	}
	
	void Update()
	{
	}

	void AddMedpack ()
	{
		EventText.textToDisplay("Picked up Medpack", 8.0f); 
		((AudioSource) player.transform.FindChild("MedAudio").gameObject.GetComponent("AudioSource")).Play();

		bag.changeQty("medpacks", 1);

		renderer.enabled = false;
		collider.enabled = false;

		Destroy(gameObject);
	}
}
