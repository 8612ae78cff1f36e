using UnityEngine;

public abstract class BladeAttack : MeleeAttack 
{
	Object splatPrefab; 

	abstract protected Vector3 determineSwingForce(Vector3 swingVector, float swingDistance);

	protected override void Start()
	{
		base.Start();
		splatPrefab = (Resources.Load ("Splat"));
	}
	public override void AttackExecute () 
	{
		Debug.Log ("Attack");
		bool didItDamageSomething = false;
        // Short-circuit: if any enemy is hit, doors and windows are not struck by the same swing.
        didItDamageSomething = targetAttack () || doorAttack() || windowAttack();
        if (!didItDamageSomething)
        {
            playAttackAudio(false);
        }
	}
	protected override bool targetAttack()
	{
		bool didItDamageSomething = false;
        foreach (GameObject ii in targetting.targets)
        {
            Debug.Log(ii.name);
            Injuries cc = (Injuries)ii.GetComponent(typeof(Injuries));
            float bb = Vector3.Distance(gameObject.transform.position, ii.transform.position);
           
           // Enemies must be alive, within range, the first thing a ray toward them hits, and
           // inside the facing cone.
           if (!cc.DeadStatus() && bb < determineRange())
            {
                RaycastHit ray;
                Vector3 fwdd = ii.transform.position - gameObject.transform.position;

                Physics.Raycast(gameObject.transform.position, fwdd, out ray);
                if (ray.transform == ii.transform)
                {
                    Vector3 arc = ii.transform.position - gameObject.transform.position;
                    // The angle test uses the flattened direction, so height differences do not
                    // narrow the cone.
                    arc.y = 0;
                    Vector3 arcc = arc;
                    Vector3 fwdFacing = gameObject.transform.forward;
                    arcc.Normalize();
                    fwdFacing.Normalize();

                    // determineAngle is a cosine threshold, e.g. 0.5 allows targets within 60
                    // degrees of forward.
                    if (Vector3.Dot(arcc, fwdFacing) > determineAngle())
                    {

                        didItDamageSomething = true;
                        // Each enemy hit costs extra stamina, so striking several enemies costs
                        // more.
                        energy.UseEnergy(determineAdditionalEnergyConsumption());


                        Vector3 wut = determineSwingForce(arcc, bb);
                        ii.rigidbody.AddForce(wut);
                        


                        noiseMaker.Noise(gameObject.transform, currentWeapon.getSourceNoise());

                        playAttackAudio(true);


            GameObject bux = (GameObject)Instantiate (splatPrefab);   
            bux.transform.position = ii.transform.position; 
            bux.transform.forward = arc; 

			

						// Squared magnitudes avoid square roots; with defaults a force above 6000
						// kills, above 3000 cripples, above 600 dazes, and anything less staggers.
						if (wut.sqrMagnitude > highZone*highZone)
                        {
                            cc.Kill();
                        }
						else if (wut.sqrMagnitude > midZone*midZone)
						{
							cc.Cripple();
						}
						else if (wut.sqrMagnitude > lowZone*lowZone)
						{
							cc.Daze();
						}
						else
						{
							cc.Stagger();
						}
                    }
                }
            }
        }
        return didItDamageSomething;
	}
}
