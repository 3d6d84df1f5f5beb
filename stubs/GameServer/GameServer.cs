// Stand-in for the game's web server, not its code: plain-text answers over HTTP on the loopback URL it is
// given, the news votes, player ids and highscores kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public class GameServer {
	readonly HttpListener listener = new HttpListener();
	readonly SortedDictionary<int, int[]> votes = new SortedDictionary<int, int[]>();
	readonly Dictionary<int, (string name, int score)> players = new Dictionary<int, (string, int)>();
	int lastPlayer;

	public GameServer(string url){
		listener.Prefixes.Add(url);
	}

	public static void Main(string[] args){
		new GameServer(args[0]).Start();
		Console.WriteLine("Serving " + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	public void Start(){
		listener.Start();
		new Thread(() => {
			while(listener.IsListening){
				HttpListenerContext context = listener.GetContext();
				byte[] answer;
				try {
					answer = Encoding.UTF8.GetBytes(Answer(context.Request));
				}catch(Exception e){
					context.Response.StatusCode = 400;
					answer = Encoding.UTF8.GetBytes(e.Message);
				}
				context.Response.ContentType = "text/plain; charset=utf-8";
				context.Response.OutputStream.Write(answer);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
	}

	string Answer(HttpListenerRequest request){
		var query = request.QueryString;
		switch(request.Url.Segments.Last()){
			case "news":
				return string.Concat(votes.Select(v => v.Key + ";" + v.Value[0] + ";" + v.Value[1] + "\n"));
			case "click":
				int news = int.Parse(query["id"]);
				if(!votes.ContainsKey(news)){
					votes[news] = new int[2];
				}
				votes[news][bool.Parse(query["choice"]) ? 0 : 1]++;
				return "";
			case "player":
				return (++lastPlayer).ToString();
			case "highscore":
				int id = int.Parse(query["id"]), score = int.Parse(query["score"]);
				players[id] = (query["name"], players.TryGetValue(id, out var best) && best.score > score ? best.score : score);
				return "";
			case "highscores":
				return string.Concat(players.Values.OrderByDescending(p => p.score).Take(5).Select(p => p.name + ";" + p.score + "\n"));
			default:
				throw new ArgumentException("unknown request " + request.Url.AbsolutePath);
		}
	}
}
