/*
 * Plays the objects in myAs as a looping playlist. Whenever none of their AudioSources is playing,
 * the next object is activated in turn. This continues until StopAllMusic turns playback off.
 */
using UnityEngine;

public class MusicPlayerScr : MonoBehaviour {

	public static MusicPlayerScr Instance;
	
	public GameObject[] myAs;
	public int currentMusic = 0;
	public bool playMusic = true;

	void Awake () {
		Instance = this;
	}
	
	void Update () {
		if(playMusic ){
			bool temMusica = false;
			for(int x = 0; x < myAs.Length; x++){
				if(myAs[x].GetComponent<AudioSource>().isPlaying){
					temMusica = true;
					break;
				}
			}
			if(!temMusica){
				PlayNext();
			}
		}
	}

	public void PlayNext(){
		for(int a = 0; a < myAs.Length; a++){
			myAs[a].SetActive(false);
		}
		
		currentMusic++;
		// Wraps the index: with three tracks, 2 becomes 3 % 3 = 0.
		currentMusic %= myAs.Length;
		myAs[currentMusic].SetActive(true);
		playMusic = true;
	}
	
	public void StopAllMusic(int qual_){
		for(int a = 0; a < myAs.Length; a++){
			myAs[a].SetActive(false);
		}
		playMusic = false;
	}
}
