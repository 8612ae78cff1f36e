/*
 * Sets up a heavy, large bludgeon bound to the same RadialSwing and OverheadSwing attacks as the
 * bat. Only the stat values set in Awake differ.
 */
using UnityEngine;

public class Sledgehammer : Weapon {
	
	
	protected override void Awake() {
		displayName = "Sledgehammer";
		scriptName = "Sledgehammer";
		weaponName = "hammer";
		pickupName = "hammer_pickup";
		
		structure = 70;
		operation = 999;
		impactNoise = 25;
		sourceNoise = 7;
		spread = .55f; aimSpread = .95f;
		// Stability matters only to Weapon.aim, which changes spread only while spread is below
		// aimSpread.
		stability = 999f; ssmc = .8f;
		forceConst = 1200f;
		weight = 9f;
		range = 2.8f;
		idealRange = 2.7f;	
		
		equipClass = "bludgeon";
		specification = "large";  // specify how much space this weapon takes up
		
		HighZone = 6200f; MidZone = 3500f; LowZone = 600f;
		
		base.Awake();
	}
	protected override void Start () {
		base.Start();
		Primary = (Attack) player.GetComponent(typeof(RadialSwing));
		Secondary = (Attack) player.GetComponent(typeof(OverheadSwing));
	}
}
