using UnityEngine;

/// <summary>
/// Unlocks the linked door once this object's Injuries report death.
/// </summary>
public class DoorUnlockOnDeath : MonoBehaviour {
	public LockedDoor door;
	private Injuries ailments;
	// Use this for initialization
	void Start () {
		ailments = (Injuries)gameObject.GetComponent(typeof(Injuries));
	}
	
	// Update is called once per frame
	void Update () {
		// No flag is kept, so UnlockDoor is called again every frame after death.
		if (ailments.DeadStatus()) {
			ReadyToUnlock();
		}
	}
	
	public void ReadyToUnlock() {
		door.UnlockDoor();
	}
}
