/*
 * Shows one or two lines of centred, black-outlined alert text on screen for a set time through
 * static state, so any script can call textToDisplay without holding a reference. Each
 * textToDisplay overload overwrites the whole message and resets position, size and colour, so the
 * latest call replaces whatever was showing. FixedUpdate counts the shared timer down and hides
 * the text at zero, and OnGUI draws it each GUI pass. endText blocks all further drawing for good.
 */
using UnityEngine;
using System.Collections;

public class AlertText : MonoBehaviour {

	/// <summary>
	/// Everything is static, so every AlertText component in the scene reads and writes one shared
	/// message, timer and style.
	/// </summary>
	private static string text;
	private static string line2;
	private static bool displayingText = false;
	/// <summary>
	/// Seconds left to show the text; FixedUpdate counts it down.
	/// </summary>
	private static float time;
	public static Font myFont;
	public static Color myColor;
	/// <summary>
	/// Colour actually drawn this pass: myColor normally, or the red/white flash colour when
	/// flashing.
	/// </summary>
	private static Color currentColor;
	private static int textPosX;
	private static int textPosY;
	private static int textSize;
	
	private static Color strokeColor = Color.black;
	/// <summary>
	/// Outline thickness in pixels; OnGUI draws eight black copies this far off in each direction,
	/// including diagonals.
	/// </summary>
	private static int stroke = 2;
	/// <summary>
	/// Once set by endText, OnGUI draws nothing. Nothing in this class sets it back to false.
	/// </summary>
	private static bool ended = false;
	private static bool manual = false;

	/// <summary>
	/// Real-time moment at which the flash colour next switches.
	/// </summary>
	private static float flashTimer;
	private static bool flashing = false;
	private static bool red = false;

	void Start () {
		// Loads the font from a Resources folder. Because myFont is static, the last instance to
		// start sets it for all.
		myFont = Resources.Load("TorontoSubwayBold", typeof(Font)) as Font;
		flashTimer = Time.realtimeSinceStartup;
	}

	public static void textToDisplay(string newText, float newTime){
		text = newText;
		line2 = string.Empty;
		time = newTime;
		flashing = false;
		displayingText = true;
		// The 500 by 500 label box is centred on x, and its centre on y sits 100 px below
		// mid-screen. On 1920x1080, for example, the box starts at (710, 390), so its centre is
		// (960, 640).
		textPosY = (int) (Screen.height/2F - 150);
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 32;
		manual = false;
		// A lerp of 0.8 from black to yellow gives (0.8, 0.8, 0, 1), a dark yellow.
		myColor = Color.Lerp(Color.black,Color.yellow, 4F/5F);
	}
	public static void textToDisplay(string newText, string newLine2, float newTime){
		text = newText;
		line2 = newLine2;
		time = newTime;
		flashing = false;
		displayingText = true;
		textPosY = (int) (Screen.height/2F - 150);
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 32;
		manual = false;
		myColor = Color.Lerp(Color.black,Color.yellow, 4F/5F);
	}
	public static void textToDisplay(string newText, float newTime, bool newFlashing){
		text = newText;
		line2 = string.Empty;
		time = newTime;
		flashing = newFlashing;
		displayingText = true;
		textPosY = (int) (Screen.height/2F - 150);
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 32;
		manual = false;
		myColor = Color.Lerp(Color.black,Color.yellow, 4F/5F);
	}
	public static void textToDisplay(string newText, string newLine2, float newTime, bool newFlashing){
		text = newText;
		line2 = newLine2;
		time = newTime;
		flashing = newFlashing;
		displayingText = true;
		textPosY = (int) (Screen.height/2F - 150);
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 32;
		manual = false;
		myColor = Color.Lerp(Color.black,Color.yellow, 4F/5F);
	}
	/// <summary>
	/// The offset moves both lines down by that many pixels, or up if it is negative.
	/// </summary>
	public static void textToDisplay(string newText, float newTime, bool newFlashing, int offset){
		text = newText;
		line2 = string.Empty;
		time = newTime;
		flashing = newFlashing;
		displayingText = true;
		textPosY = (int) (Screen.height/2F - 150) + offset;
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 32;
		manual = false;
		myColor = Color.Lerp(Color.black,Color.yellow, 4F/5F);
	}
	public static void textToDisplay(string newText, string newLine2, float newTime, bool newFlashing, int offset){
		text = newText;
		line2 = newLine2;
		time = newTime;
		flashing = newFlashing;
		displayingText = true;
		textPosY = (int) (Screen.height/2F - 150) + offset;
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 32;
		manual = false;
		myColor = Color.Lerp(Color.black,Color.yellow, 4F/5F);
	}
	/// <summary>
	/// Takes a caller colour instead of the default yellow and never flashes.
	/// </summary>
	public static void textToDisplay(string newText, float newTime, int offset, Color color){
		text = newText;
		line2 = string.Empty;
		time = newTime;
		flashing = false;
		displayingText = true;
		textPosY = (int) (Screen.height/2F - 150) + offset;
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 32;
		manual = false;
		myColor = color;
	}
	public static void textToDisplay(string newText, string newLine2, float newTime, int offset, Color color){
		text = newText;
		line2 = newLine2;
		time = newTime;
		flashing = false;
		displayingText = true;
		textPosY = (int) (Screen.height/2F - 150) + offset;
		textPosX = (int) (Screen.width/2F - 250);
		textSize = 32;
		manual = false;
		myColor = color;
	}
	
