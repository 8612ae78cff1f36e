/*
 * Performs a light punch: AttackBegin spends 400 stamina, or whatever is left, and sets short
 * lockout and cooldown timers on the Attack base. AttackExecute damages doors and pushes and
 * staggers targets that pass three checks: closer than the weapon's second range, a clear ray to
 * them, and a facing cone set by spread. Push and stagger both shrink with distance.
 */
using UnityEngine;

public class WeakPunch : Attack {
	
	
	protected override void Start () {
		base.Start();
	}
	
	protected override void Awake () {
		base.Awake();
	}
	
	protected override string determineAnimationName() {
		return "WeakPunch";
	}
	
	public override void AttackBegin() {
		float decAmount = 400f;
		if (energy.UseEnergy(decAmount)) {
			base.AttackBegin();
			swing.Play("WeakPunch");
			loTimer = 0.125f; //lockOut time to show animation
			cdTimer = 0.39f; //cool down time to consider next attack
		} else {
			// If the full cost is refused, the remaining stamina is drained, the strain sound
			// plays, and the punch still goes ahead.
			decAmount = energy.GetCurrentStam();
			energy.UseEnergy(decAmount);
			strain.Play();
			base.AttackBegin();
			swing.Play("WeakPunch");
			loTimer = 0.125f; //lockOut time to show animation
			cdTimer = 0.39f; //cool down time to consider next attack
		}
	}
	
	public override void AttackExecute() {
		bool hit = false;
		
		foreach (GameObject door in targetting.doors) {
			float distance = Vector3.Distance(transform.position, door.transform.position);
			if (distance < currentWeapon.getRange2()) { //arbitary distance
				RaycastHit hitInfo;
				Vector3 direction = door.transform.position - transform.position;
				if (Physics.Raycast (transform.position, direction, out hitInfo)) {
					Debug.Log (hitInfo.transform.gameObject.name);
					if (hitInfo.transform == door.transform) { 
						Vector3 direction2 = door.transform.position - transform.position;
						direction2.y = 0;
						Vector3 heading = this.transform.forward;
						direction2.Normalize();
						heading.Normalize();
						if (Vector3.Dot (direction2, heading) > currentWeapon.getSpread()) {
							hit = true;
							hit1Audio.Play ();
							((Door)door.GetComponent("Door")).damageDoor(1);
						}
					}
				}
			}
		}		

		foreach (GameObject target in targetting.targets) {
			Injuries targetsInjuries = (Injuries)target.GetComponent(typeof(Injuries));
			float distance = Vector3.Distance(transform.position, target.transform.position);
			if (distance < currentWeapon.getRange2()) { //arbitary distance
				RaycastHit hitInfo;
				Vector3 direction = target.transform.position - transform.position;
				if (Physics.Raycast (transform.position, direction, out hitInfo)) {
					if (hitInfo.transform == target.transform) { 
						Vector3 direction2 = target.transform.position - transform.position;
						direction2.y = 0;
						Vector3 shotVector = direction2;
						Vector3 heading = this.transform.forward;
						direction2.Normalize();
						heading.Normalize();
						if (Vector3.Dot (direction2, heading) > currentWeapon.getSpread()) {
							Vector3 force = shotVector;
							force.Normalize();
							// Push along the flattened direction scales with the cube of the
							// facing dot: weight 1 and dot 0.9 gives 160 × 0.729 ≈ 117.
							force *= 160f*(currentWeapon.getWeight())*(Mathf.Pow (Vector3.Dot(direction2, heading), 3));
							// Distance falloff 2 − 0.6 × distance: at 1 unit it is 1.4, reaching
							// zero near 3.33 units.
							force += (currentWeapon.getForceConst() * direction2.normalized * (2f - .6f * distance)) * 2.5f;
							noiseMaker.Noise(transform, 5000f);
							hit = true;
							hit2Audio.Play ();
							energy.UseEnergy(400f);
							// Dead targets get no push, but the stagger below is still called.
							if (!targetsInjuries.DeadStatus()) {
								target.rigidbody.AddForce(force);
							}
							// Stagger uses the same falloff, e.g. 0.8 at 2 units.
							targetsInjuries.Stagger(2f -.6f * distance);
						}
					}
				}
			}
		}
		// A full miss uses miss2Audio, unlike the slash, which uses miss1Audio.
		if (hit == false) {
			miss2Audio.Play();
		}
	}
	
	// Update is called once per frame
	protected override void Update() {
		base.Update();
	}
}
