using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a first launch of the game: no prefs saved, the statics as at start, logged out
public abstract class GameTest
{
	StringWriter output = new StringWriter();
	bool launched;

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		foreach(FieldInfo field in typeof(GlobalVariables).GetFields())
			field.SetValue(null, Activator.CreateInstance(field.FieldType));
		SoundManager.sound = SoundManager.music = true;
		FB.Init();
		FB.Logout();
		FB.cancelLogin = false;
		Console.SetOut(output);
	}

	// Runs the example's commands, the first time after it starts at the menu; gives what it printed
	protected string Do(params string[] commands)
	{
		if(!launched)
			Program.Launch();
		launched = true;
		foreach(string command in commands)
			Program.Run(command);
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}
}
