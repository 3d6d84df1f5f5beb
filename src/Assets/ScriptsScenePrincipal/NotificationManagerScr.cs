/*
 * Shows scripted notifications in order. After qtdNecessariaAcerto correct answers with none
 * pending, it activates the next notification from the English or Portuguese set and marks one as
 * pending until that notification is dismissed. Clicking the icon while one is pending hides the
 * icon and shows the next notification.
 */
using UnityEngine;

public class NotificationManagerScr : MonoBehaviour {

	public static NotificationManagerScr instance;

	public int countAcerto;
	public int qtdNecessariaAcerto = 3;

	public int notAtual;
	public GameObject[] notObjects;
	public GameObject[] notObjectsBR;

	public bool hasNotificationPending;
	public GameObject notificationIcon;
	public bool hasSourceNotificationActive;

	void Awake(){
		instance = this;
	}
	
	public void OnAcerto(){
		// While a notification is pending, correct answers are not counted.
		if(!hasNotificationPending){
			countAcerto++;
		}

		if(countAcerto >= qtdNecessariaAcerto){
			countAcerto = 0;
			hasNotificationPending = true;
			AtivaNotificacao(notAtual);
		}
	}

	public void ActivateNotificationIcon(){
		notificationIcon.GetComponent<EsmaecerScr>().Reaparecer();
	}

	public void OnNotificationClick(){
		if(hasNotificationPending){
			notificationIcon.GetComponent<EsmaecerScr>().Esmaecer();
			AtivaNotificacao(notAtual);
		}
	}

	/// <summary>
	/// notAtual advances only when a notification is actually shown, so once the set is used up
	/// nothing more appears.
	/// </summary>
	private void AtivaNotificacao(int qual_){
		if(GameManagerScr.Instance.chosenLanguage == GameManagerScr.LanguageChoice.english ){
			if(qual_ < notObjects.Length){
				notObjects[qual_].SetActive(true);
				notObjects[qual_].GetComponent<NotificationCtrlScr>().Reaparecer();

				notAtual++;
			}
			else{
				print ("acabou");
			}
		}
		else if(qual_ < notObjectsBR.Length){
			notObjectsBR[qual_].SetActive(true);
			notObjectsBR[qual_].GetComponent<NotificationCtrlScr>().Reaparecer();

			notAtual++;
		}
	}

 
}
