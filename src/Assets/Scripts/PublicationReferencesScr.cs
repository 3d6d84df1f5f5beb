/*
 * Holds inspector links to a card's child objects, which PublicationCreatorScr fills with news
 * data and PublicationCtrlScr uses to show answer feedback.
 */
using UnityEngine;

public class PublicationReferencesScr : MonoBehaviour {
	
	public GameObject spriteFace;
	public GameObject nameShared;
	public GameObject myComment;
	public GameObject title;
	public GameObject body;
	public GameObject newsImage;
	public GameObject articleComment;
	public GameObject certo;
	public GameObject errado;
	public GameObject sourceLink;
	
}
