/*
 * Pulses a warning sprite while a run is active and followers are low, and lets it fade away once
 * the danger passes. The state is re-evaluated from the game manager every frame before the alpha
 * is updated.
 */
using UnityEngine;

public class DangerHudScr : MonoBehaviour {

	public SpriteRenderer sr;
	public Color myColor;
	public float myAlpha;
	
	public float valueDelta = 1;
	public float speed;
	public float ratio;
	public float timer;
	
	public bool sumir;
	
	public enum Estados{danger, safe};
	public Estados estado = Estados.safe;

	void Awake(){
		myAlpha = 0;
		timer = -1;

		sr = GetComponent<SpriteRenderer> ();
		myColor = sr.color;
		myColor.a = 0;
		sr.color = myColor;
	}

	void Update () {
		CtrlEstados ();

		if(estado == Estados.danger){
			timer += Time.deltaTime * speed;
			// Alpha follows |valueDelta·sin(timer·π)|, so at speed 1 it peaks once per second. The
			// timer starts at -1, giving sin(-π) = 0, so each episode opens fully transparent.
			ratio = Mathf.Sin (timer * Mathf.PI);
			myColor.a = Mathf.Abs (valueDelta * ratio);
			sr.color = myColor;
		}
		if(estado == Estados.safe){
			if(myColor.a > 0){
				myColor.a -= 2 * Time.deltaTime;
				if(myColor.a < 0){
					sumir = false;
					myColor.a = 0;
					sr.color = myColor;
				}
			}
		}
	}

	void CtrlEstados(){
		// The threshold grows with the run's peak: with followersCountMax at 10 it is 10/3 + 1 = 4
		// in integer math, so 4 or fewer followers means danger.
		if(GameManagerScr.Instance.gameRunning && GameManagerScr.Instance.followersCount <= ((GameManagerScr.Instance.followersCountMax / 3) + 1 )){
			// The reset runs only on the safe-to-danger edge, so the pulse restarts from zero
			// rather than mid-phase.
			if(estado == Estados.safe){
				myAlpha = 0;
				timer = -1;
				myColor = sr.color;
				myColor.a = 0;
				sr.color = myColor;
			}

			estado = Estados.danger;
		}
		else{
			estado = Estados.safe;
		}

	}

}
