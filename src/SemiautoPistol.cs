/*
 * Sets up a thirteen-round pistol on the pistolAmmo1 stock, with Shoot as primary and Aim as
 * secondary. Its fireRate and reloadRate are the lowest of the firearms here.
 */
using UnityEngine;

public class SemiautoPistol : Weapon {

    protected override void Awake() {
        displayName = "Pistol";
        scriptName = "SemiautoPistol";
        weaponName = "semiautopistol";
        pickupName = "semiautopistol_pickup";

        structure = 45;
        operation = 60;
        impactNoise = 45;
        sourceNoise = 1650;
        aimSpread = .997f;
        hipSpread = .92f;
        maxSpread = .45f;
        spread = hipSpread;
        stability = .15f; instability = 1.2f;
        recoil = .1f;
        ssmc = .8f;
		ammoType = "pistolAmmo1";
        fireRate = .09f;
        // Reload tops the clip up to this size when the stock allows. With five rounds left and
        // twenty in the bag, it ends with thirteen loaded and twelve still in the bag.
        clipSize = 13;
        clipLeft = 0;
        reloadRate = 2.5f;
        forceConst = 250f; weight = 2.5f;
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
