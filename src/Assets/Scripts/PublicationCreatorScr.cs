/*
 * Spawns news publications from a shared pool held by NewsRepositoryScr, drawing without
 * repetition until the pool empties and then refilling it from minhasNoticias. Each spawn copies
 * the drawn entry's data into the new object's PublicationCtrlScr and display parts, then pushes
 * every object tagged Publication down by sendDownDeltaPos. Awake publishes the instance that
 * other scripts call.
 */
using UnityEngine;
using System.Collections.Generic;

public class PublicationCreatorScr : MonoBehaviour {
	public static PublicationCreatorScr instance;
	
	public GameObject publicationPrefab;
	public Vector3 spawnPos;
	GameObject spawnObj;
	public float sendDownDeltaPos = 1.8f;
	
	
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	public void CreatePublication(){
		
		// The pool must hold an entry here; the refill below keeps it non-empty after each draw as
		// long as minhasNoticias is not empty.
		int r = Random.Range(0, NewsRepositoryScr.instance.noticiasSorteaveis.Count);
		NewsRepositoryScr.Noticia n = NewsRepositoryScr.instance.noticiasSorteaveis[r];
		
		NewsRepositoryScr.instance.noticiasSorteaveis.Remove(NewsRepositoryScr.instance.noticiasSorteaveis[r]);
		
		if(NewsRepositoryScr.instance.noticiasSorteaveis.Count <= 0)
		{
			NewsRepositoryScr.instance.noticiasSorteaveis = new List<NewsRepositoryScr.Noticia>();
			for(int i = 0; i < NewsRepositoryScr.instance.minhasNoticias.Count; i++)
			{
				NewsRepositoryScr.instance.noticiasSorteaveis.Add(NewsRepositoryScr.instance.minhasNoticias[i]);
			}
		}
		
		
		spawnObj = Instantiate(publicationPrefab,spawnPos,Quaternion.identity);
		PublicationReferencesScr pr = spawnObj.GetComponent<PublicationReferencesScr>();
		PublicationCtrlScr pc = spawnObj.GetComponent<PublicationCtrlScr>();
		
		pc.id = n.id;
		pc.REAL = n.real;
		pc.qtdV = n.qtdV;
		pc.qtdX = n.qtdX;
		
		
		
		pr.spriteFace.GetComponent<SpriteRenderer>().sprite = n.face;
		pr.nameShared.GetComponent<TextMesh>().text = "<color=#365899ff>"+n.name+"</color> shared:";
		pr.newsImage.GetComponent<SpriteRenderer>().sprite = n.newsImage;
		pr.title.GetComponent<TextMesh>().text = n.title;
		pc.percentV = n.percentV;
		pc.percentX = n.percentX;
		pc.valueV = n.valueV;
		pc.valueX = n.valueX;
		pr.sourceLink.GetComponent<SourceLinkScr>().sourceLink = n.newsLink;
		pc.UpdatePercents();
		
		// Each found publication gets a new target sendDownDeltaPos below its current y, so the
		// feed scrolls one slot per spawn.
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Publication");
		
		for(int i = 0; i < gos.Length; i++)
		{
			gos[i].GetComponent<PublicationCtrlScr>().GoDown(sendDownDeltaPos);
		}
	}
	
	void Awake(){
		instance =this;
	}
}
