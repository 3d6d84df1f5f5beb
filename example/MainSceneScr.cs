// The start: does the engine's part. It builds the main scene (blank placeholder art and sound, short content),
// loads it, and runs frames on commands typed one a line, printing after each what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds a news mockup's id, its truth flag and READY.
/// </summary>
public static class MainSceneScr {

	// id = index: real, English title, Portuguese title, link
	static readonly (bool real, string title, string titulo, string link)[] noticias = {
		(true, "Honey found in ancient Egyptian tombs is still edible", "Mel achado em tumbas do Egito antigo ainda e comestivel", "https://example.com/news/honey"),
		(false, "Study: drinking coffee makes adults taller", "Estudo: beber cafe deixa adultos mais altos", "https://example.com/news/coffee"),
		(true, "Octopuses have three hearts", "Polvos tem tres coracoes", "https://example.com/news/octopus"),
		(false, "The Great Wall of China can be seen from the Moon", "A Muralha da China pode ser vista da Lua", "https://example.com/news/wall"),
	};

	/// <summary>
	/// Tips per language: row 0 English, row 1 Portuguese, matching tips[0] and tips[1] below. In
	/// each row the first tip becomes the source notification, and each language's tip array is
	/// sized from its own row.
	/// </summary>
	static readonly string[][] dicas = {
		new[]{ "Tip: click Source to see where the news comes from.", "Tip: a surprising title is a reason to check, not to share." },
		new[]{ "Dica: clique em Source para ver de onde vem a noticia.", "Dica: um titulo surpreendente pede checagem, nao compartilhamento." },
	};

	/// <summary>
	/// args[0] is the server's base URL, with paths such as "player" or "news" appended directly,
	/// so it needs its trailing slash. With no argument, args[0] throws before anything loads.
	/// </summary>
	public static void Main(string[] args){
		Load(args[0]);
		Console.WriteLine(Show());
		string line;
		// Ends when the game calls Application.Quit, which sets quit, or when input runs out.
		while(!SceneManager.quit && (line = Console.ReadLine()) != null){
			// Splitting into at most two parts keeps spaces inside the argument, so "type ab cd"
			// types five characters, the space included.
			string[] parts = line.Trim().Split(' ', 2);
			string arg = parts.Length > 1 ? parts[1] : "";
			if(parts[0] == "click"){
				SceneManager.Click(arg);
				// Click already runs one frame per mouse message; the short wait lets what the
				// click started move on before the screen is printed.
				SceneManager.Wait(0.1f);
			}else if(parts[0] == "type"){
				SceneManager.Type(arg);
			}else if(parts[0] == "key" && Enum.TryParse(arg, out KeyCode key)){
				SceneManager.Key(key);
			}else if(parts[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)){
				SceneManager.Wait(seconds);
			}else{
				Console.WriteLine("commands: click NAME, type TEXT, key Return|Backspace|Escape, wait SECONDS");
				// A rejected command skips the print below, so the screen is printed only after a
				// command has run.
				continue;
			}
			Console.WriteLine(Show());
		}
	}

	// What the screen shows: each visible text (rich-text tags rendered away), then the names of what can be clicked.
	public static string Show(){
		GameObject[] visible = SceneManager.objects.Where(g => g.activeInHierarchy).ToArray();
		// Texts at alpha 0, like faded-out tips, are left out even while active. The regex removes
		// anything between angle brackets, so "<b>10</b>" shows as 10. Clickables need an enabled
		// collider, the same test Click makes.
		return string.Concat(visible.Select(g => g.GetComponent<TextMesh>()).Where(tm => tm != null && tm.color.a > 0).Select(tm => tm.gameObject.name + ": " + Regex.Replace(tm.text, "<[^>]*>", "") + "\n"))
			+ "clickable: " + string.Join(", ", visible.Where(g => g.GetComponent<Collider2D>()?.enabled == true).Select(g => g.name).Distinct()) + "\n";
	}

