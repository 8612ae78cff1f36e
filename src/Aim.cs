/*
 * Aiming action for the current weapon. Starting it puts the weapon into its aim state and briefly
 * soft-locks movement, and Attack's lockout timer later lifts that lock through AttackExecute.
 */
using UnityEngine;

public class Aim : Attack 
{
    public override void AttackExecute()
    {
        PlayerMovement.softLocked = false;
    }
	public override void AttackBegin()
	{
		if (!aimed && (currentWeapon.getSpecification() == "large"))
			swing.Play("Aim");
        currentWeapon.aim();

		windingUp = true;
		loTimer = 0.05f;
        PlayerMovement.softLocked = true;

		aimed = true;
	}

    protected override string determineAnimationName()
    {
        return "Aim";
    }
    protected override void Start()
    {
        base.Start();
        name = "aim";
    }
    protected override void Update()
    {
        base.Update();

        //adds the aim's ability to cancel itself out if the player releases the key
        if (!windingUp)
        {
            if (aimed && (currentWeapon.getEquipClass() == "firearm") && (currentWeapon.getSpecification() == "large") && !currentWeapon.reloading)
            {
                swing.Play("Unaim");
                aimed = false;
            }
            // Runs every frame once the 0.05 s wind-up from the latest AttackBegin has lapsed, so
            // the weapon stays aimed only while AttackBegin keeps renewing it.
            currentWeapon.noAim();
        }
    }
}
