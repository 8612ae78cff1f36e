using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/* Script is tuned for shambler movement, requires assistance for other mob types*/

public class Zombie : MonoBehaviour
{
	/// <summary>
	/// Speeds are per-second values scaled by Time.deltaTime; the thresholds and ranges are world
	/// units measured from this enemy's position.
	/// </summary>
	private float moveSpeed = 2.0f, //moving speed
		maxMoveSpeed = 2.4f, // the fastest run
		minMoveSpeed = 1f, // the slowest run
		rotationSpeed = 2.0f, //rotation speed
		attackThreshold = 2.0f, // range at which to attack
		chaseThreshold = 15, // range at which to barge into chase
		giveUpThreshold = 20f, // range at which to give up chase
		fieldOfViewRange = 55f, //field of view
		rayCastRange = 30f; //view range as ray
    private Transform target, player;//target to chase, if any
	private Transform myTransform; //current transform data of this enemy
	private Vector3 lastPos; // last seen position of player
	private float distance;
	public ACTION state = ACTION.idle;
	private int layerMask; //only interact with a particular layer - this one is boring
	private bool roaming;
	private float redecide = 0;
	private int strafeBias;
	protected int footStepTimer = 0;
	protected MakeNoise noiseMaker;
	private ZombieAttack zombieAttack;
	private Injuries ailments;
	private AudioSource moan, scream;
	private bool hasScreamed;
	private int moanCount = 0;
	private int maxMoanCount = 75;
	/// <summary>
	/// Noises queued by addSense wait here and are only read when Redecide runs CheckSounds, so a
	/// sound can sit for up to redecide frames.
	/// </summary>
	private Queue<Attention> senses = new Queue<Attention>();
	public Attention myAttention;
	public float attackTime;
	private System.Random random;
	private float count = 0;

	public void addSense(Attention newAttention)
	{
		senses.Enqueue(newAttention);
	}
	/// <summary>
	/// Copies target.position at call time, so the remembered spot stays where the noise was even
	/// if the source moves later.
	/// </summary>
	public void addSense(Transform target, float importance, float intensity)
	{
		Attention newAttention = new Attention();
		newAttention.setTarget(target);
		newAttention.setTargetPos(target.position);
		newAttention.setImportance(importance);
		newAttention.setIntensity(intensity);

		senses.Enqueue(newAttention);
	}
	public enum ACTION
	{
		asleep, idle, alert, chasing
	}

	/// <summary>
	/// One queued stimulus; CheckSounds sets its time, in seconds, when it becomes the attention.
	/// </summary>
	public class Attention {
		private Transform target;
		private Vector3 targetPos;
		private float importance;
		private float intensity;
		private float time;

		public Attention()
		{

		}
		
		public Transform getTarget()
		{
			return target;
		}
		public Vector3 getTargetPos()
		{
			return targetPos;
		}
		public float getImportance()
		{
			return importance;
		}
		public float getIntensity()
		{
			return intensity;
		}
		public float getTime()
		{
			return time;
		}
		public void setTarget(Transform newTarget)
		{
			target = newTarget;
		}
		public void setTargetPos(Vector3 newTargetPos)
		{
			targetPos = newTargetPos;
		}
		public void setImportance(float newImportance)
		{
			importance = newImportance;
		}
		public void setIntensity(float newIntensity)
		{
			intensity = newIntensity;
		}
		public void setTime(float time)
		{
			this.time = time;
		}

	}
	
	void Awake()
	{
		// Layer 9 as a bit (1 << 9 = 512); inverting it makes raycasts hit every layer except that
		// one.
		layerMask = 512; //512 is the layer for pickups
		layerMask = ~layerMask; //look for everything except our ignored layer
		myTransform = transform; //cache your transform, saves time

		System.Random rng = new System.Random();
		// Next(0, 7) gives 0..6, so after the decrement strafeBias is -1..5, a per-enemy sideways bias
		// used in MoveTowardTarget.
		strafeBias = rng.Next(0, 7);
		strafeBias--;
		moan = transform.FindChild("MoanSound").gameObject.GetComponent<AudioSource>();
		scream = transform.FindChild("ScreamSound").gameObject.GetComponent<AudioSource>();

		// Replaces the 2.4 default with a random cap in [0, 2.4); if it falls below minMoveSpeed,
		// RandomizeSpeed clamps to the cap first and then raises to 1.
		maxMoveSpeed = (float)(rng.NextDouble() * 2.4f);

		zombieAttack = (ZombieAttack) myTransform.GetComponent(typeof(ZombieAttack));
	}

