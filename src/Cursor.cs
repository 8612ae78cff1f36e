using UnityEngine;

public class Cursor : MonoBehaviour {
	public Texture2D cursorImage;
	public Texture2D altCursorImage;

	// Use this for initialization
	void Start () {
		// The system cursor is hidden so only the drawn texture shows.
		Screen.showCursor = false; 
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		Vector3 mousePos = Input.mousePosition;
		// Input y runs bottom-up and GUI y top-down, hence the flip; halving the size centres the
		// image on the pointer.
		Rect pos = new Rect(mousePos.x-cursorImage.width/2F, Screen.height - mousePos.y-cursorImage.height/2F, cursorImage.width, cursorImage.height);
		GUI.Label (pos, cursorImage);
	}
}
