using UnityEngine;

/// <summary>
/// Heavy punch with an 800 stamina cost; it escalates stagger to daze to cripple to kill based on
/// the target's earlier injuries.
/// </summary>
public class StrongPunch : Attack {

	protected override void Start () {
		base.Start();
	}
	
	protected override void Awake () {
		base.Awake();
	}
	
	protected override string determineAnimationName() {
		return "StrongPunch";
	}
	
	public override void AttackBegin() {
		float decAmount = 800f;
		if (energy.UseEnergy(decAmount)) {
			base.AttackBegin();
			swing.Play("StrongPunch");
			loTimer = 0.575f; //lockOut time to show animation
			cdTimer = 1.100f; //cool down time to consider next attack
		} else {
			decAmount = energy.GetCurrentStam();
			energy.UseEnergy(decAmount);
			strain.Play();
			base.AttackBegin();
			swing.Play("StrongPunch");
			loTimer = 0.575f; //lockOut time to show animation
			cdTimer = 1.100f; //cool down time to consider next attack
		}
	}
	
	public override void AttackExecute() {
		bool hit = false;
		 
		foreach (GameObject door in targetting.doors) {
			float distance = Vector3.Distance(transform.position, door.transform.position);
			if (distance < currentWeapon.getRange()) { //arbitary distance
				RaycastHit hitInfo;
				Vector3 direction = door.transform.position - transform.position;
				if (Physics.Raycast (transform.position, direction, out hitInfo)) {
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
			// Targets get 15% more reach than doors.
			if (distance < currentWeapon.getRange() * 1.15) { //arbitary distance
				RaycastHit hitInfo;
				Vector3 direction = target.transform.position - transform.position;
				if (Physics.Raycast (transform.position, direction, out hitInfo)) {
					Debug.Log(hitInfo.transform);
					if (hitInfo.transform == target.transform) { 
						Vector3 direction2 = target.transform.position - transform.position;
						direction2.y = 0;//no vertical component
						Vector3 heading = this.transform.forward;
						direction2.Normalize();
						heading.Normalize();
						// The hip spread cone is checked here instead of the regular spread used
						// for doors.
						if (Vector3.Dot (direction2, heading) > currentWeapon.getHipSpread()) {//must be more zeroed in for this attack
							hit = true;
							// Crossing with up gives a horizontal sideways vector; adding the
							// scaled direction leans the push forward, which sets the spin.
							Vector3 tangentToDirection = Vector3.Cross(direction2, Vector3.up); //calculates tangent vector to direction
							Vector3 force = tangentToDirection;
							force.Normalize();
							force += (currentWeapon.getForceConst() * direction2.normalized); //Depending on how tangent or close the attack is will determine the sphere of possible spin to apply, but has a vertical component
							// The force grows with weight, how centred the hit is, and distance.
							// Example: weight 1, dot 0.9 and distance 1 scale the vector by 6.3.
							force *= (7f*currentWeapon.getWeight())*(Vector3.Dot(direction2, heading))*(distance);
							hit2Audio.Play ();
							noiseMaker.Noise(transform, 5000f);
							energy.UseEnergy(600f);
							if (!targetsInjuries.DeadStatus()) { 
								target.rigidbody.AddForce(force);
								// midZone and lowZone are compared against force magnitude here,
								// squared on both sides to avoid a square root.
								if (force.sqrMagnitude > (midZone * midZone) && targetsInjuries.DazedStatus() && targetsInjuries.StaggeredStatus()) { // cripple on hit if already dazed and staggered and this attack is strong enough to cause a cripple
									if (!targetsInjuries.CrippledStatus()) {
										targetsInjuries.Cripple();
										if (!targetsInjuries.DeadStatus()) {
											if (target.tag == "Enemy") {
												target.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.red;
											} else {
												target.renderer.material.color = Color.red;
											}
										}
									} else { //or kill on hit if already crippled
										// An enemy's renderer may live only on its root, tinted below.
										if (target.tag != "Enemy") {
											target.renderer.material.color = Color.black;
										}
										if (!targetsInjuries.DeadStatus()) { //if the target is already dead we don't play the enemy death sound
											AudioSource enemyNoise = (AudioSource)target.GetComponent(typeof(AudioSource));
											enemyNoise.Play ();//enemy death noise
										}
										((Moot)target.GetComponent(typeof(Moot))).enabled = true;
										((Moot)target.GetComponent(typeof(Moot))).StartTime();
										targetsInjuries.Kill();
										Zombie script = (Zombie)target.GetComponent(typeof(Zombie));
										script.enabled = false; 
										if (target.tag == "Enemy") {
											target.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.black;
										} else {
											target.renderer.material.color = Color.black;
										}
									}
								} else if (force.sqrMagnitude > (lowZone * lowZone) && targetsInjuries.StaggeredStatus()){
									targetsInjuries.Daze();
									if (!targetsInjuries.CrippledStatus() && !targetsInjuries.DeadStatus()) {
										if (target.tag == "Enemy") {
											target.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.yellow;
										} else {
											target.renderer.material.color = Color.yellow;
										}
									}
								}  else {
									// Any hit that doesn't escalate staggers with a fixed 0.8, so
									// repeated punches build up to daze and cripple.
									targetsInjuries.Stagger(.8f);
								}
							}
						}
					}
				}
			}
		}
		if (hit == false) {
			miss1Audio.Play();
		}
	}
	
	// Update is called once per frame
	protected override void Update() {
		base.Update();
	}
}
