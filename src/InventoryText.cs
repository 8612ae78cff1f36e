/*
 * Shows one timed text message through static fields shared by every instance. textToDisplay
 * stores the text, the duration and a position; FixedUpdate counts the time down; OnGUI draws
 * while the message is live and endText has not been called.
 */
using UnityEngine;
using System.Collections;

public class InventoryText : MonoBehaviour {

	private static float time;
	private static bool displayingText = false;
	public static Font myFont;
	public static Color myColor;
	private static int textPosX; 
	private static int textPosY; 
	private static int textSize; 
	
	private static bool ended;
	private static bool manual;
	private static string text = null;
	

	void Start () {
	}
		
	public static void textToDisplay(string newText, float timeForText) {
		text = newText;
		time = timeForText;
		
		displayingText = true;
		// The position comes from the screen size at call time and sits 24 pixels above the
		// medpack labels drawn by InvGUI.
		textPosY = 17 * Screen.height / 20 - 24; 
		textPosX = Screen.width - 280; 
		
		textSize = 20; 
		manual = false;
	}
	
	
  	 void FixedUpdate () {
		time -= Time.deltaTime;
		if(time <= 0){displayingText = false;}
	}
	
	void OnGUI() {
		if (displayingText && !ended) {
			myFont = Resources.Load("TorontoSubwayBold", typeof(Font)) as Font;
			
			GUIStyle guiStyle = new GUIStyle();
			guiStyle.normal.textColor = Color.Lerp(Color.black, Color.yellow, .8f);
			guiStyle.font = myFont;
			guiStyle.fontSize = textSize;

			
			if (!manual) {guiStyle.alignment = TextAnchor.UpperLeft;} 
			GUI.Label(new Rect(textPosX, textPosY, 500, 500), text, guiStyle);
		}
	}
	
	void OnTriggerEnter (Collider other) {
        if(other.transform.tag == "Player" && !displayingText)
        {
            wait ();
			displayingText = true;
		}
    }
	IEnumerator wait() {
		yield return 0;
	}
		
	public void endText () {
		// Nothing in this class clears the flag, so after this call no message is drawn again.
		ended = true;
	}
}
