/*
 * Runs a start button: hover and press change its sprite and play sounds, and a release while
 * still over it starts the game once through InitializerScr. After that, its CircleCollider2D is
 * disabled, which stops further mouse events. Update then loops through spritesChosen as an
 * animation that takes timerDelay seconds per cycle.
 */
using UnityEngine;

public class StartGameButtonScr : MonoBehaviour {
	
	public Sprite spriteOff;
	public Sprite spriteOn;
	public Sprite spriteClicking;
	
	public Sprite[] spritesChosen;
	public float timerDelay = 1f;
	int chosenQtd = 8;
	
	public bool emCima;
	public bool clicando;
	
	public bool primeiraVez = true;
	public GameObject publicationController;
	
	public bool waiting;
	public bool alreadyChosen;
	
	public float timerCount;
	public float timerRatio;
	public int currentSprite;
	
	// Update is called once per frame
	void Update () {
		if(alreadyChosen){
			timerCount+= Time.deltaTime;
			
			// A zero delay is replaced with 1 so the loop and the division below do not run
			// forever or divide by zero.
			if(timerDelay == 0){
				timerDelay = 1;
			}
			
			while(timerCount>=timerDelay){
				timerCount-= timerDelay;
			}
			
			timerRatio = timerCount/timerDelay;
			
			// Maps the cycle fraction to one of chosenQtd (8) frames; for example, timerCount 0.3
			// with delay 1 gives frame 2, so spritesChosen needs at least 8 sprites.
			currentSprite = (int) (timerRatio*chosenQtd);
			
			// Keeps the index within 0 to 7 if the ratio rounds up to a full cycle.
			if(currentSprite == chosenQtd){
				currentSprite--;
			}
			
			GetComponent<SpriteRenderer>().sprite = spritesChosen[currentSprite];
			
		}
	}
	
	void OnMouseDown(){
		if(!clicando){
			SoundPlayerScr.instance.PlayPitch(SoundPlayerScr.instance.clickAS);
		}
		
		clicando = true;
		ChangeSprite();
	}
	
	void OnMouseUp(){
		// Starts the game only for a release over the button that follows a press, and only once,
		// because alreadyChosen is never cleared in this script.
		if(clicando && emCima && !waiting && !alreadyChosen){
			GetComponent<CircleCollider2D>().enabled = false;
			SoundPlayerScr.instance.PlayPitch(SoundPlayerScr.instance.menuOkAS);
			
			// primeiraVez is passed as true on the first start only.
			StartCoroutine(InitializerScr.instance.Initialize(primeiraVez));
			primeiraVez = false;
			alreadyChosen = true;
			
		}
		clicando = false;
		ChangeSprite();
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
			SoundPlayerScr.instance.PlayPitch(SoundPlayerScr.instance.menuOkAS);
		}
		emCima = false;
		ChangeSprite();
	}
	
	public void ChangeSprite(){
		if(clicando && emCima){
			//entra
			
			gameObject.GetComponent<SpriteRenderer>().sprite = spriteClicking;
			
		}
		if(!clicando && emCima)
		{
			//solta
			
			gameObject.GetComponent<SpriteRenderer>().sprite = spriteOn;
			
			 
		}
		
		if(!emCima)
		{
			//sai
			
			gameObject.GetComponent<SpriteRenderer>().sprite = spriteOff;
			
		}
	}
	
	
	
}
