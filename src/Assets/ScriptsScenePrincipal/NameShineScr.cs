/*
 * Pulses the name text's alpha between baseValue - deltaValue and baseValue + deltaValue (0.6 to
 * 1.0 by default), with a full cycle every 2/speed seconds. A click restores the original colour
 * and stops the pulse.
 */
using UnityEngine;

public class NameShineScr : MonoBehaviour {

	public bool shine = true;
	public float speed = 1;
	public Color color, colorIni;
	public TextMesh tm;
	
	public float timer1, timerSin;
	
	public float baseValue = .8f;
	public float deltaValue = .2f;
	
	// Use this for initialization
	void Start () {
		color = tm.color;
		colorIni = color;
	}
	
	// Update is called once per frame
	void Update () {
		if(shine){
			timer1 += Time.deltaTime * speed;
			timerSin = Mathf.Sin (timer1 * Mathf.PI);
			color.a = baseValue + (deltaValue * timerSin);
			tm.color = color;
		}
	}
	
	public void OnObjectClicked(){
		tm.color = colorIni;
		shine = false;
	}
}
