using UnityEngine;

public class Window : MonoBehaviour 
{
	int hp = 3;
	BoxCollider blocker;
	AudioSource creaky;
	// Use this for initialization
	void Start () 
	{
		creaky = GetComponent<AudioSource> ();
		blocker = gameObject.GetComponent<BoxCollider> ();
	}
	
	public void damageWindow(int damage)
	{
		hp -= damage;
		if (hp <= 0) 
		{
			killWindow();
		}
	}
	
	/// <summary>
	/// Permanently breaks the window
	/// </summary>
	public void killWindow()
	{
		// Nothing in this class re-enables the collider or renderer, so the window stays broken.
		blocker.enabled = false;
		renderer.enabled = false;
		creaky.Play ();
	}
}
