/*
 * Resolves bludgeon-type melee hits in the same way as the blade version. AttackExecute checks
 * living targets, then doors, then windows, stops at the first group that reports a hit, and plays
 * the subclass's miss sound if none does. Each target must be alive, closer than determineRange,
 * the first thing struck by a ray cast toward it, and inside the facing cone. A hit spends extra
 * energy, applies the swing force to the target's rigidbody, makes noise through noiseMaker,
 * leaves a splat facing away from the attacker, and picks Kill, Cripple, Daze or Stagger from the
 * force.
 */
using UnityEngine;

public abstract class BludgeonAttack : MeleeAttack {
    Object splatPrefab;

	abstract protected Vector3 determineSwingForce(Vector3 swingVector, float swingDistance);

    protected override void Start()
	{
		base.Start();
        splatPrefab = Resources.Load("Splat");
	}

	public override void AttackExecute()
	{
		Debug.Log ("Attack");
		bool didItDamageSomething = false;

        didItDamageSomething = targetAttack() || doorAttack() || windowAttack();
		if (!didItDamageSomething)
            playAttackAudio(false);
    }    
	protected override bool targetAttack()
    {
        bool didItDamageSomething = false;
        foreach (GameObject target in targetting.targets)
        {
            Injuries targetsInjuries = (Injuries)target.GetComponent(typeof(Injuries));
            float distance = Vector3.Distance(gameObject.transform.position, target.transform.position);

			if (!targetsInjuries.DeadStatus() && distance < determineRange())
            {
                RaycastHit hitInfo;
                Vector3 direction = target.transform.position - gameObject.transform.position;

                // The ray uses the full 3D offset, while the cone test below ignores height. The
                // hitInfo comparison rejects targets that another collider screens from the
                // attacker.
                Physics.Raycast(gameObject.transform.position, direction, out hitInfo);
                if (hitInfo.transform == target.transform)
                {
                    Vector3 flatOffset = target.transform.position - gameObject.transform.position;
                    flatOffset.y = 0;
                    Vector3 flatDirection = flatOffset;
                    Vector3 fwdFacing = gameObject.transform.forward;
                    flatDirection.Normalize();
                    fwdFacing.Normalize();
                    if (Vector3.Dot(flatDirection, fwdFacing) > determineAngle())
                    {
                        didItDamageSomething = true;
                        energy.UseEnergy(determineAdditionalEnergyConsumption());

                        

                        Vector3 swingForce = determineSwingForce(flatDirection, distance);
                        target.rigidbody.AddForce(swingForce);

                     

                        noiseMaker.Noise(gameObject.transform, currentWeapon.getSourceNoise());

                        playAttackAudio(true);
                        GameObject splat = (GameObject)Instantiate(splatPrefab);
                    splat.transform.position = target.transform.position;
                    splat.transform.forward = flatOffset;
                        // The zones are checked from the highest down, so each force falls into
                        // exactly one band. With the defaults, a magnitude of 700 is above 600 but
                        // below 3000 and only dazes.
                        if (swingForce.sqrMagnitude > highZone * highZone)
                        {
                            targetsInjuries.Kill();
                        }
                        else if (swingForce.sqrMagnitude > midZone * midZone)
                        {
                            targetsInjuries.Cripple();
                        }
                        else if (swingForce.sqrMagnitude > lowZone * lowZone)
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
