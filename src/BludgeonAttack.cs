using UnityEngine;

public abstract class BludgeonAttack : MeleeAttack {
    Object splatPrefab;

	abstract protected Vector3 determineSwingForce(Vector3 swingVector, float swingDistance);

    protected override void Start()
	{
		base.Start();
        splatPrefab = (Resources.Load("Splat"));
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
        foreach (GameObject ii in targetting.targets)
        {
            Injuries cc = (Injuries)ii.GetComponent(typeof(Injuries));
            float bb = Vector3.Distance(gameObject.transform.position, ii.transform.position);

			// Same line-of-sight and cone rules as the blade attack; the ray must hit the target
			// itself first.
			if (!cc.DeadStatus() && bb < determineRange())
            {
                RaycastHit ray;
                Vector3 fwdd = ii.transform.position - gameObject.transform.position;

                Physics.Raycast(gameObject.transform.position, fwdd, out ray);
                if (ray.transform == ii.transform)
                {
                    Vector3 arc = ii.transform.position - gameObject.transform.position;
                    arc.y = 0;
                    Vector3 arcc = arc;
                    Vector3 fwdFacing = gameObject.transform.forward;
                    arcc.Normalize();
                    fwdFacing.Normalize();
                    if (Vector3.Dot(arcc, fwdFacing) > determineAngle())
                    {
                        didItDamageSomething = true;
                        energy.UseEnergy(determineAdditionalEnergyConsumption());

                        

                        // The force both pushes the body and, through its squared magnitude, picks
                        // the injury tier below.
                        Vector3 wut = determineSwingForce(arcc, bb);
                        ii.rigidbody.AddForce(wut);

                     

                        noiseMaker.Noise(gameObject.transform, currentWeapon.getSourceNoise());

                        playAttackAudio(true);
                        GameObject bux = (GameObject)Instantiate(splatPrefab);
                    bux.transform.position = ii.transform.position;
                    bux.transform.forward = arc;
                        // With default zones a force above 6000 kills, above 3000 cripples and
                        // above 600 dazes; anything weaker staggers.
                        if (wut.sqrMagnitude > highZone * highZone)
                        {
                            cc.Kill();
                        }
                        else if (wut.sqrMagnitude > midZone * midZone)
                        {
                            cc.Cripple();
                        }
                        else if (wut.sqrMagnitude > lowZone * lowZone)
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
