/*
 * Animates one score particle in two overlapping moves: a burst toward a point 1000 units away at
 * a random angle, whose speed changes by exploAcel each frame while it stays positive, and a
 * collection move whose speed starts at zero and grows every frame. Start picks the burst target
 * and any randomized values, and Update applies both moves. A rightAnswerParticle homes in on a
 * position cached by ReferencesHolderScr, adding one follower when it arrives; any other particle
 * sinks and is destroyed below y = -5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ParticleRightAnswerScr : MonoBehaviour {
	
	[Header("Explo Speed")]
	public float exploSpeed;
	public bool exploSpeedRandom;
	public float exploSpeedMin;
	public float exploSpeedMax;
	
	[Header("Explo Acel")]
	public float exploAcel;
	public bool exploAcelRandom;
	public float exploAcelMin;
	public float exploAcelMax;
	Vector3 exploDeltaPos;
	Vector3 exploDestinationPos;
	float exploDistSort;
	
	[Header("Explo Angle")]
	public float exploAngleMin;
	public float exploAngleMax;
	public float exploAngleSort;
	
	
	[Header("Collection Acel")]
	public float collectionAcel;
	public bool collectionAcelRandom;
	public float collectionAcelMin;
	public float collectionAcelMax;
	float collectionSpeed;
	Vector3 collectionDestination;
	
	public bool rightAnswerParticle;
	
	// Use this for initialization
	void Start () {
		if(rightAnswerParticle){
			collectionDestination = ReferencesHolderScr.instance.particleRightAnswerDestinationPos;
		}else{
			collectionDestination = ReferencesHolderScr.instance.particleWrongAnswerDestinationPos;	
		}
		
		// The burst target lies this far along the chosen angle; for example, an angle of 0 gives
		// a delta of (1000, 0, 0).
		exploDistSort = 1000;
		
		exploAngleSort = Random.Range(exploAngleMin,exploAngleMax);
		
		exploDeltaPos.x = Mathf.Cos(exploAngleSort*Mathf.Deg2Rad)*exploDistSort;
		exploDeltaPos.y = Mathf.Sin(exploAngleSort*Mathf.Deg2Rad)*exploDistSort;
		exploDeltaPos.z = Mathf.Sin(exploAngleSort*Mathf.Deg2Rad)*exploDistSort;
		
		exploDestinationPos = transform.position +exploDeltaPos;
		
		if(exploSpeedRandom){
			exploSpeed = Random.Range(exploSpeedMin,exploSpeedMax);
		}
		if(exploAcelRandom){
			exploAcel = Random.Range(exploAcelMin,exploAcelMax);
		}
		if(collectionAcelRandom){
			collectionAcel = Random.Range(collectionAcelMin,collectionAcelMax);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing raises exploSpeed outside this block, so once it drops to zero or below, the
		// burst phase stops for good.
		if(exploSpeed>0){
			transform.position = Vector3.MoveTowards(transform.position,exploDestinationPos,exploSpeed*Time.deltaTime);
			
			exploSpeed += exploAcel*Time.deltaTime;
		}
		
		if(rightAnswerParticle){
			transform.position = Vector3.MoveTowards(transform.position,collectionDestination,collectionSpeed*Time.deltaTime);
		}else{
			transform.position = Vector3.MoveTowards(transform.position,transform.position+Vector3.down*100,collectionSpeed*Time.deltaTime);	
		}
		collectionSpeed += collectionAcel*Time.deltaTime;
		
		
		if(rightAnswerParticle){
			// Exact equality works because MoveTowards lands precisely on the target once the
			// remaining distance fits in one step.
			if(transform.position == collectionDestination){
				GameManagerScr.Instance.ChangeFollowersCount(1);
				SoundPlayerScr.instance.OnFollowerUp();
				Destroy(this.gameObject);
			}
		}else{
			if(transform.position.y<-5){
				Destroy(gameObject);
			}	
		}
		
	}
}
