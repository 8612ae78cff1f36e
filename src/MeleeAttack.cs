using UnityEngine;

/// <summary>
/// Shared melee flow: a stamina charge at the start, then the subclass picks range, cone, timings
/// and force.
/// </summary>
public abstract class MeleeAttack : Attack 
{
	public float initialEnergyCostFactor = 550;

	abstract protected bool targetAttack();
	abstract protected void playAttackAudio(bool didItHit);
	abstract protected float determineRange();
	abstract protected float determineAngle();
	abstract protected float determineCooldown();
	abstract protected float determineLockout();
	abstract protected float determineInitialEnergyConsumption();
	abstract protected float determineAdditionalEnergyConsumption();

	public override void AttackBegin()
	{
		// Stamina failure does not cancel the swing; it drains what is left and plays the strain
		// sound.
		bool isSlowed = !(energy.UseEnergy(determineInitialEnergyConsumption()));
		
		base.AttackBegin ();
		// Set after base.AttackBegin because the base assigns durations that are never configured.
		loTimer = determineLockout();
		cdTimer = determineCooldown();
		
		swing.Play(animationClipName);
		
		
		if (isSlowed)
		{
			energy.UseEnergy(energy.GetCurrentStam());
			strain.Play();
		}
	}


	protected bool doorAttack()
	{
		bool didItDamageSomething = false;
		foreach (GameObject dor in (targetting.doors))
		{
			float bb = Vector3.Distance(gameObject.transform.position, dor.transform.position);
			if (bb < determineRange())
			{
				RaycastHit ray;
				Vector3 fwdd = dor.transform.position - gameObject.transform.position;
				
				Physics.Raycast(gameObject.transform.position, fwdd, out ray);
				if (ray.transform == dor.transform)
				{
					Vector3 arc = dor.transform.position - gameObject.transform.position;
					arc.y = 0;
					Vector3 arcc = arc;
					Vector3 fwdFacing = gameObject.transform.forward;
					arcc.Normalize();
					fwdFacing.Normalize();
					if (Vector3.Dot(arcc, fwdFacing) > determineAngle())
					{
						didItDamageSomething=true;
						playAttackAudio(true);
						// Door and window hits deal 1 damage each and are tested with the same
						// range and cone as enemies.
						dor.GetComponent<Door>().damageDoor(1);
					}
				}
			}
		}
		
		return didItDamageSomething;
	}
	
	protected bool windowAttack()
	{
		bool didItDamageSomething = false;
		foreach (GameObject dredge in (targetting.windows))
		{
			float bb = Vector3.Distance(gameObject.transform.position, dredge.transform.position);
			if (bb < determineRange())
			{
				RaycastHit ray;
				Vector3 fwdd = dredge.transform.position - gameObject.transform.position;
				
				Physics.Raycast(gameObject.transform.position, fwdd, out ray);
				if (ray.transform == dredge.transform)
				{
					Vector3 arc = dredge.transform.position - gameObject.transform.position;
					arc.y = 0;
					Vector3 arcc = arc;
					Vector3 fwdFacing = gameObject.transform.forward;
					arcc.Normalize();
					fwdFacing.Normalize();
					if (Vector3.Dot(arcc, fwdFacing) > determineAngle())
					{
						didItDamageSomething=true;
						// Windows always use hit1Audio, whichever attack type made the hit.
						hit1Audio.Play();
						dredge.GetComponent<Window>().damageWindow(1);			
					}
				}
			}
		}
		
		return didItDamageSomething;
	}	
}
