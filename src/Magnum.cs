/*
 * Sets up a six-shot handgun that draws on the pistolAmmo1 stock, with Shoot as primary and Aim as
 * secondary. Update adds nothing beyond the base class.
 */
using UnityEngine;

public class Magnum : Weapon {

    protected override void Awake() {
        displayName = "Magnum";
        scriptName = "Magnum";
        weaponName = "magnum";
        pickupName = "magnum_pickup";

        structure = 70;
        operation = 180;
        impactNoise = 45;
        sourceNoise = 2400;
        aimSpread = .9987f;
        hipSpread = .935f;
        maxSpread = .65f;
        spread = hipSpread;
        stability = .15f; instability = 1.1f;
        // Each shot taken while spread is above maxSpread subtracts this value: from the hip, .935
        // falls to .715, then to .495, after which addRecoil stops changing it.
        recoil = .22f;
        ssmc = .8f;
		ammoType = "pistolAmmo1";
        fireRate = .18f;
        clipSize = 6;
        clipLeft = 0;
        reloadRate = 5.5f;
        forceConst = 650f; weight = 2.5f;
        range = 25f;

        equipClass = "firearm";
        specification = "small";  // specify how much space this weapon takes up


        HighZone = .9f; MidZone = .75f; LowZone = .6f;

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
