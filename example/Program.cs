// The host's part, as Unity's player does it: builds the scene in code, runs frames in real time and reads
// typed commands: press BUTTON, send OBJECT MESSAGE, look.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		BuildScene();
		// The reader thread fills this queue while the frame loop below empties it.
		ConcurrentQueue<string> commands = new ConcurrentQueue<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) commands.Enqueue(line);
			// A null entry marks the end of input, and the loop returns when it dequeues one.
			commands.Enqueue(null);
		});
		// Background, so a reader still blocked in Console.ReadLine does not keep the process
		// alive once Main returns.
		reader.IsBackground = true;
		reader.Start();
		Stopwatch clock = Stopwatch.StartNew();
		while (!Application.quitRequested)
		{
			string command;
			// The quit flag is checked before each queued command, so any commands left after a
			// quit are never run.
			while (!Application.quitRequested && commands.TryDequeue(out command))
			{
				if (command == null) return;
				Run(command.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			// The clock restarts only after the frame, so each frame's deltaTime covers the 16 ms
			// sleep, the commands and the previous frame's own work, for example about 0.017 s
			// when these take 1 ms.
			Thread.Sleep(16);
			Scene.Frame((float)clock.Elapsed.TotalSeconds);
			clock.Restart();
		}
	}

	static void Run (string[] words)
	{
		// Press only queues the button, so scripts see GetButtonDown true during the next
		// Scene.Frame and only during that frame.
		if (words.Length == 2 && words[0] == "press") Input.Press(words[1]);
		else if (words.Length == 3 && words[0] == "send")
		{
			// Find skips inactive objects, so an object that is switched off counts here as
			// missing.
			GameObject target = GameObject.Find(words[1]);
			if (target == null) Console.WriteLine("No object named " + words[1]);
			else if (!target.SendMessage(words[2])) Console.WriteLine(words[1] + " has no " + words[2]);
		}
		else if (words.Length == 1 && words[0] == "look") Look();
		else Console.WriteLine("Commands: press BUTTON, send OBJECT MESSAGE, look");
	}

	// The renderer's stand-in: each active label and sprite.
	static void Look ()
	{
		// Labels are printed before sprites, and GetComponentsInChildren leaves out inactive
		// children and what lies under them.
		GameObject root = GameObject.Find("UI Root");
		foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
			Console.WriteLine("label " + label.name + " " + label.transform.localPosition + " \"" + label.text + "\"");
		foreach (UISprite sprite in root.GetComponentsInChildren<UISprite>())
			Console.WriteLine("sprite " + sprite.name + " " + sprite.transform.localPosition + " " + sprite.spriteName + " alpha " + sprite.alpha.ToString("0.00", CultureInfo.InvariantCulture));
	}

	// The scene, in the order Unity loads it: an object exists before a script's Awake looks it up.
	public static void BuildScene ()
	{
		// Clearing first lets tests call this again on a fresh scene, while registered assets and
		// PlayerPrefs values stay.
		Scene.Clear();
		GameObject thing = new GameObject("Thing");
		thing.AddComponent<UISprite>();
		thing.AddComponent<AudioSource>();
		ThingComponent bubble = thing.AddComponent<ThingComponent>();
		bubble.win = new AudioClip { name = "win" };
		bubble.lose = new AudioClip { name = "lose" };
		// Register takes the object out of the scene, so its scripts never get Start or Update,
		// and only copies made from this prefab run.
		Resources.Register("Prefab/Thing", thing);

		// NGUI scales its root to 2 / the screen's height in pixels.
		GameObject root = new GameObject("UI Root");
		// With a scale of 2/720, about 0.00278, a child at local y 300 sits at world y of about
		// 0.83, so local units act as pixels of a 720-pixel-high screen.
		root.transform.localScale = new Vector3(2f / 720, 2f / 720, 2f / 720);
		Label(root, "LifeValue", -500, 300, "");
		Label(root, "ScoreValue", -500, 260, "");
		Label(root, "HighScoreValue", -500, 220, "");
		Child(root, "GameManager", 0, 0).AddComponent<GameManager>();
		// At y 900 the end label starts well past 360, half the 720-pixel height.
		Label(root, "EndGame", -300, 900, "Score : ").gameObject.AddComponent<EndGame>();
		Child(root, "Quit", 500, 300).AddComponent<ActionButton>();
		Sprite(root, "PressPlay", 0, -250, "press_play").gameObject.AddComponent<clignote>();

		GameObject map = Child(root, "Map", 0, 0);
		map.AddComponent<MapSpecs>();
		// Map names are a row digit followed by an index, and each point names its left and right
		// successors; the top point 00 leads to 10 both ways, and the row-4 end points have none.
		Point(map, "00", 0, 340, "point", "10", "10");
		Junction(map, "10", 0, 220, "20", "21");
		Junction(map, "20", -120, 100, "30", "31");
		Junction(map, "21", 120, 100, "31", "32");
		Junction(map, "30", -240, -20, "40", "41");
		Junction(map, "31", 0, -20, "41", "42");
		Junction(map, "32", 240, -20, "42", "43");
		// An end point's sprite name is the bubble type it takes, which the tests match against a
		// bubble's own sprite name.
		Point(map, "40", -360, -140, "bulle_42", null, null);
		Point(map, "41", -120, -140, "bulle_abc", null, null);
		Point(map, "42", 120, -140, "bulle_clock", null, null);
		Point(map, "43", 360, -140, "bulle_coeur", null, null);

		InvDatabase database = Child(root, "Database", 0, 0).AddComponent<InvDatabase>();
		// An item's ID is its index in this list, so Sword is 0, Axe 1 and Shield 2.
		database.items.Add(Item("Sword", InvBaseItem.Slot.Weapon));
		database.items.Add(Item("Axe", InvBaseItem.Slot.Weapon));
		database.items.Add(Item("Shield", InvBaseItem.Slot.Shield));
		GameObject character = Child(root, "Character", 520, 100);
		InvEquipment equipment = character.AddComponent<InvEquipment>();
		// The attachment points are children of Character so that InvEquipment.Replace finds them
		// through GetComponentsInChildren.
		Child(character, "WeaponPoint", -40, 0).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		Child(character, "ShieldPoint", 40, 0).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Shield;
		// IDs 0 and 2 name Sword and Shield, while 9 lies past the three items and resolves to
		// nothing.
		character.AddComponent<EquipItems>().itemIDs = new int[] { 0, 2, 9 };
		Child(root, "EquipButton", 520, 200).AddComponent<EquipRandomItem>().equipment = equipment;
		UIEquipmentSlot weaponSlot = Slot<UIEquipmentSlot>(root, "WeaponSlot", 450, -60);
		weaponSlot.equipment = equipment;
		weaponSlot.slot = InvBaseItem.Slot.Weapon;
		UIEquipmentSlot shieldSlot = Slot<UIEquipmentSlot>(root, "ShieldSlot", 590, -60);
		shieldSlot.equipment = equipment;
		shieldSlot.slot = InvBaseItem.Slot.Shield;
		UIItemStorage storage = Child(root, "Storage", 520, -120).AddComponent<UIItemStorage>();
		Slot<UIStorageSlot>(root, "StorageSlot0", 450, -120).storage = storage;
		// StorageSlot0 keeps its default slot number, while this one is set to 1.
		UIStorageSlot storageSlot = Slot<UIStorageSlot>(root, "StorageSlot1", 590, -120);
		storageSlot.storage = storage;
		storageSlot.slot = 1;
	}

	// An item of the database, its attachment a blank sprite kept as an asset.
	static InvBaseItem Item (string name, InvBaseItem.Slot slot)
	{
		GameObject attachment = new GameObject(name);
		attachment.AddComponent<UISprite>();
		// The attachment leaves the scene as an asset at Items/NAME, and what shows on an
		// attachment point is a copy named NAME(Clone).
		Resources.Register("Items/" + name, attachment);
		return new InvBaseItem { name = name, slot = slot, attachment = attachment };
	}

	static T Slot<T> (GameObject parent, string name, float x, float y) where T : UIItemSlot, new()
	{
		UILabel label = Label(parent, name, x, y, "");
		T slot = label.gameObject.AddComponent<T>();
		// The slot and its label share one object, and the slot writes the name of the item it
		// shows into that label on each Update.
		slot.label = label;
		return slot;
	}

	static GameObject Child (GameObject parent, string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		// The parent setter keeps the world scale: a new object of scale 1 placed under UI Root
		// would get a localScale of 360, so the scale is set back to one afterwards and the child
		// takes the root's scale.
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.transform.localScale = Vector3.one;
		return go;
	}

	static UILabel Label (GameObject parent, string name, float x, float y, string text)
	{
		UILabel label = Child(parent, name, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite (GameObject parent, string name, float x, float y, string spriteName)
	{
		UISprite sprite = Child(parent, name, x, y).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	// A point's parent and position are set before its PointData is added.
	static GameObject Point (GameObject map, string name, float x, float y, string spriteName, string left, string right)
	{
		GameObject point = Sprite(map, name, x, y, spriteName).gameObject;
		PointData data = point.AddComponent<PointData>();
		data.m_name = name;
		data.m_left = left;
		data.m_right = right;
		return point;
	}

	static void Junction (GameObject map, string name, float x, float y, string left, string right)
	{
		// Both block sprites are created before ManageNeuron is added, so they already exist under
		// the point when that script arrives.
		GameObject point = Point(map, name, x, y, "junction", left, right);
		Sprite(point, "LeftBlock", -30, -30, "block");
		Sprite(point, "RightBlock", 30, -30, "block");
		point.AddComponent<ManageNeuron>();
	}
}
