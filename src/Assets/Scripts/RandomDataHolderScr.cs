/*
 * Holds inspector-set arrays of faces, names and comments, exposed through a static instance set
 * in Awake.
 */
using UnityEngine;

public class RandomDataHolderScr : MonoBehaviour {
	
	public static RandomDataHolderScr instance;
	
	public Sprite[] faces;
	
	public string[] names;
	
	public string[] randomComments;
	
	void Awake(){
		instance = this;
	}
}
