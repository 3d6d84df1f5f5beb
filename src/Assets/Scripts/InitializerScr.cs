/*
 * Runs the server handshake for a round. On the first call it fetches a player id. It then loads
 * per-news vote counts into wwwInt, one row per mockup id, fills the news list, waits for the
 * highscores, resets the game and spawns the first publication. Last, it hides the game-over score
 * and the Start button. OnGameOver reverses that last step, showing the best follower count and
 * re-arming Start. Other managers are reached through their static instance fields.
 */
using UnityEngine;
using System.Collections;

public class InitializerScr : MonoBehaviour {
	
	public static InitializerScr instance;
	
	// uma linha {id, votos verdade, votos fake} por id de noticia
	public int[][] wwwInt;
	
	void Awake(){
		instance = this;
	}
	
	public IEnumerator Initialize(bool primeiraVez){
		string url = WebManagerScr.instance.serverURL;
		
		if(primeiraVez){
			WWW wwwPlayer = new WWW(url + "player");
			yield return wwwPlayer;
			// A failed or non-numeric reply leaves playerID at 0.
			int.TryParse(wwwPlayer.text, out GameManagerScr.Instance.playerID);
		}
		
		WWW www = new WWW(url + "news");
		yield return www;
		
		// qtd becomes one past the largest id in either list, e.g. ids 0 to 3 give 4 rows.
		int qtd = 0;
		foreach(GameObject[] lista in new GameObject[][]{NewsRepositoryScr.instance.mockups, NewsRepositoryScr.instance.mockupsBR}){
			foreach(GameObject mockup in lista){
				int id = mockup.GetComponent<PublicationMockupScr>().id;
				if(id >= qtd){
					qtd = id + 1;
				}
			}
		}
		wwwInt = new int[qtd][];
		for(int i = 0; i < qtd; i++){
			wwwInt[i] = new int[]{i, 0, 0};
		}
		
		if(www.error == null){
			foreach(string linha in www.text.Split('\n')){
				string[] campos = linha.Split(';');
				// Only "id;true;fake" lines count, e.g. "2;10;5" sets row 2 to {2, 10, 5}. The
				// empty piece after a final newline is skipped, and so are ids of qtd or more.
				if(campos.Length == 3){
					int id = int.Parse(campos[0]);
					if(id < qtd){
						wwwInt[id] = new int[]{id, int.Parse(campos[1]), int.Parse(campos[2])};
					}
				}
			}
		}else{
			print(www.error);
		}
		
		NewsRepositoryScr.instance.FeedMyListFromMockupsAndRandoms();
		yield return StartCoroutine(WebManagerScr.instance.RetrieveHighscoresIEnum());
		
		GameManagerScr.Instance.GameReset();
		PublicationCreatorScr.instance.CreatePublication();
		
		// por ultimo: esta rotina roda no botao Start
		ReferencesHolderScr.instance.maxPointsGameOverObj.SetActive(false);
		ReferencesHolderScr.instance.startGameButtonObj.SetActive(false);
	}
	
	public void OnGameOver(){
		GameManagerScr.Instance.gameRunning = false;
		BrilhoOscilaScr.instance.speed = BrilhoOscilaScr.instance.outgameSpeed;
		
		GameObject maxPoints = ReferencesHolderScr.instance.maxPointsGameOverObj;
		maxPoints.SetActive(true);
		maxPoints.GetComponent<TextMesh>().text = GameManagerScr.Instance.followersCountMax.ToString();
		
		GameObject startButton = ReferencesHolderScr.instance.startGameButtonObj;
		startButton.SetActive(true);
		startButton.GetComponent<CircleCollider2D>().enabled = true;
		StartGameButtonScr sb = startButton.GetComponent<StartGameButtonScr>();
		sb.alreadyChosen = false;
		startButton.GetComponent<SpriteRenderer>().sprite = sb.spriteOff;
	}
}
