/*
 * Sideways bludgeon sweep whose cone comes from getSpread and whose force pushes targets across
 * the swing.
 */
using UnityEngine;

public class RadialSwing : BludgeonAttack
{
	
	protected override string determineAnimationName()
	{
		return "RadialSwing";
	}
	protected override void playAttackAudio(bool didItHit)
	{
		if (didItHit)
		{
			hit1Audio.Play();
		}
		else
		{
			miss1Audio.Play();
		}
	}
	
	protected override float determineCooldown()
	{
		// At weight 2 the cooldown is (24/7 + 16) × 0.025 ≈ 0.49 s and the lockout is (12/7 +
		// 5.285714) × 0.025 = 0.175 s, which is a sum of 7 increments.
		return (((12f * currentWeapon.getWeight())/7f + 16f)*0.025f);
	}
	protected override float determineLockout()
	{
		return ((6f * currentWeapon.getWeight())/7f + 5.285714f)*0.025f;
	}
	protected override float determineInitialEnergyConsumption()
	{
		return 300 * currentWeapon.getWeight() + 200;
	}
	protected override float determineAdditionalEnergyConsumption()
	{
		return 350 * currentWeapon.getWeight();
	}
	
	protected override Vector3 determineSwingForce(Vector3 swingVector, float swingDistance)
	{
		// Crossing the flat direction with up gives a horizontal vector at right angles to it. The
		// force scales linearly with facing and capped distance: weight 2, cosine 1 and distance 2
		// give 125 × 2 × 2 = 500 sideways, plus getForceConst along the direction.
		Vector3 horizontalSwingVector = Vector3.Cross (swingVector, Vector3.up);
		Vector3 horizontalSwingDirection = horizontalSwingVector;
		horizontalSwingDirection.Normalize ();
        float distance = swingDistance;
        if (distance > currentWeapon.getIdealRange())
        {
            distance = currentWeapon.getIdealRange();
        }
        horizontalSwingDirection = 125 * currentWeapon.getWeight() * Vector3.Dot (swingVector, gameObject.transform.forward) * distance * horizontalSwingDirection;
        horizontalSwingDirection += currentWeapon.getForceConst() * swingVector.normalized;

        Debug.Log (horizontalSwingDirection.magnitude);
		return horizontalSwingDirection;
	}
	protected override float determineRange()
	{
		return currentWeapon.getRange();
	}
	protected override float determineAngle()
	{
		return currentWeapon.getSpread();
	}
}
