/*
 * Shows a single line of outlined event text for a set time, using static state shared by every
 * instance, much like AlertText but lower on screen. The textToDisplay overloads set the message
 * and either a default bottom-centre layout or a caller-given position and size. FixedUpdate
 * counts the timer down and hides the text at zero, and OnGUI draws it each pass unless endText
 * has been called.
 */
using UnityEngine;
using System.Collections;

public class EventText : MonoBehaviour {

	private static string text;
	private static bool displayingText = false;
	private static float time;
	public static Font myFont;
	public static Color myColor = Color.Lerp(Color.black,Color.yellow, 4F/5F);
	private static int textPosX;
	private static int textPosY;
	private static int textSize;
	private static int stroke = 2;
	private static Color strokeColor = Color.black;

	private static bool ended = false;
	private static bool manual = false;

	void Start () {

	}

	public static void textToDisplay(string newText, float timeForText){
		text= newText;
		time = timeForText;
		displayingText = true;
		// Puts the centre of the 500-pixel box at 90% of the screen height; on a 1080 screen that
		// is y = 972.
		textPosY = (int) (9*Screen.height/10F - 250);
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 28;
		manual = false;
	}

	/// <summary>
	/// The colour set here is kept for later calls to the first overload, since that overload does
	/// not reset myColor.
	/// </summary>
	public static void textToDisplay(string newText, float timeForText, Color color){
		text= newText;
		time = timeForText;
		myColor = color;
		displayingText = true;
		textPosY = (int) (9*Screen.height/10F - 250);
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 28;
		manual = false;
	}

	/// <summary>
	/// Manual layout: topX and topY are the box corner and the text is not centred, because manual
	/// stops OnGUI from setting MiddleCenter.
	/// </summary>
	public static void textToDisplay(string newText, float timeForText, Color color, int topX, int topY, int fontSize){
		text= newText;
		time = timeForText;
		myColor = color;
		displayingText = true;
		textPosX = topX;
		textPosY = topY;
		textSize = fontSize;
		manual = true;
	}

	void FixedUpdate(){
		time = time-Time.deltaTime;
		if(time <= 0){
			displayingText = false;
		}
	}
	
	void OnGUI()
	{
		if(displayingText && !ended)
		{
			// Loads the font again on every GUI pass while text is showing.
			myFont = Resources.Load("TorontoSubwayBold", typeof(Font)) as Font;
			GUIStyle textStyle = new GUIStyle();
			textStyle.normal.textColor = myColor;
			textStyle.normal.textColor = Color.Lerp(Color.black,Color.yellow, 4F/5F);
			textStyle.font = myFont;
			textStyle.fontSize = textSize;

			if(!manual){
				textStyle.alignment = TextAnchor.MiddleCenter;
			}
			// Same outline method as AlertText: eight black copies offset by stroke, then the
			// coloured copy drawn on top.
			textStyle.normal.textColor = strokeColor;
			GUI.Label(new Rect(textPosX + stroke, textPosY, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX - stroke, textPosY, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX, textPosY + stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX, textPosY - stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX + stroke, textPosY + stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX + stroke, textPosY - stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX - stroke, textPosY + stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX - stroke, textPosY - stroke, 500, 500), text, textStyle);
			
			textStyle.normal.textColor = myColor;
			GUI.Label(new Rect(textPosX, textPosY, 500, 500), text, textStyle);
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player" && !displayingText){
			wait();
			displayingText = true;
		}
	}
	
	IEnumerator wait(){
		yield return 0;
		// Yields for one frame
	}
	
	/// <summary>
	/// Static flag, so it stops event text from every instance.
	/// </summary>
	public void endText(){
		ended = true;
	}
}
