using UnityEngine;

/// <summary>
/// Routes mouse and key input to the equipped weapon and keeps exactly one weapon child of the
/// player active. currentWeapon and altWeapon are the two slots that the scroll wheel exchanges.
/// </summary>
public class EquipmentHandler : MonoBehaviour {
	private GameObject player;
	private Transform pt;

	private Weapon currentWeapon;
	private Weapon altWeapon;
	public bool onCD;
	private bool swapping;

	private InvGUI bag;
	private Injuries ailments;

	public Weapon initCur;
	public Weapon initAlt;
	//use to set initial weapon values

	void Awake()
	{
		//setup the 2 default weapons with the unarmed weapons
		currentWeapon = initCur;
		// Assigned in Awake, not Start, so other scripts that read getCurrentWeapon in their Start
		// already see a non-null weapon.
		altWeapon = initAlt;
	}

	void Start () {
		//save the player in a variable for ease of access
		player = GameObject.FindGameObjectWithTag("Player");
		// Looks up the player's components by tag, so this script need not sit on the player
		// object itself.
		ailments = (Injuries)player.GetComponent("Injuries");
		//pt is used for detecting wheather a weapon is in our inventory or not
		pt = player.transform;


		//make sure each weapon is NOT active when the game begins
		pt.FindChild("bat").gameObject.SetActive(false);
		// Each of these children must exist under the player, because FindChild returns null for a
		// missing name and SetActive would then throw.
		pt.FindChild("semiautopistol").gameObject.SetActive(false);
		pt.FindChild("hammer").gameObject.SetActive(false);
		pt.FindChild("revolver").gameObject.SetActive(false);
		pt.FindChild("magnum").gameObject.SetActive(false);
		pt.FindChild("machete").gameObject.SetActive(false);
		pt.FindChild("boltactionrifle").gameObject.SetActive(false);

		bag = (InvGUI)player.GetComponent("InvGUI");
	}

	void Update () {
		if(!onCD)
		{
			//left mouse to shoot the primary weapon
			if(Input.GetMouseButtonDown(0))
			{
				// All attack, reload, heal, swap and drop input is ignored while onCD is set,
				// which the weapon scripts are expected to toggle.
				currentWeapon.getPrimary().AttackBegin();
			}
			//right click to shoot/aim the secondary weapon
			if(Input.GetMouseButtonDown(1))
			{
				currentWeapon.getSecondary().AttackBegin();
			}

			//Reload the weapon if hitting 'r'
			if(Input.GetKey(KeyCode.R) && currentWeapon.getEquipClass() == "firearm" && currentWeapon.getClipLeft() < currentWeapon.getClipSize())
			{
				// GetKey rather than GetKeyDown, so holding R retries the reload every frame until
				// the clip is full.
				currentWeapon.reload();
			}

			//used for healing without combat.
			if(Input.GetKeyDown(KeyCode.G) && bag.getQty("medpacks") > 0)
			{
				// A medpack is only spent when there is a dazed or crippled status to treat;
				// otherwise the key press costs nothing.
				bool canheal = false;
				if(ailments.DazedStatus())
				{
					canheal = true;
				}
				else if(ailments.CrippledStatus())
				{
					canheal = true;
				}
				if(canheal)
				{
					bag.changeQty("medpacks",-1);
					ailments.heal();
					((AudioSource)player.transform.FindChild("BandageAudio").gameObject.GetComponent("AudioSource")).Play();
				}
			}

			//if holding right mouse down, aim the gun (only for firearms since can't do this with melee)


			if(Input.GetMouseButton(1) && currentWeapon.getEquipClass() == "firearm")
			{
				// Unlike the GetMouseButtonDown call above, this repeats every frame the button is
				// held, so firearms keep aiming.
				currentWeapon.getSecondary().AttackBegin();
			}


			if(Input.GetAxis("Mouse ScrollWheel") > 0f ||Input.GetAxis("Mouse ScrollWheel") < 0f)
			{
				if(currentWeapon.getEquipClass() == "firearm") {
					// Aim is cancelled before the swap because afterwards currentWeapon no longer
					// refers to the aiming firearm.
					currentWeapon.cancelAim();
				}
				altSwap();
			}


			//drop weapon on 'q' if it is an active weapon
			if(Input.GetKeyDown(KeyCode.Q) && !swapping && currentWeapon.getScriptName() != "Unarmed")
			{
				// Any rounds left in the clip go back to the bag as "pistolAmmo1" whatever the
				// firearm is, then the clip is emptied so the dropped weapon holds none.
				if(currentWeapon.getEquipClass() == "firearm")
				{
					bag.changeQty("pistolAmmo1",currentWeapon.getClipLeft());
					currentWeapon.dumpClip();
				}
				
				// The pickup prefab is spawned one unit in front of the player; getPickupName must
				// match a path under a Resources folder.
				Object.Instantiate(Resources.Load(currentWeapon.getPickupName()), pt.position + pt.forward,Quaternion.identity);
				pt.FindChild(currentWeapon.getWeaponName()).gameObject.SetActive(false);
				currentWeapon = (Unarmed)player.GetComponent(typeof(Unarmed));
				// Dropping always falls back to the Unarmed component, which must be present on
				// the player.
				pt.FindChild("unarmed").gameObject.SetActive(true);
			}

		}
		else if(Input.GetMouseButton(1) && currentWeapon.getSecondary().getName() == "aim" && !currentWeapon.reloading) 
		{
			//else if on cooldown but still aiming holding right mouse down, still aim the gun (only for firearms since can't do this with melee)
			currentWeapon.getSecondary().AttackBegin();
		}


		// swapping only blocks a drop for the remainder of the frame in which doSwapping was
		// called; a drop that comes first leaves the pickup holding Unarmed, so one press never
		// drops two weapons.
		swapping = false;
	}

	public void weaponSwap(Weapon weaponToEquip)
	{
		//take the points to activate and deactivate from their scripts
		pt.FindChild(currentWeapon.getWeaponName()).gameObject.SetActive(false);
		// The new weapon is resolved from the player's own component with the same script name,
		// not the passed instance, so the player must carry that script.
		currentWeapon = (Weapon)player.GetComponent(weaponToEquip.getScriptName());
		pt.FindChild(weaponToEquip.getWeaponName()).gameObject.SetActive(true);

	}

	/// <summary>
	/// Exchanges the current and alternate slots and toggles their models; calling it twice
	/// restores the original state.
	/// </summary>
	public void altSwap()
	{
		//set the current weapon and the alt weapon variables for ease of reference
		Weapon temp = currentWeapon;
		pt.FindChild(currentWeapon.getWeaponName()).gameObject.SetActive(false);
		currentWeapon = altWeapon;
		altWeapon = temp;
		pt.FindChild(currentWeapon.getWeaponName()).gameObject.SetActive(true);
	}

	public Weapon getCurrentWeapon()
	{
		//used when the equipment is swapped so the spread can be calculated accurately
		return currentWeapon;
	}

	public void doSwapping()
	{
		//called when a weapon is picked up from the ground
		swapping = true;
	}
}
