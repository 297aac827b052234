// Stand-in for Unity's UnityEngine runtime services (Time, Application, Input, Screen,
// QualitySettings, Shader, Debug): the members that the game's scripts call. The player sets the
// statics that a device would (the mouse, the screen, the quality level).
using System;

namespace UnityEngine
{
	public static class Time
	{
		/// Scaled seconds; real is unscaled, for NGUI's IgnoreTimeScale.
		internal static double now, fixedNow, real;

		public static float timeScale = 1f;

		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime => 0.02f;
	}

	public static class Application
	{
		/// The save folder that the player is given.
		public static string persistentDataPath { get; internal set; }

		/// No scenes exist: the level's name is printed and the scene emptied at the end of the frame.
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			StandIn.Engine.levelLoading = true;
		}

		public static void Quit() => StandIn.Engine.quitting = true;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class QualitySettings
	{
		static int level;

		public static int GetQualityLevel() => level;

		public static void SetQualityLevel(int index) => level = index;
	}

	public static class Shader
	{
		public static int globalMaximumLOD = int.MaxValue;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
