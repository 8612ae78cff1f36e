using UnityEngine;

public class DeathEvent : MonoBehaviour
{
    private GameObject player, flashlight;
	private Injuries maladies;
	private PlayerStamina energyBar;
	private bool dontRepeat;
	private Light beam;
	private float startTime;
	private bool started;
	
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		flashlight = player.transform.FindChild("Flashlight").gameObject;
		beam = (Light) flashlight.GetComponent(typeof(Light));
		maladies = (Injuries) player.GetComponent(typeof(Injuries));
		energyBar = (PlayerStamina) player.GetComponent(typeof(PlayerStamina));
		dontRepeat = false;
	}
	
	void Update()
	{
		// dontRepeat keeps the death sequence from restarting every frame while the player stays
		// dead.
		if(maladies.DeadStatus() && !dontRepeat)
		{
			StartDeathEvent();
		}
		
		// Respawn runs three real seconds after death, matching the three-second death message.
		if(((Time.realtimeSinceStartup) > startTime + 3) && started)
		{
			LoadLastCheckpoint();
		}
	}

	public void StartTime()
	{
		startTime = Time.realtimeSinceStartup;
		started = true;
	}

	public void StartDeathEvent()
	{
		//Stop the player from moving or looking
		((PlayerMovement) player.GetComponent(typeof(PlayerMovement))).enabled = false;
		
		//Stop player from shooting
		((EquipmentHandler) player.GetComponent(typeof(EquipmentHandler))).enabled = false;
		
		//Stop player visibility
		beam.enabled = false;
		
		AlertText.textToDisplay("You have died", 3);
		
		dontRepeat = true;

		StartTime();
	}
	
	public void LoadLastCheckpoint()
	{
		//Move the player back to the last checkpoint
		player.transform.position = ((PlayerMovement) player.GetComponent(typeof(PlayerMovement))).lastCheckpoint;
		
		//Start the player from moving or looking
		((PlayerMovement) player.GetComponent(typeof(PlayerMovement))).enabled = true;
		
		//Start player from shooting
		((EquipmentHandler) player.GetComponent(typeof(EquipmentHandler))).enabled = true;
		
		//Start player visibility
		beam.enabled = true;
		
		// Cleared before ResetAll, so if DeadStatus still reports dead afterward the event would
		// start again next frame.
		dontRepeat = false;
		
		maladies.ResetAll();
		
		energyBar.Reset();
		
		// Cleared last so Update stops calling this once respawn is done.
		started = false;
	}
}
