/*
 * Exposes scene anchors and UI objects through a static instance set in Awake, along with world
 * positions copied from the anchor transforms.
 */
using UnityEngine;

public class ReferencesHolderScr : MonoBehaviour {
	
	public static ReferencesHolderScr instance;
	
	public TextMesh followersCount;
	
	public Transform particleRightAnswerDestination;
	public Transform particleWrongAnswerDestination;
	
	public Vector3 particleRightAnswerDestinationPos;
	public Vector3 particleWrongAnswerDestinationPos;
	
	public Transform pointLossJuiceDestination;
	public Vector3 pointLossJuiceDestinationPos;
	
	public GameObject maxPointsGameOverObj;
	public GameObject startGameButtonObj;
	public GameObject playerNameMsgObj;
	
	
	// Use this for initialization
	void Awake () {
		instance = this;
		// Positions are read once here, so particles and effects created later use these values
		// even if the anchors move afterwards.
		particleRightAnswerDestinationPos = particleRightAnswerDestination.position;
		particleWrongAnswerDestinationPos = particleWrongAnswerDestination.position;
		
		pointLossJuiceDestinationPos = pointLossJuiceDestination.position;
	}
	
}
