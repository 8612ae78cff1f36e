using UnityEngine;

/// <summary>
/// Rotates one side of the spread cone on firearms; InvSpreadIndicator mirrors it with a negated
/// angle.
/// </summary>
public class SpreadIndicator : MonoBehaviour {

	//enable it
	private GameObject player;
	private EquipmentHandler master;
	private Weapon currentWeapon;
	
	void Start () {
		//query the player script to get instance variables
		player = GameObject.FindGameObjectWithTag("Player");
		master = (EquipmentHandler)player.GetComponent(typeof(EquipmentHandler));
		
	}
	

	void Update () {
		//fancy math to draw the line lr objects so the player has a visual understanding
		
		//and visualize their next shot yay, have to enable it though.
		if(currentWeapon != master.getCurrentWeapon())
		{
			//set the instance variables
			currentWeapon = master.getCurrentWeapon();
			if(currentWeapon.getEquipClass() == "firearm")
			{
				((LineRenderer)gameObject.GetComponent(typeof(LineRenderer))).enabled = true;
			}
			else
			{
				((LineRenderer)gameObject.GetComponent(typeof(LineRenderer))).enabled = false;
			}
		}

		//if the weapon is a firearm, show the spread indicator
		if(currentWeapon.getEquipClass() == "firearm")
		{
			// Acos of the spread, converted to degrees: a spread of 0.9848 gives about +10 degrees
			// about the parent's up axis.
			gameObject.transform.localRotation = Quaternion.AngleAxis(Mathf.Rad2Deg*Mathf.Acos(currentWeapon.getSpread()),Vector3.up);
		}
	}
}
