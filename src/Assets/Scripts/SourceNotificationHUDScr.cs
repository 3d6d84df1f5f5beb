/*
 * Pulses a sprite's alpha while NotificationManagerScr reports an active source notification, and
 * fades it out at two units per second otherwise.
 */
using UnityEngine;

public class SourceNotificationHUDScr : MonoBehaviour {
	/*HUD*/
	
	public SpriteRenderer sr;
	public Color myColor;
	public float myAlpha;
	
	public float speed;
	public float ratio;
	public float valueDelta = 1;
	public float timer;
	public bool sumir;
	
	public Estados estado = Estados.inactive;
		
	// Use this for initialization
	void Awake () {
		myAlpha = 0;
		// Starting the timer at -1 puts the sine at 0, so the pulse begins fully transparent.
		timer = -1;
		sr = GetComponent<SpriteRenderer>();
		myColor = sr.color;
		myColor.a = 0;
		sr.color = myColor;
	}
	
	// Update is called once per frame
	void Update () {
		CtrlEstados();
		
		if(estado==Estados.active){
			timer += Time.deltaTime*speed;
			// Alpha follows the absolute sine, so it rises to valueDelta and falls back every
			// 1/speed seconds; for example, speed 2 gives one pulse each half second.
			ratio = Mathf.Sin(timer*Mathf.PI);
			myColor.a = Mathf.Abs(valueDelta*ratio);
			sr.color = myColor;
		}
		
		if(estado==Estados.inactive && myColor.a>0){
			myColor.a -= 2*Time.deltaTime;
			if(myColor.a<0){
				sumir = false;
				myColor.a = 0;
			}
			sr.color = myColor;
		}
		
	}
	
	public enum Estados{
		active,
		inactive
	}
	
	void CtrlEstados(){
		if(NotificationManagerScr.instance.hasSourceNotificationActive){
			// Restarting from zero only on the switch from inactive to active keeps a running
			// pulse from being reset each frame.
			if(estado==Estados.inactive){
				myAlpha = 0;
				timer = -1;
				myColor = sr.color;
				myColor.a = 0;
				sr.color = myColor;
				
			}
			estado = Estados.active;
		}else{
			estado = Estados.inactive;
		}
	}
	
}
