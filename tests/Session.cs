using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, with no stored PlayerPrefs, no audio manager
// kept from another test's start and a fixed seed once the menu is up (seed 1 rolls the default
// mode without paint), and reads what it printed.
public abstract class Session
{
	StringWriter output = new StringWriter();
	protected int seed = 1;

	protected Session ()
	{
		PlayerPrefs.DeleteAll();
		typeof(AudioManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Console.SetOut(output);
	}

	protected string Printed (Action action)
	{
		int from = output.GetStringBuilder().Length;
		action();
		return output.ToString().Substring(from);
	}

	protected string Type (params string[] lines)
	{
		return Printed(() => {
			foreach(string line in lines){
				Program.Type(line);
			}
		});
	}

	protected string Start (params string[] lines)
	{
		string menu = Printed(Program.Start);
		UnityEngine.Random.seed = seed;
		return menu + Type(lines);
	}

	protected static T Find<T> (string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static int Count (string text, string part)
	{
		return text.Split(part).Length - 1;
	}
}
