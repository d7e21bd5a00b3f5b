// The host's side of the engine stand-in: runs frames and carries out the typed commands (README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Set when the application quits; Wait stops running frames and Program stops reading commands
	/// once it is true.
	/// </summary>
	public static bool quit;

	static Host ()
	{
		Application.quitting += () => quit = true;
	}

	/// <summary>
	/// Puts the scenes in the build settings and starts at scene 0.
	/// </summary>
	public static void Start ()
	{
		// Cleared first, so a quit set earlier in the process does not stop the frames below.
		quit = false;
		SceneManager.buildSettings = Scenes.buildSettings;
		SceneManager.LoadScene (0);
		// Runs two frames, since Wait rounds 2 * frameTime / frameTime to 2.
		Wait (2 * PlayerLoop.frameTime);
	}

	public static void Wait (float seconds)
	{
		// Rounds to whole frames: 0.5 s gives 30 frames, while anything under half a frame, or
		// negative, gives none. The loop also stops as soon as quit is set.
		for (int frames = (int)Math.Round (seconds / PlayerLoop.frameTime); frames > 0 && !quit; frames--)
			PlayerLoop.Frame ();
	}

	public static void Command (string line)
	{
		// Only the first word is split off, and the rest stays whole as the argument, so "wait
		// 1.5" gives "wait" and "1.5". A blank line gives no words and reaches case null.
		string[] words = line.Split (' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		string arg = words.Length > 1 ? words [1] : null;
		switch (words.FirstOrDefault ()) {
		case null:
			break;
		case "look":
			Console.Write (Look ());
			break;
		case "wait":
			// Invariant culture, so "1.5" parses the same under any locale.
			if (float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				Wait (seconds);
			else
				Console.WriteLine ("wait takes seconds");
			break;
		case "key":
			if (Enum.TryParse (arg, out KeyCode key)) {
				Input.Press (key);
				// One frame runs after the press, and the loop clears Input.down at the end of
				// every frame, so the press is seen for that frame only.
				PlayerLoop.Frame ();
			} else
				Console.WriteLine ("no key " + arg);
			break;
		case "press":
			// The null checks skip a missing object or one without the handler. The event carries
			// no data.
			Pointer (arg)?.GetComponent<IPointerDownHandler> ()?.OnPointerDown (new PointerEventData ());
			break;
		case "release":
			Pointer (arg)?.GetComponent<IPointerUpHandler> ()?.OnPointerUp (new PointerEventData ());
			break;
		default:
			// Any other first word is taken as a method name on a scene behaviour.
			Click (words [0], arg);
			break;
		}
	}

	static GameObject Pointer (string name)
	{
		GameObject target = GameObject.Find (name);
		if (target == null)
			Console.WriteLine ("no active object " + name);
		return target;
	}

	/// <summary>
	/// What a button does: the public method of that name on a behaviour of the scene, then one frame.
	/// </summary>
	static void Click (string method, string arg)
	{
		// Searches behaviours in scene build order. Each match is a public instance method of that
		// name declared on the behaviour's own type, so inherited members such as Invoke never
		// match. The first one taken has no parameters when there is no argument and exactly one
		// when there is.
		var found = PlayerLoop.objects.SelectMany (o => o.GetComponents<MonoBehaviour> ())
			.Select (b => (behaviour: b, method: b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
			.FirstOrDefault (f => f.method != null && f.method.GetParameters ().Length == (arg == null ? 0 : 1));
		if (found.method == null) {
			Console.WriteLine ("unknown command " + method);
			return;
		}
		object[] args = null;
		if (arg != null)
			try {
				// Converts the text to the parameter's type, so "3" becomes int 3 and "true"
				// becomes bool true.
				args = new[] { Convert.ChangeType (arg, found.method.GetParameters () [0].ParameterType, CultureInfo.InvariantCulture) };
			} catch (FormatException) {
				Console.WriteLine ("bad argument " + arg);
				return;
			}
		// DoNotWrapExceptions lets an exception from the method surface as itself instead of
		// inside a TargetInvocationException.
		found.method.Invoke (found.behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		PlayerLoop.Frame ();
	}

	/// <summary>
	/// The scene's name and time scale, then each active object, indented by hierarchy, with what it shows.
	/// </summary>
	public static string Look ()
	{
		var text = new StringBuilder (FormattableString.Invariant ($"{SceneManager.GetActiveScene ().name}, timeScale {Time.timeScale}\n"));
		// Only root objects are taken here, and Describe walks their children.
		foreach (GameObject o in PlayerLoop.objects.Where (o => o.transform.parent == null))
			Describe (o.transform, "", text);
		return text.ToString ();
	}

	static void Describe (Transform t, string indent, StringBuilder text)
	{
		GameObject o = t.gameObject;
		// Returning before the recursion hides an inactive object's whole subtree.
		if (!o.activeSelf)
			return;
		text.Append (indent).Append (o.name);
		if (o.GetComponent<Text> () is Text label)
			text.Append (" \"" + label.text + "\"");
		if (o.GetComponent<Image> ()?.sprite is Sprite sprite)
			text.Append (" sprite " + sprite.name);
		if (o.GetComponent<Animation> ()?.clip is string clip)
			text.Append (" playing " + clip);
		if (o.GetComponent<Animator> ()?.enabled == true)
			text.Append (" animator on");
		if (o.GetComponent<SkinnedMeshRenderer> ()?.material is Material material)
			text.Append (" material " + material.name);
		if (o.GetComponent<AudioSource> ()?.enabled == false)
			text.Append (" audio off");
		Vector3 p = t.localPosition;
		// Zero positions are left out. x and y show up to two decimals and z up to three, so the
		// near wall reads " at (0, 0, -0.51)".
		if (p.x != 0 || p.y != 0 || p.z != 0)
			text.Append (FormattableString.Invariant ($" at ({p.x:0.##}, {p.y:0.##}, {p.z:0.###})"));
		text.Append ('\n');
		for (int i = 0; i < t.childCount; i++)
			Describe (t.GetChild (i), indent + "  ", text);
	}
}
