/*
 * One of a pair of answer buttons on a news publication. While the linked PublicationCtrlScr has
 * activeNews, it shows hover and press sprites. On a completed click it reports trueNews to that
 * controller once, then stays on spriteChosen.
 */
using UnityEngine;

public class ButtonTrueFakeScr : MonoBehaviour {

	//	Variaveis
	public Sprite spriteOff;
	public Sprite spriteOn;
	public Sprite spriteClicking;
	public Sprite spriteChosen;
	
	public bool trueNews = true;
	private bool emCima;
	private bool clicando;
	private bool waiting;

	private bool alreadyChosen;

	public GameObject publicationController;



	void OnMouseDown(){
		if(publicationController.GetComponent<PublicationCtrlScr>().activeNews){
			clicando = true;
			
			ChangeSprite();
		}
	}
	
	void OnMouseUp(){
		if(publicationController.GetComponent<PublicationCtrlScr>().activeNews){
			// A click counts only if it began on this button and the pointer is still over it, and
			// alreadyChosen stops a second report for the same publication.
			if(clicando && emCima && !waiting && !alreadyChosen){

				if(trueNews){
					publicationController.GetComponent<PublicationCtrlScr>().ButtonClicked(true);
				}
				else{
					publicationController.GetComponent<PublicationCtrlScr>().ButtonClicked(false);
				}

				GetComponent<SpriteRenderer>().sprite = spriteChosen;
				alreadyChosen = true;
			}

			clicando = false;
			
			ChangeSprite ();
		}
	}
	
	void OnMouseOver(){
		if(publicationController.GetComponent<PublicationCtrlScr>().activeNews){
			// emCima is still false only on the first frame of hovering, so the sound plays once
			// each time the pointer enters.
			if(!emCima){
				SoundPlayerScr.instance.PlayPitch(SoundPlayerScr.instance.menuOkAS);
			}
			emCima = true;
			
			ChangeSprite();
		}
	}
	
	void OnMouseExit(){
		if(publicationController.GetComponent<PublicationCtrlScr>().activeNews){
			emCima = false;
			
			ChangeSprite();
		}
	}
	
	void ChangeSprite(){

		// After a choice, no hover or press state can replace spriteChosen.
		if(!alreadyChosen){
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
