/*
 * Sends the game's requests to serverURL: a report of each true/fake choice whose reply is never
 * read, the player's score under the typed name, and a read of the highscore board into five name
 * and score texts.
 */
using UnityEngine;
using System.Collections;

public class WebManagerScr : MonoBehaviour {
	
	public static WebManagerScr instance;
	
	public string serverURL;
	
	public int[] highscores = new int[5];
	public TextMesh[] highscoreNames;
	public TextMesh[] highscoreScores;
	
	void Awake(){
		instance = this;
	}
	
	public void ReportClick(int id_, bool choice_){
		new WWW(serverURL + "click?id=" + id_ + "&choice=" + (choice_ ? "true" : "false"));
	}
	
	public IEnumerator UpdateHighscoreIEnum(int playerID_, int score_){
		WWW www = new WWW(serverURL + "highscore?id=" + playerID_ + "&name=" + WWW.EscapeURL(KeyboardManagerScr.instance.playerName) + "&score=" + score_);
		yield return www;
	}
	
	public IEnumerator RetrieveHighscoresIEnum(){
		WWW www = new WWW(serverURL + "highscores");
		yield return www;
		
		if(www.error != null){
			print(www.error);
			yield break;
		}
		
		string[] linhas = www.text.Split('\n');
		for(int i = 0; i < highscores.Length; i++){
			// The reply holds one "name;score" line per place. A missing or malformed line shows
			// an empty name and 0, e.g. a three-line reply leaves places 4 and 5 blank.
			string[] campos = i < linhas.Length ? linhas[i].Split(';') : new string[0];
			if(campos.Length == 2){
				highscoreNames[i].text = campos[0];
				highscores[i] = int.Parse(campos[1]);
			}else{
				highscoreNames[i].text = "";
				highscores[i] = 0;
			}
			highscoreScores[i].text = highscores[i].ToString();
		}
	}
}