	void Start ()
	{   
		ailments = (Injuries)gameObject.GetComponent(typeof(Injuries));

		((Moot)gameObject.GetComponent(typeof(Moot))).enabled = false;

		//If we haven't decided what the player is yet, let's find out
		if(player == null && GameObject.FindWithTag("Player"))
		{
			player = GameObject.FindWithTag("Player").transform;
		}

		// Seeded from the spawn x coordinate, so enemies at the same x get the same redecide
		// interval.
		System.Random spawnRandom = new System.Random((int)transform.position.x);

		// Next(40, 70) gives 40..69 frames between Redecide calls; it must not be zero or the
		// modulo in Update fails.
		redecide = spawnRandom.Next(40, 70);

		noiseMaker = (MakeNoise)myTransform.GetComponent(typeof(MakeNoise)); //loads noiseMaker to this object

	}
	 
	void Update ()
	{
		//If we're dead, don't let me do anything
		if(!ailments.DeadStatus())
		{
			// Counters advance per frame, not per second, so the decision rate depends on frame
			// rate.
			count++;
			moanCount++;

			//If it's time, redecide what to do
			if(count % redecide == 0 && state != ACTION.asleep)
			{
				count = 0;
				Redecide();
			}
		
			/*Roaming while chasing is disabled because of an inability to accurately detect when LastPos
			 * is within range to set a new one. It checks and creates endless lastPos along a vector because
			 * of Roam()'s position being based (for some reason) on the object's playerTransform rather than 
			 * LastPos.*/
		
			//if chasing... almost always will
			if (state == ACTION.chasing)
			{
			    /*
			    if no target, then roam randomly
			     */

				if (target != null) //if target still exists
				{
					WalkingSound();
				
					distance = CheckDistance(target.position);

					// Beyond reach the enemy turns and walks; within it, only non-enemy targets
					// are attacked.
					if(distance > attackThreshold)
					{ 
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);

					    MoveTowardTarget(target.position);
					}
					else //else if distance is less than attackThreshold
					{
						//if not a zombie
						if(!(target.tag == "Enemy"))
						{
							if(target.tag == "Door")
							{
								//AttackBegin should handle the raycast
								zombieAttack.AttackBegin(target);
								//If the prep time has passed
								if(zombieAttack.windingUp == true)
								{
									// Slows the enemy while the swing winds up; RandomizeSpeed
									// raises it again on the next Redecide.
									moveSpeed = 0.5f;
								}
							}
							else if(distance < attackThreshold) //Arm's reach?
							{
								//AttackBegin should handle the raycast
								zombieAttack.AttackBegin(target);
								//if we're currently not winding up
								if(zombieAttack.windingUp == true)
								{
									moveSpeed = 0.5f;
								}
								else if(zombieAttack.windingUp == false)
								{
								    MoveTowardTarget(target.position);
								}
							}
						}
					}
				}
				//if target doesn't exist
				else  if (lastPos != Vector3.zero)
				{
					WalkingSound();
				
					distance = CheckDistance(lastPos);
			
					// Within 1.5 units of the remembered spot it picks a new roam point two units
					// ahead.
					if(distance > 1.5)
					{
						MoveTowardTarget(lastPos);
					}
					else
					{
						Roam(2);
					}
				}
		
			}
			//if looking to chase new target, not currently chasing - alert
			else if (state == ACTION.alert)
			{
				if (myAttention != null) //if Attention isn't empty
				{
					// Only moves to chasing when a target is already set; the attention's target
					// then replaces it.
					if(target != null)
					{
						roaming = false;
						target = myAttention.getTarget();
						state = ACTION.chasing;
					}
				}
			}
			//if "idle" and/or not currently chasing or alert - idle
			else if (state == ACTION.idle)
			{
				// distance is the value left from the last chase frame, since idle never
				// recomputes it.
				if(CanSeeTarget(target))
				{
					//Is it close enough that it would care?
		            if(distance < chaseThreshold)
		            state = ACTION.chasing;

					//Is it too far to chase?
					if(distance > giveUpThreshold)
					state = ACTION.alert;
				}
			}
			//if the reason why we're idle is nothing happened 
			//OR if it's intentionally asleep
			else if (state == ACTION.asleep)
			{
				// Roam switches the state to chasing, so asleep lasts only one frame.
				Roam(5F);
			}
		}
	}

	private void Redecide()
	{
		//Are all bets off? Randomize move speed if so.
		RandomizeSpeed();
		//attention is a toss-up until deqeued
		Attention attention = null;

		//Can I see the dude that I'm supposed to kill, if any?
		//Code to over-ride roaming, if roaming
		if(target == null && CanSeePlayer())
		{
			target = player;
			roaming = false;
			if(hasScreamed == false)
			{
				scream.Play();

				hasScreamed = true;
			}

			//Hard-coded to go looking after the player. If I've seen them, now I'm chasing.
			state = ACTION.chasing;
		}

		//If we're currently chasing after an existing target, but can't see them
		if((target != null))
		{
			if(!(CanSeeTarget(target)))
			{ 
				// Doors are held as targets until broken; other targets are dropped and their
				// position kept for a search.
				if(target.tag != "Door" || ((Door) target.GetComponent(typeof(Door))).isBroken())
				{
					lastPos = target.position;
					hasScreamed = false;
					target = null;
				}
			}
		}

		// Reaching within 3 units clears the remembered spot so the enemy stops heading there.
		if(lastPos != Vector3.zero)
		{
			if((transform.position-lastPos).magnitude < 3)
			{
				lastPos = Vector3.zero;
			}
		}

		if((myAttention != null) && (myAttention.getTime() <= 0))
		{
			myAttention = null;
		}
		else if(myAttention != null)//It's half as bad not doing myAttention = null 
		{
			// This runs once per redecide frames, so that many frames have passed.
			myAttention.setTime(myAttention.getTime() - Time.deltaTime * redecide);
		}

			CheckSounds(attention);

			//If we found a noise worth checking out
			if(myAttention != null) //Then we continue to chase it
			{
				//If we can see the target of interest, so long as it's not another zombie
				if(CanSeeTarget(myAttention.getTarget()))
				{
					target = myAttention.getTarget();
					roaming = false;
				}

				//"Manually" set to trip alert because we haven't ruled out its origin
				if(myAttention.getTarget() == null || (myAttention.getTarget().GetComponent(typeof(Zombie)) as Zombie) == null)
				{
					lastPos = myAttention.getTargetPos();
					state = ACTION.chasing;
				}
			}
			else if(target != null && CanSeeTarget(target))
			{
				// Between chaseThreshold and giveUpThreshold (15 to 20) the state is left
				// unchanged.
				if(distance > giveUpThreshold)
				{
					state = ACTION.alert;
				}
				else if(distance < chaseThreshold)
				{
					state = ACTION.chasing;
				}
			}
			else if(lastPos != Vector3.zero) 
			{
				Roam (20);
			}
	}

	private bool CanSeeTarget(Transform myTarget)
	{
		if(myTarget != null)
		{
			// spell out the position and direction of the target
			RaycastHit hit;
			Vector3 fwd = myTarget.transform.position - transform.position; // dude position, relative to zed
		
			// Cone half-angle of 55 degrees from facing, so the full view spans 110 degrees.
			if((Vector3.Angle(fwd, transform.forward)) <= fieldOfViewRange)
			{
				if(Physics.Raycast(transform.position, fwd, out hit, rayCastRange, layerMask))// If we have line of sight
				{			
					//Just to shorten the if statement, 
					//I'm going to store the hit transform's tag in a variable
					string  hitTag = hit.transform.tag;
					bool canSee = false;
					
					//If we hit the player
					if(hit.transform == myTarget)
					{
						//  we can see the taret because we hit it
						//So long as that target isn't also a zombie
						if(hitTag != "Enemy")
						{
							canSee = true;
						}
					}
					//Else if what we hit is a door or window
					else if(hitTag == ("Door") || hitTag == ("Window") )
					{
						// A door or window blocking the ray becomes the target, so the enemy
						// attacks whatever is in the way.
						target = hit.collider.gameObject.transform;
						
						roaming = false;
						
						canSee = true;
					}
					return canSee;
				}
			}
		}
		return false;
	}
	private bool CanSeePlayer()
	{
		if(player != null)
		{
		    // spell out the position and direction of the target
		    RaycastHit hit;
		    Vector3 fwd = player.transform.position - transform.position; // dude position, relative to zed
		    
		    if((Vector3.Angle(fwd, transform.forward)) <= fieldOfViewRange)
		    {
		        // The ray stops at the first collider, so anything between enemy and player hides
		        // the player.
		        bool didIHitSomething = Physics.Raycast(transform.position, fwd, out hit, rayCastRange, layerMask); // We hit something and stored the important data for that somewhere, don't hit anything 512
		        
		        if(didIHitSomething)// If we have line of sight
		        {
			String hitTag = hit.transform.tag;
			
		            if(hitTag == "Player")
		            {
		                return true;
		            }
					else if(hitTag == ("Door") || hitTag == ("Window"))
							{
								target = hit.collider.gameObject.transform;
								roaming = false;
								return true;
							}
					return false;
		        }
		    }
		}
	    return false;
	}
	void Roam(float roamingDistance)
	{
		if(moanCount > maxMoanCount)
		{
			//Moans zombiely at non-regular intervals
			moanCount = 0;
			System.Random rng = new System.Random();
			// Next(0, 120) can return 0, in which case the next moan plays as soon as moanCount
			// exceeds it.
			maxMoanCount = rng.Next(0, 120);
			moan.Play();
		}
		
		roaming = true;
		
		System.Random roamRandom = new System.Random();
		
		int randomDirection = roamRandom.Next(0, 360);
		
		Vector3 rotatedVector = Quaternion.Euler (0, randomDirection, 0) * transform.forward;
		
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(rotatedVector), rotationSpeed * Time.deltaTime);
		
		// The roam point is roamingDistance units along the random direction from here.
		lastPos = (transform.position + (rotatedVector*roamingDistance));
		
		state = ACTION.chasing;
	}

	private void MoveTowardTarget(Vector3 target)
	{
		//Regularly make sure I'm looking my target as I move toward them.
	    myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target - myTransform.position), rotationSpeed * Time.deltaTime);

		//Dirty shambling ~strafing : combat training confirmed
		System.Random rng = new System.Random();
		int randomNumber = rng.Next(0, 100);

		// randomNumber is -50..49, so the strafe term below is roughly -0.33..0.33 of the right vector.
		randomNumber -= 50;
		
		//Walk forward while strafing
		Vector3 walkForce = myTransform.forward + myTransform.right * randomNumber/150; //150 is an arbitrary meme, blame the ancients
		
		//Veer towards this enemy's strafe bias:
		Vector3 direction = myTransform.right * strafeBias/4;
		
		walkForce += direction;
		
		//Too fast for my own good? ... animation>physics, but animation is in play-all mode, and not cyclic
		walkForce.Normalize();
			
		// Flattened after normalizing, so any vertical part shortens the push instead of adding
		// lift.
		walkForce.y = 0;
			
		walkForce *= (moveSpeed * Time.deltaTime);

		// Force multipliers by injury: crippled 550, dazed 950, otherwise 2000, so injured enemies
		// push weaker.
		if(ailments.CrippledStatus())//fast crawl
		    walkForce *= 550;
			else if(ailments.DazedStatus())//medium crawl
			    walkForce *= 950;
			    else
					walkForce *= 2000;

		//Apply the new velocity to the rigidbody
		rigidbody.AddForce(walkForce);

		//Animation: play walking cycle
	    animation.PlayQueued("walk");
	}

	void WalkingSound()//Once in a while walks with shuffle
	{
		if(footStepTimer < 60)
		{
			footStepTimer++;
		}
		else
		{
			footStepTimer = 0;
			
			// Each step noise has an intensity of 200, against which other heard sounds are
			// compared.
			noiseMaker.Noise(myTransform, (80 * 2.5f));
		}
	}

	float CheckDistance(Vector3 distanceCheck)
	{
		return (distanceCheck - myTransform.position).magnitude;
	}

	void RandomizeSpeed()
	{
		//In case it gets special and has care for choosing strafing direction
		System.Random rng = new System.Random();
		
		strafeBias = rng.Next(0, 5);
		
		strafeBias--;
		
		// Change is in [-0.4, 0.6), so speed drifts upward on average before clamping.
		float speedChange = (float)(rng.NextDouble() - 0.40f); //randomly negative
		
		moveSpeed += speedChange;
		
		if(moveSpeed > maxMoveSpeed)
		{
			moveSpeed = maxMoveSpeed;
		}
		
		if(moveSpeed < minMoveSpeed)
		{
			moveSpeed = minMoveSpeed;
		}
	}

	void CheckSounds(Attention tempAttention)
	{
		while(senses.Count != 0)
		{
			if(myAttention == null) //obviously we need to get started
			{
				myAttention = senses.Dequeue();
				myAttention.setTime(myAttention.getIntensity()/100f);
			}
			else
			{
				tempAttention = senses.Dequeue();

				// Only a strictly louder noise replaces the current one; ties keep the older
				// attention.
				if(tempAttention.getIntensity() > myAttention.getIntensity()) //if you're louder than before
				{
					myAttention = tempAttention;
					// Attention lasts intensity/100 seconds, e.g. intensity 200 gives 2.
					myAttention.setTime(myAttention.getIntensity()/100f);
				}

				tempAttention = null;
			}
		}
	}
}
