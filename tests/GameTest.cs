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
		Reset(typeof(GlobalVariables));
		Reset(typeof(FB));
		Reset(typeof(Social));
		SoundManager.sound = SoundManager.music = true;
		Console.SetOut(output);
	}

	// Every static field of the type back to its default
	static void Reset(Type type)
	{
		foreach(FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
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
