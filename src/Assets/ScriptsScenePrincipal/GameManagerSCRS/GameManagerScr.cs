/*
 * Holds the run state that other scripts share through the static Instance: follower count, its
 * peak in this run and across runs, and whether a run is going. While a run is on it removes one
 * follower every timerLossDelay seconds. During a run, ChangeFollowersCount moves the count and
 * refreshes the on-screen number, and a drop to zero ends the run unless immortal is set. It also
 * applies the language choice to the two language buttons and the name prompt.
 */
using UnityEngine;

public class GameManagerScr : MonoBehaviour {

	public static GameManagerScr Instance;

	public int followersCount;
	public int followersCountInit = 10;
	/// <summary>
	/// Highest follower count reached in the current run, from which DangerHudScr derives its
	/// warning threshold.
	/// </summary>
	public int followersCountMax;
	/// <summary>
	/// Kept across GameReset, which resets only the per-run values.
	/// </summary>
	public int followersCountMaxEver;
	public bool readyToStart;
	public int playerID;
	public bool gameRunning = false;
	public bool immortal = false;

	public GameObject pointLossJuicePrefab; 

	public float timerLossCount;
	public float timerLossDelay = 5;

	public LanguageChoice chosenLanguage;
	public enum LanguageChoice{english, portuguese};
	public GameObject[] languageButtons;

	void Awake(){
		Instance = this;
	}

	void Start () {

		followersCount = followersCountInit;
		followersCountMax = followersCountInit;
		ReferencesHolderScr.instance.followersCount.text = followersCount.ToString ();

		if(immortal){
			print ("IMMORTAL");
		}
	}

	void Update () 
	{
		if(gameRunning){
			timerLossCount += Time.deltaTime;
			// Subtracting the delay keeps the overshoot: with a delay of 5 and a count of 5.2, the
			// next loss comes after 4.8 more seconds.
			if(timerLossCount >= timerLossDelay){
				timerLossCount -= timerLossDelay;
				TimerDiminuiSeguidor();
			}
		}

		MyDebug ();

		if(readyToStart){
			print ("readyToStart!");
			readyToStart = false;
		}
	}

	public void GameReset(){
		followersCount = followersCountInit;
		followersCountMax = followersCountInit;
		ReferencesHolderScr.instance.followersCount.text = followersCount.ToString ();
		gameRunning = true;

		// Switches the background pulse from its menu rate to the in-game rate.
		BrilhoOscilaScr.instance.speed = BrilhoOscilaScr.instance.ingameSpeed;

		timerLossCount = 0;
	}

	public void ChangeFollowersCount(int qtd_){
		// Calls made while no run is active leave the count unchanged.
		if(gameRunning){
			followersCount += qtd_;
			if(followersCount > followersCountMax){
				followersCountMax = followersCount;
				
				if(followersCountMax > followersCountMaxEver){
					followersCountMaxEver = followersCountMax;
				}
			}
			ReferencesHolderScr.instance.followersCount.text = followersCount.ToString ();
		}
	}

	void MyDebug(){

	}

	public void TimerDiminuiSeguidor(){
		ScreenshakeScr.Instance.ShakeShake (0.01f);
		GameManagerScr.Instance.ChangeFollowersCount (-1);
		
		// Game over ends the run and deactivates every object tagged "Publication", so their
		// answer buttons stop responding.
		if(GameManagerScr.Instance.followersCount <= 0 && !GameManagerScr.Instance.immortal){
			InitializerScr.instance.OnGameOver();
			
			GameObject[] allNews = GameObject.FindGameObjectsWithTag ("Publication");
			for(int x = 0; x < allNews.Length; x++){
				allNews[x].GetComponent<PublicationCtrlScr>().activeNews = false;
			}
		}

		// The "-1" popup spawns on every timed loss, including the one that ends the game.
		Instantiate (pointLossJuicePrefab, 
		             ReferencesHolderScr.instance.pointLossJuiceDestinationPos, 
		             Quaternion.identity).GetComponent<ErrorPointsJuiceScr> ().setText (1);
	}

	public void SetLanguage(LanguageChoice lang_){
		chosenLanguage = lang_;

		// Index 0 is treated as the English button and index 1 as the Portuguese one.
		if(lang_ == LanguageChoice.english){
			languageButtons [0].GetComponent<LanguageButtonScr> ().chosen = true;
			languageButtons [0].GetComponent<LanguageButtonScr> ().ChangeSprite ();

			languageButtons [1].GetComponent<LanguageButtonScr> ().chosen = false;
			languageButtons [1].GetComponent<LanguageButtonScr> ().ChangeSprite ();

			ReferencesHolderScr.instance.playerNameMsgObj.GetComponent<TextMesh> ().text = "Type your name and press Enter";
		}
		else if( lang_ == LanguageChoice.portuguese){
			languageButtons [0].GetComponent<LanguageButtonScr> ().chosen = false;
			languageButtons [0].GetComponent<LanguageButtonScr> ().ChangeSprite ();
			
			languageButtons [1].GetComponent<LanguageButtonScr> ().chosen = true;
			languageButtons [1].GetComponent<LanguageButtonScr> ().ChangeSprite ();
			
			ReferencesHolderScr.instance.playerNameMsgObj.GetComponent<TextMesh> ().text = "Digite seu nome e pressione Enter";
		}
	}
}
