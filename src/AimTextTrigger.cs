/*
 * An empty MonoBehaviour: its constructor, Start and Update do nothing.
 */
using UnityEngine;

public class AimTextTrigger : MonoBehaviour {

	public AimTextTrigger ()
	{
	}



	void Start () {	
	}

	void Update () {
	}
}