	// Builds the main scene, talking to the game's web server at serverURL, and loads it.
	public static void Load(string serverURL){
		// Every GameObject made below adds itself to the scene list as it is created, and
		// LoadScene at the end wakes them in that order.
		SceneManager.NewScene();
		// One placeholder clip serves every effect source; its 0.5 s length is how long a source
		// counts as playing.
		AudioClip som = new AudioClip { name = "sound", length = 0.5f };

		GameObject camera = Obj("Main Camera", 0, 0);
		camera.AddComponent<ScreenshakeScr>();
		camera.AddComponent<UnityStandardAssets.ImageEffects.SunShafts>();
		BrilhoOscilaScr brilho = camera.AddComponent<BrilhoOscilaScr>();
		brilho.valueDelta = 1;
		brilho.speed = brilho.outgameSpeed;
		ApplicationCtrlScr app = camera.AddComponent<ApplicationCtrlScr>();
		app.t2DOff = new Texture2D { name = "cursorOff" };
		app.t2DOn = new Texture2D { name = "cursorOn" };

		TextMesh followers = Text("Followers", "10", -3, 4);
		TextMesh maxPoints = Text("MaxPoints", "", 0, 1.5f);
		// Hidden until OnGameOver shows it with the best follower count.
		maxPoints.gameObject.SetActive(false);
		TextMesh nameMsg = Text("PlayerNameMsg", "Type your name and press Enter", 3, 3.5f);
		nameMsg.gameObject.SetActive(false);
		TextMesh playerName = Text("PlayerName", "aaa", 3, 4);
		// The collider makes the name clickable; both scripts below work on this same text.
		playerName.gameObject.AddComponent<BoxCollider2D>();
		playerName.gameObject.AddComponent<NameShineScr>().tm = playerName;
		playerName.gameObject.AddComponent<KeyboardManagerScr>().tm = playerName;

		// A circle collider is needed because OnGameOver looks it up as CircleCollider2D to enable
		// it again; with a box, that lookup would return null.
		StartGameButtonScr start = Button<CircleCollider2D>("Start", 0, 0).gameObject.AddComponent<StartGameButtonScr>();
		start.spriteOff = Blank("startOff");
		start.spriteOn = Blank("startOn");
		start.spriteClicking = Blank("startClicking");
		start.spritesChosen = Enumerable.Range(0, 8).Select(i => Blank("startChosen" + i)).ToArray();

		GameObject[] languageButtons = new GameObject[2];
		for(int i = 0; i < 2; i++){
			// x = 2i - 1 puts English at -1 and Portugues at 1. i is cast straight to
			// LanguageChoice, so its first value should mean English, as tips[0] and mockups do.
			LanguageButtonScr lb = Button<BoxCollider2D>(i == 0 ? "English" : "Portugues", 2 * i - 1, -4.5f).gameObject.AddComponent<LanguageButtonScr>();
			lb.myLang = (GameManagerScr.LanguageChoice)i;
			lb.spriteOff = Blank("languageOff");
			lb.spriteOn = Blank("languageOn");
			lb.spriteClicking = Blank("languageClicking");
			lb.spriteChosen = Blank("languageChosen");
			lb.chosen = i == 0;
			languageButtons[i] = lb.gameObject;
		}

		Obj("DangerHud", 0, 0).AddComponent<SpriteRenderer>().gameObject.AddComponent<DangerHudScr>().speed = 2;
		Obj("SourceHud", 2, -2).AddComponent<SpriteRenderer>().gameObject.AddComponent<SourceNotificationHUDScr>().speed = 2;

		LinksPortfolioScr portfolio = Button<BoxCollider2D>("Portfolio", 4, -4.5f).gameObject.AddComponent<LinksPortfolioScr>();
		portfolio.sr = portfolio.GetComponent<SpriteRenderer>();
		portfolio.portfolioLink = "https://example.com/portfolio";
		portfolio.colorOn = Color.white;
		portfolio.colorOff = new Color(0.8f, 0.8f, 0.8f);

		SpriteRenderer icon = Button<CircleCollider2D>("Notification", 4, 4);
		NotificationIconScr iconScr = icon.gameObject.AddComponent<NotificationIconScr>();
		iconScr.timerDelayOut = 2;
		iconScr.timerDelayIn = 1;
		EsmaecerScr iconFade = icon.gameObject.AddComponent<EsmaecerScr>();
		iconFade.hasCollider = true;
		iconFade.speedEsmaecer = 2;
		iconFade.myAlpha = 1;

		SpriteRenderer balloon = Obj("Balloon", 2, 2).AddComponent<SpriteRenderer>();
		balloon.color = new Color(1, 1, 1, 0);
		balloon.gameObject.AddComponent<EsmaecerScr>().speedEsmaecer = 2;
		GameObject[][] tips = new GameObject[2][];
		for(int lang = 0; lang < 2; lang++){
			tips[lang] = new GameObject[dicas[lang].Length];
			for(int i = 0; i < tips[lang].Length; i++){
				TextMesh tip = Text("Tip", dicas[lang][i], 2, 2);
				// Each tip starts transparent and, below, inactive, so it is neither shown nor
				// clickable until switched on.
				tip.color = new Color(1, 1, 1, 0);
				NotificationCtrlScr nc = tip.gameObject.AddComponent<NotificationCtrlScr>();
				nc.parentObj = balloon.gameObject;
				nc.hasCollider = true;
				nc.b2d = tip.gameObject.AddComponent<BoxCollider2D>();
				nc.speedEsmaecer = 2;
				// Taken after the alpha-0 color above, so myColor records the transparent start.
				nc.myColor = tip.color;
				nc.isSourceNotification = i == 0;
				tip.gameObject.SetActive(false);
				tips[lang][i] = tip.gameObject;
			}
		}

		TextMesh[] highscoreNames = new TextMesh[5], highscoreScores = new TextMesh[5];
		for(int i = 0; i < 5; i++){
			// Rows sit 0.5 apart, from y = 3 down to y = 1. WebManagerScr writes five rows because
			// its highscores array has five entries.
			highscoreNames[i] = Text("Name" + (i + 1), "", -6, 3 - i * 0.5f);
			highscoreScores[i] = Text("Score" + (i + 1), "0", -4.5f, 3 - i * 0.5f);
			ScoreBrilhaScr brilha = highscoreScores[i].gameObject.AddComponent<ScoreBrilhaScr>();
			brilha.tmName = highscoreNames[i];
			brilha.colorNormal = Color.white;
			brilha.colorDestaque = new Color(1, 0.85f, 0);
		}

		GameObject[] musicas = new GameObject[2];
		for(int i = 0; i < 2; i++){
			musicas[i] = Obj("Music" + (i + 1), 0, 0);
			Sound(musicas[i], new AudioClip { name = "music" + i, length = 60 }, true);
			// Only Music1 starts active, so only its playOnAwake source plays when the scene
			// loads; Music2 plays only once activated.
			musicas[i].SetActive(i == 0);
		}

		GameObject pointLoss = PointLossPrefab();

		GameObject manager = Obj("GameManager", 0, 0);
		ReferencesHolderScr refs = manager.AddComponent<ReferencesHolderScr>();
		refs.followersCount = followers;
		refs.particleRightAnswerDestination = refs.particleWrongAnswerDestination = refs.pointLossJuiceDestination = followers.transform;
		refs.maxPointsGameOverObj = maxPoints.gameObject;
		refs.startGameButtonObj = start.gameObject;
		refs.playerNameMsgObj = nameMsg.gameObject;

		SoundPlayerScr sounds = manager.AddComponent<SoundPlayerScr>();
		sounds.followerUpClip = som;
		sounds.clickAS = Sound(manager, som, false);
		sounds.newsSpawn = Sound(manager, som, false);
		sounds.criaNoticiaAS = Sound(manager, som, false);
		sounds.erroAS = Sound(manager, som, false);
		sounds.menuOkAS = Sound(manager, som, false);

		manager.AddComponent<MusicPlayerScr>().myAs = musicas;

		GameManagerScr gm = manager.AddComponent<GameManagerScr>();
		gm.languageButtons = languageButtons;
		gm.pointLossJuicePrefab = pointLoss;
		manager.AddComponent<InitializerScr>();

		WebManagerScr web = manager.AddComponent<WebManagerScr>();
		web.serverURL = serverURL;
		web.highscoreNames = highscoreNames;
		web.highscoreScores = highscoreScores;

		RandomDataHolderScr random = manager.AddComponent<RandomDataHolderScr>();
		random.faces = new[]{ Blank("faceAna"), Blank("faceBruno"), Blank("faceCarla") };
		random.names = new[]{ "Ana", "Bruno", "Carla" };

		NewsRepositoryScr repository = manager.AddComponent<NewsRepositoryScr>();
		// A mockup's id is its index in noticias, in both languages. InitializerScr sizes its vote
		// table from the largest id, so these four give rows 0 to 3; images and links below sit at
		// the same index.
		repository.mockups = noticias.Select((n, id) => MockupPrefab(id, n.real, n.title)).ToArray();
		repository.mockupsBR = noticias.Select((n, id) => MockupPrefab(id, n.real, n.titulo)).ToArray();
		repository.newsImages = noticias.Select((n, id) => Blank("news" + id)).ToArray();
		repository.newsLinks = noticias.Select(n => n.link).ToArray();

		PublicationCreatorScr creator = manager.AddComponent<PublicationCreatorScr>();
		creator.publicationPrefab = PublicationPrefab(pointLoss);
		creator.spawnPos = new Vector3(0, 2, 0);

		NotificationManagerScr notifications = manager.AddComponent<NotificationManagerScr>();
		notifications.notObjects = tips[0];
		notifications.notObjectsBR = tips[1];
		notifications.notificationIcon = icon.gameObject;

		// Wakes only objects that are active and still in the scene. Templates were taken out by
		// Prefab, and inactive ones such as the tips wake when first activated.
		SceneManager.LoadScene();
	}

