using UnityEngine;
using System;

public class ZombieAttack : MonoBehaviour
{
	public Transform myTransform;
	private GameObject target;
	private bool onCD;
	private float cdTimer, rotationSpeed = 4f;
	public float lockoutDuration, cooldownDuration;
	public bool windingUp;
	private float loTimer;
	private Animation anim;
	private Injuries ailments;
	private Human human;
	private AudioSource attackSound;
	private int attackLock;
	private System.Random random = new System.Random();
	private int randomNumber;

	protected void Start ()
	{
		myTransform = transform;
		// These overwrite inspector values on Start, so the wind-up is always 1.3 s and cooldown
		// 2.1 s.
		lockoutDuration = 1.3f;
		cooldownDuration = 2.1f;
		attackSound = transform.FindChild("HitSound").gameObject.GetComponent<AudioSource>();
		anim = (Animation)GetComponent(typeof(Animation));
	}

	public void AttackExecute()
	{
		float distance;
		//with target
		if(target != null)
		{
			//Get our distance from the target
			distance = Vector3.Distance(transform.position, target.transform.position);

			//If we're not attacking a door or window
			if(!((target.tag) == "Door") && !((target.tag) == "Window"))
			{
				//If I'm within grab range
				if(distance < 1.8f && attackLock == 0)
				{
					//Grabbing matters a lot more
					Vector3 finder = target.transform.position - transform.position;
					//Quellah Finder Scope
					finder.y = 0;
					//Normalize turns out to retain 1.0, 1.0, & 1.0 - and sqrt'd everything else. 
					Vector3 positionvector = finder;
					Vector3 forwardvector = transform.forward;
					
					positionvector.Normalize();
					forwardvector.Normalize();

					
					// Dot above 0.35 means the target is within about 70 degrees either side of
					// facing, on the flat plane.
					if((Vector3.Dot(positionvector, forwardvector)) > 0.35f)
					{

					//                                ^
					//                               /
					//Find the dot product of enemy/ --> YEP
					//If it's within a 90 degree arc drawn from me

						if(ailments.CrippledStatus())//low arms
						{
							//Bloody gore
							target.renderer.material.color = Color.gray;

							//If you're a human AND we're not dead from the hit yet
							if(!ailments.DeadStatus() && target.tag != "Human")
							{
								//Play shot noise
								((AudioSource)target.GetComponent(typeof(AudioSource))).Play();
							}
							else //If you're dead already OR you're a human
							{
								//Play my sound in place of your death sound if it is one
								attackSound.Play();
							}

							//Kill you
							ailments.Kill();

							//Complete the gore effect
							target.renderer.material.color = Color.black;

							//If you are human, disable human behaviours (we doubt you'll be dazed a second time)
							if(target.tag == "Human")
							{
								// human is only assigned when the target was tagged Human at
								// AttackBegin; retagging to Enemy makes others ignore it.
								human.enabled = false;

								human.collider.enabled = false;

								//Zombify
								target.tag = "Enemy";
							}
						}
						else if(!ailments.DeadStatus())//If I hit you this hard we won't die
						{
							attackSound.Play();
							ailments.Cripple();
						}
					}
					else
					{
						distance = Vector3.Distance(transform.position, target.transform.position);
					}
				}
				//If I'm within arm reach
				else if(distance < 2.8f && attackLock == 1)
				{	
					Vector3 finder = target.transform.position - transform.position;
					//Quellah Finder Scope
					finder.y = 0;
					//Normalize turns out to retain 1.0, 1.0, & 1.0 - and sqrt'd everything else. 
					Vector3 positionvector = finder;
					Vector3 forwardvector = transform.forward;
					
					positionvector.Normalize();
					forwardvector.Normalize();
					
					//If it's within a 90 degree arc drawn from me
					if((Vector3.Dot(positionvector, forwardvector)) > 0.35f)
					{
						//                                ^
						//                               /
						//Find the dot product of enemy/ --> YEP
						attackSound.Play();

						//Medium hit!
						if(ailments.DazedStatus())//critical hit
						{
							//Nail 'em
							ailments.Cripple();
							ailments.Wound();
						}
						else
						{
							ailments.Daze();
							ailments.Bleeding();
						}
					}
				}
			}
			else//is a door or window
			{   //Can't ignore doors if I'm in arms reach of them.
				// Doors and windows take one damage at AttackBegin and again here after the
				// wind-up, so each swing hits twice.
				if(distance < 4)
				{
					anim.Play("claw");

					if(target.tag == "Door")
					{
						Door damagedDoor = (Door) target.GetComponent("Door");
						damagedDoor.damageDoor(1);
					}
					else if(target.tag == "Window")
					{
						Window damagedWindow = (Window) target.GetComponent("Window");
						damagedWindow.damageWindow(1);
					}
				}
			}
		}
	}
	

	public void AttackBegin(Transform target)
	{
		// Overwrites the cached target on every call, even during cooldown, so the later
		// AttackExecute uses the latest one.
		this.target = target.gameObject;
		
		//Cache attacked for later
		if(target.tag == "Human")
		human = (Human) target.gameObject.GetComponent("Human");
		
		ailments = (Injuries) target.GetComponent(typeof(Injuries));
		
		// Calls during cooldown only refresh the cached target; no new swing starts.
		if(!onCD)
		{
			onCD = true;
			
			cdTimer = cooldownDuration;

			if(target.tag != "Door" && target.tag != "Window")
			{
				float distance = Vector3.Distance(transform.position, target.transform.position);
				
				// Outside 3.1 units no animation plays and attackLock keeps its previous value,
				// yet the wind-up still runs.
				if(distance < 1.6f)
				{
					attackLock = 0;
					anim.Play("grab");
				}
				else if (distance < 3.1f)
				{
					attackLock = 1;
					anim.Play("claw");
				}
			}
			else
			{
				//Zombies are far better at striking at doors and windows
				float distance = Vector3.Distance(transform.position, target.transform.position);
				if(distance < 5)
				{
					anim.Play("claw");
					if(target.tag == "Door")
					{
						Door damagedDoor = (Door) target.GetComponent("Door");
						damagedDoor.damageDoor(1);
					}
					else if(target.tag == "Window")
					{
						Window damagedWindow = (Window) target.GetComponent("Window");
						damagedWindow.damageWindow(1);
					}
				}

			}

			windingUp = true;

			loTimer = lockoutDuration;
		}
	}
	
	protected void Update()
	{
		//Cooldown
		if(onCD && cdTimer < 0)
		{
			cdTimer = 0;
			
			onCD = false;
		}
		
		//Delay, or windup, if chosen to do so
		if(windingUp && loTimer < 0)
		{
			loTimer = 0;
			
			windingUp = false;

			AttackExecute();
		}
		
		if(onCD == true)
		{
			cdTimer -= Time.deltaTime;
		}
		
		if(windingUp == true)
		{
			loTimer -= Time.deltaTime;
		}
	}
}
