/*
 * Waits for the Injuries component on the same object to report death, then spawns the named
 * resource once at the fixed world point location and disables itself.
 */
using UnityEngine;

public class InstantiateOnDeath : MonoBehaviour {
    public string objectName;
    public Vector3 location;
    private Object newObject;
    private bool done;
    private Injuries ailments;

	// Use this for initialization
	void Start () {
        ailments = (Injuries)gameObject.GetComponent(typeof(Injuries));
        newObject = Resources.Load(objectName);
	}
	
	// Update is called once per frame
	void Update () {
        if (ailments.DeadStatus() && !done)
        {
            done = true;
            Instantiate(newObject, location, Quaternion.identity);
            enabled = false;
        }
	}
}
