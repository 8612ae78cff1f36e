/*
 * Sets up the bare-hands weapon, binding WeakPunch and StrongPunch as its attacks once
 * Weapon.Start has found the player.
 */
using UnityEngine;

public class Unarmed : Weapon {
	
	
	protected override void Awake() {
		displayName = "Unarmed";
		scriptName = "Unarmed";
		weaponName = "unarmed";
		pickupName = "unarmed_pickup";
		
		structure = 999;
		operation = 999;
		impactNoise = 25;
		sourceNoise = 7;
		stability = 999f; ssmc = .8f;
		forceConst = 600f;
		weight = .1f;
		range = 1.9f;
		range2 = 2.1f;	
		// Instability keeps its default of zero, so noAim never moves spread toward hipSpread for
		// this weapon.
		spread = .95f;
		hipSpread = .45f;	
		
		equipClass = "bludgeon";
		specification = "small";  // specify how much space this weapon takes up
		
		HighZone = 600f; MidZone = 500f; LowZone = 400f;
		
		base.Awake();
	}
	protected override void Start () {
		base.Start();
		Primary = (Attack) player.GetComponent(typeof(WeakPunch));
		Secondary = (Attack) player.GetComponent(typeof(StrongPunch));
	}
}
