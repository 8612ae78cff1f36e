/*
 * Tracks one character's injuries as flags, with a damage ladder that escalates from dazed to
 * crippled to dead. Repeated dazes use up dazedHP and then cripple; repeated cripples use up
 * crippledHP and then kill. Each step tints the character yellow, red or black. Killing an enemy
 * hands it over to its Moot component and switches off its zombie behaviour. Other scripts read
 * the state through the getters, and heal moves the character one step back down the ladder.
 */
using UnityEngine;

public class Injuries : MonoBehaviour {
    #region status
    private bool bleeding;
    private bool fracture;
    private bool scratched;
    private bool bruise;

    private bool dead;

    private bool wound;
    private bool nauseated;
    private bool asthma;
    private bool fever;
    private bool staggered;
    /// <summary>
    /// The realtimeSinceStartup value after which Update clears staggered.
    /// </summary>
    private float staggerTime;
    private bool dazed;
    private bool crippled;
    #endregion

    #region health
    /// <summary>
    /// Number of Daze calls before a Cripple, and of Cripple calls before a Kill; with 5 and 3 the
    /// fifth daze cripples and the third cripple kills.
    /// </summary>
    private int dazedHPInitial = 5;
    private int crippledHPInitial = 3;
    private int dazedHP;
    private int crippledHP;
    #endregion

    public bool tutorialZombie;
    public bool deadZombie;

    GameObject player;

    /// <summary>
    /// Filling the counters here makes them valid before any Start runs, including a Daze or
    /// Cripple sent from another object's Start.
    /// </summary>
    void Awake() {
        dazedHP = dazedHPInitial;
        crippledHP = crippledHPInitial;
    }

	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");

        // Clear everything first so the tutorial and dead flags below start from a fresh state.
        ResetAll();
        if (tutorialZombie && !dead) {
            Cripple();
        }
        if (deadZombie && !dead) {
            Kill();
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Uses unscaled real time, so the stagger runs out even when Time.timeScale is slowed or
        // zero.
        if (staggered && Time.realtimeSinceStartup > staggerTime) {
            staggered = false;
        }
	}

    /// <summary>
    /// Staggers for the default 1.5 seconds; a later call replaces the end time rather than adding
    /// to it.
    /// </summary>
    public void Stagger() {
        staggered = true;
        staggerTime = Time.realtimeSinceStartup + 1.5f;
    }

    public void Stagger(float duration) {
        staggered = true;
        staggerTime = Time.realtimeSinceStartup + duration;
    }

    public void Daze() {
        dazed = true;

        if (tag == "Player")
        {
        }
        else if (tag == "Enemy") {
            // Skipping the yellow tint here keeps a stronger red or black tint from being painted
            // over.
            if (!CrippledStatus() && !DeadStatus()) {
                transform.FindChild ("root").gameObject.renderer.materials[1].color = Color.yellow;
            }
        }
        else
        {
            gameObject.renderer.material.color = Color.yellow;
        }
        // Example: starting from 5, the fifth daze brings this to 0, resets it to 5 and cripples.
        dazedHP--;
        if (dazedHP <= 0) {
            dazedHP = dazedHPInitial;
            Cripple();
        }
    }
    public void Cripple()
    {
        crippled = true;

        if (tag == "Player")
        {
        }
        else if (tag == "Enemy")
        {
            if (!DeadStatus())
            {
                transform.FindChild("root").gameObject.renderer.materials[1].color = Color.red;
            }
        }
        else
        {
            gameObject.renderer.material.color = Color.red;
        }
        // A cripple reached through Daze also uses up one of these points.
        crippledHP--;
        if (crippledHP <= 0) {
            crippledHP = crippledHPInitial;
            Kill();
        }
    }

    /// <summary>
    /// Sets the black tint unconditionally, then for enemies starts the Moot sink, plays the death
    /// animation and sound, stops chasing and attacking, and spawns the Splatter resource at its
    /// position.
    /// </summary>
    public void Kill()
    {
        dead = true;
        
        if (tag == "Player")
        {
        }
        else if (tag == "Enemy")
        {
            transform.FindChild("root").gameObject.renderer.materials[1].color = Color.black;
        }
        else
        {
            gameObject.renderer.material.color = Color.black;
        }

        if (tag == "Enemy")
        {
            GetComponent<Moot>().enabled = true;
            GetComponent<Moot>().StartTime();
            animation.Play("die");
            gameObject.GetComponent<AudioSource>().Play();
            gameObject.GetComponent<Moot>().enabled = true;
            gameObject.GetComponent<Zombie>().enabled = false;
            gameObject.GetComponent<ZombieAttack>().enabled = false;
            Instantiate(Resources.Load("Splatter"), transform.position, Quaternion.identity);
        }
    }

    public void Bruise() {
        bruise = true;
    }

    public void Fracture() {
        fracture = true;
    }

    public void Wound() {
        if (tag == "Player") {
            player.GetComponent<ParticleSystem>().Play();
        }
        wound = true;
    }

    public void Scratch() {
        scratched = true;
    }

    public void Bleeding() {
        if (tag == "Player") {
            player.GetComponent<ParticleSystem>().Play();
        }
        bleeding = true;
    }

    public void Nausea() {
        nauseated = true;
    }

    public void Asthma() {
        asthma = true;
    }

    public void Fever() {
        fever = true;
    }

    public void ResetAll() {
        bleeding = false;
        fracture = false;
        scratched = false;
        bruise = false;
        dead = false;
        wound = false;
        nauseated = false;
        asthma = false;
        fever = false;
        staggered = false;
        dazed = false;
        crippled = false;
        ResetHP();
        if (tag == "Player") {
            player.GetComponent<ParticleSystem>().Stop();
        }
    }

    /// <summary>
    /// Lowers the injury by one level (crippled becomes dazed, dazed is cleared) and refills both
    /// counters.
    /// </summary>
    public void heal() {
        ResetHP();
        if (crippled) {
            crippled = false;
            dazed = true;
        }
        else if (dazed) {
            dazed = false;
        }

        // Only one of bleeding and wound is cleared per call, and the particles stop only once
        // neither remains.
        if (bleeding) {
            bleeding = false;
            if (!wound)
            {
                player.GetComponent<ParticleSystem>().Stop();
            }
        }
        else if (wound)
        {
            wound = false;
            if (!bleeding)
            {
                player.GetComponent<ParticleSystem>().Stop();
            }
        }
    }

    public void ResetHP() {
        dazedHP = dazedHPInitial;
        crippledHP = crippledHPInitial;
    }

    #region Status Getters

    public bool StaggeredStatus()
    {
        return staggered;
    }

    public bool DazedStatus()
    {
        return dazed;
    }

    public bool CrippledStatus()
    {
        return crippled;
    }

    public bool DeadStatus()
    {
        return dead;
    }

    public bool BruiseStatus()
    {
        return bruise;
    }

    public bool FractureStatus()
    {
        return fracture;
    }

    public bool WoundStatus()
    {
        return wound;
    }

    public bool ScratchStatus()
    {
        return scratched;
    }

    public bool BleedingStatus()
    {
        return bleeding;
    }

    public bool NauseaStatus()
    {
        return nauseated;
    }

    public bool AsthmaStatus()
    {
        return asthma;
    }

    public bool FeverStatus()
    {
        return fever;
    }

    public int getDazedHP()
    {
        return dazedHP;
    }

    public int getCrippledHP()
    {
        return crippledHP;
    }

    #endregion
}
