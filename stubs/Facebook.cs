// Stand-in for Facebook's Unity SDK (a sign-in service, not rebuilt). Nothing works before FB.Init;
// the login and request dialogs answer on a later frame, as the real ones do, and each post prints.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Text;
	public FBResult(string text) { Text = text; }
}

public static class FB
{
	public static string AppId { get { return "stand-in"; } }
	// A test sets it to make the logins cancel
	public static bool cancelLogin;
	static bool initialised, loggedIn;
	static int requests;

	public static bool IsLoggedIn { get { return loggedIn; } }

	public static void Init() { initialised = true; }

	static bool Initialised(string call)
	{
		if(!initialised)
			Console.WriteLine("Facebook: " + call + " before FB.Init, ignored");
		return initialised;
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		if(!Initialised("Login"))
			return;
		Console.WriteLine("Facebook: login dialog");
		Engine.Later(() =>
		{
			loggedIn = !cancelLogin;
			Console.WriteLine(loggedIn ? "Facebook: logged in" : "Facebook: login cancelled");
			callback(new FBResult(loggedIn ? "{\"access_token\":\"stand-in\"}" : "{\"cancelled\":true}"));
		});
	}

	public static void Logout()
	{
		if(Initialised("Logout"))
		{
			loggedIn = false;
			Console.WriteLine("Facebook: logged out");
		}
	}

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		if(!Initialised("AppRequest"))
			return;
		Console.WriteLine("Facebook: app request \"" + title + "\"");
		string request = "{\"request\":\"" + ++requests + "\"}";
		Engine.Later(() => callback(new FBResult(request)));
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture)
	{
		if(Initialised("Feed"))
			Console.WriteLine("Facebook: feed post: " + linkCaption + " " + link);
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// A JSON object comes back as a dictionary, anything else as it is read
		public static object Deserialize(string json)
		{
			JsonElement root = JsonDocument.Parse(json).RootElement;
			return root.ValueKind == JsonValueKind.Object ? root.Deserialize<Dictionary<string, object>>() : (object)root;
		}
	}
}
