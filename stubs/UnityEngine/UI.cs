// Stand-in for the Unity engine's UI (not Unity's code): the members that the project's scripts call.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		float fill = 1;

		public float fillAmount { get => fill; set => fill = Math.Clamp (value, 0, 1); }
	}

	public class Slider : Component
	{
		float v;
		public float minValue, maxValue = 1;

		public float value { get => v; set => v = Math.Clamp (value, minValue, maxValue); }
	}
}
