/*
 * Overhead bludgeon attack whose costs and timing scale with weapon weight and whose force drives
 * targets downward.
 */
using UnityEngine;
using System;

public class OverheadSwing : BludgeonAttack {
	
	protected override string determineAnimationName()
	{
		return "OverheadSwing";
	}
	protected override void playAttackAudio(bool didItHit)
	{
		if (didItHit)
		{
			hit2Audio.Play();
		}
		else
		{
			miss2Audio.Play();
		}
	}
	
	protected override float determineCooldown()
	{
		// Converts 25 ms increments into seconds. Weight 2 gives (10 + 34) × 0.025 = 1.1 s of
		// cooldown, and the lockout below gives (96/27 + 15) × 0.025 ≈ 0.46 s.
		return (((5f * currentWeapon.getWeight())/1f + 34f)*0.025f);
	}
	protected override float determineLockout()
	{
		return ((48f * currentWeapon.getWeight())/27f + 15f)*0.025f;
	}
	protected override float determineInitialEnergyConsumption()
	{
		return 550 * currentWeapon.getWeight();
	}
	protected override float determineAdditionalEnergyConsumption()
	{
		return 250 * currentWeapon.getWeight();
	}
    protected override Vector3 determineSwingForce(Vector3 swingVector, float swingDistance)
	{
		Vector3 horizontalSwingVector = Vector3.down;
        horizontalSwingVector.Normalize();
        float distance = swingDistance;
        if (distance > currentWeapon.getIdealRange())
        {
            distance = currentWeapon.getIdealRange();
        }

        // Distance is capped at the ideal range, and both facing and distance are cubed. Weight 2,
        // cosine 1 and distance 1.5 give 160 × 2 × 3.375 / 3 = 360 downward, before the push from
        // getForceConst along the direction is added.
        horizontalSwingVector = horizontalSwingVector * 160 * currentWeapon.getWeight() * (float)Math.Pow(Vector3.Dot(swingVector, gameObject.transform.forward), 3) * (float)Math.Pow(distance, 3) / 3;
        horizontalSwingVector += currentWeapon.getForceConst() * swingVector;

        Debug.Log (horizontalSwingVector.magnitude);

		return horizontalSwingVector;
	}
	protected override float determineRange()
	{
		return currentWeapon.getRange();
	}
	protected override float determineAngle()
	{
		return currentWeapon.getAimSpread();
	}
}
