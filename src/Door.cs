/*
 * Door that opens when the player is within 2 units and holds E, hiding its collider and renderer
 * and playing a sound, then closing itself 5 seconds later. Damage drains 10 hit points; at zero
 * the door stays open for good, since the broken flag blocks both the auto-close and the prompt.
 */
using UnityEngine;

public class Door : MonoBehaviour 
{
	int hp = 10;
	GameObject player;
	bool open = false;
	bool broken = false;
	BoxCollider blocker; 
	float timer;
	AudioSource creaky;
	// Use this for initialization
	protected virtual void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		creaky = (AudioSource) GetComponent(typeof(AudioSource));
		blocker = (BoxCollider) gameObject.GetComponent (typeof(BoxCollider));
	
	}
	
	// Update is called once per frame
	protected virtual void Update () 
	{
		if (open == true && broken == false && Time.realtimeSinceStartup > timer) {
			closeDoor ();
		}

		if (Vector3.Distance (player.transform.position, transform.position) < 2.0f && open == false && broken == false) {
			InventoryText.textToDisplay("E to open door",0.5f);
			if(Input.GetKey(KeyCode.E))
			{
				openDoor();
			}
		}
	}

	public virtual void damageDoor(int damage)
	{
		hp -= damage;
		if (hp <= 0) 
		{
			killDoor();
		}
	}
	
	/// <summary>
	/// Permanently breaks the door
	/// </summary>
	public void killDoor()
	{
		blocker.enabled = false;
		renderer.enabled = false;
		open = true;
		broken = true;
		creaky.Play ();
	}

	public bool isBroken()
	{
		return broken;
	}

	private void openDoor()
	{
		blocker.enabled = false;
		renderer.enabled = false;
		creaky.Play ();
		open = true;
		// Uses real time, so the 5 second deadline still runs out while Time.timeScale is zero.
		timer = Time.realtimeSinceStartup + 5.0f;
	}

	private void closeDoor()
	{
		blocker.enabled = true;
		renderer.enabled = true;
		open = false;
	}
}
