// A plain stand-in for the Unity engine: time, chance, input, screen, GUI and scenes, fed and read by Engine.
namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// Both ends included.
		public static float Range(float min, float max) => min + (max - min) * generator.Next(16777217) / 16777216f;

		// max excluded.
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());

		public static bool GetKeyDown(string name) => Engine.keys.Contains(name);

		public static float GetAxis(string axisName) => axisName == "Horizontal" ? Engine.horizontal : 0;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	// Draws nothing: a frame's elements are kept as text lines in Engine.gui.
	public static class GUI
	{
		public static void Label(Rect position, string text) => Engine.gui.Add(text);

		public static void Box(Rect position, string text) => Engine.gui.Add(text);

		public static bool Button(Rect position, string text)
		{
			Engine.gui.Add("[" + text + "]");
			return text == Engine.click;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (Engine.typed != null)
				text = Engine.typed.Length > maxLength ? Engine.typed.Substring(0, maxLength) : Engine.typed;
			Engine.gui.Add("<" + text + ">");
			return text;
		}

		public static void BeginGroup(Rect position)
		{
		}

		public static void EndGroup()
		{
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.nextScene = name;

		public static void Quit() => Engine.quit = true;
	}
}
