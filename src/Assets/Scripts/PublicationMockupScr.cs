/*
 * Component with no behaviour, holding an id, a ready flag and a real flag.
 */
using UnityEngine;

public class PublicationMockupScr : MonoBehaviour {
	
	public bool READY;
	public int id;
	public bool real;
	
}