	static GameObject PublicationPrefab(GameObject pointLoss){
		// Template for every publication; copies made from it redirect fields such as pr.title to
		// their own children, so this wiring carries over.
		GameObject pub = Obj("Publication", 0, 0);
		// The tag lets live copies be found with FindGameObjectsWithTag. The template itself
		// leaves the scene list at the end, so it is never found.
		pub.tag = "Publication";
		Transform t = pub.transform;
		PublicationReferencesScr pr = pub.AddComponent<PublicationReferencesScr>();
		pr.spriteFace = Obj("Face", -2, 0.5f, t).AddComponent<SpriteRenderer>().gameObject;
		pr.nameShared = Text("Sharer", "", -1, 0.5f, t).gameObject;
		pr.title = Text("Title", "", 0, 0, t).gameObject;
		pr.newsImage = Obj("Image", 2, 0, t).AddComponent<SpriteRenderer>().gameObject;
		pr.certo = Mark("Right", "\u2714", t);
		pr.errado = Mark("Wrong", "\u2716", t);
		SourceLinkScr source = Button<BoxCollider2D>("Source", 2, -0.5f, t).gameObject.AddComponent<SourceLinkScr>();
		source.sr = source.GetComponent<SpriteRenderer>();
		source.colorOn = Color.white;
		source.colorOff = new Color(0.8f, 0.8f, 0.8f);
		pr.sourceLink = source.gameObject;

		PublicationCtrlScr pc = pub.AddComponent<PublicationCtrlScr>();
		pc.startingScale = new Vector3(1, 0, 1);
		pc.finalScale = Vector3.one;
		pc.percentVObj = Text("PercentTrue", "", -1.5f, -0.5f, t).gameObject;
		pc.percentXObj = Text("PercentFake", "", 0.5f, -0.5f, t).gameObject;
		// The True and Fake buttons double as the anchors that right-answer particles spawn from.
		pc.particleRightAnswerSpawnAnchorV = TrueFakeButton("True", true, -1, pub);
		pc.particleRightAnswerSpawnAnchorX = TrueFakeButton("Fake", false, 1, pub);
		pc.particleRightAnswerPrefabV = ParticlePrefab("ParticleV");
		pc.particleRightAnswerPrefabX = ParticlePrefab("ParticleX");
		pc.particleRightAnswerPrefabHAHA = ParticlePrefab("ParticleHAHA");
		GameObject wrong = Obj("ParticleWrong", 0, 0);
		wrong.AddComponent<SpriteRenderer>();
		wrong.AddComponent<ParticleWrongAnswerScr>().colorMesh = wrong;
		// Its own template; colorMesh points at its own object, which each copy redirects to
		// itself.
		pc.particleWrongAnswerPrefab = SceneManager.Prefab(wrong);
		pc.pointLossJuicePrefab = pointLoss;
		return SceneManager.Prefab(pub);
	}

