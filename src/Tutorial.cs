/*
 * Drives the tutorial as a chain of stages kept in the static sequence flags. TutorialText zones
 * set a stage flag once their messages finish. Update reacts by spawning the next pickup and a
 * hint zone, each only once, and the zone carries the next stage number. Stage 1 spawns a medpack,
 * stage 2 a bat, and stage 3 two door hint boxes. TutorialDoor reads the same flags to unlock
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tutorial : MonoBehaviour {

	/// <summary>
	/// Set by a TutorialText when any collider enters it, to that zone's which value: 1 or 2 for
	/// the door boxes, otherwise its default. It is checked and reset to 0 here.
	/// </summary>
	public static int triggered;
	GameObject doorTrigger1;
	GameObject doorTrigger2;
	Object packPrefab;
	Object batPrefab;
	Object sphereTriggerPrefab;
	bool spawnMedPack 	= true;
	bool spawnBat		= true;
	bool spawnDoorTrigger = true;
	/// <summary>
	/// Five stage flags, indexes 0 to 4, set by TutorialText as stages finish and read by
	/// TutorialDoor.
	/// </summary>
	public static List<bool> sequence = null;

	// Use this for initialization
	void Awake () {
		packPrefab = Resources.Load("Medpack_tutorial");
		batPrefab = Resources.Load("bat_pickup");
		sphereTriggerPrefab = Resources.Load("TutorialTrigger_sphere");

		// Created in Awake so that the list exists before any Start or Update that indexes it,
		// such as TutorialDoor.Update.
		sequence = new List<bool>();
		sequence.Add(false);
		sequence.Add(false);
		sequence.Add(false);
		sequence.Add(false);
		sequence.Add(false);

	}
	
	// Update is called once per frame
	void Update () {
		if(sequence[1] && spawnMedPack){
			// Each spawn flag is cleared first so this block runs only once, even though
			// sequence[1] stays true.
			spawnMedPack = false;
			Object.Instantiate(packPrefab, transform.position, Quaternion.identity);
			// The hint zone's stage 2 means that finishing its text sets sequence[2], which
			// triggers the bat spawn below.
			GameObject hintZone = (GameObject) Object.Instantiate(sphereTriggerPrefab, transform.position, Quaternion.identity);
			(hintZone.GetComponent("TutorialText") as TutorialText).setL1T1("Medpacks are stored for later");
			(hintZone.GetComponent("TutorialText") as TutorialText).setL1T2("Press G to Use a Medpack");
			(hintZone.GetComponent("TutorialText") as TutorialText).setL2T2("if you become injured");
			(hintZone.GetComponent("TutorialText") as TutorialText).setStage(2);
		}

		if(sequence[2] && spawnBat){
			spawnBat = false;
			// The bat and its hint zone appear 15.5 units along x and 8.75 back along z from this
			// object.
			Object.Instantiate(batPrefab, transform.position+new Vector3(15.5F, 0.0F, -8.75F),Quaternion.identity);
			GameObject hintZone = (GameObject) Object.Instantiate(sphereTriggerPrefab, transform.position+new Vector3(15.5F, 0.0F, -8.75F), Quaternion.identity);
			(hintZone.GetComponent("TutorialText") as TutorialText).setL1T1("Press Q to pick up");
			(hintZone.GetComponent("TutorialText") as TutorialText).setL2T1("new weapons");
			(hintZone.GetComponent("TutorialText") as TutorialText).setL1T2(" ");
			(hintZone.GetComponent("TutorialText") as TutorialText).setL1T3("Use Mouse Scroll wheel");
			(hintZone.GetComponent("TutorialText") as TutorialText).setL2T3("to swap to your backup weapon");
			(hintZone.GetComponent("TutorialText") as TutorialText).setStage(3);

		}

		// Two door hint boxes, 7.25 units apart on z, each tagged with which 1 or 2 so that the
		// door the player reaches can be told apart.
		if(sequence[3] && spawnDoorTrigger){
			spawnDoorTrigger = false;
			doorTrigger1 = (GameObject) Object.Instantiate(Resources.Load("TutorialTrigger_box"), transform.position+new Vector3(7.0F, 0.0F, -9.0F),Quaternion.identity);
			(doorTrigger1.GetComponent("TutorialText") as TutorialText).setL1T1("Press E to open doors");
			(doorTrigger1.GetComponent("TutorialText") as TutorialText).setDuration(10F);
			(doorTrigger1.GetComponent("TutorialText") as TutorialText).setWhich(1);
			(doorTrigger1.GetComponent("TutorialText") as TutorialText).setStage(4);

			doorTrigger2 = (GameObject) Object.Instantiate(Resources.Load("TutorialTrigger_box"), transform.position+new Vector3(7.0F, 0.0F, -1.75F),Quaternion.identity);
			(doorTrigger2.GetComponent("TutorialText") as TutorialText).setL1T1("Press E to open doors");
			(doorTrigger2.GetComponent("TutorialText") as TutorialText).setDuration(10F);
			(doorTrigger2.GetComponent("TutorialText") as TutorialText).setWhich(2);
			(doorTrigger2.GetComponent("TutorialText") as TutorialText).setStage(4);
		}

		if(sequence[3]){
			// Entering one door box removes the other, so only one door's hint remains.
			if(Tutorial.triggered == 1){
				Debug.Log("Door 1");
				triggered = 0;
				Object.DestroyObject(doorTrigger2);
			}
			if (Tutorial.triggered == 2){
				Debug.Log("Door 2");
				triggered = 0;
				Object.DestroyObject(doorTrigger1);
			}
		}

		if(sequence[4]){

		}
	}
}
