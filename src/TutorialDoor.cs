/*
 * Keeps a Door locked, ignoring base updates and damage, until tutorial stage 3 is done. After
 * that it swaps in the lightened material once and behaves as a normal door.
 */
using UnityEngine;

public class TutorialDoor : Door {
	private bool unlocked = false;
	public Material lightened;
	bool once = true;
	// Use this for initialization
	protected override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update () {
		if(Tutorial.sequence[3]){
			unlocked = true;
		}

		// once keeps the material swap to a single time, since unlocked stays true from then on.
		if(once && unlocked){
			once = false;
			gameObject.renderer.material = lightened;
		}

		if(unlocked){
			base.Update();
		}
	}

	/// <summary>
	/// Damage has no effect while the door is still locked.
	/// </summary>
	public override void damageDoor (int damage)
	{
		if(unlocked){
			base.damageDoor (damage);
		}
	}
}
