/*
 * Drives player-name entry on a TextMesh: clicking the object starts editing, typed characters are
 * appended up to a length limit, Backspace deletes and Enter finishes. A trailing underscore
 * blinks as a cursor while editing. Input is handled only while a run is active, and each change
 * is rebuilt into displayText before it is written to the mesh.
 */
using UnityEngine;
using System;

public class KeyboardManagerScr : MonoBehaviour {


	public static KeyboardManagerScr instance = null;


	public bool isWritingName = true;
	
	public string playerName = "aaa";
	public KeyCode kc;
	public char teste;

	public int num;
	public int minCode = 65;
	public int maxCode = 122;

	public float timerUnderlineCount = 0;
	public float timerUnderlineDelay = 0.3f; 		// seg

	public bool underlineActive;

	public string displayText;

	public TextMesh tm;

	void Awake(){
		instance = this;
		displayText = playerName;
	}

	void Update () {

		UnderlineTimerCtrl ();

		if(isWritingName && GameManagerScr.Instance.gameRunning){
			// Input is accepted only when its first character code lies within minCode..maxCode.
			// Control characters such as backspace and return in inputString are therefore not
			// appended, and the branches below handle them.
			if(Input.anyKey && Input.inputString.Length > 0 &&
			   Convert.ToInt32(Input.inputString[0]) >= minCode && Convert.ToInt32(Input.inputString[0]) <= maxCode &&
			   playerName.Length < 8){
				playerName += Input.inputString;

				UnderlineActivationCtrl();
				UpdateTextMesh();
			}

			if(Input.GetKeyDown(KeyCode.Backspace) && playerName.Length > 0 && GameManagerScr.Instance.gameRunning){
				playerName = playerName.Remove(playerName.Length - 1);
				UnderlineActivationCtrl();
				UpdateTextMesh();
			}
			// An empty name cannot be confirmed.
			if(Input.GetKeyDown(KeyCode.Return) && playerName.Length > 0 && GameManagerScr.Instance.gameRunning){
				isWritingName = false;
				
				OnEditEnd();
			}
		}
	}

	void OnMouseDown(){
		if(GameManagerScr.Instance.gameRunning){
			OnEditBegin();
		}
	}

	/// <summary>
	/// Clears the name, restarts the blink timer, shows the prompt and stops the name's shine
	/// effect.
	/// </summary>
	public void OnEditBegin(){

		playerName = string.Empty;
		displayText = playerName;
		isWritingName = true;

		timerUnderlineCount = 0;

		ReferencesHolderScr.instance.playerNameMsgObj.SetActive(true);
		GetComponent<NameShineScr> ().OnObjectClicked ();
		UnderlineActivationCtrl ();
	}

	private void UnderlineTimerCtrl(){
		timerUnderlineCount += Time.deltaTime;
		if(timerUnderlineCount >= timerUnderlineDelay){
			// Every timerUnderlineDelay seconds (0.3 by default) the underscore toggles, giving a
			// 0.6 s blink cycle.
			timerUnderlineCount -= timerUnderlineDelay;

			underlineActive = !underlineActive;

			UnderlineActivationCtrl();
		}
	}

	private void UnderlineActivationCtrl(){
		// Outside editing the underscore is never shown, whatever the blink phase.
		if(underlineActive && isWritingName){
			displayText = playerName + "_";
			UpdateTextMesh();
		}
		else{
			displayText = playerName;
			UpdateTextMesh();
		}
	}
	
	private void UpdateTextMesh(){
		tm.text = displayText;
	}

	private void OnEditEnd()
	{
		ReferencesHolderScr.instance.playerNameMsgObj.SetActive(false);

		UnderlineActivationCtrl ();
	}
}
