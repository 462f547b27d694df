// Stand-in for the Facebook Unity SDK's FB: signs in locally as the user named by FB_LOCAL_USER, answers the Graph calls the game makes and logs (Debug.Log) each request and post it sends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Facebook;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST }
}

public delegate void FacebookDelegate(FBResult result);
public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isUnityShown);

public class FBResult
{
	public string Text { get; private set; }
	public string Error { get; private set; }

	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}
}

public static class FB
{
	class Score { public string id { get; set; } public string name { get; set; } public long score { get; set; } }

	static string s_name;
	public static readonly List<Dictionary<string, string>> Posted = new List<Dictionary<string, string>>();

	public static string AppId { get { return "local"; } }
	public static bool IsLoggedIn { get { return s_name != null; } }
	public static string UserId { get { return s_name == null ? "" : BitConverter.ToUInt64(MD5.HashData(Encoding.UTF8.GetBytes(s_name)), 0).ToString(); } }
	public static string AccessToken { get { return s_name == null ? "" : "local-" + UserId; } }

	/// <summary>
	/// Calls onInitComplete at once and ignores onHideUnity; the real SDK first initializes against
	/// a configured Facebook app.
	/// </summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		if (onInitComplete != null) onInitComplete();
	}

	/// <summary>
	/// Always succeeds, with no dialog, and ignores scope. Unlike a real account id, UserId is
	/// hashed from the name, so one name always gives the same id.
	/// </summary>
	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		s_name = Environment.GetEnvironmentVariable("FB_LOCAL_USER") ?? "Local Player";
		Answer(callback, JsonSerializer.Serialize(new { is_logged_in = true, user_id = UserId, access_token = AccessToken }));
	}

	public static void Logout()
	{
		s_name = null;
	}

	/// <summary>
	/// Answers only four requests (GET me, POST me/scores, GET local/scores, POST me/feed), keeping
	/// scores in a local JSON file; anything else fails, whereas the real FB.API sends any query to
	/// the Graph API.
	/// </summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		if (!IsLoggedIn) { Fail(callback, "Not logged in"); return; }
		string[] parts = query.Trim('/').Split('?');
		string path = parts[0].TrimEnd('/'), fields = parts.Length > 1 ? parts[1].Replace("fields=", "") : "name";
		if (method == HttpMethod.GET && path == "me")
		{
			Dictionary<string, string> me = new Dictionary<string, string> { { "id", UserId }, { "name", s_name }, { "gender", Environment.GetEnvironmentVariable("FB_LOCAL_GENDER") ?? "" } };
			Answer(callback, JsonSerializer.Serialize(me.Where(p => p.Key == "id" || fields.Split(',').Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value)));
		}
		else if (method == HttpMethod.POST && path == "me/scores")
		{
			List<Score> scores = LoadScores();
			scores.RemoveAll(s => s.id == UserId);
			scores.Add(new Score { id = UserId, name = s_name, score = long.Parse(formData["score"]) });
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(ScoresPath, JsonSerializer.Serialize(scores));
			Answer(callback, "true");
		}
		else if (method == HttpMethod.GET && path == AppId + "/scores")
			Answer(callback, JsonSerializer.Serialize(new { data = LoadScores().OrderByDescending(s => s.score).Select(s => new { user = new { s.id, s.name }, s.score }) }));
		else if (method == HttpMethod.POST && path == "me/feed")
			Answer(callback, JsonSerializer.Serialize(new { id = UserId + "_" + Post("feed", formData) }));
		else
			Fail(callback, "Unsupported request: " + method + " " + query);
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
	{
		if (!IsLoggedIn) { Fail(callback, "Not logged in"); return; }
		Answer(callback, JsonSerializer.Serialize(new { post_id = UserId + "_" + Post("feed", new Dictionary<string, string> { { "to", toId }, { "link", link }, { "name", linkName }, { "caption", linkCaption }, { "description", linkDescription }, { "picture", picture } }) }));
	}

	public static void AppRequest(string message, string[] to = null, string filters = "", string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		if (!IsLoggedIn) { Fail(callback, "Not logged in"); return; }
		Answer(callback, JsonSerializer.Serialize(new { request = Post("apprequests", new Dictionary<string, string> { { "message", message }, { "title", title }, { "data", data } }).ToString(), to = to ?? new string[0] }));
	}

	public static void GetDeepLink(FacebookDelegate callback)
	{
		Answer(callback, null);
	}

	public static void PublishInstall(FacebookDelegate callback = null)
	{
		Answer(callback, "true");
	}

	static int Post(string kind, Dictionary<string, string> fields)
	{
		Dictionary<string, string> post = new Dictionary<string, string>(fields ?? new Dictionary<string, string>());
		Debug.Log("Facebook sent " + kind + ": " + string.Join(", ", post.Select(f => f.Key + "=" + f.Value)));
		post["kind"] = kind;
		Posted.Add(post);
		return Posted.Count;
	}

	static string ScoresPath { get { return Path.Combine(Application.persistentDataPath, "facebook_scores.json"); } }

	static List<Score> LoadScores()
	{
		return File.Exists(ScoresPath) ? JsonSerializer.Deserialize<List<Score>>(File.ReadAllText(ScoresPath)) : new List<Score>();
	}

	static void Answer(FacebookDelegate callback, string text)
	{
		if (callback != null) callback(new FBResult(text));
	}

	static void Fail(FacebookDelegate callback, string error)
	{
		if (callback != null) callback(new FBResult(JsonSerializer.Serialize(new { error = new { message = error } }), error));
	}
}
