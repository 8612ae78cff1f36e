using UnityEngine;

public class WeaponPickup : MonoBehaviour
{
	private float instantiationTime;
	private bool okToPickUp;
	private bool complete;
	private bool playerInside;
	public string enterPickupType = "Sledgehammer";
	private Weapon myself;
	private GameObject player;
	
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		// Real time ignores timeScale, so the 0.3 s guard still runs while the game is paused.
		instantiationTime = Time.realtimeSinceStartup;
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.name == "Player")
		{
			playerInside = true;
			myself = (Weapon) player.gameObject.GetComponent(enterPickupType);
			// Shown every frame in the trigger with a 0.5 s duration, so the prompt stays while
			// the player remains.
			InventoryText.textToDisplay("Q to pick up " + myself.getDisplayName(), 0.5f);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name == "Player")
		{
			playerInside = false;
		}
	}
	
	void Update()
	{
		if(Time.realtimeSinceStartup > instantiationTime + 0.3f)
		{
			okToPickUp = true;
		}
		// The key is read here, as a frame may run no physics step. okToPickUp blocks an
		// immediate re-pickup of a weapon just dropped here; complete stops a second Q press
		// before Destroy.
		if(playerInside && (Input.GetKeyDown(KeyCode.Q)) && okToPickUp && !complete)
		{
			PickUpWeapon();
		}
	}

	void PickUpWeapon()
	{
		complete = true;
		
		EquipmentHandler holder = (EquipmentHandler) player.gameObject.GetComponent(typeof(EquipmentHandler));
		((AudioSource) player.transform.FindChild("WPickupAudio").gameObject.GetComponent("AudioSource")).Play();

		//Swap anything you're currently holding out
		holder.doSwapping();

		//If it was a firearm, dump its clip and change its qty
		if(holder.getCurrentWeapon().getEquipClass() == "firearm")
		{
			// The dropped firearm's remaining rounds go back to the inventory as pistol ammo
			// regardless of its type.
			player.GetComponent<InvGUI>().changeQty("pistolAmmo1", holder.getCurrentWeapon().getClipLeft());
			holder.getCurrentWeapon().dumpClip();
		}

		EventText.textToDisplay("Picked up " + myself.getDisplayName(), 8.0f); 

		//Instantiate current weapon's ground model
		if(holder.getCurrentWeapon().getScriptName() != "Unarmed")
		{
			// The previous weapon is dropped one unit in front of the player, which spawns a new
			// WeaponPickup with its own 0.3 s guard.
			Instantiate (Resources.Load(holder.getCurrentWeapon().getPickupName()), (player.transform.position) + player.gameObject.transform.forward, Quaternion.identity);
		}

		//Get current weapon, check if it's your first one, equip this one
		holder.weaponSwap(myself);

		renderer.enabled = false;
		collider.enabled = false;
		
		Destroy(gameObject);
	}
}
