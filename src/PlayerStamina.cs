using UnityEngine;
using System.Collections;

/// <summary>
/// Tracks short-term energy, capped by the long-term stamina. It drives the HUD bar and kills the
/// player after an exhaustion countdown.
/// </summary>
public class PlayerStamina : MonoBehaviour {

	int count = 0;

	//used to adjust timings (mainly when the audio plays so it is in sync with the energy decrease.
	float timer;

	//textures and images and stuffs, whatever you call it
	public Texture2D bgImage;
	public Texture2D fgImage;
	public Texture2D lineImage;

	//the lines that adjust next to the bar and the arrow icon that pops up on damage.
	public Texture2D arrowImage;

	//visuals
	public float maxStamBarLength;
	public float stamBarLength;

	//variable used to decrement when using up stamina
	public float currentEnergy;

	public float energyBarLength;
	public Font myFont;

	//how oftne the text should flash when out of energy and close to being out of stamina
	private float flashTimer;

	//is it red?
	private bool red;

	//what color is it? White or Red! (ya filthy casuals)
	private Color currentColor;

	//the time it takes to die from starvation
	private float starveTimer;
	/// <summary>
	/// Time is in real seconds. The final 15 s of this window switch the alert into the dying
	/// state.
	/// </summary>
	private float starveDuration = 45f;
	//are we starving? :O
	private bool starving;

	private GameObject player;
	private Injuries ailments;

	//plays the dying sound when near death by lack of energy/starvation
	private GameObject dyingSource;
	private AudioSource dyingAudio;

	//plays the panting sound when near death by lack of energy/starvation
	private GameObject exhaustingSource;
	private AudioSource exhaustingAudio;

	//immortalized audio
	private AudioSource deathSound;

	//did we die?
	private bool dead;

	//are we on our last gasps? (starveTimer to Starvetimer+15s)
	private bool dying;

	private bool showArrow;

	//timers for the arrow flashing (change to seconds when have time)
	private float flashedTimer;
	private bool flashed = true;

	//overall stamina for the player
	public float maxStam = 10000;
	/// <summary>
	/// This is overwritten by Reset and SetStamina, and the HUD scales against maxStam.
	/// </summary>
	public float currentStam = 1200;

	

	// Use this for initialization
	void Start () {

		//initial variable values and sound controls
		player = GameObject.FindGameObjectWithTag("Player");
		deathSound = (AudioSource)player.GetComponent("AudioSource");
		ailments = (Injuries)player.GetComponent("Injuries");
		exhaustingSource = player.transform.FindChild("ExhaustingAudio").gameObject;
		dyingSource = player.transform.FindChild("DyingAudio").gameObject;
		dyingAudio = (AudioSource)dyingSource.GetComponent("AudioSource");
		exhaustingAudio = (AudioSource)exhaustingSource.GetComponent("AudioSource");


		// Stamina decays in 0.5 s real-time ticks; this first tick is delayed by 0.1 s.
		timer = Time.realtimeSinceStartup + 0.1f;
		stamBarLength = 200.0f;
		maxStamBarLength = 200.0f;
		currentEnergy = 1200;
		energyBarLength = 200.0f;
		flashTimer = Time.realtimeSinceStartup;
		red = false;
		currentColor = Color.white;
		starving = false;
		starveTimer = Time.realtimeSinceStartup;
		dead = false;

	}
	
