// Stand-in for the Unity engine's UI controls, no engine: they hold what the scripts set; the slider
// tells its listeners of a new value.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}

	public class Toggle : Behaviour { }

	public class Slider : Behaviour
	{
		public class SliderEvent
		{
			internal List<Action<float>> listeners = new List<Action<float>>();
			public void AddListener(Action<float> call) { listeners.Add(call); }
		}

		public SliderEvent onValueChanged = new SliderEvent();
		float current;

		public float value
		{
			get { return current; }
			set
			{
				if (value == current)
					return;
				current = value;
				foreach (Action<float> call in onValueChanged.listeners.ToArray())
					call(value);
			}
		}
	}
}
