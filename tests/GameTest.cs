// What every test shares: a player on a save folder of the test's own, the HUD that the level
// scripts find by tag, and reads of what the game printed, showed and saved.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	/// The save files in their normal form.
	protected const string Saves = "new saves\nadd saves createTxtScript\nrun 0.02\n";

	/// What a level's scripts find by tag: three souls, the shield button, the effect point, the
	/// flashes, and an inactive holder of prefabs.
	protected const string Hud = """
		new souls soulsManager
		new souls/m0
		new souls/m1
		new souls/m2
		add souls/m0 Renderer
		add souls/m1 Renderer
		add souls/m2 Renderer
		set souls/m0 Renderer.material Y
		set souls/m1 Renderer.material Y
		set souls/m2 Renderer.material Y
		add souls soulsManager
		set souls soulsManager.solusMesh @souls/m0,@souls/m1,@souls/m2
		set souls soulsManager.soulX X
		set souls soulsManager.soulY Y
		new sheildButton sheildButton
		new sheildButton/Label
		add sheildButton/Label UILabel
		add sheildButton AudioSource
		new effect effect point
		set effect Transform.position 5,6,0
		new GameOver GameOver
		add GameOver UISlicedSprite
		new BOOM BOOOM
		add BOOM UISlicedSprite
		add BOOM AudioSource
		new SPLASH SPLASH
		add SPLASH UISlicedSprite
		new prefabs
		set prefabs GameObject.SetActive false
		new prefabs/bullet
		add prefabs/bullet Rigidbody

		""";

	readonly string save = Directory.CreateTempSubdirectory().FullName;
	readonly Player player;

	protected GameTest() => player = new Player(save);

	/// Plays the commands, one a line, and returns what was printed.
	protected string Play(string commands)
	{
		var printed = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(printed);
		try
		{
			player.Play(new StringReader(commands));
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// What "show" prints for an object's member or a class's static.
	protected string Show(string what) => Play("show " + what).TrimEnd().Split('\n').Last();

	protected bool Exists(string path) => !Show(path).StartsWith("error");

	protected void Save(string file, object value) => File.WriteAllText(Path.Combine(save, file + ".txt"), value + "\n");

	protected string Saved(string file) => File.ReadAllText(Path.Combine(save, file + ".txt")).Trim();

	protected static T Get<T>(string root, string child) where T : Component =>
		GameObject.Find(root).transform.Find(child).GetComponent<T>();

	/// Asserts that the object is turned by these Euler angles.
	protected static void AssertTurned(Transform t, float x, float y, float z)
	{
		Quaternion q = t.rotation, e = Quaternion.Euler(x, y, z);
		Assert.True(Math.Abs(q.x * e.x + q.y * e.y + q.z * e.z + q.w * e.w) > 0.9999f, $"{t.name} is turned {q}, not {e}");
	}
}