	static GameObject TrueFakeButton(string name, bool trueNews, float x, GameObject pub){
		// publicationController holds the template, which each copy of the publication redirects
		// to itself.
		ButtonTrueFakeScr bt = Button<BoxCollider2D>(name, x, -1, pub.transform).gameObject.AddComponent<ButtonTrueFakeScr>();
		bt.trueNews = trueNews;
		bt.publicationController = pub;
		bt.spriteOff = Blank(name + "Off");
		bt.spriteOn = Blank(name + "On");
		bt.spriteClicking = Blank(name + "Clicking");
		bt.spriteChosen = Blank(name + "Chosen");
		return bt.gameObject;
	}

	// The tick and the cross: fade in when shown.
	static GameObject Mark(string name, string mark, Transform parent){
		TextMesh tm = Text(name, mark, 2.5f, 0.5f, parent);
		tm.color = new Color(1, 1, 1, 0);
		EsmaecerScr fade = tm.gameObject.AddComponent<EsmaecerScr>();
		fade.isText = true;
		fade.speedEsmaecer = 4;
		// Inactive in the template, so each copy's mark stays hidden until switched on.
		tm.gameObject.SetActive(false);
		return tm.gameObject;
	}

	static GameObject ParticlePrefab(string name){
		GameObject go = Obj(name, 0, 0);
		go.AddComponent<SpriteRenderer>();
		ParticleRightAnswerScr p = go.AddComponent<ParticleRightAnswerScr>();
		p.rightAnswerParticle = p.exploSpeedRandom = p.exploAcelRandom = p.collectionAcelRandom = true;
		p.exploSpeedMin = 4;
		p.exploSpeedMax = 8;
		p.exploAcelMin = -40;
		p.exploAcelMax = -20;
		p.exploAngleMax = 360;
		p.collectionAcelMin = 20;
		p.collectionAcelMax = 40;
		return SceneManager.Prefab(go);
	}

