using UnityEngine;

/// <summary>
/// Ranged attack: an empty clip tries a reload, and a failed reload plays the miss sound; each
/// fired shot also runs a short melee check in front of the player.
/// </summary>
public class Shoot : Attack {
	
	private Object linePrefab;
	private Object spatterPrefab;
	private Object spatPrefab;
	
	protected override void Start() {
		base.Start();
		linePrefab = Resources.Load("Line");
		spatterPrefab = Resources.Load("Spatter");
		spatPrefab = Resources.Load("Spat");
	}
	
	// Update is called once per frame
	protected override void Update() {
		base.Update();
	}
	
	public override void AttackBegin() {
		// Only a loaded clip starts the attack, sets timers and spends a round; the round is spent
		// here, before AttackExecute runs.
		if (currentWeapon.getClipLeft() > 0) {
			base.AttackBegin();
			cdTimer = currentWeapon.getFireRate();
			loTimer = .05f; //lockOut time to show animation
			currentWeapon.decClip();
		} else if (!currentWeapon.reload()) {
			miss1Audio.Play();
		}
	}
	
	protected override string determineAnimationName() {
		return "Shoot";
	}
	
	// overridden from parent class
	public override void AttackExecute() {
		Transform gunEnd = transform.FindChild("Muzzle");
		
		//first step of animation tree
		swing.Stop();
		swing.Play("Shoot");
		hit1Audio.Play ();
		noiseMaker.Noise(gunEnd.transform, currentWeapon.getSourceNoise());
		
		//here we find our directional spread and cast our rays!
		float currentSpread = (Mathf.Rad2Deg*Mathf.Acos(currentWeapon.getSpread())); //inverse cosine in degrees to determine spread angle
		float angle = Random.Range (0, currentSpread); //random floating point up to our spread angle
		// Random.Range with int arguments excludes the upper bound, so this yields 0 or 1 and maps
		// to +1 or -1.
		int rotAngle = 1 - (2 * Random.Range(0, 2)); //-1 or 1 we must multiply our random angle by this so we can spread our shot to both sides
		Vector3 direction = player.transform.forward; //forward facing vector we will rotate about Euler y-axis with our random angle
		direction = Quaternion.Euler(0, angle*rotAngle, 0) * direction; //here we rotate our direction vector about the y-axis
		direction.Normalize();
		GameObject line = (GameObject)Instantiate(linePrefab);
		currentWeapon.addRecoil();
		RaycastHit hitInfo; //our hitInfo for our ray
		// The ray is limited to the weapon range; on a miss the tracer is drawn out to that same
		// range below.
		if (Physics.Raycast(gunEnd.transform.position, direction, out hitInfo, currentWeapon.getRange())) { //we cast our ray in our direction, and check if we hit anything
			line.GetComponent<LineRenderer>().SetPosition(0, gunEnd.transform.position); //if we did, we set the line to hit the object
			line.GetComponent<LineRenderer>().SetPosition(1, hitInfo.point);
			GameObject objectHit = hitInfo.transform.gameObject; //our gameHit is the gameobject that we hit with our initial ray
			
			//cast a second ray to be sure the first ray hit the target. Needed for spread.
			RaycastHit hitInfo2;
			// The second ray goes from the player toward the hit object's centre, not along the
			// spread direction, and must meet that object for the damage to count.
			Vector3 direction2 = objectHit.transform.position - player.transform.position;
			if (Physics.Raycast(player.transform.position, direction2, out hitInfo2) && hitInfo2.transform == objectHit.transform) {
				Debug.Log("hit");
				Injuries targetsInjuries = (Injuries)objectHit.GetComponent(typeof(Injuries)); //if we hit something, we need to pull the Injuries component to stagger, cripple, dazze, and kill the target
				if (objectHit.tag=="Enemy") { //if we hit the enemy we play spatter paricles and particle exit decals
					Vector3 shotVector = (objectHit.transform.position-(hitInfo.point));
					// The dot product between the line from hit point to the object's centre and
					// the shot direction grades the hit: the closer to 1, the more centred it was.
					// The bands are checked from high to low, so the first threshold passed
					// decides the injury.
					float shotAngleTarget = Vector3.Dot(shotVector.normalized, direction.normalized); //we determin where we hit the target and how much force to apply to the whole body with this angle
					// The force follows the shooter's forward axis, not the spread direction.
					objectHit.rigidbody.AddForce(currentWeapon.getForceConst() * transform.forward); //we apply the body force to the ragdoll
					if (shotAngleTarget > currentWeapon.getHighZone()) { //we determine the spat location and fling the spatter into that direction
						GameObject spatter = (GameObject)Instantiate(spatterPrefab); //we instatiate the spatter
						spatter.transform.position = hitInfo.point; //at the hit point
						spatter.transform.forward = direction; //and we make it show up to the direction we are forcing the target
						if (!targetsInjuries.DeadStatus()) { //if the target is not already dead we play the on kill sound
							AudioSource enemyNoise = (AudioSource)objectHit.GetComponent(typeof(AudioSource));
							enemyNoise.Play ();//enemy death noise
						}
						((Moot)objectHit.GetComponent(typeof(Moot))).enabled = true;
						((Moot)objectHit.GetComponent(typeof(Moot))).StartTime();
						Zombie script = (Zombie)objectHit.GetComponent(typeof(Zombie));
						script.enabled = false; 
						ZombieAttack attackScript = (ZombieAttack)objectHit.GetComponent(typeof (ZombieAttack));
						attackScript.enabled = false;
						// The Zombie and ZombieAttack scripts are disabled before Kill, and the
						// death sound only plays if the target was alive, so it plays once.
						targetsInjuries.Kill(); //high zone hit kills outright
						if (objectHit.tag == "Enemy") {
							objectHit.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.black;
						} else {
							objectHit.renderer.material.color = Color.black; //here we change the materials to show bullet hole marks
						}
						missStreak = 0;//reset miss streak
					} else if (shotAngleTarget > currentWeapon.getMidZone()) { //mid zone shots hits will cripple the target
						GameObject spat = (GameObject)Instantiate(spatPrefab); //if we hit still in the zone, we instantiate our spat particles and spat decal
						spat.transform.position = hitInfo.point;
						spat.transform.forward = direction;
						if (!targetsInjuries.DeadStatus()) { //if the target is not dead, we will cripple them and change material colors to show blood splatter
							targetsInjuries.Cripple();
							if (objectHit.tag == "Enemy") {
								objectHit.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.red;
							} else {
								objectHit.renderer.material.color = Color.red;
							}
						}
					} else if (shotAngleTarget > currentWeapon.getLowZone()) { //low zone hits (limbs) will just daze the target and instantiate splat!
						GameObject spat = (GameObject)Instantiate(spatPrefab);
						spat.transform.position = hitInfo.point; 
						spat.transform.forward = direction;
						targetsInjuries.Daze();
						// Yellow is only shown on targets that are neither crippled nor dead, so
						// it never overwrites red or black.
						if (!targetsInjuries.CrippledStatus() && !targetsInjuries.DeadStatus()) {
							if (objectHit.tag == "Enemy") {
								objectHit.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.yellow;
							} else {
								objectHit.renderer.material.color = Color.yellow;
							}
						}
					} else if (shotAngleTarget > .65f) { //limb/wrist zone, we will just stagger the target
						GameObject spat = (GameObject)Instantiate(spatPrefab);
						spat.transform.position = objectHit.transform.position;
						spat.transform.forward = direction;
						targetsInjuries.Stagger(currentWeapon.getForceConst()/200f);
					}
				} else {
					// Hits on non-Enemy objects add to the miss streak, as do rays that hit nothing.
					missStreak++;
				}
			}		
		} else { // if we didn't hit anything, we need to set our bullet far away
			missStreak++;
			line.GetComponent<LineRenderer>().SetPosition(0, gunEnd.transform.position);
			line.GetComponent<LineRenderer>().SetPosition(1, gunEnd.transform.position + direction * currentWeapon.getRange()); //in the direction of the ray from the gunEnd
		}
		
		
		//we will also determine if we hit the target with our melee range, carry over from the Fist.cs script
		RaycastHit hitInfo3;
		// A 1.5-unit ray from the shooter straight ahead gives point-blank shots a second chance
		// to hurt, independent of the spread ray.
		if (Physics.Raycast(transform.position, transform.forward, out hitInfo3, 1.5f)){
			GameObject objectHit = hitInfo3.transform.gameObject;
			RaycastHit hitInfo4;
			Vector3 direction2 = objectHit.transform.position - player.transform.position;
			if (Physics.Raycast(player.transform.position, direction2, out hitInfo4) && hitInfo4.transform == objectHit.transform) {
				Injuries targetsInjuries = (Injuries)objectHit.GetComponent(typeof(Injuries));
				if (objectHit.tag=="Enemy") {
					Vector3 shotVector = (objectHit.transform.position-(hitInfo3.point));
					// This still uses the spread direction from the shot above, not
					// transform.forward.
					float shotAngleTarget = Vector3.Dot(shotVector.normalized, direction.normalized);
					objectHit.rigidbody.AddForce(currentWeapon.getForceConst() * transform.forward);
					// The thresholds are moved nine tenths of the way toward 1. Example: a mid
					// zone of 0.8 gives (9 + 0.8) / 10 = 0.98.
					if (shotAngleTarget > ((9f + currentWeapon.getHighZone())/10f)) { //we determine the distance returned from the dot product of the angles, this number is harder to aim at so it is a little bit closer
						if (objectHit.tag == "Enemy") {
							objectHit.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.black;
						} else {
							objectHit.renderer.material.color = Color.black;
						}
						if (!targetsInjuries.DeadStatus()) { //if the target is already dead we don't play the enemy death sound
							AudioSource enemyNoise = (AudioSource)objectHit.GetComponent(typeof(AudioSource));
							enemyNoise.Play ();//enemy death noise
						}
						((Moot)objectHit.GetComponent(typeof(Moot))).enabled = true;
						((Moot)objectHit.GetComponent(typeof(Moot))).StartTime();
						Zombie script = (Zombie)objectHit.GetComponent(typeof(Zombie));
						script.enabled = false; 
						ZombieAttack attackScript = (ZombieAttack)objectHit.GetComponent(typeof (ZombieAttack));
						attackScript.enabled = false;
						targetsInjuries.Kill();
					} else if (shotAngleTarget > (9f + currentWeapon.getMidZone())/10f) {
						if (!targetsInjuries.DeadStatus()) {
							targetsInjuries.Cripple();
							if (objectHit.tag == "Enemy") {
								objectHit.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.red;
							} else {
								objectHit.renderer.material.color = Color.red;
							}
						}
					} else if (shotAngleTarget > (9f + currentWeapon.getLowZone())/10f) {
						targetsInjuries.Daze();
						if (!targetsInjuries.CrippledStatus() && !targetsInjuries.DeadStatus()) {
							if (objectHit.tag == "Enemy") {
								objectHit.transform.FindChild("root").gameObject.renderer.materials[1].color = Color.yellow;
							} else {
								objectHit.renderer.material.color = Color.yellow;
							}
						}
					} else if (shotAngleTarget > .65f) {
						targetsInjuries.Stagger(currentWeapon.getForceConst()/200f);
					}
				}
			}
		}
		
		// The hint shows on every shot once more than three misses have built up; only a high zone
		// kill resets the streak.
		if (missStreak > 3) {
			Nag ();
		}
	}//end attack execute
	
	
	public void Nag() {
		AlertText.textToDisplay("Hold Right Click to", "narrow your aim", 2.4f);
	}
}//end class Shoot
