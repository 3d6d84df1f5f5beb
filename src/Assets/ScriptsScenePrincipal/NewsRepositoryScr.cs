/*
 * Builds the list of news items from the scene's mockup publications. Each ready mockup becomes a
 * Noticia: its title and flags come from the English or Portuguese mockup set, its image and link
 * from parallel arrays, plus a random face and name and vote counts from InitializerScr.
 * Percentages and point values are derived from those votes, and the finished list is copied into
 * noticiasSorteaveis.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewsRepositoryScr : MonoBehaviour {

	public static NewsRepositoryScr instance;

	[System.Serializable]
	public class Noticia{
		[HideInInspector]
		public string inspectorLabel;
		
		public bool READY;
		public int id;
		public bool real;
		public Sprite face;
		public string name;
		public Sprite newsImage;
		public string title;
		public int qtdV;
		public int qtdX;
		public int percentV;
		public int percentX;
		public int valueV;
		public int valueX;
		
		public string newsLink;
	}
	
	public List<Noticia> minhasNoticias;
	public List<Noticia> noticiasSorteaveis;
	
	public GameObject[] mockups, mockupsBR;
	public Sprite[] newsImages;
	public string[] newsLinks;

	void Awake()
	{
		instance = this;
	}

	void Start ()
	{
	}

	/// <summary>
	/// Rebuilds both lists from scratch, and needs chosenLanguage set and InitializerScr.wwwInt
	/// filled, since both are read here.
	/// </summary>
	public void FeedMyListFromMockupsAndRandoms(){
		minhasNoticias = new List<Noticia>();

		for(int a = 0; a < mockups.Length; a++){
			if(mockups[a].GetComponent<PublicationMockupScr>().READY){
				Noticia newNews = new Noticia();


				if(GameManagerScr.Instance.chosenLanguage == GameManagerScr.LanguageChoice.english ){
					newNews.inspectorLabel =  "id " + mockups[a].GetComponent<PublicationMockupScr>().id;
					newNews.READY = mockups[a].GetComponent<PublicationMockupScr>().READY;
					newNews.id = mockups[a].GetComponent<PublicationMockupScr>().id;
					newNews.real = mockups[a].GetComponent<PublicationMockupScr>().real;
					
					newNews.title = mockups[a].GetComponent<PublicationReferencesScr>().title.GetComponent<TextMesh>().text;
				}
				else{
					newNews.inspectorLabel =  "id " + mockupsBR[a].GetComponent<PublicationMockupScr>().id;
					newNews.READY = mockupsBR[a].GetComponent<PublicationMockupScr>().READY;
					newNews.id = mockupsBR[a].GetComponent<PublicationMockupScr>().id;
					newNews.real = mockupsBR[a].GetComponent<PublicationMockupScr>().real;
					
					newNews.title = mockupsBR[a].GetComponent<PublicationReferencesScr>().title.GetComponent<TextMesh>().text;
				}

				// newsImages and newsLinks are indexed by mockup position, so they must line up
				// with the mockups arrays.
				newNews.newsImage = newsImages[a];

				// Random.Range with int bounds excludes the maximum, so rnd is a valid face index,
				// and names needs at least as many entries as faces.
				int rnd = Random.Range(0, RandomDataHolderScr.instance.faces.Length);
				newNews.face = RandomDataHolderScr.instance.faces[rnd];
				newNews.name = RandomDataHolderScr.instance.names[rnd];
				
				// Vote counts are looked up by news id, not by mockup position: column 1 holds
				// qtdV and column 2 holds qtdX.
				newNews.qtdV = InitializerScr.instance.wwwInt[newNews.id][1];
				newNews.qtdX = InitializerScr.instance.wwwInt[newNews.id][2];
				
				int total = newNews.qtdV + newNews.qtdX;
				// Example: 30 and 10 votes give a total of 40, percentV = (int)(75.0) = 75 and
				// percentX = 25.
				newNews.percentV = (int)( ((float)newNews.qtdV / total) * 100);
				newNews.percentX = 100 - newNews.percentV;
				
				// Each value comes from the opposite side's share. With percentX 25, valueV =
				// 25/10 + 1 = 3 and valueX = 75/10 + 1 = 8, so the side with fewer votes is worth
				// more.
				newNews.valueV = (newNews.percentX / 10) + 1;
				newNews.valueX = (newNews.percentV / 10) + 1;
				
				newNews.newsLink = newsLinks[a];

				minhasNoticias.Add(newNews);
			}
		}

		// A separate list holding the same Noticia references, so removing items from it leaves
		// minhasNoticias intact.
		noticiasSorteaveis = new List<Noticia> ();
		for(int x = 0; x < minhasNoticias.Count; x++){
			noticiasSorteaveis.Add (minhasNoticias[x]);
		}
	}

}
