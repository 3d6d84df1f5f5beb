/*
 * Takes a particle through three states in order: it flies along a heading at a speed that falls
 * by desacel per second, then waits timerEsperandoDelay seconds, then shrinks at velSome per
 * second until it is destroyed. Rotation runs alongside every state, with a z spin that decays and
 * stops once its sign flips. The heading is random between -360 and 360 degrees unless SetAngle
 * was called before Start, and its sign picks the spin direction.
 */
using UnityEngine;

public class ParticleWrongAnswerScr : MonoBehaviour {
	
	public Estado estado;
	
	[Header("General")]
	public Vector3 rotateSpeed;
	public float rotateDesacel = 270;
	public GameObject colorMesh;
	
	
	
	[Header("MoveState")]
	public float speedMain = 10;
	float speedX;
	float speedY;
	Vector3 deslocV3;
	public float desacel = 10;
	
	public bool angleManuallySet;
	public float angle = 270;
	public bool anglePos;
	
	
	
	[Header("WaitState")]
	public float timerEsperandoCount;
	public float timerEsperandoDelay = 0.3f;
	
	[Header("VanishState")]
	public float velSome = 5;
	public Vector3 escalaAtual;
	
	// Use this for initialization
	void Start () {
		if(!angleManuallySet){
			angle = Random.Range(-360f,360f);
		}
		
		if(angle >0){
			anglePos = true;
		}else{
			anglePos = false;
		}
		
		
		escalaAtual = transform.localScale;
		
	}
	
	void RotationCtrl(){
		// For a positive angle, the z spin drops by rotateDesacel per second and turns the object
		// only while it is still positive; for example, a spin of 540 with rotateDesacel 270 turns
		// for about two seconds.
		if(anglePos){
			rotateSpeed.z -= rotateDesacel*Time.deltaTime;
			if(rotateSpeed.z>0){
				transform.Rotate(rotateSpeed*Time.deltaTime);
			}
		}else{
			rotateSpeed.z += rotateDesacel*Time.deltaTime;
			if(rotateSpeed.z<0){
				transform.Rotate(rotateSpeed*Time.deltaTime);
			}
		}
	}
	
	void MoveCtrl(){
		speedX = Mathf.Cos(angle*Mathf.Deg2Rad)*speedMain;
		speedY = Mathf.Sin(angle*Mathf.Deg2Rad)*speedMain;
		
		
		deslocV3.x = speedX*Time.deltaTime;
		deslocV3.y = speedY* Time.deltaTime;
		deslocV3.z = 0;
		
		transform.position += deslocV3;
		
		speedMain -= Time.deltaTime*desacel;
		if(speedMain<=0){
			estado = Estado.esperando;	
		}
		
	}
	
	void WaitCtrl(){
		timerEsperandoCount += Time.deltaTime;
		if(timerEsperandoCount>=timerEsperandoDelay){
			estado = Estado.sumindo;	
		}
	}
	
	void VanishCtrl(){
		float magnitude = escalaAtual.magnitude;
		
		magnitude -= velSome*Time.deltaTime;
		
		// Shrinks along the scale vector's own direction so its proportions are kept, and a
		// magnitude of zero or below ends the particle.
		if(magnitude>0){
			escalaAtual = escalaAtual.normalized*magnitude;
			transform.localScale = escalaAtual;
		}else{
			Destroy(this.gameObject);	
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		RotationCtrl();
		
		switch(estado){
			case Estado.movendo:
				MoveCtrl();
			break;
			case Estado.esperando:
				WaitCtrl();
			break;
			case Estado.sumindo:
				VanishCtrl();
			break;
			
		}
		
		
		
	}
	
	/// <summary>
	/// Setting angleManuallySet before Start keeps Start from replacing the angle with a random
	/// one; anglePos is derived only in Start, so a later call changes the heading but not the spin
	/// direction.
	/// </summary>
	public void SetAngle(float angle_){
		angle = angle_;
		angleManuallySet = true;
	}
	
	public void SetParticleColor(Color color_){
		colorMesh.GetComponent<SpriteRenderer>().color = color_;
	}
	
	public enum Estado{
		movendo,
		esperando,
		sumindo
		
	}
}
