using UnityEngine;

/// <summary>
/// Moves the player on WASD in fixed world axes, turns it toward the mouse point on the ground
/// plane, and smooth-follows with the camera.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
	//made to handle all player movements in a single script.

	public Transform character; // object being controlled
	public GameObject cursorPrefab; // optional visible cursor
	public GameObject joystickPrefab; // optional joystick

	public float cameraSmoothing = 0.01f; // lerp factor, [0.0-1.0]
	public float cameraPreview = 2.0f; // look ahead factor

	public float cursorPlaneHeight = 0.0f; // height of cursor above the ground
	public float cursorFacingCamera = 0.0f; // how much the cursor is facing the camera
	public float cursorSmallerWithDistance = 0.0f; // how much smaller the cursor gets the

	public float cursorSmallerWhenClose = 1.0f; // cursor gets smaller with lesser distance (not used atm)

	/// <summary>
	/// These are static, so they affect every PlayerMovement instance together.
	/// </summary>
	public static bool softLocked = false;		//causes the player to be unable to move
	public static bool locked = false;			//causes the player to be unable to move or rotate

	protected int footStepTimer = 0;	//used to spawn a sound on stepping
	protected PlayerStamina energy;		//used to decrease the amount of energy when trying to sprint
	protected Injuries booboos;			//used for booboo stuff
	protected MakeNoise noiseMaker;		//used to spawn in footstep sound when needed

	public Vector3 lastCheckpoint;		//used to store the last checkpoint for maze games

	// private variables
	private Camera mainCamera;										//the main camera

	private Transform cursorObject;									//the object that is the cursor

	private Transform mainCameraTransform;							//the main camera's transform (for ease of reference)

	private Vector3 cameraVelocity = Vector3.zero;					//how fast the camera should be moving
	private Vector3 initOffsetToPlayer;								//the initial distance of the camera to the player (set at awake, don't worry too much)
	private Vector3 cameraOffset = Vector3.zero;					//the current distance between the player and the camera

	private Vector3 cursorScreenPosition;							//the position of the cursor on the screen
	private Plane playerMovementPlane;								//the ground plane on which all movement occurs

	private GameObject joystickRightGO; // only used internally as a reference to its GameObject, no biggy

	private Quaternion screenMovementSpace;
	private Vector3 screenMovementForward;
	private Vector3 screenMovementRight;

	public float walkSpeed = 0.08f;			//the "normal" moving speed
	public float currentSpeed = 0.08f;			//the current speed of the player based off of walk speed or sprinting.
	public float runAcceleration = 0.015f;		//decides how fast the sprinting speed can be raised
	public float walkDeceleration = 0.03f;		//decides how fast the speed can be lowered
	public float maxSpeed = 0.22f;			//cap on how fast moving per second.
	public float sneakSpeed = 0.01f;			//the "slow" moving speed
	/// <summary>
	/// Sets how much of currentSpeed is independent of facing. At 0.75, moving directly away from
	/// the facing direction gives 0.75 - 0.25 = 0.5 times the speed, and moving with it gives 1.0
	/// times.
	/// </summary>
	public float backwardsRatio = 3.0f/4.0f;		//the ratio of backwards speed to forwards speed (seems to work fine)
	
	protected float condition = 1.0f;				//a multiplier to the move speed for when the player is injured

	public Vector3 movementDirection;	//direction that the the character is moving (set it once and forget it)
	public Vector3 movementTarget;		//like direction but again some leftovers

	public Vector3 facingDirection;		//used to get the direction of the mouse in world space

	public void Awake ()
	{
		// Set by right joystick
		movementDirection = Vector2.zero;
		facingDirection = Vector2.zero;

		// Set by mouse cursor
		
		mainCamera = Camera.main;												//initial setting the main camera
		mainCameraTransform = mainCamera.transform;								//initial setting of the follow main camera transform


		if (!character)															//if the object is empty, then let the player controll the current object
			character = transform;


		// The starting camera-to-player offset is captured once; the follow target always adds it
		// back to the player's position.
		initOffsetToPlayer = mainCameraTransform.position - character.position;	
		

		if (cursorPrefab)														//bind the cursorObject to the desired cursor object if applicable.
			cursorObject = (Instantiate(cursorPrefab) as GameObject).transform;


		cameraOffset = mainCameraTransform.position - character.position;

		cursorScreenPosition = new Vector3(0.5f * Screen.width, 0.5f * Screen.height, 0);


		// The cursor plane passes through the character at cursorPlaneHeight along its up vector;
		// Update moves it to follow the character.
		playerMovementPlane = new Plane(character.up, character.position + character.up * cursorPlaneHeight);
	}

	public void Start ()
	{
		//apparently Instantiate makes the gameObject, so we should find the object, not just set it. Not sure why it started working now, would have thought
		//the find statements checked for the prefab.
		//finds the player object with the player tag
		character = GameObject.FindGameObjectWithTag("Player").transform;
		energy = (PlayerStamina)character.GetComponent(typeof(PlayerStamina));
		booboos = (Injuries)character.GetComponent(typeof(Injuries));
		noiseMaker = (MakeNoise)character.GetComponent(typeof(MakeNoise));

		// Movement axes use only the camera's yaw, which is sampled once; rotating the camera
		// later does not change them.
		screenMovementSpace = Quaternion.Euler (0, mainCameraTransform.eulerAngles.y, 0);
		screenMovementForward = screenMovementSpace * Vector3.forward;
		screenMovementRight = screenMovementSpace * Vector3.right;
	}

	public void Update ()
	{

		#region ImportantStuff
		//the conditions is a way to decrease the player's speed (wounds,dazed,is dead, and staggered)
		if(booboos.DeadStatus())
		{
			// Each status picks a speed multiplier, with the first match winning: dead 0, crippled
			// 0.25, dazed 0.75, otherwise 1. Staggered then multiplies that by 0.4, so crippled
			// and staggered gives 0.1.
			condition = 0.0f;
		}
		else if(booboos.CrippledStatus())
		{
			condition = 0.25f;
		}
		else if(booboos.DazedStatus())
		{
			condition = 0.75f;
		}
		else
		{
			condition = 1.0f;
		}
		if(booboos.StaggeredStatus())	//additional penalty when staggered
		{
			condition *= 0.4f;
		}

		#endregion
		if(!PlayerMovement.locked && !PlayerMovement.softLocked)	//if any locks aren't active
		{
			#region ListenForControls
			//if the key isn't trying to crouch you:
			if(!Input.GetKey(KeyCode.LeftControl))
			{
				//detects when to make footsounds
				if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) ||Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) )
				{
					// Counts frames, not seconds, so a footstep noise is made every 16th frame
					// while moving and its rate depends on the frame rate.
					if(footStepTimer < 15)
					{
						footStepTimer++;
					}
					else
					{
						footStepTimer = 0;
						noiseMaker.Noise(gameObject.transform,750.0f);
					}
				}

			}
			// This result is stored for other scripts to read; the movement below reads the keys
			// directly.
			movementDirection = Input.GetAxis("Horizontal") * screenMovementRight + Input.GetAxis("Vertical") * screenMovementForward;
			
			//if sprinting at less than max speed while moving and having energy to sprint, then increase sprint speed
			if(Input.GetKey(KeyCode.LeftShift) && currentSpeed < maxSpeed
				&& (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) ||Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) ) && energy.GetCurrentEnergy() > (2900.0f*Time.deltaTime))
			{
				// Sprinting costs 2900 energy per second. The speed only rises when UseEnergy
				// succeeds.
				if(energy.UseEnergy((2900.0f*Time.deltaTime)))
				currentSpeed += (runAcceleration*Time.deltaTime);
			}
			//decelerate if not sprinting
			else if(currentSpeed > walkSpeed)	
			{
				// With a 0.015 rise and a 0.03 fall, reaching 0.22 from 0.08 takes about 9.3 s of
				// sprinting and about 4.7 s to come back down.
				currentSpeed -= (walkDeceleration*Time.deltaTime);
			}
			//if crouching and moving, move at that speed
			else if(Input.GetKey(KeyCode.LeftControl) && (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) ||Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D) ) )
			{
				currentSpeed = sneakSpeed;
			}
			else//if moving at walk speed already, or doing nothing, then set speed to normal walk
			{
				currentSpeed = walkSpeed;
			}

			//get the direction the player is facing
			Vector3 playerdir = base.transform.forward;
			playerdir.Normalize();

			//move the player in the direction they are trying to move
			/*Actually did some math, if moving diagonally, move 1.4 times as fast to be correct (x^2 +y^2 = z^2 where x and y is 1 and z is root2)*/
			if(Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A))
			{
				// Diagonals use an unnormalized (±1,0,±1) divided by 1.414, so their ground speed
				// matches the straight directions. The facing factor uses the normalized
				// direction.
				transform.position += new Vector3(-1.0f,0.0f,1.0f)*Time.deltaTime*((backwardsRatio*currentSpeed+(1-backwardsRatio)*Vector3.Dot(playerdir,(new Vector3(-1.0f,0.0f,1.0f)).normalized)*currentSpeed)/1.414f)*condition;
			}
			else if(Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D))
			{
				transform.position += new Vector3(1.0f,0.0f,1.0f)*Time.deltaTime*((backwardsRatio*currentSpeed+(1-backwardsRatio)*Vector3.Dot(playerdir,(new Vector3(1.0f,0.0f,1.0f)).normalized)*currentSpeed)/1.414f)*condition;
			}
			else if(Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
			{
				transform.position += new Vector3(-1.0f,0.0f,-1.0f)*Time.deltaTime*((backwardsRatio*currentSpeed+(1-backwardsRatio)*Vector3.Dot(playerdir,(new Vector3(-1.0f,0.0f,-1.0f)).normalized)*currentSpeed)/1.414f)*condition;
			}
			else if(Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D))
			{
				transform.position += new Vector3(1.0f,0.0f,-1.0f)*Time.deltaTime*((backwardsRatio*currentSpeed+(1-backwardsRatio)*Vector3.Dot(playerdir,(new Vector3(1.0f,0.0f,-1.0f)).normalized)*currentSpeed)/1.414f)*condition;
			}
			else if(Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.S))
			{

				// Opposite keys cancel out: W with S moves nothing on that axis, and the same
				// holds for A with D.
				transform.position += new Vector3(0.0f,0.0f,1.0f)*Time.deltaTime*(backwardsRatio*currentSpeed+(1-backwardsRatio)*Vector3.Dot(playerdir,new Vector3(0.0f,0.0f,1.0f))*currentSpeed)*condition;
			}
			else if(Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A))
			{
				transform.position += new Vector3(1.0f,0.0f,0.0f)*Time.deltaTime*(backwardsRatio*currentSpeed+(1-backwardsRatio)*Vector3.Dot(playerdir,new Vector3(1.0f,0.0f,0.0f))*currentSpeed)*condition;
			}
			else if(Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.W))
			{
				transform.position += new Vector3(0.0f,0.0f,-1.0f)*Time.deltaTime*(backwardsRatio*currentSpeed+(1-backwardsRatio)*Vector3.Dot(playerdir,new Vector3(0.0f,0.0f,-1.0f))*currentSpeed)*condition;
			}
			else if(Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
			{
				transform.position += new Vector3(-1.0f,0.0f,0.0f)*Time.deltaTime*(backwardsRatio*currentSpeed+(1-backwardsRatio)*Vector3.Dot(playerdir,new Vector3(-1.0f,0.0f,0.0f))*currentSpeed)*condition;
			}


			#endregion
		}


		//update the player (aka camera) position in case the player is moving
		playerMovementPlane.normal = character.up;
		// This keeps the cursor plane at the character's height plus cursorPlaneHeight, and it
		// assumes the plane normal points straight up.
		playerMovementPlane.distance = -character.position.y - cursorPlaneHeight;


		Vector3 cameraPreviewDirection = Vector3.zero;

		#region HandleKeyboardInput
		//update the cursor screen position to the mouse position
		cursorScreenPosition = Input.mousePosition;
		Vector3 cursorWorldPosition = ScreenPointToWorldPointOnPlane(cursorScreenPosition, playerMovementPlane, mainCamera);


		float hCenterScreen = Screen.width / 2.0f;
		float vCenterScreen = Screen.height / 2.0f;

		// Both axes are divided by the larger half dimension, so on a 1920x1080 screen the cursor
		// at the right edge gives x = 1 and at the top edge y = 0.5625.
		float maxCenterDistance_Pixels = Mathf.Max(hCenterScreen, vCenterScreen);

		Vector3 normalizedDistanceFromScreenCenter = cursorScreenPosition - new Vector3(hCenterScreen, vCenterScreen, cursorScreenPosition.z);
		normalizedDistanceFromScreenCenter.x /= maxCenterDistance_Pixels;
		normalizedDistanceFromScreenCenter.y /= maxCenterDistance_Pixels;

		cameraPreviewDirection = normalizedDistanceFromScreenCenter.x * screenMovementRight + normalizedDistanceFromScreenCenter.y * screenMovementForward;
		cameraPreviewDirection.y = 0;
		#endregion

		#region Handle_Character_Facing_Direction
		// softLocked still allows turning; only locked freezes facing.
		if(!locked)
		{
		facingDirection = cursorWorldPosition - character.position;
			//align the character/player to face the cursor
		facingDirection.y = 0;
		// If the cursor sits exactly on the character, the facing vector is zero.
		transform.forward = facingDirection;
		}
		#endregion

		#region Handle_Cursor_Alignment
		HandleCursorAlignment(cursorWorldPosition);
		#endregion

		#region Handle_Camera_Follow
		//accounts for looking around with the mouse. For more realistic movement for games such as a top down shooter.
		Vector3 cameraTargetPosition = character.position + initOffsetToPlayer + cameraPreviewDirection * cameraPreview;
		// cameraSmoothing is the SmoothDamp time in seconds. The preview shifts the target by up
		// to cameraPreview units toward the cursor.
		mainCameraTransform.position = Vector3.SmoothDamp(mainCameraTransform.position, cameraTargetPosition, ref cameraVelocity, cameraSmoothing);
		cameraOffset = mainCameraTransform.position - character.position;

		if(cameraOffset.magnitude > 22f)
		{
			// This hard limit keeps the camera within 22 units of the player even when the
			// smoothing lags behind.
			cameraOffset = cameraOffset.normalized * 22f;
			mainCameraTransform.position = character.position + cameraOffset;
		}
		#endregion
	}

	public static Vector3 PlaneRayIntersection (Plane plane, Ray ray)
	{
		float dist;
		// If the ray misses the plane, Raycast's result is ignored and dist decides the returned
		// point.
		plane.Raycast (ray, out dist);
		return ray.GetPoint(dist);
	}

	public static Vector3 ScreenPointToWorldPointOnPlane (Vector3 screenPoint, Plane plane, Camera camera)
	{
		Ray ray = camera.ScreenPointToRay(screenPoint);

		return PlaneRayIntersection (plane, ray);
	}

	public void HandleCursorAlignment(Vector3 cursorWorldPosition)
	{
		if(!cursorObject){
			return;
		}

		//draws the cursor in a place that works best when the player moves the camera in certain ways.
		cursorObject.position = cursorWorldPosition;

		//if the cursor isn't on screen, show the system cursor (such as when moving off screen)

		Screen.showCursor = (Input.mousePosition.x < 0 || Input.mousePosition.x > Screen.width || 					Input.mousePosition.y < 0 || Input.mousePosition.y > Screen.height);
	}

	void CheckAudioSource()
	{
	}
}
