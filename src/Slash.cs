/*
 * Performs a melee slash that spends stamina when it starts and, when executed, damages doors and
 * harms targets that are in range, unobstructed and in front of the player. AttackBegin sets the
 * lockout and cooldown timers on the Attack base, and hits are resolved in AttackExecute. Both
 * loops read their lists from targetting and test each entry the same way: distance, a
 * line-of-sight ray and a facing cone.
 */
using UnityEngine;

public class Slash : Attack {

	private Object splatPrefab;
	
	protected override void Start() {
		splatPrefab = Resources.Load("Splat");
		base.Start();
	}
	
	protected override string determineAnimationName() {
		return "Slash";
	}
	
	protected override void Awake () {
		base.Awake();
	}
	
	
	public override void AttackBegin() {
		// Stamina cost scales with weapon weight: a weight of 2 costs 160.
		float decAmount = 80 * currentWeapon.getWeight();
		if (energy.UseEnergy(decAmount)) {
			base.AttackBegin();
			swing.Play("Slash");
			loTimer = 0.3f; //lockOut time to show animation
			cdTimer = 0.39f;
		} else {
			decAmount = energy.GetCurrentStam();
			energy.UseEnergy(decAmount);
			strain.Play();
			base.AttackBegin();
			swing.Play("Slash");
			loTimer = 0.3f; //lockOut time to show animation
			cdTimer = 0.39f;
		}
	}

	public override void AttackExecute() {
		
		bool hit = false;
		foreach (GameObject door in targetting.doors) {
			float distance = Vector3.Distance(transform.position, door.transform.position);
			if (distance < currentWeapon.getRange()) { //arbitary distance
				RaycastHit hitInfo;
				Vector3 direction = door.transform.position - transform.position;
				// The ray toward the door must strike the door itself, so anything in between
				// blocks the hit.
				if (Physics.Raycast (transform.position, direction, out hitInfo)) {
					if (hitInfo.transform == door.transform) { 
						Vector3 direction2 = door.transform.position - transform.position;
						direction2.y = 0;
						Vector3 heading = this.transform.forward;
						direction2.Normalize();
						heading.Normalize();
						// Facing test on the flattened direction: a dot above spread means inside
						// the cone, e.g. spread 0.5 allows about 60 degrees either side.
						if (Vector3.Dot (direction2, heading) > currentWeapon.getSpread()) {
							hit = true;
							hit1Audio.Play();
							((Door)door.GetComponent("Door")).damageDoor(1);
						}
					}
				}
			}
		}
		
		foreach (GameObject target in targetting.targets) {
			Injuries targetsInjuries = (Injuries)target.GetComponent(typeof(Injuries));
			float distance = Vector3.Distance(transform.position, target.transform.position);
			if (distance < currentWeapon.getRange()) { //arbitary distance
				RaycastHit hitInfo;
				Vector3 direction = target.transform.position - transform.position;
				if (Physics.Raycast (transform.position, direction, out hitInfo)) {
					if (hitInfo.transform == target.transform) { 
						Vector3 direction2 = target.transform.position - transform.position;
						direction2.y = 0;//no vertical component
						Vector3 heading = this.transform.forward;
						direction2.Normalize();
						heading.Normalize();
						if (Vector3.Dot (direction2, heading) > currentWeapon.getSpread()) {
							GameObject splat = (GameObject)Instantiate(splatPrefab);
							splat.transform.position = target.transform.position;
							splat.transform.forward = direction2;
							hit = true;
							hit1Audio.pitch = Random.Range(.8f, 1.2f);
							hit1Audio.Play ();
							noiseMaker.Noise(transform, 5000f);
							// Each target hit draws a further 600 stamina on top of the begin
							// cost.
							energy.UseEnergy(600f);
							// Targets nearly straight ahead (dot above 0.8, about 37 degrees) are
							// crippled; wider hits only daze.
							if (Vector3.Dot(direction2, heading) > .8) {
								targetsInjuries.Cripple();
								if (!targetsInjuries.CrippledStatus() && !targetsInjuries.DeadStatus()) {
									if (target.tag == "Enemy") {
										target.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.red;
									} else {
										target.renderer.material.color = Color.red;
									}
								}
							} else {
								targetsInjuries.Daze();
								if (!targetsInjuries.CrippledStatus() && !targetsInjuries.DeadStatus()) {
									if (target.tag == "Enemy") {
										target.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.yellow;
									} else {
										target.renderer.material.color = Color.yellow;
									}
								}
							}
						}
					}
				}
			}
		}
		// The miss sound plays only when no door or target was hit.
		if (hit == false) {
			miss1Audio.Play();
		}
	}

	// Update is called once per frame
	protected override void Update() {
		base.Update();
	}
}
