/*
 * Opens the card's source link on click and switches the sprite between colorOn and colorOff as
 * the mouse hovers and leaves.
 */
using UnityEngine;

public class SourceLinkScr : MonoBehaviour {
	
	public string sourceLink;
	public string temp;
	public Color colorOn;
	public Color colorOff;
	public SpriteRenderer sr;
	
	// Use this for initialization
	void Awake () {
		sr.color = colorOff;
	}
	
	void OnMouseDown(){
		Application.OpenURL(sourceLink);
	}
	
	void OnMouseOver(){
		sr.color = colorOn;
	}
	
	void OnMouseExit(){
		sr.color = colorOff;
	}
}
