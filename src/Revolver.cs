/*
 * Sets up a six-shot handgun that shares the pistolAmmo1 stock with the other firearms. Start
 * binds Shoot as its primary attack and Aim as its secondary.
 */
using UnityEngine;

public class Revolver : Weapon {

    protected override void Awake() {
        displayName = "Revolver";
        scriptName = "Revolver";
        weaponName = "revolver";
        pickupName = "revolver_pickup";

        structure = 70;
        operation = 180;
        impactNoise = 45;
        sourceNoise = 1900;
        aimSpread = .9984f;
        hipSpread = .935f;
        maxSpread = .65f;
        spread = hipSpread;
        stability = .15f; instability = .9f;
        // With this recoil, shots fired from the hip take spread down from .935 by .07 each,
        // through .655 to .585. There it falls below maxSpread, and further shots stop degrading
        // it.
        recoil = .07f;
        ssmc = .8f;
		ammoType = "pistolAmmo1";
        fireRate = .18f;
        clipSize = 6;
        clipLeft = 0;
        reloadRate = 5.5f;
        forceConst = 200f; weight = 2.5f;
        range = 25f;

        equipClass = "firearm";
        specification = "small";  // specify how much space this weapon takes up


        HighZone = .9f; MidZone = .85f; LowZone = .8f;

        base.Awake();
    }
    protected override void Start () {
        base.Start();
        Primary = (Attack) player.GetComponent(typeof(Shoot));
        Secondary = (Attack) player.GetComponent(typeof(Aim));
    }
    protected override void Update ()
    {
        base.Update();
    }
}
