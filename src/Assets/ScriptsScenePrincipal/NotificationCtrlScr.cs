/*
 * Controls one notification text. Reaparecer fades it in, along with an optional sprite, and
 * enables its collider, and at full alpha a timer starts. After timerDelay seconds or a click, it
 * fades out together with its parent's EsmaecerScr, clears the manager's pending flag and destroys
 * itself. Source notifications also set and clear the manager's hasSourceNotificationActive flag.
 */
using UnityEngine;

public class NotificationCtrlScr : MonoBehaviour {

	public TextMesh tm;
	public GameObject parentObj;

	public bool hasSpriteRenderer2;
	public SpriteRenderer sr;
	
	public bool hasCollider;
	public BoxCollider2D b2d;

	public float speedEsmaecer;
	public float speedReaparecer;
	
	public Color myColor;
	public float myAlpha;
	
	public bool esmaecer;
	public bool reaparecer;

	public bool timerOn;
	public float timerCount;
	public float timerDelay = 5;

	public bool jaSaindo;

	public bool isSourceNotification;
	
	void Start () {
		tm = GetComponent<TextMesh> ();

		if(isSourceNotification){
			NotificationManagerScr.instance.hasSourceNotificationActive = true;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// jaSaindo makes the timeout and a click trigger the fade-out only once.
		if(timerOn && !jaSaindo){
			timerCount += Time.deltaTime;
			if(timerCount >= timerDelay){
				jaSaindo = true;
				Esmaecer();
			}
		}

		if(esmaecer){
			myAlpha -= speedEsmaecer * Time.deltaTime;
			
			if(myAlpha < 0){
				myAlpha = 0;
				esmaecer = false;

				// Clearing the pending flag lets NotificationManagerScr count correct answers
				// toward the next notification again.
				NotificationManagerScr.instance.hasNotificationPending = false;

				if(isSourceNotification){
					NotificationManagerScr.instance.hasSourceNotificationActive = false;
				}

				// Destroy takes effect at the end of the frame, so the colour writes below still
				// run this frame.
				Destroy(this.gameObject);
			}
			
			myColor.a = myAlpha;
			tm.color = myColor;
			if(hasSpriteRenderer2){
				sr.color = myColor;
			}
		}
		else if(reaparecer){
			myAlpha += speedEsmaecer * Time.deltaTime;
			
			if(myAlpha > 1){
				myAlpha = 1;
				reaparecer = false;
				// The display timer starts only after the fade-in completes.
				timerOn = true;
			}
			
			myColor.a = myAlpha;
			tm.color = myColor;
			if(hasSpriteRenderer2){
				sr.color = myColor;
			}
		}
	}
	
	public void Esmaecer(){

		reaparecer = false;
		esmaecer = true;

		if(hasCollider){
			b2d.enabled = false;
		}

		parentObj.GetComponent<EsmaecerScr>().Esmaecer();
	}
	
	public void Reaparecer(){
		reaparecer = true;
		esmaecer = false;
		
		if(hasCollider){
			b2d.enabled = true;
		}

		parentObj.GetComponent<EsmaecerScr>().Reaparecer();
	}
	
	
	public void OnMouseDown()
	{
		if(!jaSaindo){
			jaSaindo = true;
			Esmaecer();
			
			NotificationManagerScr.instance.hasNotificationPending = false;
		}
	}
}
