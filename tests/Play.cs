/*
 * Base for the scene tests. Load clears saved values, applies the given ones, resets time scale
 * and the quit flag, captures console output and runs one frame. The other helpers find objects by
 * name, move rigidbodies, set joysticks, advance time and count printed lines. Tests run one at a
 * time because they share the engine's static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene of example/ as the start does, over the given saved values, and keeps what the game
// prints.
public abstract class Play
{
	/// <summary>
	/// The colours given to the selected control icon (opaque yellow) and to the others (white at
	/// alpha 170, about 0.67).
	/// </summary>
	protected static readonly Color Yellow = new Color32(255, 255, 0, 255);
	protected static readonly Color Dim = new Color32(255, 255, 255, 170);
	readonly StringWriter output = new StringWriter();

	static Play()
	{
		Scenes.Register();
	}

	protected void Load(string scene, Action saved = null)
	{
		PlayerPrefs.DeleteAll();
		if (saved != null)
			saved();
		Time.timeScale = 1;
		Engine.quit = false;
		Console.SetOut(output);
		Engine.LoadNow(scene);
		Engine.Frame();
	}

	protected int Count(string text)
	{
		return output.ToString().Split('\n').Count(line => line.Contains(text));
	}

	protected static GameObject O(string name)
	{
		return Engine.FindAny(name);
	}

	protected static T C<T>(string name) where T : Component
	{
		return O(name).GetComponent<T>();
	}

	protected static void Wait(float seconds)
	{
		Engine.Run(seconds);
	}

	protected static void Put(string name, float x, float z, float vx = 0, float vz = 0, float y = 0)
	{
		O(name).transform.position = new Vector3(x, y, z);
		O(name).rigidbody.velocity = new Vector3(vx, 0, vz);
	}

	protected static void Joy(string name, float x, int taps)
	{
		C<Joystick>(name).position = new Vector2(x, 0);
		C<Joystick>(name).tapCount = taps;
	}
}
