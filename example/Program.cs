// The start: does the engine's part. Loads the scenes that Scenes builds, runs the player loop and
// takes typed commands for what a player's taps, driving and the physics would do.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main ()
	{
		// Set before the first LoadLevel, which destroys every object and then calls this loader
		// with the scene name.
		Application.sceneLoader = Scenes.Build;
		Application.LoadLevel ("menu");
		string line;
		// Each line is one command until input ends; the prefs reach their file only after that.
		while ((line = Console.ReadLine ()) != null)
			Run (line);
		PlayerPrefs.Save ();
	}

	public static void Run (string line)
	{
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// Runs Awake and Start for components added since the last command, such as a scene just
		// loaded, because Send reaches only started components.
		Engine.Wake ();
		if (w[0] == "frames") {
			for (int i = int.Parse (w[1]); i > 0; i--)
				Engine.Frame (0.1f);
			return;
		}
		// For move, velocity and show the object is the second word; any other first word names
		// the object and the second the method, as in "AirportBus TimeOn".
		var g = Engine.Named (w[0] is "move" or "velocity" or "show" ? w[1] : w[0]);
		if (g == null)
			Console.WriteLine ("No such object or command: " + line);
		else if (w[0] == "move")
			g.transform.position = Vector (w);
		else if (w[0] == "velocity")
			g.GetComponent<Rigidbody> ().velocity = Vector (w);
		else if (w[0] == "show")
			Show (g);
		else if (!Engine.Send (g, w[1], type => Argument (type, w.Length > 2 ? w[2] : null)))
			Console.WriteLine ("No such method: " + line);
	}

	static Vector3 Vector (string[] w) => new Vector3 (float.Parse (w[2]), float.Parse (w[3]), float.Parse (w[4]));

	/// <summary>
	/// An int or string parameter takes the word itself; a Collision wraps the object of that name,
	/// and any other type takes that object's first component of the type.
	/// </summary>
	static object Argument (Type type, string word)
	{
		if (type == typeof (int))
			return int.Parse (word);
		if (type == typeof (string))
			return word;
		var g = Engine.Named (word);
		return type == typeof (Collision) ? new Collision (g) : g.GetComponent (type);
	}

	static void Show (GameObject g)
	{
		Console.WriteLine (g.name + " active=" + g.activeInHierarchy + " position=" + g.transform.position);
		foreach (var c in g.GetComponents<Component> ().Where (c => c != g.transform))
			Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", c.GetType ().GetFields ().Select (f => f.Name + "=" + Format (f.GetValue (c)))));
	}

	static string Format (object v)
	{
		if (v is Array a)
			return "[" + string.Join (", ", a.Cast<object> ().Select (Format)) + "]";
		// Structs declared outside any namespace, other than enums, are shown field by field;
		// Vector3 and other engine types use their ToString.
		if (v is ValueType && v.GetType ().Namespace == null && !v.GetType ().IsEnum)
			return "{" + string.Join (", ", v.GetType ().GetFields ().Select (f => f.Name + "=" + f.GetValue (v))) + "}";
		return v?.ToString () ?? "null";
	}
}
