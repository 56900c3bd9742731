// The start: a console program that does the engine player's part. It loads the build list's
// first scene, runs frames and reads one command a line; see README.md for the commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers the scenes with Engine and drives it from text: Run needs AddScenes to have run first
/// so that scene index 0 exists to load.
/// </summary>
public static class Player {

	/// <summary>
	/// The build list, in its order.
	/// </summary>
	public static void AddScenes()
	{
		// The call order sets each scene's index, so main_menu is index 0, the scene that Run
		// loads first, and a load by number such as LoadLevel(4) reaches gameplay.
		Engine.AddScene ("main_menu", Scenes.main_menu);
		Engine.AddScene ("level_selection", Scenes.level_selection);
		Engine.AddScene ("car_selection", Scenes.car_selection);
		Engine.AddScene ("loading", Scenes.loading);
		Engine.AddScene ("gameplay", Scenes.gameplay);
	}

	static void Main()
	{
		// Must come before Run, since Run loads scene 0 from the list this fills.
		AddScenes ();
		Run (Console.In);
	}

	/// <summary>
	/// Loads scene 0, runs its first frame and prints the screen, then runs each command and one
	/// frame after it, until the input ends or the game quits.
	/// </summary>
	public static void Run(TextReader input)
	{
		Engine.LoadScene (0);
		Engine.Step ();
		// Printed after the first frame, so the screen shows what the scene's scripts set in that
		// frame, not only what the scene builder put there.
		Show ();
		string line;
		// Engine.quit is tested before ReadLine, so once the game quits no further line is read.
		while (!Engine.quit && (line = input.ReadLine ()) != null) {
			// At most two parts, so everything after the first word stays one argument: "click
			// LevelSelection.Play 3" gives "click" and "LevelSelection.Play 3".
			string[] words = line.Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				// A blank line also skips Engine.Step below, so it does not advance time.
				continue;
			}
			string argument = words.Length > 1 ? words [1].Trim () : null;
			string error = Command (words [0], argument);
			if (error != null) {
				Console.WriteLine (error);
			}
			// One frame runs after every non-blank line, including lines that gave an error.
			Engine.Step ();
		}
		if (Engine.quit) {
			Console.WriteLine ("The game quit.");
		}
	}

	static string Command(string command, string argument)
	{
		float number;
		// With no argument TryParse gets null and fails, so isNumber is false; the invariant
		// culture makes "0.5" parse the same on any machine.
		bool isNumber = float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		GameObject named = argument == null ? null : GameObject.Find (argument);
		GameObject car = GameObject.FindWithTag ("gangster");
		switch (command) {
		case "show":
			if (argument == null) {
				Show ();
			} else if (named == null) {
				return "No active object named " + argument;
			} else {
				ShowObject (named);
			}
			return null;
		case "click":
			return Click (argument);
		case "wait":
			if (!isNumber) {
				return "wait takes seconds";
			}
			// One frame is taken off because Run steps a frame after every command, so "wait 1"
			// plays 1 − frameTime and the final Step brings the total to one second.
			Engine.Play (number - Engine.frameTime);
			return null;
		case "tilt":
			if (!isNumber) {
				return "tilt takes a number";
			}
			// Only the x axis carries the tilt; y and z are reset to 0 on each call.
			Input.acceleration = new Vector3 (number, 0, 0);
			return null;
		case "wheel":
			SteeringWheel wheel = UnityEngine.Object.FindObjectOfType<SteeringWheel> ();
			if (!isNumber || wheel == null) {
				// A missing wheel is reported before a bad number.
				return wheel == null ? "No steering wheel on screen" : "wheel takes degrees";
			}
			// SteeringWheel divides this by its maximum of 200, so 100 degrees reads as 0.5 and
			// 300 is clamped to 1.
			wheel.wheelAngle = number;
			return null;
		case "enter":
		case "exit":
			if (named == null || car == null) {
				return named == null ? "No active object named " + argument : "No player's car here";
			}
			Collider collider = car.GetComponent<Collider> ();
			// Enter and Exit return false when the car is already inside, or not inside, the named
			// object, and that becomes the error text.
			if (command == "enter" ? !Engine.Enter (collider, named) : !Engine.Exit (collider, named)) {
				return command == "enter" ? "The car is already inside " + argument : "The car is not inside " + argument;
			}
			return null;
		}
		return "Unknown command " + command + ": show [NAME], click TYPE.METHOD [ARG], wait SECONDS, tilt X, wheel DEGREES, enter NAME, exit NAME";
	}

	// A touch on a button: the public method on the active component of that type
	static string Click(string argument)
	{
		// A missing argument becomes an empty string, which splits into no words and falls through
		// to the usage message.
		string[] words = (argument ?? "").Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string[] target = words.Length == 0 ? new string[0] : words [0].Split ('.');
		// Exactly one dot is needed: "A.B.C" and "A" both give the usage message.
		if (target.Length != 2) {
			return "click takes TYPE.METHOD [ARG]";
		}
		// The first match wins, taken in scene-object order over active objects only, and is
		// compared by the short type name without a namespace.
		Component component = Engine.sceneObjects.Where (o => o.activeInHierarchy)
			.SelectMany (o => o.GetComponents<Component> ()).FirstOrDefault (c => c.GetType ().Name == target [0]);
		if (component == null) {
			return "No active " + target [0];
		}
		// An argument is passed as a single string, however many words it has after the first
		// space.
		object[] args = words.Length > 1 ? new object[] { words [1] } : new object[0];
		// Public methods are matched by name and parameter count only, so with several overloads
		// of the same count the first returned is used.
		MethodInfo method = component.GetType ().GetMethods ().FirstOrDefault (m => m.Name == target [1] && m.GetParameters ().Length == args.Length);
		if (method == null) {
			return target [0] + " has no public " + target [1] + (args.Length == 0 ? " without an argument" : " with one argument");
		}
		try {
			if (args.Length == 1) {
				// Turns the text into the parameter's type, for example "3" into an int for a
				// method that takes an int.
				args [0] = Convert.ChangeType (args [0], method.GetParameters () [0].ParameterType, CultureInfo.InvariantCulture);
			}
		} catch (FormatException) {
			return target [1] + " takes an argument of type " + method.GetParameters () [0].ParameterType.Name;
		}
		try {
			method.Invoke (component, args);
		} catch (TargetInvocationException e) {
			// An exception thrown inside the invoked method is kept in Engine.errors and printed,
			// and the command still returns no error.
			Engine.errors.Add (e.InnerException);
			Console.Error.WriteLine (e.InnerException);
		}
		return null;
	}

	/// <summary>
	/// The scene's name, then each active object that shows something.
	/// </summary>
	static void Show()
	{
		Console.WriteLine ("[" + Engine.sceneName + "]");
		// Every component is checked, so an object with both a Text and an Image prints two lines.
		foreach (GameObject gameObject in Engine.sceneObjects.Where (o => o.activeInHierarchy)) {
			foreach (Component component in gameObject.GetComponents<Component> ()) {
				if (component is Text) {
					Console.WriteLine ("  " + gameObject.name + ": \"" + ((Text)component).text + "\"");
				} else if (component is Image && ((Image)component).sprite != null) {
					Console.WriteLine ("  " + gameObject.name + ": image " + ((Image)component).sprite.name);
				} else if (component is Slider) {
					// Format prints the float with up to two decimals, so 0.333 shows as 0.33.
					Console.WriteLine ("  " + gameObject.name + ": slider " + Format (((Slider)component).value));
				} else if (component is AudioSource && ((AudioSource)component).isPlaying) {
					AudioSource source = (AudioSource)component;
					Console.WriteLine ("  " + gameObject.name + ": plays " + source.clip + (source.mute ? " (muted)" : ""));
				}
			}
		}
		// Engine.selected is set by Button.Select.
		if (Engine.selected != null) {
			Console.WriteLine ("  selected: " + Engine.selected.name);
		}
	}

	static void ShowObject(GameObject gameObject)
	{
		// The default "Untagged" tag is left out; any other tag is shown in parentheses.
		Console.WriteLine (gameObject.name + (gameObject.tag == "Untagged" ? "" : " (" + gameObject.tag + ")"));
		foreach (Component component in gameObject.GetComponents<Component> ()) {
			Console.WriteLine ("  " + component.GetType ().Name);
			// Members declared on these engine base types are skipped, so the list shows the
			// game's own fields and properties.
			Type[] engineTypes = { typeof (UnityEngine.Object), typeof (Component), typeof (MonoBehaviour) };
			foreach (MemberInfo member in component.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance)) {
				if ((member is FieldInfo || member is PropertyInfo) && !engineTypes.Contains (member.DeclaringType)) {
					Console.WriteLine ("    " + member.Name + " = " + Value (component, member));
				}
			}
		}
	}

	static string Value(Component component, MemberInfo member)
	{
		object value;
		try {
			value = member is FieldInfo ? ((FieldInfo)member).GetValue (component) : ((PropertyInfo)member).GetValue (component);
		} catch (TargetInvocationException e) {
			// A property getter that throws shows as its exception type name instead of stopping
			// the listing.
			return "(" + e.InnerException.GetType ().Name + ")";
		}
		if (value is Array) {
			// Arrays are listed element by element, for example [0, 1000, 2000, 3000] for car
			// prices.
			return "[" + string.Join (", ", ((Array)value).Cast<object> ().Select (Format)) + "]";
		}
		return Format (value);
	}

	static string Format(object value)
	{
		// Floats are written with at most two decimals and a point, so 16.6667 gives "16.67" and
		// 100 gives "100".
		return value == null ? "null" : value is float ? ((float)value).ToString ("0.##", CultureInfo.InvariantCulture) : value.ToString ();
	}

}
