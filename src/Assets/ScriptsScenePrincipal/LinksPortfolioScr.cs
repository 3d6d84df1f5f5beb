/*
 * A portfolio link button that turns colorOn while hovered and opens portfolioLink through
 * Application.OpenURL when clicked.
 */
using UnityEngine;

public class LinksPortfolioScr : MonoBehaviour {

	public string portfolioLink;

	public Color colorOn, colorOff;
	public SpriteRenderer sr;
	
	void Awake () {
		sr.color = colorOff;
	}

	void OnMouseDown(){
		Application.OpenURL(portfolioLink);
	}

	void OnMouseOver(){
		sr.color = colorOn;
	}
	
	void OnMouseExit(){
		sr.color = colorOff;
	}
}
