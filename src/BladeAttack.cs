/*
 * Resolves blade-type melee hits. When the lockout ends, AttackExecute tries living targets first
 * and falls back to doors and then windows only when nothing earlier was hit, because the || chain
 * stops at the first true result. A target counts as hit when it is within range, the raycast
 * toward it strikes it first, and its flattened direction lies inside the cone set by
 * determineAngle. Each hit charges extra energy, pushes the target with the subclass's swing
 * force, makes noise, spawns a splat and grades the injury by that force.
 */
using UnityEngine;

public abstract class BladeAttack : MeleeAttack 
{
	Object splatPrefab; 

	abstract protected Vector3 determineSwingForce(Vector3 swingVector, float swingDistance);

	protected override void Start()
	{
		base.Start();
		splatPrefab = Resources.Load ("Splat");
	}
	public override void AttackExecute () 
	{
		Debug.Log ("Attack");
		bool didItDamageSomething = false;
        didItDamageSomething = targetAttack () || doorAttack() || windowAttack();
        if (!didItDamageSomething)
        {
            playAttackAudio(false);
        }
	}
	protected override bool targetAttack()
	{
		bool didItDamageSomething = false;
        foreach (GameObject target in targetting.targets)
        {
            Debug.Log(target.name);
            Injuries targetsInjuries = (Injuries)target.GetComponent(typeof(Injuries));
            float distance = Vector3.Distance(gameObject.transform.position, target.transform.position);
           
           if (!targetsInjuries.DeadStatus() && distance < determineRange())
            {
                RaycastHit hitInfo;
                Vector3 direction = target.transform.position - gameObject.transform.position;

                Physics.Raycast(gameObject.transform.position, direction, out hitInfo);
                if (hitInfo.transform == target.transform)
                {
                    Vector3 flatOffset = target.transform.position - gameObject.transform.position;
                    flatOffset.y = 0;
                    Vector3 flatDirection = flatOffset;
                    Vector3 fwdFacing = gameObject.transform.forward;
                    flatDirection.Normalize();
                    fwdFacing.Normalize();

                    // The dot product of two unit vectors is the cosine of the horizontal angle
                    // between them, so a threshold of 0.5 accepts targets within 60 degrees either
                    // side of facing.
                    if (Vector3.Dot(flatDirection, fwdFacing) > determineAngle())
                    {

                        didItDamageSomething = true;
                        energy.UseEnergy(determineAdditionalEnergyConsumption());


                        Vector3 swingForce = determineSwingForce(flatDirection, distance);
                        target.rigidbody.AddForce(swingForce);
                        


                        noiseMaker.Noise(gameObject.transform, currentWeapon.getSourceNoise());

                        playAttackAudio(true);


            GameObject splat = (GameObject)Instantiate (splatPrefab);   
            splat.transform.position = target.transform.position; 
            splat.transform.forward = flatOffset; 

			

						// Squared magnitudes are compared with squared zone limits, which avoids a
						// square root. With the default zones, a force of 4000 exceeds 3000 but
						// not 6000, so the target is crippled.
						if (swingForce.sqrMagnitude > highZone*highZone)
                        {
                            targetsInjuries.Kill();
                        }
						else if (swingForce.sqrMagnitude > midZone*midZone)
						{
							targetsInjuries.Cripple();
						}
						else if (swingForce.sqrMagnitude > lowZone*lowZone)
						{
							targetsInjuries.Daze();
						}
						else
						{
							targetsInjuries.Stagger();
						}
                    }
                }
            }
        }
        return didItDamageSomething;
	}
}
