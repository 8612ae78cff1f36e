using UnityEngine;

public class LockedDoor : Door {
	public bool locked;
	public Material lightened; //we will change the door appearance if and when it is unlocked
	
	// Use this for initialization
	protected override void Start () {
		base.Start();//set up the door and doorpivot
		// Disabling stops Door updates and, via the damageDoor override, any damage until it is
		// unlocked.
		enabled = false;//we don't want the door functions to be enabled
		locked = true;//lock the door
	}
	
	protected override void Update() {
		if (!locked) {//only open the door if we unlocked it with unlock door
			base.Update();
		} else if (Input.GetKeyDown("e")) {//if not print textup
			EventText.textToDisplay("Door is locked", 2f);
		}//end else
	}//end update
	
	public void UnlockDoor() {
		locked = false;//unlock
		// Re-enabling both resumes Update and lets damageDoor pass hits to the base door.
		enabled = true;//and re-enable, for further hitting and opening
		gameObject.renderer.material = lightened;//change appearance
	}
	
	public override void damageDoor(int damage) {
		if (enabled) {
			base.damageDoor(damage);
		}
	}
}