	// Update is called once per frame
	void Update () { 
		//because real time passes when paused
		//used for hud flashing and other events

		//this system makes the stamina decrement constantly, but if the player is hurt in some way, it lowers it faster.
		count += 1;
		if(ailments.WoundStatus())
		{
			// Energy regenerates per second by status: 400 when wounded, 600 when bleeding, 800
			// otherwise. It is also capped by stamina.
			AdjustCurrentHealth(Time.deltaTime*400);
		}
		else if(ailments.BleedingStatus())
		{
			AdjustCurrentHealth(Time.deltaTime*600);
		}
		else AdjustCurrentHealth(Time.deltaTime*800);
		stamBarLength = maxStamBarLength*(currentStam/maxStam);

		if(currentStam < 10 && !starving)
		{
			Debug.Log("Gon Starve");

			AlertText.textToDisplay("You are dying of","exhaustion!",starveDuration);
			
			starving = true;
			// The death time is an absolute real-time stamp, 45 s after stamina drops below 10.
			starveTimer = Time.realtimeSinceStartup + starveDuration;

			//start the audio
			dyingAudio.Play();
			exhaustingAudio.loop = true;
			exhaustingAudio.Play();

		}
		//to let the player know the are mere seconds away from passing out.
		if(starving && Time.realtimeSinceStartup + 15 > starveTimer && !dying)
		{
			Debug.Log("Wee I'm dying of starvation");
			AlertText.clear();
			dying = true;
			AlertText.textToDisplay("You are dying of","exhaustion!",starveTimer,true);
		}

		//once dead, kill the player.
		if(starving && Time.realtimeSinceStartup > starveTimer && !dead)
		{

			dead = true;
			exhaustingAudio.Stop();
			dyingAudio.Stop();
			deathSound.Play();
			AlertText.clear();

			ailments.Kill();

		}

		//if rest enough, stop the passout.
		if(starving && currentStam > 100)
		{
			dyingAudio.Stop();
			exhaustingAudio.Stop();
			starving = false;
			dying = false;
		}

		//used for the bolt action rifle to make it flash.
		if(showArrow && Time.realtimeSinceStartup > flashedTimer)
		{
			flashedTimer = Time.realtimeSinceStartup + 0.30f;
			if(flashed)
			{
				flashed = false;
			}
			else
			{
				flashed = true;
			}
		}
	}

	//the visual display of the hud element and arrow releated object (not in the destrororbed stack).
	void OnGUI()
	{
		//find which color the text will be.
		GUIStyle style = new GUIStyle();
		style.normal.textColor = currentColor;
		
		//flash the text if low
		if(currentStam < 1800)
		{
			// While stamina is below 1800, the label colour alternates between white and red every
			// 0.45 s of real time.
			if(Time.realtimeSinceStartup > flashTimer)
			{
				if(red)
				{
					currentColor = Color.white;
					style.normal.textColor = currentColor;
					red = false;
					flashTimer = Time.realtimeSinceStartup + 0.45f;
				}
				else
				{
					currentColor = Color.red;
					style.normal.textColor = currentColor;
					red = true;
					flashTimer = Time.realtimeSinceStartup + 0.45f;
				}
			}
			else
			{
				style.normal.textColor = currentColor;
			}
		}
		else
		{
			style.normal.textColor = Color.white;
		}

		style.font = myFont;
		style.fontSize = 18;
		
		
		//define the region of the hud element
		GUI.BeginGroup(new Rect(24,17 * Screen.height/20,200,48));
		GUI.Label(new Rect(0,0,200,200),"Stamina",style);
		//background image
		GUI.DrawTexture(new Rect(0,22,200,22),bgImage);
		//resize the current energy so it can show in the fgimage representation
		float energyWidth = (currentEnergy / maxStam) * maxStamBarLength;

		GUIStyle barStyle = new GUIStyle();
		barStyle.alignment = TextAnchor.MiddleRight;
		//foreground image, has the red bleed out or less resource, always red (though I know that makes it confusing, just so looks nice).
		GUI.BeginGroup(new Rect(0,0,(int)energyWidth,60),barStyle);
		GUI.DrawTexture(new Rect(0,22,energyBarLength,22),fgImage);
		GUI.EndGroup();
		//line that goes next to the bar to show the overall stamina
		GUI.DrawTexture(new Rect(stamBarLength-1,20,5,26),lineImage);
		//finish the bar
		GUI.EndGroup();
		

		//if not already started the dying death on low stam string.
		if(currentStam < 10 && !starving)
		{
			// Stamina can drop after this frame's Update (an attack), so the countdown and sounds
			// start here as they do there.
			starving = true;
			starveTimer = Time.realtimeSinceStartup + starveDuration;
			dyingAudio.Play();
			exhaustingAudio.loop = true;
			exhaustingAudio.Play();
			AlertText.textToDisplay("You are dying of","exhaustion!",starveDuration);
		}

		//if we are set to show the arrow, and it isn't set to not flash, show the arrow.
		if(showArrow && flashed)
		{
			GUI.BeginGroup(new Rect(6
								   ,17 * Screen.height/20 - 122
								   ,200,200));
		//image updates postion, does not work with images updating in the Update()
		GUI.DrawTexture(new Rect(0,0,128,128),arrowImage);
		GUI.EndGroup();
		}
	}

