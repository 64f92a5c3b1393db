// Does Unity's part for the scripts, on the stand-in in stubs/UnityEngine: builds the scenes as the editor would wire
// them, with named blank placeholders for clips and sprites, and plays them frame by frame as a player would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// What the Level scene holds that the player meets.
public class Level {
	public PlayerDetection player;
	public GameObject item;
	public QuickTimeEventLogic quickTime;
	public GameLogic gameLogic;
	public string seen;
}

public static class Program {
	/// <summary>
	/// One eighth of a second, exact in binary, so game times add without rounding and the tests
	/// can compare them as text.
	/// </summary>
	public const float step = 0.125f;

	public static void Main() {
		Level level = StartGame();
		Console.WriteLine("menu clicked, level loaded: " + Application.loadedLevelName);
		PlayerDetection player = level.player;
		Collider item = level.item.GetComponent<Collider>();

		Console.WriteLine("walks into the item");
		// SendMessage stands in for the physics engine calling the trigger handler.
		player.gameObject.SendMessage("OnTriggerEnter", item);
		// An empty frame first, so E in the next one is a new press to GetKeyDown.
		Frame(level);
		Console.WriteLine("holds E");
		Frame(level, KeyCode.E);
		Console.WriteLine("item: " + player.GetObjeName() + ", hit: " + player.GetHitSomething());
		player.DestroyItem();
		Console.WriteLine("takes it, item active: " + level.item.activeSelf);
		player.gameObject.SendMessage("OnTriggerExit", item);
		Console.WriteLine("walks out, hit: " + player.GetHitSomething());

		Console.WriteLine("FirstClips");
		player.FirstClips();
		Play(level, 20, () => !player.spriteObject.activeSelf);

		Console.WriteLine("quick-time event at anxiety 0, each button answered");
		level.quickTime.SetTimeRange(0);
		Console.WriteLine("success: " + Play(level, 20, level.quickTime.GetSuccess, true));

		Console.WriteLine("quick-time event at anxiety 0, no key pressed");
		level.quickTime.SetTimeRange(0);
		Console.WriteLine("failure: " + Play(level, 30, level.quickTime.GetFailure) + ", GameLogic anxiety: " + level.gameLogic.anxiety);
	}

	// The game opens on the menu; a click there loads the level that StartScript names.
	public static Level StartGame() {
		Application.LoadLevel("Menu");
		new GameObject("Start").AddComponent<StartScript>().gameObject.SendMessage("OnMouseDown");
		// Built only after the click, since loading a level clears the scene; null if the click
		// loaded any other level.
		return Application.loadedLevelName == "Level" ? BuildLevel() : null;
	}

	public static Level BuildLevel() {
		GameObject player = new GameObject("Player");
		player.AddComponent<AudioSource>();
		PlayerDetection detection = player.AddComponent<PlayerDetection>();
		detection.buttonE = Inactive(new GameObject("buttonE"));
		detection.spriteObject = Inactive(new GameObject("spriteObject"));
		detection.spriteObject.AddComponent<Image>();
		// Named goodClip0, goodClip1 and on, so the output and the tests tell them apart.
		detection.goodClips = Blank<AudioClip>("goodClip", 10);
		detection.badClips = Blank<AudioClip>("badClip", 8);
		detection.goodSprite = Blank<Sprite>("goodSprite", 9);
		detection.badSprite = Blank<Sprite>("badSprite", 6);

		GameObject item = new GameObject("Medicine");
		item.tag = "Item";
		item.AddComponent<Collider>();

		GameObject gameLogic = new GameObject("GameLogic");
		QuickTimeEventLogic quickTime = new GameObject("QuickTimeEvent").AddComponent<QuickTimeEventLogic>();
		// The names double as the keys Play presses to answer: KeyCode names, with LeftClick for
		// Mouse0; a name with no KeyCode makes Enum.Parse throw when answered.
		quickTime.spritesButton = new[] { "W", "A", "S", "D", "Space", "LeftClick" }.Select(name => Inactive(new GameObject(name))).ToArray();
		quickTime.totalNumberAction = 3;
		quickTime.maxAnxiety = 3;
		quickTime.gameLogic = gameLogic;
		return new Level { player = detection, item = item, quickTime = quickTime, gameLogic = gameLogic.AddComponent<GameLogic>() };
	}

	// Plays frames until done, or until the seconds of game time are over; answers each button shown when asked to.
	public static bool Play(Level level, float seconds, Func<bool> done, bool answer = false) {
		// 20 seconds is at most 160 frames of 0.125s; done is checked after each, the last
		// included.
		for (float end = PlayerLoop.time + seconds; PlayerLoop.time < end;) {
			GameObject button = Shown(level);
			// A button left shown keeps its key held, which counts as pressed only in its first
			// frame.
			Frame(level, !answer || button == null ? new KeyCode[0] : new[] { button.name == "LeftClick" ? KeyCode.Mouse0 : Enum.Parse<KeyCode>(button.name) });
			if (done()) {
				return true;
			}
		}
		return false;
	}

	// One frame; prints what the player sees and hears when it changes, before it and in it.
	public static void Frame(Level level, params KeyCode[] keys) {
		Watch(level);
		PlayerLoop.Frame(step, keys);
		Watch(level);
	}

	static void Watch(Level level) {
		PlayerDetection player = level.player;
		AudioClip voice = player.GetComponent<AudioSource>().clip;
		GameObject button = Shown(level);
		string seen = "E prompt " + (player.buttonE.activeSelf ? "shown" : "hidden")
			+ ", subtitle " + (player.spriteObject.activeSelf ? player.spriteObject.GetComponent<Image>().sprite.name : "none")
			+ ", voice " + (voice == null ? "none" : voice.name)
			+ ", button " + (button == null ? "none" : button.name);
		if (seen != level.seen) {
			Console.WriteLine(PlayerLoop.time.ToString("0.000") + "s  " + seen);
		}
		level.seen = seen;
	}

	static GameObject Shown(Level level) {
		return level.quickTime.spritesButton.FirstOrDefault(button => button.activeSelf);
	}

	static GameObject Inactive(GameObject gameObject) {
		gameObject.SetActive(false);
		return gameObject;
	}

	static T[] Blank<T>(string name, int count) where T : UnityEngine.Object, new() {
		return Enumerable.Range(0, count).Select(i => new T { name = name + i }).ToArray();
	}
}
