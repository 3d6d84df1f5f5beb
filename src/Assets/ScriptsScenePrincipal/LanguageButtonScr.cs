/*
 * A language option button with hover and press sprites and sounds. A completed click on a button
 * not yet chosen asks the game manager to apply its language, which marks this button chosen and
 * the other one not. Update keeps the chosen sprite in place each frame.
 */
using UnityEngine;

public class LanguageButtonScr : MonoBehaviour {

	//	Variaveis
	public Sprite spriteOff;
	public Sprite spriteOn;
	public Sprite spriteClicking;
	public Sprite spriteChosen;

	public bool emCima;
	public bool clicando;
	public bool waiting;
	public bool chosen;

	public GameManagerScr.LanguageChoice myLang;

	void Update () {
		if(chosen){
			gameObject.GetComponent<SpriteRenderer>().sprite = spriteChosen;
		}
	}
	
	void OnMouseDown(){
			// The click sound plays only on the first press, not on repeated down events.
			if(!clicando){
				SoundPlayerScr.instance.PlayPitch( SoundPlayerScr.instance.clickAS );
			}
			clicando = true;
			ChangeSprite();
	}
	
	void OnMouseUp(){
		// A click counts only when the press started here and the pointer is still over the
		// button.
		if(clicando && emCima && !waiting && !chosen){
			SoundPlayerScr.instance.PlayPitch( SoundPlayerScr.instance.menuOkAS );
			GameManagerScr.Instance.SetLanguage(myLang);
		}
		
		clicando = false;
		
		ChangeSprite ();
	}
	
	void OnMouseOver(){
		if(!emCima){
			SoundPlayerScr.instance.PlayPitch(SoundPlayerScr.instance.menuOkAS);
		}
		emCima = true;
		
		ChangeSprite();
	}
	
	void OnMouseExit(){
		if(emCima){
			SoundPlayerScr.instance.PlayPitch( SoundPlayerScr.instance.menuOkAS );
		}
		emCima = false;
		
		ChangeSprite();
	}
	
	public void ChangeSprite(){

		// The chosen state overrides the hover and press sprites.
		if(chosen){
			gameObject.GetComponent<SpriteRenderer>().sprite = spriteChosen;
		}

		else if(!chosen){
			if(clicando && emCima){
				gameObject.GetComponent<SpriteRenderer>().sprite = spriteClicking;
			}
			
			if(!clicando && emCima){
				gameObject.GetComponent<SpriteRenderer>().sprite = spriteOn;
			}
			
			if(!emCima){
				gameObject.GetComponent<SpriteRenderer>().sprite = spriteOff;
			}
		}
	}


}
