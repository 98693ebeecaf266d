using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The host: plays the engine's part. It loads the menu, then reads one command a line,
// "<object> <method>" to press a button or "wait <seconds>" to let time pass, and prints the scene after each.
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load("menu");
		Print();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
			Print();
		}
	}

	public static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length != 2)
			return;
		if (words[0] == "wait")
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (GameObject.Find(words[0]) is GameObject target)
			Engine.Step(() => target.SendMessage(words[1]));
		else
			Console.WriteLine("No active object named " + words[0]);
	}

	static void Print()
	{
		Console.WriteLine("time scale " + Time.timeScale + ", volume " + AudioListener.volume);
		foreach (var g in Engine.Active())
		{
			var text = g.GetComponent<Text>();
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.00}, {2:0.00}){3}",
				g.name, g.transform.position.x, g.transform.position.y, text ? " \"" + text.text + "\"" : ""));
		}
	}
}
