/*
 * Sets up a five-round rifle whose primary attack is swapped every frame. While the Aim component
 * reports aimed, the primary is Shoot; otherwise it falls back to WeakPunch, so the rifle fires
 * only while aimed.
 */
using UnityEngine;

public class BoltActionRifle : Weapon {

    protected override void Awake() {
        displayName = "Hunting Rifle";
        scriptName = "BoltActionRifle";
        weaponName = "boltactionrifle";
        pickupName = "boltactionrifle_pickup";

        structure = 70;
        operation = 180;
        impactNoise = 45;
        sourceNoise = 2400;
    	aimSpread = .9998f;
        hipSpread = .7f;
        maxSpread = .85f;
        // Starting at the hip value means noAim has nothing to correct on the first frame.
        spread = hipSpread;
        stability = .19f; instability = 1f;
        recoil = .09f;
        ssmc = .8f;
		ammoType = "pistolAmmo1";
        fireRate = 1.75f;
        clipSize = 5;
        clipLeft = 0;
        reloadRate = 5.75f;
        forceConst = 650f; weight = 2.5f;
        range = 55f; range2 = 2.5f;

        equipClass = "firearm";
        specification = "large";  // specify how much space this weapon takes up


        HighZone = .9f; MidZone = .75f; LowZone = .6f; 

        base.Awake();
    }
    protected override void Start () {
        base.Start();
        Secondary = (Attack) player.GetComponent(typeof(Aim));
		Primary = (Attack) player.GetComponent(typeof(WeakPunch));
    }
    protected override void Update () {
	
		base.Update();
		
        // Secondary is the Aim component bound in Start, and Start always runs before the first
        // Update.
        if (Secondary.getAimed()) {
			Primary = (Attack) player.GetComponent(typeof(Shoot));
        }
		else {Primary = (Attack) player.GetComponent(typeof(WeakPunch));}
    }
}
