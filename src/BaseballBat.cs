/*
 * Sets the bat's melee stats in Awake. Start then binds its two attacks to components on the
 * player object, which relies on Weapon.Start having found the player first.
 */
using UnityEngine;

public class BaseballBat : Weapon {

    protected override void Awake() {
        displayName = "Baseball Bat";
        scriptName = "BaseballBat";
        weaponName = "bat";
        pickupName = "bat_pickup";

        // game stats
        structure = 80;
        operation = 999;
        impactNoise = 20;
        sourceNoise = 5;
        spread = .35f; aimSpread = .98f;
        stability = 999f; ssmc = .8f;
        forceConst = 1400f;
        weight = 2f;
        range = 3.5f;
        idealRange = 2.5f;	
        
        equipClass = "bludgeon";
        specification = "large";  // specify how much space this weapon takes up

        HighZone = 6000f; MidZone = 3000f; LowZone = 600f;
		
		
		// Called last, so every field above is already set when the shared Weapon setup runs.
		base.Awake();
    }
    protected override void Start () {
    	base.Start();
        Primary = (Attack) player.GetComponent(typeof(RadialSwing));
        Secondary = (Attack) player.GetComponent(typeof(OverheadSwing));
    }
}
