using System.Collections;
using System.Collections.Generic;
using System;

public class Human : UnityEngine.MonoBehaviour
{

	public enum ACTION { asleep, idle, alert, fleeing };		// enum stating the possible states the human can be in
	public ACTION state = ACTION.idle;							// make a state variable for external access
	private float moveSpeed = 1f, rotationSpeed = 4f, chaseThreshold = 15f, giveUpThreshold = 20f, fieldOfViewRange = 55f;
	private UnityEngine.Transform target, player;
	private UnityEngine.Transform myTransform;
	private UnityEngine.Vector3 lastPos;
	private float distance;

	// timer that we use to make noise every once in a while while panicking
	protected int footStepTimer = 0;

	// a MakeNoise object that will tell us about the loudness of the noises we make
	protected MakeNoise noiseMaker;

	Injuries ailments;								// Injuries object we can use to see if we are under any limitations based on injuries
	public Attention myAttention;						// an optional Attention object to pay attention to something if we are alerted to something
	public float attackTime;							// how long it took to identify the target as the Idol-Stealer
	Queue<Attention> senses = new Queue<Attention>();	// a queue of attention objects linked to senses, stored to potentially choose from after inspecting our senses

	// private data about rng and a counter for redecide function
	private System.Random random;
	private float count = 0;

	/**
	 * @brief inner class to hold the variables we need to pay attention to something
	 * @param UnityEngine.Transform target, target we are paying attention to (null if none)
	 * @param UnityEngine.Vector3 targetPos, position we are paying attention to (self or target)
	 * @param float importance, how wise it is to pay attention to our target
	 * @param float intensity, how distracting our target is (should be based on size of sound or distance feet are from ground (how high the target hops))
	 */
	public class Attention
	{
		private UnityEngine.Transform target;
		private UnityEngine.Vector3 targetPos;
		private float importance, intensity;

		public Attention() { }

		public UnityEngine.Transform getTarget() { return target; }
		public UnityEngine.Vector3 getTargetPos() { return targetPos; }
		public float getImportance() { return importance; }
		public float getIntensity() { return intensity; }

		public void setTarget(UnityEngine.Transform newTarget) { target = newTarget; }
		public void setTargetPos(UnityEngine.Vector3 newTargetPos) { targetPos = newTargetPos; }
		public void setImportance(float newImportance) { importance = newImportance; }
		public void setIntensity(float newIntensity) { intensity = newIntensity; }
	}

	/**
	 * @brief add an attention object to the list of senses we have
	 */
	public void addSense(Attention newAttention)
	{
		senses.Enqueue(newAttention);
	}

	/**
	 * @brief add a sense that has these variables already set as parameters
	 */
	public void addSense(UnityEngine.Transform target, float importance, float intensity)
	{
		Attention newAttention = new Attention();
		newAttention.setTarget(target);
		// The position is copied now, so a later move of the target does not change this sense. A
		// null target throws here.
		newAttention.setTargetPos(target.position);
		newAttention.setImportance(importance);
		newAttention.setIntensity(intensity);
		senses.Enqueue(newAttention);
	}

	/**
	 * @brief the function will grab a pointer to our transform
	 */
	void Awake()
	{
		// The transform is cached in Awake so that it is set before Start or Update use it.
		myTransform = transform;
	}

	/**
	 * @brief the function will grab a pointer to the player's transform, a pointer to our injuries, and pass the noisemaker object pointer to our MakeNoise script
	 */
	void Start()
	{
		ailments = (Injuries) gameObject.GetComponent(typeof(Injuries));
		((Moot)gameObject.GetComponent(typeof(Moot))).enabled = false;
		// The player is looked up by tag only once. If no such object exists yet, CanSeePlayer
		// always returns false.
		if (player == null && UnityEngine.GameObject.FindWithTag("Player"))
		{
			player = UnityEngine.GameObject.FindWithTag("Player").transform;
		}
		noiseMaker = (MakeNoise)gameObject.transform.GetComponent(typeof(MakeNoise));
	}

