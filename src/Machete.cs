/*
 * Sets up a small blade weapon whose primary attack is the player's Impale component and whose
 * secondary is Slash. Both are looked up after Weapon.Start finds the player.
 */
using UnityEngine;

public class Machete : Weapon {
	
	
	protected override void Awake() {
		displayName = "Machete";
		scriptName = "Machete";
		weaponName = "machete";
		pickupName = "machete_pickup";
		
		structure = 80;
		operation = 999;
		impactNoise = 20;
		sourceNoise = 5;
		// Spread and aimSpread are set directly, while hipSpread stays at its default of zero.
		spread = .35f; aimSpread = .995f;
		stability = 999f; ssmc = .8f;
		forceConst = 200f;
		weight = 1.5f;
		range = 3f;
		
		equipClass = "blade";
		specification = "small";  // specify how much space this weapon takes up
		
		HighZone = 6000f; MidZone = 3000f; LowZone = 600f;
		
		base.Awake();
	}
	protected override void Start () {
		base.Start();
		Primary = (Attack) player.GetComponent(typeof(Impale));
		Secondary = (Attack) player.GetComponent(typeof(Slash));
	}
}
