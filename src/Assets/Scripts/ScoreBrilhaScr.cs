/*
 * Each frame, highlights a score line when the number in its TextMesh equals the game manager's
 * followersCountMax, tinting both the score text and the name text.
 */
using UnityEngine;

public class ScoreBrilhaScr : MonoBehaviour {
	
	public Color colorNormal;
	public Color colorDestaque;
	public TextMesh tm;
	public TextMesh tmName;
	
	int pontos;
	int pontosText; 
	
	// Use this for initialization
	void Start () {
		tm = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManagerScr.Instance!=null){
			pontos = GameManagerScr.Instance.followersCountMax;
			// Text that is not a plain integer parses to 0, so it is highlighted only when
			// followersCountMax is also 0.
			int.TryParse(tm.text,out pontosText);
			
			if(pontos == pontosText){
				tm.color = colorDestaque;
				tmName.color = colorDestaque;
			}else{
				tm.color = colorNormal;
				tmName.color = colorNormal;
			}
		}
	}
}