	//the argument to change the health, and for positive and negative as well
	public void AdjustCurrentHealth(float adj)
	{
		// Stamina drops only once per 0.5 s, whatever adj is: 64 when wounded, 24 when bleeding, 4
		// otherwise. That is 128, 48 or 8 per second.
		if(Time.realtimeSinceStartup > timer)

		//the timings for the decrementing of the overall stamina.
		{
			timer = Time.realtimeSinceStartup + 0.5f;
			if(ailments.WoundStatus())
				{
					currentStam -= 64f;
				}
				else if(ailments.BleedingStatus())
				{
					currentStam -= 24f;
				}
				else
					{
						currentStam -= 4f;
					}
		}
		//adjust the energy accordingly with the conditions set by overall stamina
		currentEnergy += adj;

		if(currentEnergy < 0)
			currentEnergy = 0;

		// Energy is clamped to the range 0 to currentStam, and stamina never goes below 1.
		if(currentEnergy > currentStam)
			currentEnergy = currentStam;
			
		if (currentStam < 1)
		{
			currentStam = 1;
		}


		energyBarLength = maxStamBarLength * (currentEnergy / maxStam);
	}

	//obvious, but used to get the energy points for various nefarious stuf
	public float GetCurrentEnergy()
	{
		return currentEnergy;
	}

	//used in hand-to-hand combat and also to detect if the player is even playing/alive
	public float GetCurrentStam()
	{
		return currentStam;
	}

	/// <summary>
	/// Start with StartCoroutine. The arrow flashes for arrowDuration scaled seconds, toggling
	/// every 0.3 s.
	/// </summary>
	public IEnumerator arrowed(float arrowDuration)
	{
		flashedTimer = Time.realtimeSinceStartup;

		showArrow = true;
		yield return new WaitForSeconds(arrowDuration);
		
		showArrow = false;

	}

	//when the player moves, or attacks, or whatever
	public bool UseEnergy(float amt)
	 {
	 	//if the current energy is enough to pay the bills
	 	if (currentEnergy >= amt)
		{
			currentEnergy -= amt;
			return true;
		}
		//else draw from the overall stamina
		else
		{
			//delta = change
			float delta = 0.0f;
			//well you actually have enough in total about
			if(currentStam + currentEnergy > amt)
			{
				//confusing, just trust me, and also while we slam it on the table
				//we need to get the DELTA, aka, how much more we need, dirty? Yep, gotta get it done
				delta = amt - currentEnergy;
				currentEnergy = 0;
				currentStam -= delta;
				return true;
				
			}
			else return false;
		}
	}

	//sets the total stamina and your energy
	//seems like a lot of duplicates, but this is a useful way to save files, did it like it, but could be better, yolo
	public void SetStamina(float amt)
	{
		currentStam = amt;
		currentEnergy = amt;


	}

	//be born again
	public void Reset()
	{
		dead = false;
		starving = false;
		dying = false;
		starveTimer = Time.realtimeSinceStartup;

		SetStamina(6000);
	}
}
