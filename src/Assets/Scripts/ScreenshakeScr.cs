/*
 * Shakes the object around its starting position by a random x and y offset bounded by power,
 * which decays by desacel per second until it hits zero and leaves the object back at posIni.
 */
using UnityEngine;

public class ScreenshakeScr : MonoBehaviour {
	public static ScreenshakeScr Instance;
	
	public float power;
	public float desacel = 2;
	public float maxPower = 2;
	
	
	public float testPower=1;
	
	public Vector3 posIni;
	public Vector3 posVar;
	
	void Awake(){
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		posIni = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(power>0){
			power -= Time.deltaTime* desacel;
			if(power<0){
				power = 0;
			}
			
			posVar.x = Random.Range(-power,power);
			posVar.y = Random.Range(-power,power);
			
			transform.position = posIni+posVar;
		}
	}
	
	public void ShakeShake(float power_){
		
		// Shakes add up but are capped at maxPower; for example, three calls of 1 with maxPower 2
		// leave power at 2.
		power+=power_;
		if(power>maxPower){
			power = maxPower;
		}
	}
}