	static GameObject PointLossPrefab(){
		ErrorPointsJuiceScr juice = Text("PointLoss", "", 0, 0).gameObject.AddComponent<ErrorPointsJuiceScr>();
		juice.speedVanish = 0.5f;
		juice.speedDown = new Vector3(0, -0.5f, 0);
		return SceneManager.Prefab(juice.gameObject);
	}

	static GameObject MockupPrefab(int id, bool real, string title){
		GameObject go = Obj("Mockup", 0, 0);
		PublicationMockupScr mockup = go.AddComponent<PublicationMockupScr>();
		mockup.READY = true;
		mockup.id = id;
		mockup.real = real;
		// A mockup carries only its id, truth and title text; the image and link live in the
		// repository arrays at the same index.
		go.AddComponent<PublicationReferencesScr>().title = Text("Title", title, 0, 0, go.transform).gameObject;
		return SceneManager.Prefab(go);
	}

	static GameObject Obj(string name, float x, float y, Transform parent = null){
		GameObject go = new GameObject(name);
		// Parent is set before position, so x and y are world coordinates and the stored offset is
		// relative to the parent. A child at (2, 0) of a parent at (1, 1) gets localPosition (1,
		// -1).
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static TextMesh Text(string name, string text, float x, float y, Transform parent = null){
		TextMesh tm = Obj(name, x, y, parent).AddComponent<TextMesh>();
		tm.text = text;
		return tm;
	}

	// A sprite that can be clicked.
	static SpriteRenderer Button<TCollider>(string name, float x, float y, Transform parent = null) where TCollider : Collider2D, new() {
		GameObject go = Obj(name, x, y, parent);
		go.AddComponent<TCollider>();
		return go.AddComponent<SpriteRenderer>();
	}

	static Sprite Blank(string name){
		return new Sprite { name = name };
	}

	static AudioSource Sound(GameObject go, AudioClip clip, bool playOnAwake){
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.playOnAwake = playOnAwake;
		return source;
	}
}
