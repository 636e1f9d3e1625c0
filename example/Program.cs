// The start: the host's part. It registers the scenes, loads SplashScreen and runs frames of 1/60 s
// as the player's commands on standard input ask (see README.md).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Do rejects any first word not in this list before it looks for an object, so a mistyped
	/// command reports "unknown command" and not "no object".
	/// </summary>
	static readonly string[] commands = { "wait", "key", "send", "put", "joy", "show" };

	public static void Main()
	{
		Scenes.Register();
		Engine.LoadNow("SplashScreen");
		string line;
		// The loop stops at the end of input or once Application.Quit has set Engine.quit, for
		// example during a frame that a wait ran.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0)
					Do(words);
			}
			catch (Exception e)
			{
				// A bad command prints its message and the loop reads the next line. A missing
				// word, a number that fails to parse or a KeyCode name that doesn't exist all end
				// up here.
				Console.WriteLine("error: " + e.Message);
			}
		}
		if (Engine.quit)
			Console.WriteLine("Quit");
	}

	static float F(string s)
	{
		// The invariant culture makes "0.5" parse the same way under any system locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Do(string[] w)
	{
		if (Array.IndexOf(commands, w[0]) < 0)
			throw new ArgumentException("unknown command " + w[0]);
		// FindAny looks through every object, inactive ones too, so show can report an object that
		// is hidden.
		GameObject target = w.Length > 1 ? Engine.FindAny(w[1]) : null;
		if (w[0] != "wait" && w[0] != "key" && target == null)
			throw new ArgumentException("no object " + (w.Length > 1 ? w[1] : ""));
		switch (w[0])
		{
			case "wait":
				// Run rounds the frame count, so "wait 2" runs 2 / (1/60) = 120 frames.
				Engine.Run(F(w[1]));
				break;
			case "key":
				Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				break;
			case "send":
				// The words from the fourth on are joined again with single spaces, and Argument
				// turns them into one value.
				target.SendMessage(w[2], w.Length > 3 ? Argument(string.Join(" ", w, 3, w.Length - 3)) : null);
				break;
			case "put":
				target.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
				// The velocity comes from words 5 to 7 only when all three are given. Otherwise a
				// moving body is stopped where it is put.
				if (target.rigidbody)
					target.rigidbody.velocity = w.Length > 7 ? new Vector3(F(w[5]), F(w[6]), F(w[7])) : Vector3.zero;
				break;
			case "joy":
				Joystick joystick = target.GetComponent<Joystick>();
				joystick.position = new Vector2(F(w[2]), 0);
				joystick.tapCount = int.Parse(w[3]);
				break;
			case "show":
				Text text = target.GetComponent<Text>();
				Image image = target.GetComponent<Image>();
				// The text and colour parts are added only when the object has a Text or an Image.
				Console.WriteLine(target.name + (target.activeInHierarchy ? " active" : " inactive") + " at " + target.transform.position
					+ (text ? " \"" + text.text + "\" " + text.color : "") + (image ? " " + image.color : ""));
				break;
		}
	}

	// A UI event's argument: an object by name, else a number, else the text itself.
	static object Argument(string s)
	{
		// A name is checked before a number, so an object named "1" is passed as the object and
		// not as 1.
		GameObject o = Engine.FindAny(s);
		float f;
		if (o != null)
			return o;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		return s;
	}
}
