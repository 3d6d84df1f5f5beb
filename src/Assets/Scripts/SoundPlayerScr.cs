/*
 * Plays the game's sound effects through a static instance, with a random pitch on each play.
 */
using UnityEngine;

public class SoundPlayerScr : MonoBehaviour {
	
	public static SoundPlayerScr instance;
	
	public AudioClip followerUpClip;
	public AudioSource[] followerUpAS;
	public int currentFollowerAS;
	public float followerUpVolume = 0.1f;
	
	public AudioSource clickAS;
	public AudioSource newsSpawn;
	public AudioSource criaNoticiaAS;
	public AudioSource erroAS;
	
	public AudioSource menuOkAS;
	
	
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	void Start(){
		// Ten pooled sources let overlapping follower sounds play at once instead of restarting a
		// single source.
		followerUpAS = new AudioSource[10];
		for(int i = 0; i<followerUpAS.Length; i++){
			followerUpAS[i] = gameObject.AddComponent<AudioSource>();
			followerUpAS[i].playOnAwake = false;
			followerUpAS[i].clip = followerUpClip;
			followerUpAS[i].volume = followerUpVolume;
		}
	}
	
	public void PlayPitch(AudioSource as_){
		// Pitch varies by up to 18 percent either way.
		as_.pitch = Random.Range(0.82f,1.18f);
		as_.Play();	
	}
	
	public void OnFollowerUp(){
		// The index advances before playing, so the first call uses source 1, and after 9 it wraps
		// to 0.
		currentFollowerAS++;
		currentFollowerAS %= followerUpAS.Length;
		
		PlayPitch(followerUpAS[currentFollowerAS]);
	}
}
