/*
 * Trigger pickup: when an object named Player enters, it announces the pickup, plays the player's
 * AmmoAudio sound, adds qty of ammoType to its InvGUI, then destroys itself.
 */
using UnityEngine;

public class AmmoPickup : MonoBehaviour
{
	private GameObject player;
	private InvGUI bag;
	public string ammoType;
	public int qty;
		
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		bag = (InvGUI) player.GetComponent("InvGUI");
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Player")
		{
			AddAmmo();
		}
	}
	
	void Update()
	{
	}

	void AddAmmo ()
	{
		EventText.textToDisplay("Picked up Ammo", 8.0f); 
		((AudioSource) player.transform.FindChild("AmmoAudio").gameObject.GetComponent("AudioSource")).Play();

		bag.changeQty(ammoType, qty);

		// Destroy takes effect after this frame, so hiding the object and disabling its collider
		// first stops a repeat trigger meanwhile.
		renderer.enabled = false;
		collider.enabled = false;

		Destroy(gameObject);
	}
}
