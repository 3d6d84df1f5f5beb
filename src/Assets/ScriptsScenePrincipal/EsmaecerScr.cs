/*
 * Fades a sprite or a TextMesh out or back in by driving its alpha each frame. Colliders switch
 * off when a fade-out starts and back on during fade-in, so a hidden object cannot be clicked.
 * Callers use Esmaecer and Reaparecer, and each of these clears the other's flag.
 */
using UnityEngine;

public class EsmaecerScr : MonoBehaviour {

	public SpriteRenderer sr;
	public TextMesh tm;

	public float speedEsmaecer;
	public float speedReaparecer;

	public Color myColor;
	public float myAlpha;

	public bool esmaecer;
	public bool reaparecer;

	public bool hasCollider;
	public bool hasBoxCollider;
	public bool isText;


	/// <summary>
	/// isText picks which renderer's colour is driven. The fade starts from the current myAlpha
	/// field, not from the renderer's own alpha.
	/// </summary>
	void Start () {
		if(!isText){
			sr = GetComponent<SpriteRenderer> ();
			myColor = GetComponent<SpriteRenderer> ().color;
		}
		else{
			tm = GetComponent<TextMesh> ();
			myColor = GetComponent<TextMesh>().color;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(esmaecer){
			myAlpha -= speedEsmaecer * Time.deltaTime;

			// The alpha is clamped at 0 and the fade stops, so a finished fade-out leaves the
			// object fully transparent.
			if(myAlpha < 0){
				myAlpha = 0;
				esmaecer = false;
			}

			myColor.a = myAlpha;
			if(!isText){
				sr.color = myColor;
			}
			else{
				tm.color = myColor;
			}
		}

		else if(reaparecer){
			myAlpha += speedEsmaecer * Time.deltaTime;
			
			if(myAlpha > 1){
				myAlpha = 1;
				reaparecer = false;
			}
			
			myColor.a = myAlpha;
			if(!isText){
				sr.color = myColor;
			}
			else{
				tm.color = myColor;
			}
			
			// Colliders are re-enabled on every frame of the fade-in, starting from its first
			// frame.
			if(hasCollider){
				GetComponent<CircleCollider2D>().enabled = true;
			}
			if(hasBoxCollider){
				GetComponent<BoxCollider2D>().enabled = true;
			}
		}
	}
	
	public void Esmaecer(){
		reaparecer = false;
		esmaecer = true;

		if(hasCollider){
			GetComponent<CircleCollider2D>().enabled = false;
		}
		if(hasBoxCollider){
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}
	
	public void Reaparecer(){
		reaparecer = true;
		esmaecer = false;
	}

}
