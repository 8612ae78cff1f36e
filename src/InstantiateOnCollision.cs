using UnityEngine;

/// <summary>
/// Spawns a Resources prefab at a fixed world location the first time the Player enters this
/// trigger.
/// </summary>
public class InstantiateOnCollision : MonoBehaviour {
	
	public string resourceName;
	public Vector3 location;
	private Object toInstantiate;
	private GameObject objectReference;
	private bool done;
	public bool disableOnComplete;
	// Use this for initialization
	void Start () {
		toInstantiate = Resources.Load(resourceName);
	}
	
	void OnTriggerEnter(Collider other) {
		// The done flag makes the spawn happen only once even if the component stays enabled.
		if (other.tag == "Player" && !done) {
			done = true;
			objectReference = (GameObject)Instantiate(toInstantiate, location, Quaternion.identity);
			if (disableOnComplete) {
				enabled = false;
			}
		}
	}
	
	public GameObject getObjectReference() {
		return objectReference;
	}
	//method that returns a gameobject reference to whatever is spawned here from enabling.
}
