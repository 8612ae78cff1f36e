using UnityEngine;

/// <summary>
/// Rotates one side of the spread cone on firearms; SpreadIndicator uses the opposite sign for the
/// other side.
/// </summary>
public class InvSpreadIndicator : MonoBehaviour {

	private GameObject player;			//the player object
	private EquipmentHandler master; 	//the equipment handler on the player
	private Weapon currentWeapon;		//the currently equipped weapon
	private Shoot aScript;				//just unused variable that needs to be here

	// Use this for initialization
	void Start () {
		//assign variables
		player = GameObject.FindGameObjectWithTag("Player");
		// currentWeapon starts null, so the first Update always refreshes it and sets the line's
		// visibility.
		master = (EquipmentHandler)player.GetComponent(typeof(EquipmentHandler));
		
	}
	
	// Update is called once per frame
	void Update () {
		//self explanatory
		if(currentWeapon != master.getCurrentWeapon())
		{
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

		//rotates the 2 lines/lr object to align with the spread of the gun
		if(currentWeapon.getEquipClass() == "firearm")
		{
			// getSpread is treated as a cosine: Acos gives radians, and Rad2Deg converts them to
			// degrees. For example, a spread of 0.9848 gives about 10 degrees, negated here so the
			// line turns to the other side.
			gameObject.transform.localRotation = Quaternion.AngleAxis(-Mathf.Rad2Deg*Mathf.Acos(currentWeapon.getSpread()),Vector3.up);
		}
	}
}
