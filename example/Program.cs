// The host example: plays the engine player's part. It loads the main menu, then reads commands
// from standard input, one a line, and runs the engine between them:
//   wait SECONDS | click OBJECT METHOD [ARGUMENT] | key NAME | show
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		Engine.Reset(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt");
		Scenes.Register();
		Engine.LoadLevel("MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
			if (words.Length == 0) continue;
			float seconds;
			KeyCode key;
			if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out seconds)) {
				Engine.Run(seconds);
			} else if (words[0] == "click" && words.Length >= 3) {
				GameObject target = GameObject.Find(words[1]);
				if (target == null) {
					Console.WriteLine("No active object " + words[1]);
					continue;
				}
				target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
				Engine.Frame(0.02f);
			} else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key)) {
				Input.pressed.Add(key);
				Engine.Frame(0.02f);
			} else if (words[0] == "show") {
				foreach (GameObject root in Engine.Roots) Show(root.transform, "");
			} else {
				Console.WriteLine("Unknown command: " + line);
			}
		}
	}

	// The active objects as a person would see them: texts, sprites and fills, clickable buttons.
	static void Show (Transform t, string indent) {
		GameObject g = t.gameObject;
		if (!g.activeSelf) return;
		string line = indent + g.name;
		Text text = g.GetComponent<Text>();
		if (text != null) line += " \"" + text.text + "\"";
		Image image = g.GetComponent<Image>();
		if (image != null) line += " [" + (image.sprite == null ? "blank" : image.sprite.name) + ", fill " + image.fillAmount.ToString("0.00") + ", alpha " + image.color.a.ToString("0.0") + "]";
		Button button = g.GetComponent<Button>();
		if (button != null) line += button.interactable ? " (clickable)" : " (not clickable)";
		Console.WriteLine(line);
		foreach (Transform child in t) Show(child, indent + "  ");
	}
}
