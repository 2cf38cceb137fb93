// The example host: loads the menu and plays on typed lines, a key name (escape, a, b), a button handler's name, or
// "wait N" seconds, printing one short screen after each line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main()
	{
		Scenes.Start();
		Run(1);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Line(line);
			Console.WriteLine(Show());
		}
	}

	public static void Line(string line)
	{
		string[] words = line.Trim().Split(' ');
		if (words[0] == "wait")
		{
			Run((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 32));
			return;
		}
		if (Enum.TryParse(words[0], true, out KeyCode key))
			Engine.Press(key);
		else
			foreach (GameObject g in Engine.scene.ToArray())
				if (g.activeInHierarchy)
					g.SendMessage(words[0]);
		Run(2);
	}

	// Frames of 1/32 s, which add up exactly.
	public static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame(1f / 32);
	}

	static string Show()
	{
		AdsManager ads = AdsManager.SharedObject();
		string shown = "";
		foreach (string name in new[] { "PanelMainMenu", "QuitConfirmation", "Player", "PauseButton", "GamePauseObj", "GameOverObj" })
			if (GameObject.Find(name))
				shown += " " + name;
		return "level " + Application.loadedLevel + " | time " + Time.timeScale + " | sound " + (AudioListener.pause ? "off" : "on")
			+ " | banner " + (ads.bannerShown ? "on" : "off") + ", interstitial " + (ads.interstitialShown ? "on" : "off")
			+ " | shown:" + shown + " | " + string.Join(", ", Engine.draws);
	}
}
