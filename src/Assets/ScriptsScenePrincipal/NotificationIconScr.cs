/*
 * Alternates a rest period of timerDelayOut seconds with a wiggle of timerDelayIn seconds, and
 * forwards clicks to the notification manager.
 */
using UnityEngine;

public class NotificationIconScr : MonoBehaviour {

	public float timerCountOut = 0;
	public float timerDelayOut;
	public float timerCountIn = 0;
	public float timerDelayIn;

	public bool bOut = true;

	public Vector3 myRot = Vector3.zero;
	
	public float rotPower = 60f;
	public float rotSpeed = 5;

	void OnMouseDown()
	{
		NotificationManagerScr.instance.OnNotificationClick ();
	}

	void Update () {
		if(bOut){
			timerCountOut += Time.deltaTime;
			if(timerCountOut >= timerDelayOut){
				timerCountOut = 0;
				bOut = false;
			}
		}
		else{
			timerCountIn += Time.deltaTime;
			if(timerCountIn >= timerDelayIn){
				timerCountIn = 0;
				bOut = true;
			}

			// The Z rotation is sin(t·π·rotSpeed)·rotPower degrees, which is ±60° with a 0.4 s
			// cycle at the defaults. When the phase switches, the timer resets to 0 before this
			// line runs, so the icon settles back at 0°.
			myRot.z = Mathf.Sin(timerCountIn * Mathf.PI * rotSpeed) * rotPower;
			transform.rotation = Quaternion.Euler(myRot);
		}

	}
}
