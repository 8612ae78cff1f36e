using UnityEngine;

/// <summary>
/// Shows the power-attack hint each frame while the zombie's dazed HP is below 2, and stops once it
/// is dead.
/// </summary>
public class DazeTextTrigger : MonoBehaviour {
	Injuries myInjuries;
	// Use this for initialization
	void Start () {
		myInjuries = gameObject.GetComponent<Injuries>();
	}
	
	// Update is called once per frame
	void Update () {
		if(myInjuries.getDazedHP() < 2){
			// Called every frame, so the 3-second timer keeps restarting while the condition
			// holds.
			AlertText.textToDisplay("Right click to power attack","and quickly kill this zombie!", 3F);
		}
		if(myInjuries.DeadStatus()){
			enabled = false;
		}
	}
}