	public static void clear(){
		displayingText = false;
	}

	void FixedUpdate(){
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so time falls in seconds of game
		// time. Every active AlertText subtracts from the same static counter, so with two
		// instances a 3-second message would last about 1.5 seconds.
		time = time-Time.deltaTime;
		if(time <= 0){
			clear();
		}
	}

	void OnGUI()
	{
		if(displayingText && !ended)
		{
			GUIStyle textStyle = new GUIStyle();
			textStyle.font = myFont;
			textStyle.fontSize = textSize;
			// Swaps between white and red every 0.45 s of real time, so pausing through timeScale
			// does not stop it. Between swaps, currentColor keeps its last value.
			if(flashing){
				if(Time.realtimeSinceStartup > flashTimer){
					if(red){
						currentColor = Color.white;
						textStyle.normal.textColor = currentColor;
						red = false;
						flashTimer = Time.realtimeSinceStartup + .45F;
					}
					else{
						currentColor = Color.red;
						textStyle.normal.textColor = currentColor;
						red = true;
						flashTimer = Time.realtimeSinceStartup + .45F;
					}
				}
			}

			else{
				currentColor = myColor;
			}
			
			// Only the built-in layouts centre the text inside the 500-pixel box.
			if(!manual){
				textStyle.alignment = TextAnchor.MiddleCenter;
			}

			// Draws each line eight times in black at ±stroke offsets first. The coloured copy
			// drawn last then sits on top and looks outlined. The second line is drawn 36 px below
			// the first; an empty line2 draws nothing visible.
			textStyle.normal.textColor = strokeColor;
			GUI.Label(new Rect(textPosX + stroke, textPosY, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX + stroke, textPosY + 36, 500, 500), line2, textStyle);
			GUI.Label(new Rect(textPosX - stroke, textPosY, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX - stroke, textPosY + 36, 500, 500), line2, textStyle);
			GUI.Label(new Rect(textPosX, textPosY + stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX, textPosY + 36 + stroke, 500, 500), line2, textStyle);
			GUI.Label(new Rect(textPosX, textPosY - stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX, textPosY + 36 - stroke, 500, 500), line2, textStyle);
			GUI.Label(new Rect(textPosX + stroke, textPosY + stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX + stroke, textPosY + stroke + 36, 500, 500), line2, textStyle);
			GUI.Label(new Rect(textPosX + stroke, textPosY - stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX + stroke, textPosY - stroke + 36, 500, 500), line2, textStyle);
			GUI.Label(new Rect(textPosX - stroke, textPosY + stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX - stroke, textPosY + 36 + stroke, 500, 500), line2, textStyle);
			GUI.Label(new Rect(textPosX - stroke, textPosY - stroke, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX - stroke, textPosY + 36 - stroke, 500, 500), line2, textStyle);
			textStyle.normal.textColor = currentColor;
			GUI.Label(new Rect(textPosX, textPosY, 500, 500), text, textStyle);
			GUI.Label(new Rect(textPosX, textPosY + 36, 500, 500), line2, textStyle);

		}
	}
	
	void OnTriggerEnter(Collider other){
		// When the player enters this trigger and no alert is showing, it turns display back on
		// with whatever text and timer are already stored.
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
	/// Affects all instances, because ended is static.
	/// </summary>
	public void endText(){
		ended = true;
	}
}
