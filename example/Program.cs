// The start: plays the engine's part for the game's scripts. It registers the scenes (Scenes), loads
// scene 0 and runs frames of 1/50 s, reading one command a line from standard input:
//   <object> <method> [argument]   calls that method on the scripts of that active object, as a
//                                  button's click or a gaze event does
//   <slider> <value>               moves a slider and calls the method wired to it
//   key <KeyCode>                  presses a key for one frame
//   wait <seconds>                 runs that many seconds of frames
// Each line is followed by one frame; a scene that loads runs its first frame, and so its scripts'
// Start, before the next line. It ends at the end of the input or at Application.Quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	static bool loaded;

	public static void Main () {
		Application.bundleIdentifier = UtilityClass.Android_PackagName;
		SceneHost.Loaded += index => { Console.WriteLine("Scene " + index); loaded = true; };
		Scenes.Register();
		SceneHost.Load(0);
		string line;
		while (Started() && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "wait") SceneHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "key") SceneHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			else Command(words[0], words.Length > 1 ? words[1] : null, words.Length > 2 ? words[2] : null);
			if (!SceneHost.quit) SceneHost.Frame(0.02f);
		}
	}

	// Runs the first frame of a scene that has just loaded; false once the game has quit.
	static bool Started () {
		while (loaded && !SceneHost.quit) { loaded = false; SceneHost.Frame(0.02f); }
		return !SceneHost.quit;
	}

	static void Command (string name, string method, string argument) {
		GameObject target = GameObject.Find(name);
		string wired;
		if (target == null) Console.WriteLine("No active object named " + name);
		else if (target.GetComponent<Slider>() != null && Scenes.Wired.TryGetValue(name, out wired)) {
			target.GetComponent<Slider>().value = float.Parse(method, CultureInfo.InvariantCulture);
			Command(wired.Split(' ')[0], wired.Split(' ')[1], method);
		}
		else Call(target, method, argument);
	}

	// An argument is a number, or the name of an object, passed as that GameObject or as its
	// component of the parameter's type; an argument that names no active object skips the call.
	static void Call (GameObject target, string method, string argument) {
		bool called = false;
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>()) {
			MethodInfo info = script.GetType().GetMethod(method);
			if (info == null) continue;
			object[] args = info.GetParameters().Select(p =>
				typeof(IConvertible).IsAssignableFrom(p.ParameterType) ? Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)
				: p.ParameterType == typeof(GameObject) ? GameObject.Find(argument)
				: (object)GameObject.Find(argument)?.GetComponents<Component>().FirstOrDefault(p.ParameterType.IsInstanceOfType)).ToArray();
			if (args.Contains(null)) { Console.WriteLine("No active object named " + argument); return; }
			info.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
			called = true;
		}
		if (!called) Console.WriteLine("No script on " + target.name + " has " + method);
	}
}
