/*
 * Shared start-up and obstacle handling for melee attacks. AttackBegin charges the subclass's
 * initial energy cost, runs the base timer set-up, then swaps in the subclass's lockout and
 * cooldown and plays the clip chosen in Awake. doorAttack and windowAttack apply the same tests as
 * target hits: within determineRange, first struck by a ray, and inside the determineAngle cone.
 */
using UnityEngine;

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
		// Captured before base.AttackBegin. A failed charge does not stop the attack; once the
		// attack has started, the remaining stamina is drained and the strain sound plays.
		bool isSlowed = !(energy.UseEnergy(determineInitialEnergyConsumption()));
		
		base.AttackBegin ();
		// Must follow base.AttackBegin, which sets both timers from the inherited duration fields.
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
		foreach (GameObject door in targetting.doors)
		{
			float distance = Vector3.Distance(gameObject.transform.position, door.transform.position);
			if (distance < determineRange())
			{
				RaycastHit hitInfo;
				Vector3 direction = door.transform.position - gameObject.transform.position;
				
				Physics.Raycast(gameObject.transform.position, direction, out hitInfo);
				if (hitInfo.transform == door.transform)
				{
					Vector3 flatOffset = door.transform.position - gameObject.transform.position;
					flatOffset.y = 0;
					Vector3 flatDirection = flatOffset;
					Vector3 fwdFacing = gameObject.transform.forward;
					flatDirection.Normalize();
					fwdFacing.Normalize();
					if (Vector3.Dot(flatDirection, fwdFacing) > determineAngle())
					{
						didItDamageSomething=true;
						playAttackAudio(true);
						// Each qualifying door takes 1 damage, and the hit sound plays once per
						// door.
						door.GetComponent<Door>().damageDoor(1);
					}
				}
			}
		}
		
		return didItDamageSomething;
	}
	
	protected bool windowAttack()
	{
		bool didItDamageSomething = false;
		foreach (GameObject window in targetting.windows)
		{
			float distance = Vector3.Distance(gameObject.transform.position, window.transform.position);
			if (distance < determineRange())
			{
				RaycastHit hitInfo;
				Vector3 direction = window.transform.position - gameObject.transform.position;
				
				Physics.Raycast(gameObject.transform.position, direction, out hitInfo);
				if (hitInfo.transform == window.transform)
				{
					Vector3 flatOffset = window.transform.position - gameObject.transform.position;
					flatOffset.y = 0;
					Vector3 flatDirection = flatOffset;
					Vector3 fwdFacing = gameObject.transform.forward;
					flatDirection.Normalize();
					fwdFacing.Normalize();
					if (Vector3.Dot(flatDirection, fwdFacing) > determineAngle())
					{
						didItDamageSomething=true;
						// Windows always use hit1Audio rather than the subclass's playAttackAudio
						// choice.
						hit1Audio.Play();
						window.GetComponent<Window>().damageWindow(1);			
					}
				}
			}
		}
		
		return didItDamageSomething;
	}	
}
