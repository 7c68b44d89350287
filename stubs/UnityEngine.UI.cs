// Stand-in for Unity's UI (UnityEngine.UI): the text and scrollbar members the game scripts call.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Scrollbar : Behaviour
	{
		float held;
		public float size { get { return held; } set { held = Math.Clamp(value, 0, 1); } }
	}
}
