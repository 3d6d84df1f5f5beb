/*
 * A floating loss popup that shows "-N". It fades at speedVanish alpha per second while drifting
 * by speedDown per second, and destroys itself once alpha drops below zero.
 */
using UnityEngine;

public class ErrorPointsJuiceScr : MonoBehaviour {

	private float newAlpha;
	private TextMesh tm;
	public float speedVanish;
	private Color myColor;
	private float myAlpha;

	public Vector3 speedDown;
	public string teste;

	// Use this for initialization
	void Awake () {
	
		// The TextMesh is fetched in Awake so that setText works straight after Instantiate, which
		// runs Awake before returning.
		tm = GetComponent<TextMesh> ();
		myColor = tm.color;
		myAlpha = tm.color.a;
	}
	
	// Update is called once per frame
	void Update () {
	
		myAlpha -= speedVanish * Time.deltaTime;
		if(myAlpha < 0){
			myAlpha = 0;
			Destroy (this.gameObject);
		}

		myColor.a = myAlpha;
		tm.color = myColor;

		transform.Translate(speedDown * Time.deltaTime);
	}

	public void setText(int cost_){
		
		tm.text = "-" + cost_.ToString();
	}
}
