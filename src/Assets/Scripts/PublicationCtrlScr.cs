/*
 * Controls one news card: it grows into view, slides down when told to, and handles the player's
 * answer. ButtonClicked compares the choice with REAL; a match runs OnCorrectAnswer as a coroutine
 * and a mismatch runs OnWrongAnswer, and either way the click is reported and the loss timer is
 * reset. Both paths spawn the next card through PublicationCreatorScr and spawn particles whose
 * counts come from values copied in at creation. Reward particles are paid only while activeNews
 * is set, and both paths clear it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PublicationCtrlScr : MonoBehaviour {

	public float growSpeed = 2;
	public Vector3 startingScale;
	public Vector3 finalScale;
	
	public bool goDownActive = true;
	public float goDownSpeed = 2;
	public float goDownDestination;
	
	public bool crescer = true;
	
	public int id;
	public bool REAL;
	public int qtdV;
	public int qtdX;
	public int percentV;
	public int percentX;
	public int valueV;
	public int valueX;
	public GameObject particleRightAnswerPrefabV;
	public GameObject particleRightAnswerPrefabX;
	public GameObject particleRightAnswerPrefabHAHA;
	public GameObject particleRightAnswerSpawnAnchorV;
	public GameObject particleRightAnswerSpawnAnchorX;
	public GameObject particleWrongAnswerPrefab;
	public GameObject particleWrongAnswerSpawnAnchor;
	
	
	public GameObject pointLossJuicePrefab;
	
	
	public bool activeNews = true;
	
	public GameObject percentVObj;
	public GameObject percentXObj;
	
	void Awake(){
		// Growth starts from startingScale; Update then grows only y and snaps the whole scale to
		// one once y reaches 1, which also ends growing.
		transform.localScale = startingScale;
		SoundPlayerScr.instance.PlayPitch(SoundPlayerScr.instance.newsSpawn);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(crescer){
			transform.localScale += Vector3.up*Time.deltaTime*growSpeed;
			if(transform.localScale.y>=1){
				transform.localScale = Vector3.one;
				crescer = false;
			}
		}else{
			// Sliding waits until growing is done, so a GoDown call during growth only sets the
			// target.
			if(goDownActive){
				transform.position += Vector3.down*Time.deltaTime*goDownSpeed;
				if(transform.position.y<=goDownDestination){
					transform.position = new Vector3(transform.position.x,goDownDestination,transform.position.z);
					goDownActive = false;
				}
			}
		}
		
		// Cards pushed below y = -5 by repeated slides are removed.
		if(transform.position.y<-5){
			Destroy(gameObject);
		}
	}
	
	public void GoDown(float delta){
		
		// The target is relative to the current y, so calls stack; for example, at y = 2 with
		// delta 1.8 the card heads to 0.2.
		goDownDestination = transform.position.y - delta;
		goDownActive = true;
		
	}
	
	public void ButtonClicked(bool choice_){
		
		SoundPlayerScr.instance.PlayPitch(SoundPlayerScr.instance.clickAS);
		
		// True when the choice matches REAL: choosing true on a real item or false on a fake one.
		if(REAL&&choice_ || !REAL && !choice_){
			StartCoroutine(OnCorrectAnswer(choice_));
		}else{
			OnWrongAnswer(choice_);
		}
		
		WebManagerScr.instance.ReportClick(id, choice_);
		GameManagerScr.Instance.timerLossCount = 0;
		
	}
	
	IEnumerator OnCorrectAnswer(bool choice_){
		NotificationManagerScr.instance.OnAcerto();
		PublicationCreatorScr.instance.CreatePublication();
		
		GetComponent<PublicationReferencesScr>().certo.SetActive(true);
		GetComponent<PublicationReferencesScr>().certo.GetComponent<EsmaecerScr>().Reaparecer();
		
		// Keeps a card from paying out reward particles twice if it is answered again.
		if(activeNews){
			
			activeNews = false;
			
			if(choice_){
				// Even indices spawn the V particle and odd ones the HAHA particle, so valueV = 5
				// gives three V and two HAHA particles.
				for(int i = 0; i<valueV; i++){
					if(i%2 == 0){
						Instantiate(particleRightAnswerPrefabV,particleRightAnswerSpawnAnchorV.transform.position,Quaternion.identity);
					}else{
						Instantiate(particleRightAnswerPrefabHAHA,particleRightAnswerSpawnAnchorV.transform.position,Quaternion.identity);
					}
					
				}
				// A submit happens only when the projected count beats both followersCountMaxEver
				// and highscores[4]. The projection adds valueV by hand because the particles have
				// not landed yet.
				if(GameManagerScr.Instance.followersCount + valueV>GameManagerScr.Instance.followersCountMaxEver 
					&& GameManagerScr.Instance.followersCount + valueV> WebManagerScr.instance.highscores[4]) // highscore desta fase sobrepassada
				{
					yield return StartCoroutine(WebManagerScr.instance.UpdateHighscoreIEnum(GameManagerScr.Instance.playerID, GameManagerScr.Instance.followersCount + valueV));
					yield return StartCoroutine(WebManagerScr.instance.RetrieveHighscoresIEnum());
				}
			}else{
				for(int i = 0; i<valueX; i++){
					if(i%2 == 0){
						Instantiate(particleRightAnswerPrefabX,particleRightAnswerSpawnAnchorX.transform.position,Quaternion.identity);
					}else{
						Instantiate(particleRightAnswerPrefabHAHA,particleRightAnswerSpawnAnchorX.transform.position,Quaternion.identity);
					}
					
				}
				
				if(GameManagerScr.Instance.followersCount + valueX>GameManagerScr.Instance.followersCountMaxEver &&
					GameManagerScr.Instance.followersCount + valueX>WebManagerScr.instance.highscores[4]){ // highscore desta fase sobrepassada
					yield return StartCoroutine(WebManagerScr.instance.UpdateHighscoreIEnum(GameManagerScr.Instance.playerID, GameManagerScr.Instance.followersCount + valueX));
					yield return StartCoroutine(WebManagerScr.instance.RetrieveHighscoresIEnum());
				}
			}
			
		}
	}
	
	public void OnWrongAnswer(bool choice_){
		
		SoundPlayerScr.instance.PlayPitch(SoundPlayerScr.instance.erroAS);
		
		GetComponent<PublicationReferencesScr>().errado.SetActive(true);
		GetComponent<PublicationReferencesScr>().errado.GetComponent<EsmaecerScr>().Reaparecer();
		
		ScreenshakeScr.Instance.ShakeShake(0.1f);
		
		// The penalty is a third of followersCountMax, rounded down, plus one; for example, 10
		// gives 4, and 0 still gives 1.
		int errorPoints = GameManagerScr.Instance.followersCountMax/3+1;
		
		GameManagerScr.Instance.ChangeFollowersCount(-errorPoints);
		// A new card follows only while followers stay positive or immortal is set; otherwise
		// OnGameOver is called and no card is spawned.
		if(GameManagerScr.Instance.followersCount>0 || GameManagerScr.Instance.immortal){
			
			PublicationCreatorScr.instance.CreatePublication();
		}else{
			if(!GameManagerScr.Instance.immortal){
				//game over
		
				InitializerScr.instance.OnGameOver();
			}
			
		}
		
		
		// Spawns errorPoints particles at the V or X anchor, matching the button that was chosen.
		if(choice_){
			for(int i = 0; i<errorPoints; i++){
				
					Instantiate(particleWrongAnswerPrefab,particleRightAnswerSpawnAnchorV.transform.position,Quaternion.identity);
				
			
			}
		}else{
			for(int i = 0; i<errorPoints; i++){
				
					Instantiate(particleWrongAnswerPrefab,particleRightAnswerSpawnAnchorX.transform.position,Quaternion.identity);
				
			
			}
		}
		
		GameObject go = Instantiate(pointLossJuicePrefab, ReferencesHolderScr.instance.pointLossJuiceDestinationPos,Quaternion.identity);
		go.GetComponent<ErrorPointsJuiceScr>().setText(errorPoints);
		activeNews = false;
			
		
	}
	
	/// <summary>
	/// PublicationCreatorScr calls this after it copies percentV and percentX in.
	/// </summary>
	public void UpdatePercents(){
		percentVObj.GetComponent<TextMesh>().text = percentV.ToString()+"%";
		percentXObj.GetComponent<TextMesh>().text = percentX.ToString()+"%";
	}
}