	/**
	 * @brief the function will call redecide every 75 frames, otherwise continue to do what we are doing
	 */
	void Update()
	{
		// run the redecide function every 75 frames
		count++;
		// count is reset after each call, so Redecide runs once every 75 frames and count stays
		// small.
		if (count % 75 == 0)
		{
			count = 0; 
			Redecide();
		}

		// if we are fleeing, and have a target
		if (state == ACTION.fleeing)
		{
			if (target != null)
			{
				// The counter runs 0..60 and resets, so a footstep noise is made once every 61
				// frames while fleeing.
				if (footStepTimer < 60)
				{
					footStepTimer++;
				}
				else
				{
					footStepTimer = 0;
					noiseMaker.Noise(myTransform, 200);
				}

				distance = (target.position - myTransform.position).magnitude;

				// just harmless movement with slerp
				myTransform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, UnityEngine.Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * UnityEngine.Time.deltaTime);

				// use a dice roll to swerve to the side when moving straight ahead, as to prevent him from getting stuck
				random = new System.Random();
				int randomNumber = random.Next(0, 100);
				randomNumber -= 50;
				// randomNumber lies in -50..49, so the sideways part is at most about a third of
				// forward, e.g. 49 / 150 ≈ 0.33.
				UnityEngine.Vector3 randomRight = (myTransform.forward + (myTransform.right * randomNumber / 150));
				randomRight.Normalize();
				randomRight *= moveSpeed * UnityEngine.Time.deltaTime;
				randomRight.y = 0f;								// keep y at 0 to prevent him from walking in the third dimension
				// This second normalise drops the moveSpeed * deltaTime scale, so the force size
				// comes only from the injury multiplier below.
				randomRight.Normalize();
				randomRight *= -1f;	// multiply by a negative 1 due to some odd feature where each axis was pointing 180 degrees the opposite way in every direction
				// Crippled is checked first, so a crippled and dazed human gets the weakest push
				// of 150.
				if (ailments.CrippledStatus())
				{
					randomRight *= 150f;
				}
				else if (ailments.DazedStatus())
				{
					randomRight *= 750f;
				}
				else
				{
					randomRight *= 2000;	// enough to get him moving but not enough to make him looking like he is trying to run while walking
				}
				myTransform.rigidbody.AddForce(randomRight);
			}
			else
			{
				// Without a target the human steers toward lastPos and its footsteps are louder,
				// at 700 instead of 200.
				if (footStepTimer < 60)
				{
					footStepTimer++;
				}
				else
				{
					footStepTimer = 0;
					noiseMaker.Noise(myTransform, 700);
				}

				// just harmless movement with slerp
				myTransform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, UnityEngine.Quaternion.LookRotation(lastPos - myTransform.position), rotationSpeed * UnityEngine.Time.deltaTime);
				
				// use a dice roll to swerve to the side when moving straight ahead, as to prevent him from getting stuck
				random = new System.Random();
				int randomNumber = random.Next(0, 100);
				randomNumber -= 50;
				UnityEngine.Vector3 randomRight = (myTransform.forward + (myTransform.right * randomNumber / 150));
				randomRight.Normalize();
				randomRight *= moveSpeed * UnityEngine.Time.deltaTime;
				randomRight.y = 0f;								// keep y at 0 to prevent him from walking in the third dimension
				randomRight.Normalize();
				randomRight *= -1f;	// multiply by a negative 1 due to some odd feature where each axis was pointing 180 degrees the opposite way in every direction
				if (ailments.CrippledStatus())
				{
					randomRight *= 150f;
				}
				else if (ailments.DazedStatus())
				{
					randomRight *= 750f;
				}
				else
				{
					randomRight *= 2000;	// enough to get him moving but not enough to make him looking like he is trying to run while walking
				}
				myTransform.rigidbody.AddForce(randomRight);
			}
			
		}

		// else if we are alert, basically waiting for something to happen such as the Idol-Stealer being identified and becoming a target
		else if (state == ACTION.alert)
		{
			if (myAttention != null && target != null)
			{
				// The attention's target can be null when the sense was added without one; fleeing
				// then falls to the lastPos branch.
				target = myAttention.getTarget();
				state = ACTION.fleeing;
			}
		}

		// else if we are idle, react to a target we can see
		else if (state == ACTION.idle)
		{
			if (CanSeeTarget())
			{
				// distance is not recomputed here; it holds the value from the last fleeing frame
				// or decision. Between 15 and 20 the state is left unchanged.
				if (distance < chaseThreshold)
				{
					state = ACTION.fleeing;
				}
				if (distance > giveUpThreshold)
				{
					state = ACTION.alert;
				}
			}
		}
	}

	/**
	 * @brief decide what to do
	 * 
	 * end results include
	 * - chase after a target
	 * - go back to their roaming
	 */
	private void Redecide()
	{
		Attention tempAttention = null;

		// if our target is not null and we cannot see the target, remove the target
		if (target != null && CanSeeTarget() == false)
		{
			target = null;
		}
		
		myAttention = null;

		// until we hit the end of the queue, pick whatever sense is most intense
		while (senses.Count != 0)
		{
			// if myAttention is null, set it to the current sense
			if (myAttention == null)
			{
				myAttention = senses.Dequeue();
			}

			// else set the current sense to tempAttention and check if that sense's intensity is higher than my attention's intensity
			else
			{
				tempAttention = senses.Dequeue();
				// Strict greater-than: on equal intensity the sense queued earliest wins.
				// Importance plays no part in the choice.
				if (tempAttention.getIntensity() > myAttention.getIntensity())
				{
					myAttention = tempAttention;
					UnityEngine.Debug.Log("you got my attention");
				}
			}
		}

		// Any sense at all overrides sight checks: the human heads for the sensed position in the
		// fleeing state.
		if (myAttention != null)
		{
			distance = (myAttention.getTargetPos() - myTransform.position).magnitude;
			lastPos = myAttention.getTargetPos();
			state = ACTION.fleeing;
		}
		// else if the target is not null and you see the target, decide based on the distance to the target
		else if (target != null && CanSeeTarget() == true)
		{
			if (distance > giveUpThreshold)
			{
				state = ACTION.alert;
			}
			else if (distance < chaseThreshold)
			{
				state = ACTION.fleeing;
			}
		}

		// else if the player can be seen, make the player the target
		else if (CanSeePlayer() == true)
		{
			target = player;
			state = ACTION.fleeing;
		}
		else
		{
			Roam(10f);
		}
	}

	/**
	 * @brief determine if the suspected Idol-Stealer can be seen as a target
	 */
	private bool CanSeeTarget()
	{
		if (target != null)
		{
			UnityEngine.RaycastHit raycastHit;
			UnityEngine.Vector3 rayDirection = target.transform.position - transform.position;
			// The angle is measured from forward on either side, so the view cone is 110 degrees
			// wide in total.
			if ((UnityEngine.Vector3.Angle(rayDirection, transform.forward)) <= fieldOfViewRange)
			{
				if (UnityEngine.Physics.Raycast(transform.position, rayDirection, out raycastHit))
				{
					// Only the first thing the ray hits counts, so anything in between blocks
					// sight. A ray that hits nothing also returns false.
					if (raycastHit.transform == target.transform)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
		}
		return false;
	}

	/**
	 * @brief determine if the player is within sight
	 */
	private bool CanSeePlayer()
	{
		if (player != null)
		{
			UnityEngine.RaycastHit raycastHit;
			UnityEngine.Vector3 rayDirection = player.transform.position - transform.position;
			if ((UnityEngine.Vector3.Angle(rayDirection, transform.forward)) <= fieldOfViewRange)
			{
				if (UnityEngine.Physics.Raycast(transform.position, rayDirection, out raycastHit))
				{
					// Any object tagged "Player" counts as a hit, not only the transform stored in
					// player.
					if (raycastHit.transform.tag == "Player")
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
		}
		return false;
	}

	/**
	 * @brief pick a random direction and walk towards that point at a certain distance away from the character
	 * @param float roamingDistance, approximately how far away the character should end up from that target afterwards
	 */
	private void Roam(float roamingDistance)
	{
		random = new System.Random();
		int randomDirection = random.Next(0, 360);
		UnityEngine.Vector3 rotatedVector = UnityEngine.Quaternion.Euler(0, randomDirection, 0) * transform.forward;

		myTransform.rotation = UnityEngine.Quaternion.Slerp(myTransform.rotation, UnityEngine.Quaternion.LookRotation(rotatedVector), rotationSpeed * UnityEngine.Time.deltaTime);

		// The new destination is 10 units away in the random direction. Setting fleeing makes
		// Update walk there through the no-target branch.
		lastPos = transform.position + (rotatedVector * roamingDistance);
		state = ACTION.fleeing;
	}
}
