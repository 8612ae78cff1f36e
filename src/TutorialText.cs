/*
 * Tutorial hint zone on top of AreaText: its coroutine shows up to three rounds of alert text,
 * each for duration seconds. It then marks its stage done in Tutorial.sequence, which starts the
 * next spawn.
 */
using UnityEngine;
using System.Collections;

public class TutorialText : AreaText {
	public int stage;
	public int which;
	private PlayerStamina stam;
	protected override void Start () {
		base.Start ();
		stam = (PlayerStamina) player.GetComponent("PlayerStamina");
		}

	/// <summary>
	/// Records which door box was entered before the base handling, for any collider, not only the
	/// player.
	/// </summary>
	protected override void OnTriggerEnter(Collider other){
		Tutorial.triggered = which;
		base.OnTriggerEnter(other);
	}
	
	protected override IEnumerator MyCoroutine()
	{
		// Rounds are stacked 0, 20 and 40 px down. An empty second line picks the one-line
		// overload.
		if(!textL2T1.Equals(string.Empty)){
			AlertText.textToDisplay(textL1T1, textL2T1, duration, false, 0);
		}
		else{
			AlertText.textToDisplay(textL1T1, duration, false, 0);	}
		// An empty textL1T2 ends the tutorial after one round. With three rounds of 3 s each, the
		// stage completes 9 s after the text starts.
		if(!textL1T2.Equals(string.Empty)){
			yield return new WaitForSeconds(duration);
			// The literal "ARROW" runs the stamina component's arrowed routine instead of showing
			// a second round of text.
			if(textL1T2.Equals("ARROW")){
				Debug.Log("Do a ARROW roll");
				StartCoroutine(stam.arrowed(duration));
			}
			else if(!textL2T2.Equals(string.Empty)){
				AlertText.textToDisplay(textL1T2, textL2T2, duration, false, 20);
			}
			else{
				AlertText.textToDisplay(textL1T2, duration, false, 20);
			}
			if(!textL1T3.Equals(string.Empty)){
				yield return new WaitForSeconds(duration);
				Debug.Log("3rd");
				if(!textL2T3.Equals(string.Empty)){
					AlertText.textToDisplay(textL1T3, textL2T3, duration, false, 40);
				}else{
					AlertText.textToDisplay(textL1T3, duration, false, 40);
				}
				yield return new WaitForSeconds(duration);
				Debug.Log("Stage " + stage.ToString() + " complete after 3 rounds of text.");
				// stage must be 0 to 4, or indexing the five-entry list throws.
				Tutorial.sequence[stage] = true;
				if(oneOff){
					Object.DestroyObject(gameObject);
				}
			}
			else{
				yield return new WaitForSeconds(duration);
				Debug.Log("Stage " + stage.ToString() + " complete after 2 rounds of text.");
				Tutorial.sequence[stage] = true;
				if(oneOff){
					Object.DestroyObject(gameObject);
				}
			}
		}
		else{
			yield return new WaitForSeconds(duration);
			Debug.Log("Stage " + stage.ToString() + " complete after 1 round of text.");
			Tutorial.sequence[stage] = true;
			if(oneOff){
				Object.DestroyObject(gameObject);
			}
		}
		// Repeatable zones clear playing so that they can show their text again.
		if(!oneOff){
			playing = false;
		}
	}

	public void setStage(int stage){
		this.stage = stage;
	}

	public void setWhich(int which){
		this.which = which;
	}
}
