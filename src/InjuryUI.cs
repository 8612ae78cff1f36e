/*
 * Builds the player's condition panel: Update turns the Injuries component's flags into up to
 * three lines, one each for fractures, bleeding and infection. OnGUI draws a heading and those
 * lines in the lower left. Each category shows only its most severe state, checked from worst to
 * mildest. If none apply, the list holds "Healthy". Text flashes red and white while the player is
 * crippled.
 */
using UnityEngine;
using System.Collections.Generic;

public class InjuryUI : MonoBehaviour {

	private GameObject player;
	private Injuries ailments;
	public Font myFont;
	private Color currentColor;
	
	private float flashTimer;
	private bool red;

	private string bleedingStatus;
	private string fractureStatus;
	private string infectionStatus;
	/// <summary>
	/// Rebuilt from scratch each Update, so it holds one to three entries in the order fracture,
	/// bleeding, infection.
	/// </summary>
	private List<string> statusOutputList;

	private bool fignore;
	private bool bignore;
	private bool iignore;

	/// <summary>
	/// Vertical gap in pixels between the panel's lines.
	/// </summary>
	private int ipady = 22;
	// Use this for initialization
	void Start () {
		// Needs an object tagged Player that has an Injuries component; both are looked up only
		// once here.
		player = GameObject.FindGameObjectWithTag("Player");
		ailments = (Injuries) player.GetComponent("Injuries");
		currentColor = Color.white;

		flashTimer = Time.realtimeSinceStartup;
		red = false;
		fractureStatus = "Loading";
		bleedingStatus = "Loading";
		infectionStatus = "Loading";
		statusOutputList = new List<string>();
	}
	
	// Update is called once per frame
	void Update () {
		statusOutputList.Clear();
		fignore = false;
		bignore = false;
		iignore = false;

		// The else-if chain keeps only the worst fracture state, so a crippled player shows
		// "Severe Fractures" even if also dazed. The same pattern follows for bleeding and
		// infection.
		if(ailments.CrippledStatus()){
			fractureStatus = "Severe Fractures";
		}
		else if(ailments.DazedStatus()){
			fractureStatus = "Fractures";
		}
		else if(ailments.BruiseStatus()){
			fractureStatus = "Bruised";
		}
		else{
			fignore = true;
		}

		if(!fignore){
			statusOutputList.Add(fractureStatus);
		}

		if(ailments.WoundStatus()){
			bleedingStatus = "Severe Bleeding";
		}
		else if(ailments.BleedingStatus()){
			bleedingStatus = "Bleeding";
		}
		else if(ailments.ScratchStatus()){
			bleedingStatus = "Scratched";
		}
		else{
			bignore = true;
		}

		if(!bignore){
			statusOutputList.Add(bleedingStatus);
		}
		
		if(ailments.NauseaStatus()){
			infectionStatus = "Severe Infection";
		}
		else if(ailments.FeverStatus()){
			infectionStatus = "Feverish";
		}
		else if(ailments.AsthmaStatus()){
			infectionStatus = "Asthmatic";
		}
		else{
			iignore = true;
		}

		if(!iignore){
			statusOutputList.Add(infectionStatus);
		}

		// Ensures index 0 exists for OnGUI when no ailment applies.
		if(statusOutputList.Count == 0){
			statusOutputList.Add ("Healthy");
		}
	}
	
	void OnGUI(){
		GUIStyle statusStyle = new GUIStyle();
		// The style colour is read from currentColor here, before the checks below change it. A
		// change of currentColor in the dazed branch therefore first shows on the next GUI pass.
		statusStyle.normal.textColor = currentColor;
		
		if(ailments.CrippledStatus()){
			// Swaps white and red every 0.45 s of real time; between swaps the last colour is
			// held.
			if(Time.realtimeSinceStartup > flashTimer){
				if(red){
					currentColor = Color.white;
					statusStyle.normal.textColor = currentColor;
					red = false;
					flashTimer = Time.realtimeSinceStartup + .45F;
				}
				else{
					currentColor = Color.red;
					statusStyle.normal.textColor = currentColor;
					red = true;
					flashTimer = Time.realtimeSinceStartup + .45F;
				}
			}
			else{
				statusStyle.normal.textColor = currentColor;
			}
		}
		
		else if(ailments.DazedStatus()){
			currentColor = Color.yellow;
		}
		
		else{
			// Sets only the style, so currentColor keeps whatever value the flash or dazed branch
			// left.
			statusStyle.normal.textColor = Color.white;
		}
		
		statusStyle.font = myFont;
		statusStyle.fontSize = 18;
		// All labels are placed relative to this group: on a 1080 screen it starts at (280, 918),
		// so the lines fall at 918, 940, 962 and 984.
		GUI.BeginGroup(new Rect(280, 17*Screen.height/20, 200, 200));
		GUI.Label(new Rect(0, 0, 200, 200), "Condition", statusStyle);
		GUI.Label(new Rect(0, ipady, 200, 200), statusOutputList[0], statusStyle);
		if(statusOutputList.Count > 1){
			GUI.Label(new Rect(0, 2*ipady, 200, 200), statusOutputList[1], statusStyle);
		}
		if(statusOutputList.Count > 2){
			GUI.Label(new Rect(0, 3*ipady, 200, 200), statusOutputList[2], statusStyle);
		}
		GUI.EndGroup();
	}
}
