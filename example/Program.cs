// Plays the engine's part: builds the scenes in code and runs the frames.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Every object in the current scene, in creation order; Send walks it in that order, so
	/// components get their messages in the order LoadScene added them.
	/// </summary>
	public static List<GameObject> scene = new List<GameObject>();
	public static string sceneName;
	public static PressSpaceToLoadGame start;
	public static FlashText prompt;
	public static WiggleArms duel;

	static GameObject Add () {
		scene.Add(new GameObject());
		return scene[scene.Count - 1];
	}

	static void Send (string message) {
		foreach (GameObject gameObject in scene) {
			gameObject.SendMessage(message);
		}
	}

	public static void LoadScene (string name) {
		// Setting both names at once means Frame sees no pending change until a script calls
		// Application.LoadLevel.
		sceneName = Application.loadedLevelName = name;
		scene.Clear();
		// Any other name, such as intro, gives an empty scene whose frames do nothing.
		if (name == "title") {
			start = Add().AddComponent<PressSpaceToLoadGame>();
			start.gameObject.AddComponent<EscToQuit>();
			prompt = Add().AddComponent<FlashText>();
			prompt.image = prompt.gameObject.AddComponent<GUITexture>();
		} else if (name == "game") {
			duel = Add().AddComponent<WiggleArms>();
			duel.gameObject.AddComponent<EscToQuit>();
			duel.p1_armMain = Add();
			duel.p1_armOther = Add();
			duel.p1_Head = Add();
			duel.p2_armMain = Add();
			duel.p2_armOther = Add();
			duel.p2_Head = Add();
			duel.playAgain = Add().AddComponent<GUITexture>();
		}
		// Sent only after every field is wired, so Start can use them.
		Send("Start");
	}

	// One 0.1 s frame with these keys down, then the scene that LoadLevel named.
	public static void Frame (params KeyCode[] keys) {
		Time.deltaTime = 0.1f;
		Input.keys = keys;
		Send("Update");
		// The switch waits until every object has had Update this frame.
		if (Application.loadedLevelName != sceneName) {
			LoadScene(Application.loadedLevelName);
		}
	}

	public static void Main () {
		LoadScene("title");
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
			List<KeyCode> keys = new List<KeyCode>();
			foreach (string word in line.Split(' ')) {
				KeyCode key;
				// The letter test rejects numeric words such as 1, which TryParse would accept as
				// a key; an empty word from doubled spaces fails TryParse before word[0] is read.
				if (Enum.TryParse(word, true, out key) && char.IsLetter(word[0])) {
					keys.Add(key);
				}
			}
			Frame(keys.ToArray());
			if (sceneName == "game") {
				// Prints each main arm's quaternion Y component, not an angle.
				Console.WriteLine("game arms " + duel.p1_armMain.transform.rotation.Y.ToString("0.00") + " " + duel.p2_armMain.transform.rotation.Y.ToString("0.00")
					+ " heads " + duel.p1_Head.transform.position.Y + " " + duel.p2_Head.transform.position.Y
					+ " p1Win " + duel.p1Win + " p2Win " + duel.p2Win + " again " + duel.playAgain.enabled);
			} else {
				Console.WriteLine(sceneName == "title" ? "title prompt " + prompt.image.enabled : sceneName);
			}
		}
		if (Application.quitRequested) {
			Console.WriteLine("quit");
		}
	}
}
