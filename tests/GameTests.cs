// Each test builds the example's main scene and plays it through the engine stand-in's loop, against the server
// stand-in on a free loopback port of this process.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so each test gets its own server on a fresh port and
/// a newly loaded scene; the tests run one at a time because SceneManager's scene is static and
/// shared.
/// </summary>
public class GameTests {
	static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false });
	readonly string url;

	public GameTests(){
		// Port 0 lets the system pick a free port; the listener is stopped at once so the server
		// can bind that same port.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		new GameServer(url).Start();
		MainSceneScr.Load(url);
	}

	string Get(string request){
		// Blocks until the server, which answers on its own background thread, replies.
		return http.GetStringAsync(url + request).Result;
	}

	static GameManagerScr Game { get { return GameManagerScr.Instance; } }
	/// <summary>
	/// The last object tagged Publication is taken as the one now on show.
	/// </summary>
	static PublicationCtrlScr Newest { get { return GameObject.FindGameObjectsWithTag("Publication").Last().GetComponent<PublicationCtrlScr>(); } }
	static string Screen { get { return MainSceneScr.Show(); } }

	static void StartGame(){
		SceneManager.Click("Start");
		SceneManager.Wait(0.2f);
	}

	static void Answer(bool right){
		// Clicks whichever button matches the wanted outcome: wanting a right answer on a real
		// item clicks True, on a fake item Fake; wanting a wrong answer swaps them.
		SceneManager.Click(Newest.REAL == right ? "True" : "Fake");
	}

	static T Find<T>(string name) where T : Component {
		// FindLast picks the newest object of that name, whether or not it is active.
		return SceneManager.objects.FindLast(g => g.name == name).GetComponent<T>();
	}

	// Every news judged once true and once fake: each answer is worth 6.
	void EvenVotes(){
		// Ids 0 to 3 each get 1 true and 1 false, so 50% each way, and 50 / 10 + 1 = 6 by the
		// formula the start test checks.
		for(int id = 0; id < 4; id++){
			Get("click?id=" + id + "&choice=true");
			Get("click?id=" + id + "&choice=false");
		}
	}

	[Fact]
	public void LanguageChoosesButtonMessageAndNextGamesNews(){
		SceneManager.Click("Portugues");
		Assert.Equal("languageChosen", Find<SpriteRenderer>("Portugues").sprite.name);
		Assert.NotEqual("languageChosen", Find<SpriteRenderer>("English").sprite.name);
		StartGame();
		SceneManager.Click("PlayerName");
		Assert.Contains("PlayerNameMsg: Digite seu nome e pressione Enter", Screen);
		Assert.Contains(Newest.GetComponent<PublicationReferencesScr>().title.GetComponent<TextMesh>().text,
			NewsRepositoryScr.instance.mockupsBR.Select(m => m.GetComponent<PublicationReferencesScr>().title.GetComponent<TextMesh>().text));
	}

	[Fact]
	public void StartReadsVotesAndHighscoresAndShowsThePublicationWithItsPercentages(){
		// votes true, fake for ids 0..3
		int[][] votes = { new[]{ 3, 1 }, new[]{ 1, 3 }, new[]{ 1, 1 }, new[]{ 2, 1 } };
		for(int id = 0; id < 4; id++){
			// The true votes are sent first: for id 3, v = 0 and 1 send true and v = 2 sends
			// false, giving 2;1.
			for(int v = 0; v < votes[id][0] + votes[id][1]; v++){
				Get("click?id=" + id + "&choice=" + (v < votes[id][0]));
			}
		}
		Get("highscore?id=7&name=Zed&score=50");
		StartGame();

		Assert.True(Game.gameRunning);
		// The server counts ids up from 0, so the first player asked for gets 1.
		Assert.Equal(1, Game.playerID);
		Assert.Contains("Name1: Zed\nScore1: 50\n", Screen);
		Assert.Contains("Followers: 10\n", Screen);
		Assert.DoesNotContain("Start", Screen);
		Assert.False(ReferencesHolderScr.instance.maxPointsGameOverObj.activeSelf);

		PublicationCtrlScr pc = Newest;
		PublicationReferencesScr pr = pc.GetComponent<PublicationReferencesScr>();
		// 2 of 3 true votes gives 66, not 67, so the percentage is expected to be truncated.
		int[] percentTrue = { 75, 25, 50, 66 };
		Assert.Equal(percentTrue[pc.id] + "%", pc.percentVObj.GetComponent<TextMesh>().text);
		Assert.Equal(100 - percentTrue[pc.id] + "%", pc.percentXObj.GetComponent<TextMesh>().text);
		// A side's value grows as its share shrinks: for id 0, true at 75% gives valueV = 25 / 10
		// + 1 = 3, while fake at 25% gives valueX = 75 / 10 + 1 = 8.
		Assert.Equal((100 - percentTrue[pc.id]) / 10 + 1, pc.valueV);
		Assert.Equal(percentTrue[pc.id] / 10 + 1, pc.valueX);
		Assert.Equal(NewsRepositoryScr.instance.mockups[pc.id].GetComponent<PublicationMockupScr>().real, pc.REAL);
		Assert.Equal(NewsRepositoryScr.instance.mockups[pc.id].GetComponent<PublicationReferencesScr>().title.GetComponent<TextMesh>().text, pr.title.GetComponent<TextMesh>().text);
		// The sharer's name is the one at the same index in names as the shown face in faces.
		int face = Array.IndexOf(RandomDataHolderScr.instance.faces, pr.spriteFace.GetComponent<SpriteRenderer>().sprite);
		Assert.Contains("Sharer: " + RandomDataHolderScr.instance.names[face] + " shared:", Screen);
	}

	[Fact]
	public void RightAnswerReportsTheVoteAndEachLandingParticleAddsAFollower(){
		StartGame();
		SceneManager.Wait(1.5f);
		PublicationCtrlScr first = Newest;
		// A right answer earns the value of the side that is correct.
		int value = first.REAL ? first.valueV : first.valueX;
		Answer(true);
		// The server lists id;true;fake, so exactly one vote on the correct side is expected.
		Assert.Equal(first.id + ";" + (first.REAL ? "1;0" : "0;1") + "\n", Get("news"));
		Assert.True(first.GetComponent<PublicationReferencesScr>().certo.activeSelf);
		Assert.NotSame(first, Newest);
		// The count does not change when the answer is given; the followers arrive as particles
		// and are only counted once they land, within the three seconds waited below.
		Assert.Equal(10, Game.followersCount);
		SceneManager.Wait(3);
		Assert.Equal(10 + value, Game.followersCount);
		// The next publication is placed 1.8 units above the one just answered, checked to 3
		// decimals.
		Assert.Equal(1.8f, Newest.transform.position.y - first.transform.position.y, 3);
		Assert.Contains("Right: \u2714", Screen);
	}

	[Fact]
	public void WrongAnswerCostsAThirdOfTheRoundsBestPlusOne_AndZeroEndsTheGame(){
		EvenVotes();
		StartGame();
		Answer(true);
		SceneManager.Wait(3);
		// 10 starting followers + 6 for one right answer = 16, the best of the round.
		Assert.Equal(16, Game.followersCountMax);

		Answer(false);
		// The loss is 16 / 3 + 1 = 5 + 1 = 6, taken from the round's best, not from the current
		// count.
		Assert.Equal(16 - 6, Game.followersCount);
		Assert.True(ScreenshakeScr.Instance.power > 0);
		Assert.Contains("PointLoss: -6", Screen);
		SceneManager.Wait(1);
		Assert.Contains("Wrong: \u2716", Screen);
		Answer(false);
		Assert.True(Game.gameRunning);
		int publications = GameObject.FindGameObjectsWithTag("Publication").Length;
		Answer(false);
		// Each wrong answer costs 6: 10 → 4 → -2, and dropping below zero ends the round.
		Assert.Equal(-2, Game.followersCount);
		Assert.False(Game.gameRunning);
		Assert.Contains("MaxPoints: 16", Screen);
		// The answer that ends the round adds no new publication.
		Assert.Equal(publications, GameObject.FindGameObjectsWithTag("Publication").Length);
	}

	[Fact]
	public void AFollowerDrainsEvery5sWithoutAnswer_AndTheDangerHudBlinksAtAThirdPlusOne(){
		StartGame();
		// After 4.7 s the count is still 10; by 4.9 s one follower has drained.
		SceneManager.Wait(4.7f);
		Assert.Equal(10, Game.followersCount);
		SceneManager.Wait(0.2f);
		Assert.Equal(9, Game.followersCount);
		Assert.Contains("PointLoss: -1", Screen);
		DangerHudScr danger = Find<DangerHudScr>("DangerHud");
		// Four more drains in 20 s: 9 → 5, still above the danger mark 10 / 3 + 1 = 4.
		SceneManager.Wait(20);
		Assert.Equal(5, Game.followersCount);
		Assert.Equal(DangerHudScr.Estados.safe, danger.estado);
		SceneManager.Wait(5);
		Assert.Equal(4, Game.followersCount);
		// At 4 the count has reached the mark, so the HUD switches to danger.
		Assert.Equal(DangerHudScr.Estados.danger, danger.estado);
		SceneManager.Wait(0.2f);
		Assert.True(danger.sr.color.a > 0);
	}

	[Fact]
	public void GameOverAtZeroBringsStartBack_AndANewStartPlaysAFreshRound(){
		StartGame();
		// One follower drains every 5 s, so 10 followers are gone after 50 s.
		SceneManager.Wait(50);
		Assert.False(Game.gameRunning);
		Assert.Contains("MaxPoints: 10", Screen);
		Assert.False(Newest.activeNews);
		// The text after "clickable:" in the screen dump lists what can be clicked; Start must be
		// back in it.
		Assert.Contains("Start", Screen.Split("clickable:")[1]);
		Assert.Equal("startOff", Find<SpriteRenderer>("Start").sprite.name);

		StartGame();
		Assert.True(Game.gameRunning);
		Assert.Equal(10, Game.followersCount);
		Assert.True(Newest.activeNews);
		Assert.DoesNotContain("MaxPoints", Screen);
		// A reply of 2 means only one id was requested before, so the second round kept the first
		// player's id.
		Assert.Equal("2", Get("player"));
	}

	[Fact]
	public void NameIsEditedWhileARoundRuns_LettersOnlyAtMost8(){
		SceneManager.Click("PlayerName");
		// Before a round starts, clicking the name field opens no editing.
		Assert.DoesNotContain("PlayerNameMsg", Screen);
		StartGame();
		SceneManager.Click("PlayerName");
		Assert.Equal("", KeyboardManagerScr.instance.playerName);
		Assert.Contains("PlayerNameMsg: Type your name and press Enter", Screen);
		// Only letters are kept: the space, digit, ';' and '{' are dropped, leaving "Joez".
		SceneManager.Type("Jo 3;e{z");
		Assert.Equal("Joez", KeyboardManagerScr.instance.playerName);
		SceneManager.Key(KeyCode.Backspace);
		// Backspace leaves "Joe"; with the cap of 8, only "abcde" of the new letters fit.
		SceneManager.Type("abcdefgh");
		Assert.Equal("Joeabcde", KeyboardManagerScr.instance.playerName);
		// Return ends editing, so the later "x" is ignored.
		SceneManager.Key(KeyCode.Return);
		SceneManager.Type("x");
		Assert.Equal("Joeabcde", KeyboardManagerScr.instance.playerName);
		Assert.DoesNotContain("PlayerNameMsg", Screen);
		SceneManager.Wait(0.7f);
		Assert.Contains("PlayerName: Joeabcde\n", Screen);
	}

	[Fact]
	public void AScoreBeatingThePlayersBestAndTheFifthIsSentAndTheTableReadBack(){
		int[] scores = { 40, 30, 20, 18, 16 };
		for(int i = 0; i < 5; i++){
			Get("highscore?id=" + (100 + i) + "&name=P" + i + "&score=" + scores[i]);
		}
		EvenVotes();
		StartGame();
		SceneManager.Click("PlayerName");
		SceneManager.Type("Ana");
		SceneManager.Key(KeyCode.Return);

		Answer(true);
		SceneManager.Wait(2);
		// 10 + 6 = 16 only ties the fifth score of 16, so nothing is sent yet.
		Assert.Equal(16, Game.followersCountMaxEver);
		Assert.DoesNotContain("Ana", Get("highscores"));

		Answer(true);
		// The second answer gives 22, which is sent at once and ranks third; the server keeps only
		// the top five, so P4's 16 drops out.
		Assert.Equal("P0;40\nP1;30\nAna;22\nP2;20\nP3;18\n", Get("highscores"));
		SceneManager.Wait(2);
		Assert.Contains("Name3: Ana\nScore3: 22\n", Screen);
		// Ana's row, the third, is drawn in the highlight colour while the other rows keep the
		// normal one.
		Assert.Equal(Find<ScoreBrilhaScr>("Score3").colorDestaque, Find<TextMesh>("Name3").color);
		Assert.Equal(Find<ScoreBrilhaScr>("Score2").colorNormal, Find<TextMesh>("Score2").color);
	}

	[Fact]
	public void EveryThirdRightAnswerShowsTheNextTipOfTheLanguage_TheIconShowsAnother(){
		SceneManager.Click("Portugues");
		StartGame();
		Answer(true);
		Answer(true);
		SceneManager.Wait(1);
		Assert.DoesNotContain("Tip", Screen);
		Answer(true);
		SceneManager.Wait(1);
		// The third right answer triggers the first Portuguese tip.
		Assert.Contains("Tip: Dica: clique em Source", Screen);
		Assert.Equal(SourceNotificationHUDScr.Estados.active, Find<SourceNotificationHUDScr>("SourceHud").estado);
		Answer(true);
		Assert.Equal(0, NotificationManagerScr.instance.countAcerto);

		SceneManager.Click("Notification");
		SceneManager.Wait(1);
		Assert.Contains("Tip: Dica: um titulo", Screen);
		// Once clicked, Notification is no longer clickable and the next tip is shown.
		Assert.DoesNotContain("Notification", Screen.Split("clickable:")[1]);
		SceneManager.Wait(5);
		Assert.DoesNotContain("Tip", Screen);
		Assert.False(NotificationManagerScr.instance.hasNotificationPending);
		Assert.Equal(SourceNotificationHUDScr.Estados.inactive, Find<SourceNotificationHUDScr>("SourceHud").estado);
	}

	[Fact]
	public void ATipFadesOutWhenClicked(){
		StartGame();
		Answer(true);
		Answer(true);
		Answer(true);
		SceneManager.Wait(1);
		// Clicking the tip hides it within a second and clears the pending flag.
		SceneManager.Click("Tip");
		SceneManager.Wait(1);
		Assert.DoesNotContain("Tip", Screen);
		Assert.False(NotificationManagerScr.instance.hasNotificationPending);
	}

	[Fact]
	public void SourceOpensTheNewsLink_PortfolioThePortfolio(){
		StartGame();
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		// OpenURL calls are read back from console output, so Console.Out is swapped here and put
		// back in finally, even when a click throws.
		Console.SetOut(printed);
		try {
			SceneManager.Click("Source");
			SceneManager.Click("Portfolio");
		}finally{
			Console.SetOut(console);
		}
		Assert.Equal("OpenURL " + NewsRepositoryScr.instance.newsLinks[Newest.id] + "\nOpenURL https://example.com/portfolio\n", printed.ToString());
	}

	[Fact]
	public void TheTracksPlayOneAfterAnother(){
		AudioSource[] tracks = MusicPlayerScr.Instance.myAs.Select(m => m.GetComponent<AudioSource>()).ToArray();
		Assert.True(tracks[0].isPlaying);
		// The first track is expected to end within 60.1 s and hand over to the second, which in
		// turn hands back to the first.
		SceneManager.Wait(60.1f);
		Assert.False(tracks[0].isPlaying);
		Assert.True(tracks[1].isPlaying);
		SceneManager.Wait(60.1f);
		Assert.True(tracks[0].isPlaying);
	}

	[Fact]
	public void WindowIs800x600_CursorChangesWhileHeld_EscapeQuits(){
		Assert.Equal((800, 600), (UnityEngine.Screen.width, UnityEngine.Screen.height));
		// The cursor follows mouseHeld on the next frame.
		SceneManager.mouseHeld = true;
		SceneManager.Frame();
		Assert.Equal("cursorOn", Cursor.texture.name);
		SceneManager.mouseHeld = false;
		SceneManager.Frame();
		Assert.Equal("cursorOff", Cursor.texture.name);
		// Escape sets the quit flag that ends the host's loop.
		SceneManager.Key(KeyCode.Escape);
		Assert.True(SceneManager.quit);
	}
}
