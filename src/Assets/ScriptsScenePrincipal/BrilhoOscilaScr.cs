/*
 * Makes the SunShafts blur radius on the same object pulse around its starting value. Other code
 * picks the pulse rate by setting speed, as the game manager does on reset.
 */
using UnityEngine;

public class BrilhoOscilaScr : MonoBehaviour {

	public static BrilhoOscilaScr instance;

	private UnityStandardAssets.ImageEffects.SunShafts ss;

	private float valueIni;
	public float valueDelta;

	private float timer = 0;
	public float speed;
	private float ratio;

	public float outgameSpeed =	5;
	public float ingameSpeed =	2;

	void Awake(){
		instance = this;
	}

	void Start () 
	{
		ss = GetComponent<UnityStandardAssets.ImageEffects.SunShafts> ();
		valueIni = ss.sunShaftBlurRadius;
	}
	
	void Update () 
	{
		// The radius swings between valueIni - valueDelta and valueIni + valueDelta, and one full
		// cycle takes 2π/speed seconds, about 3.1 s at speed 2.
		timer += Time.deltaTime * speed;
		ratio = Mathf.Sin (timer);
		ss.sunShaftBlurRadius = valueIni + (valueDelta * ratio);
	}
}
