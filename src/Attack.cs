/*
 * Shared timing and wiring for the player's attacks. Start looks up the player's components and
 * the equipped weapon's trail and animation. Update rebinds the weapon, its trail, its animation
 * and its sound sources when the equipment handler reports a different weapon, and once on the
 * first frame. A subclass's AttackBegin starts two countdowns: the lockout loTimer, whose expiry
 * calls AttackExecute and unlocks movement, and the cooldown cdTimer, which is tied to the
 * handler's shared onCD flag. Subclasses overwrite both timers after calling the base AttackBegin.
 */
using UnityEngine;


public abstract class Attack : MonoBehaviour 
{
	//milisecond controlling variables
	protected float cooldownDuration1;
	protected string name="notaim";
	protected float cooldownDuration2=2.000f;
	protected float lockoutDuration2=.8f;
	//note that 25 milliseconds is one increment on this scale

	//primary variables
	protected bool onCD;
    protected float cdTimer;
    protected float lockoutDuration1;
    protected bool windingUp;
    protected float loTimer;
	protected GameObject player;
	protected GameObject weapon;
	
	//script contact information
	protected Weapon currentWeapon;
	/// <summary>
	/// Forces the first Update to do the full rebinding, because the sound sources are looked up
	/// only there and not in Start.
	/// </summary>
	private bool lateWeaponInitialize = true;
	protected EquipmentHandler master;
	protected Targetting targetting;
	protected PlayerStamina energy;
	protected MakeNoise noiseMaker;
	
	//animation and misc. controlling variable		
	protected Animation swing;
	protected string animationClipName;
	protected GameObject trail;
	protected TrailRenderer swoosh;
	protected bool aimed=false;
	public float highZone = 6000f;
	public float midZone = 3000f;
	public float lowZone = 600f;
	protected AudioSource hit1Audio;
    protected AudioSource miss1Audio;
    protected AudioSource hit2Audio;
    protected AudioSource miss2Audio;
    protected AudioSource strain;

    protected int missStreak;

	abstract public void AttackExecute();
	virtual protected void Start()
	{
        player = GameObject.FindGameObjectWithTag("Player");
		targetting = (Targetting)player.GetComponent(typeof(Targetting));
		master = (EquipmentHandler)player.GetComponent(typeof(EquipmentHandler));
		energy = (PlayerStamina)player.GetComponent(typeof(PlayerStamina));
		noiseMaker = (MakeNoise)player.GetComponent(typeof(MakeNoise));

		// Turns off every trail renderer in the scene, not only this weapon's; AttackBegin
		// re-enables this weapon's trail, and the cooldown expiry turns it off again.
		TrailRenderer[] trails = (TrailRenderer[]) TrailRenderer.FindObjectsOfType(typeof(TrailRenderer));
		foreach (TrailRenderer trailRenderer in trails)
		{
			trailRenderer.enabled=false;
		}

		currentWeapon = master.getCurrentWeapon();
		weapon = player.transform.FindChild(currentWeapon.getWeaponName()).gameObject;
		trail=weapon.transform.FindChild("Trail").gameObject;
		swoosh = (TrailRenderer)trail.GetComponent(typeof(TrailRenderer));
		swing = (Animation)currentWeapon.GetComponent(typeof(Animation));
	}
    protected virtual void Awake()
    {
        windingUp = false;
        // Set in Awake, so the subclass's clip name is ready before any Start or AttackBegin runs.
        animationClipName = determineAnimationName();
    }
    abstract protected string determineAnimationName();


	virtual protected void Update() 
	{
		if ((currentWeapon != master.getCurrentWeapon()) || lateWeaponInitialize)
		{
			currentWeapon = master.getCurrentWeapon();
			weapon = player.transform.FindChild(currentWeapon.getWeaponName()).gameObject;
			trail=weapon.transform.FindChild("Trail").gameObject;
			swoosh = (TrailRenderer)trail.GetComponent(typeof(TrailRenderer));
			swing = weapon.GetComponent<Animation>();


            miss1Audio = weapon.transform.FindChild("miss1Audio").gameObject.GetComponent<AudioSource>();
            hit1Audio = weapon.transform.FindChild("hit1Audio").gameObject.GetComponent<AudioSource>();
            miss2Audio = weapon.transform.FindChild("miss2Audio").gameObject.GetComponent<AudioSource>();
            hit2Audio = weapon.transform.FindChild("hit2Audio").gameObject.GetComponent<AudioSource>();
            strain = (AudioSource)player.transform.FindChild("StruggleAudio").GetComponent(typeof(AudioSource));
            lateWeaponInitialize = false;
		}
		// The expiry checks run before the decrements below, so each timer is acted on in the
		// frame after it passes zero. The cooldown needs a strictly negative value: for example,
		// 0.01 left minus a 0.016 s frame gives -0.006, which is handled in the next frame.
		if (master.onCD && cdTimer < 0)
		{
			swoosh.enabled=false;
			cdTimer = 0f;
			master.onCD=false;
            // Clearing reloading here ends a reload started by ReloadCD, since both use cdTimer
            // and master.onCD.
            currentWeapon.reloading = false;
		}
		if (windingUp && (loTimer <= 0))
		{
			loTimer = 0f;
			windingUp=false;
            AttackExecute();
            PlayerMovement.locked = false;
		}
		if (master.onCD && cdTimer > 0)
			cdTimer = cdTimer - Time.deltaTime;
		if (windingUp && loTimer > 0)
			loTimer = loTimer - Time.deltaTime;
	}
	virtual public void AttackBegin()
	{
		swoosh.enabled=true;
		master.onCD=true;
		cdTimer= cooldownDuration1;
		windingUp = true;
		loTimer = lockoutDuration1;
        PlayerMovement.locked = true;
	}


	virtual public void ReloadCD(float reloadSpeed)
	{
        swing.Play("Reload");
		master.onCD =true;
		cdTimer = reloadSpeed;
        currentWeapon.reloading = true;
	}

	public bool getAimed()
	{
		return aimed;
	}

	public string getName()
	{
		return name;
    }

    public int getMissStreak()
    {
        return missStreak;
    }
}
