using UnityEngine;
using System.Collections;

/// <summary>
/// A zone that plays up to three rounds of text, two lines each, when the Player enters it; the
/// subclass's MyCoroutine shows the rounds, one duration apart.
/// </summary>
public abstract class AreaText : MonoBehaviour {

	public string textL1T1 = string.Empty;
	public string textL2T1 = string.Empty;
	public string textL1T2 = string.Empty;
	public string textL2T2 = string.Empty;
	public string textL1T3 = string.Empty;
	public string textL2T3 = string.Empty;
	public float duration;	//seconds each round shows
	public bool oneOff;		//the zone goes once its last round is over
	protected bool playing;
	protected GameObject player;

	protected virtual void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}

	protected virtual void OnTriggerEnter(Collider other){
		// Entering again while the rounds play starts nothing new.
		if(other.tag == "Player" && !playing){
			playing = true;
			StartCoroutine(MyCoroutine());
		}
	}

	protected abstract IEnumerator MyCoroutine();

	public void setL1T1(string text){
		textL1T1 = text;
	}

	public void setL2T1(string text){
		textL2T1 = text;
	}

	public void setL1T2(string text){
		textL1T2 = text;
	}

	public void setL2T2(string text){
		textL2T2 = text;
	}

	public void setL1T3(string text){
		textL1T3 = text;
	}

	public void setL2T3(string text){
		textL2T3 = text;
	}

	public void setDuration(float duration){
		this.duration = duration;
	}
}
