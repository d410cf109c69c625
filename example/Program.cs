// The host's part: the levels and wiring that scenes would hold, and typed commands for the keys and UI buttons.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	// Keys, held for one frame: the axis, button or key each command holds, and its value.
	static readonly Dictionary<string, (string, float)> keys = new Dictionary<string, (string, float)> {
		["right"] = ("Horizontal", 1), ["left"] = ("Horizontal", -1), ["space"] = ("Space", 1),
		["fire2"] = ("Fire2", 1), ["submit"] = ("Submit", 1)
	};

	// UI buttons: the component and the method that each one calls.
	static readonly Dictionary<string, (Type, string)> buttons = new Dictionary<string, (Type, string)> {
		["forward"] = (typeof(InputManagment), "AddActionMoveForward"), ["backward"] = (typeof(InputManagment), "AddActionMoveBackward"),
		["action"] = (typeof(InputManagment), "AddAction"), ["play"] = (typeof(InputManagment), "PlayOrders"),
		["start"] = (typeof(StartScreen), "InitGame"), ["reset"] = (typeof(GameStatus), "Reset"), ["exit"] = (typeof(GameStatus), "Exit")
	};

	public static void Main() {
		Open();
		Console.WriteLine(State());
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(Run(line));
	}

	// Registers the build's levels and opens the start screen.
	public static void Open() {
		Application.levels[0] = () => new GameObject().AddComponent<StartScreen>();
		for (int i = 1; i <= 3; i++)
			Application.levels[i] = Level;
		Application.LoadLevel(0);
		Engine.Frame();
	}

	// Runs one command, then one frame (or a wait's frames), and tells the scene's state.
	public static string Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		int frames = 1;
		if (keys.TryGetValue(command, out var key) && words.Length == 1)
			Input.held[key.Item1] = key.Item2;
		else if (buttons.TryGetValue(command, out var button) && words.Length == 1) {
			Component target = (Component)GameObject.FindObjectOfType(button.Item1);
			if (!target)
				return "no " + command + " button here";
			target.SendMessage(button.Item2);
		}
		else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
			frames = (int)Math.Round(seconds / Engine.step);
		else if (command == "screen" && words.Length == 3 && int.TryParse(words[1], out int width) && int.TryParse(words[2], out int height) && width > 0 && height > 0)
			(Screen.width, Screen.height) = (width, height);
		else
			return "unknown command: " + line;
		for (int i = 0; i < frames; i++)
			Engine.Frame();
		return State();
	}

	static string State() {
		string state = "level " + Application.loadedLevel;
		InputManagment input = GameObject.FindObjectOfType<InputManagment>();
		if (!input)
			return state;
		for (int i = 0; i < input.players.Length; i++)
			state += " | player" + i + " " + (input.players[i].activeSelf ? input.players[i].transform.position.ToString() : "away");
		state += " | '" + input.combinationTextUI.GetComponent<Text>().text + "' | " + input.turnsTextUI.GetComponent<Text>().text;
		state += " | bridge " + GameObject.FindObjectOfType<Bridge>().bridgePlatform.rotation.eulerAngles;
		state += " | elevator " + GameObject.FindObjectOfType<Elevator>().transform.position;
		Rect r = GameObject.FindObjectOfType<Camera>().rect;
		return state + FormattableString.Invariant($" | camera x {r.x:0.###} y {r.y:0.###} w {r.width:0.###} h {r.height:0.###}");
	}

	// Each level from index 1 on, laid out along x, one unit a step: the death floor at -3 with the armed trap above it
	// at the elevator's top, the elevator at -2, its switch over -2 and -1, the players at 0, the bridge's switch at 1,
	// its platform at 2 and the finish line at 3.
	static void Level() {
		GameObject[] players = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			players[i] = Thing(0, 0.5f, "Player", 0.5f, false);
			players[i].AddComponent<Rigidbody>();
			players[i].AddComponent<Animator>();
			players[i].AddComponent<PlayerAvatar>();
			players[i].AddComponent<PlayerMovement>();
		}
		InputManagment input = Thing(0, 0).AddComponent<InputManagment>();
		input.players = players;
		input.combinationTextUI = Thing(0, 0).AddComponent<Text>().transform;
		Text turns = Thing(0, 0).AddComponent<Text>();
		turns.text = "Turns : 0";
		input.turnsTextUI = turns.transform;
		Thing(0, 0).AddComponent<GameStatus>();
		Thing(0, 0).AddComponent<Camera>().gameObject.AddComponent<CameraScript>();

		Bridge bridge = Thing(0, 0).AddComponent<Bridge>();
		bridge.bridgePlatform = Thing(2, 0).transform;
		bridge.rotationTarget = new Vector3(0, 90, 0);
		Thing(1, 0.5f, "Trigger", 1).AddComponent<BridgeTrigger>().bridge = bridge.gameObject;

		// The elevator object's children: origin, the platform that holds the Elevator, destination.
		GameObject lift = Thing(-2, 0);
		GameObject[] parts = { Thing(-2, 0), Thing(-2, 0, "Untagged", 1), Thing(-2, 3) };
		foreach (GameObject part in parts)
			part.transform.SetParent(lift.transform);
		Elevator elevator = parts[1].AddComponent<Elevator>();
		(elevator.origin, elevator.platform, elevator.destination, elevator.goUp) = (parts[0].transform, parts[1].transform, parts[2].transform, true);
		Thing(-1.5f, 0.5f, "Trigger", 1.5f).AddComponent<ElevatorTrigger>().elevator = lift;

		Thing(-3, 0.5f, "Untagged", 1).AddComponent<DeathFloor>();
		Thing(-3, 3.5f, "Untagged", 1, false).AddComponent<Trap>().isActivated = true;
		Thing(3, 0.5f, "Untagged", 1).AddComponent<FinishLine>();
	}

	// An object at (x, y, 0), with a box collider of that size when size is above 0.
	static GameObject Thing(float x, float y, string tag = "Untagged", float size = 0, bool trigger = true) {
		GameObject o = new GameObject { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		if (size > 0) {
			Collider box = o.AddComponent<Collider>();
			(box.size, box.isTrigger) = (new Vector3(size, size, size), trigger);
		}
		return o;
	}
}
