/*
 * Outlined on-screen text that also works as a clickable menu entry. The textToDisplay overloads
 * set the text and how long it stays up. Update counts that time down and hides the text when it
 * runs out, and OnGUI draws it on each GUI pass until endText hides it for good. Mouse enter and
 * exit, which Unity sends only to objects with a collider, switch the fill colour and the hover
 * flag. A left click while hovering loads the first stage, or quits if quit is set.
 */
using UnityEngine;
using System.Collections;

public class TitleScreen : MonoBehaviour
{
	public string text;
	float time;
	bool displayingText=true;
	public Color myColor = Color.Lerp(Color.black, Color.yellow, 0.8f);
	public Font myFont;
	public int textPosX;
	public int textPosY;
	public int textSize;
	public bool quit;
	public bool hover =false;
	bool ended = false;
	bool manual;

	//hard coded for now
	int stroke=2;
	Color strokeColor = Color.black;
	
	
	void Start()
	{
		// Shows any inspector-set text for 1000 seconds, until a textToDisplay call replaces the
		// timer.
		time = 1000;
	}
	public void textToDisplay (string newText, float timeForText)
	{
		text= newText;
		time=timeForText;
		displayingText=true;
		// For example, on a 1920×1080 screen y = 972 − 250 = 722 and x = 960 − 250 = 710, so the
		// 500-wide box is centred horizontally.
		textPosY=(int)(9*Screen.height/10f-250);
		textPosX=(int)(Screen.width/2f-250);
		textSize = 28;
		manual = false;
	
	}

	public void textToDisplay (string newText, float timeForText, Color color)
	{
		text= newText;
		time=timeForText;
		myColor = color;
		displayingText=true;
		textPosY=(int)(9*Screen.height/10f-250);
		textPosX=(int)(Screen.width/2f-250);
		textSize = 28;
		manual = false;

	}

	public void textToDisplay (string newText, float timeForText, Color color, int topX, int topY, int fontSize)
	{
		text= newText;
		time=timeForText;
		myColor = color;
		displayingText=true;
		textPosX=topX;
		textPosY=topY;
		textSize = fontSize;
		// Manual placement keeps the style's default alignment instead of MiddleCenter.
		manual = true;
	}


	void Update () {

	    // Decrement the time
	    time -= Time.deltaTime;
	
	    if (time <= 0)
	    { 
	    	displayingText = false; 
	    }
	    	
		if(hover && Input.GetMouseButtonDown(0))
		{
			if(!quit)
				Application.LoadLevel("Remember_Stage1");
			else
				Application.Quit();
		}
	
	}
	void OnGUI() 
	{	
		if(displayingText && !ended)
		{
		
			myFont = Resources.Load("TorontoSubwayBold", typeof(Font)) as Font;
			GUIStyle aStyle = new GUIStyle();
		   	aStyle.normal.textColor = myColor;
		   	aStyle.normal.textColor = Color.Lerp(Color.black, Color.yellow, 0.8f);
		    
		   	aStyle.font = myFont;
			aStyle.fontSize = textSize;
		   	aStyle.onHover.textColor = Color.Lerp(Color.black, Color.red, 0.8f);
		   	aStyle.hover.textColor = Color.Lerp(Color.black, Color.red, 0.8f);

			if(!manual)
				aStyle.alignment = TextAnchor.MiddleCenter;


			// Eight copies, offset by stroke pixels in each direction, draw the outline in
			// strokeColor before the fill label is drawn on top in myColor.
			aStyle.normal.textColor = strokeColor;
			GUI.Label(new Rect(textPosX+stroke,textPosY,500,500), text, aStyle);
			GUI.Label(new Rect(textPosX-stroke,textPosY,500,500), text, aStyle);
			GUI.Label(new Rect(textPosX,textPosY+stroke,500,500), text, aStyle);
			GUI.Label(new Rect(textPosX,textPosY-stroke,500,500), text, aStyle);
			GUI.Label(new Rect(textPosX+stroke,textPosY+stroke,500,500), text, aStyle);
			GUI.Label(new Rect(textPosX+stroke,textPosY-stroke,500,500), text, aStyle);
			GUI.Label(new Rect(textPosX-stroke,textPosY+stroke,500,500), text, aStyle);
			GUI.Label(new Rect(textPosX-stroke,textPosY-stroke,500,500), text, aStyle);
			aStyle.normal.textColor = myColor;
			GUI.Label(new Rect(textPosX,textPosY,500,500), text, aStyle);
		}
	}
	
	void OnMouseEnter() 
	{
		myColor = Color.Lerp(Color.black, Color.red, 0.8f);
		hover = true;
	}

	void OnMouseExit() 
	{
		myColor = Color.Lerp(Color.black, Color.yellow, 0.8f);
		hover = false;
	}
	IEnumerator wait()
	{
		yield return 0;
	}
	public void endText()
	{
		ended = true;
	}
}
