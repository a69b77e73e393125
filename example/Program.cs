// The start program: does Unity's part for the game in src/ over the engine stand-in in stubs/.
// It builds the scenes (Scenes.cs), starts in "Menu" and reads one command a line:
//   tap OBJECT METHOD [NUMBER]   a UI button's click: METHOD of the scene object OBJECT, and a frame
//   tilt X Y                     the device's tilt, Input.acceleration (gyro control)
//   stick X Y                    the on-screen stick's axes, Horizontal and Vertical
//   wait [SECONDS]               runs frames of 1/60 s (1 second by default)
//   show                         prints what a player would see
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register ();
Application.LoadLevel ("Menu");
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		switch (words.FirstOrDefault ()) {
		case null:
			break;
		case "tap":
			Tap (words[1], words[2], words.Skip (3).Select (w => (object)int.Parse (w)).ToArray ());
			// A click is handled within a frame; the rest of that frame runs after it.
			Engine.Step (1 / 60f);
			break;
		case "tilt":
			Input.acceleration = new Vector3 (float.Parse (words[1]), float.Parse (words[2]), 0);
			break;
		case "stick":
			Input.axes["Horizontal"] = float.Parse (words[1]);
			Input.axes["Vertical"] = float.Parse (words[2]);
			break;
		case "wait":
			for (int frames = (int)Math.Round ((words.Length > 1 ? float.Parse (words[1]) : 1) * 60); frames > 0; frames--)
				Engine.Step (1 / 60f);
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + words[0]);
			break;
		}
	} catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException) {
		Console.WriteLine ("missing or bad number: " + line);
	}
}

static void Tap (string objectName, string methodName, object[] args) {
	GameObject target = Engine.objects.FirstOrDefault (g => g.name == objectName);
	if (target == null) {
		Console.WriteLine ("no object named " + objectName);
		return;
	}
	foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour> ()) {
		MethodInfo method = b.GetType ().GetMethod (methodName, args.Select (a => a.GetType ()).ToArray ());
		if (method == null)
			continue;
		try {
			method.Invoke (b, args);
		} catch (TargetInvocationException e) {
			Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
		}
		return;
	}
	Console.WriteLine ($"{objectName} has no method {methodName} taking {args.Length} number(s)");
}

static void Show () {
	Console.WriteLine ($"scene {Application.loadedLevelName}, time scale {Time.timeScale}");
	foreach (GameObject w in Engine.objects.Where (g => g.GetComponent<Window> ())) {
		Console.WriteLine ($"window {w.name}: {(w.activeSelf ? "open" : "closed")}");
		foreach (GameObject c in Engine.objects.Where (c => c.transform.parent == w.transform && c.activeSelf))
			Console.WriteLine ($"  {c.name}: {c.GetComponent<Text> ()?.text ?? c.GetComponent<Image> ()?.sprite?.name}");
	}
	foreach (Button b in Engine.objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Button> ()).Where (b => b))
		Console.WriteLine ($"button {b.gameObject.name}: '{b.GetComponent<Text> ().text}' {(b.interactable ? "on" : "off")}");
	GameController game = GameController.instance;
	if (game && game.heli) {
		PlayerHeli heli = game.heli;
		Console.WriteLine ($"heli at {heli.transform.position}, angles {heli.transform.localEulerAngles}, hp {heli.hp}/{heli.maxHP}, ammo {string.Join (", ", heli.bulletsCount.Select (p => p.Key + " " + p.Value))}");
		Image bar = GameWindow.instance.hpWidget.armorCountImage;
		Console.WriteLine ($"hp bar x {bar.rectTransform.anchoredPosition.x:0.##}, colour {bar.color}");
		foreach (GameObject e in game.AllEnemies)
			Console.WriteLine ($"enemy {e.name} at {e.transform.position}: {(e.GetComponent<Enemy> ().isAlive ? "alive" : "destroyed")}");
	}
	if (CameraScript.instance)
		Console.WriteLine ($"camera at {CameraScript.instance.transform.position}, angle {CameraScript.instance.transform.localEulerAngles.x:0.#}, {CameraScript.instance.state}");
	var flying = Engine.objects.Where (g => g.activeInHierarchy && (g.GetComponent<BaseBullet> () || g.GetComponent<RecycleAfterDelay> ()));
	Console.WriteLine ("in flight: " + string.Join (", ", flying.GroupBy (g => g.name).Select (n => n.Key + " x" + n.Count ())));
}
