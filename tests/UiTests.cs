// The interface: pausing, ads, effects, and NGUI's helper scripts.
using System.Linq;
using UnityEngine;
using Xunit;

public class UiTests : GameTest
{
	/// <summary>
	/// Finds a scene object by name and returns its transform for the turn checks.
	/// </summary>
	static Transform Of(string name) => GameObject.Find(name).transform;

	[Fact]
	public void PauseStopsTimeUnderAMenuAndEitherButtonResumes()
	{
		Play("""
			new prefabs
			set prefabs GameObject.SetActive false
			new prefabs/menu pMenu
			new menuPoint
			new PauseButton pause
			new PauseButton/Background
			add PauseButton/Background UISlicedSprite
			add PauseButton PauseScript
			set PauseButton PauseScript.Ratlas R
			set PauseButton PauseScript.Patlas P
			set PauseButton PauseScript.miniMenuPoint @menuPoint
			set PauseButton PauseScript.miniMenuObject @prefabs/menu
			new resume
			add resume resumeScript
			set resume resumeScript.Patlas P
			new other
			add other PauseScript
			send other OnClick
			""");
		// The click on "other", whose PauseScript has no fields set, must leave the time scale at
		// 1.
		Assert.Equal("1", Show("Time.timeScale"));
		// Each pass pauses with PauseButton and resumes first with PauseButton itself, then with
		// resume. While paused, the sprite shows atlas R, time stands at 0 and a menu(Clone)
		// exists. After resuming, the sprite shows atlas P, time is 1 again and the clone is gone.
		foreach (string resume in new[] { "PauseButton", "resume" })
		{
			Play("send PauseButton OnClick");
			Assert.Equal(("R", "0", true), (Show("PauseButton/Background UISlicedSprite.atlas"), Show("Time.timeScale"), Exists("menu(Clone)")));
			Play($"send {resume} OnClick");
			Assert.Equal(("P", "1", false), (Show("PauseButton/Background UISlicedSprite.atlas"), Show("Time.timeScale"), Exists("menu(Clone)")));
		}
	}

	[Fact]
	public void AdScriptsShowA320x50Banner()
	{
		string printed = Play("new ads\nadd ads itemsAdsScript\nadd ads levelAdsScript\nadd ads mainMenuAD\nrun 0.02");
		// The fifth word of each banner line is its position: two bottom banners are printed
		// before one top banner.
		Assert.Equal(new[] { "BottomCenter", "BottomCenter", "TopCenter" },
			printed.Split('\n').Where(l => l.StartsWith("AdMob banner 320x50 at ")).Select(l => l.Split(' ')[4]));
	}

	[Fact]
	public void EffectsFaceTheCameraFadeTheLightAndFlashBoom()
	{
		Play(Hud + """
			new camera MainCamera
			set camera Transform.position 10,0,0
			new face
			add face lookAtCameraCS
			new lamp
			add lamp Light
			add lamp fadeLight
			new try
			add try tryceil
			set try tryceil.Batlas B
			run 1
			""");
		// With the camera at x = 10, the face object turns 90 degrees about y.
		AssertTurned(Of("face"), 0, 90, 0);
		// After one second, the light's intensity is 0.5, compared to three decimal places.
		Assert.Equal(0.5f, float.Parse(Show("lamp Light.intensity")), 3);
		// 1.48 seconds after the click, the BOOM sprite shows atlas B; 0.04 seconds later, at
		// 1.52, it is null again.
		Play("send try OnClick\nrun 1.48");
		Assert.Equal("B", Show("BOOM UISlicedSprite.atlas"));
		Play("run 0.04");
		Assert.Equal("null", Show("BOOM UISlicedSprite.atlas"));
	}

	[Fact]
	public void LookAtTargetTurnsTowardItsTargetOrStays()
	{
		Play("new target\nset target Transform.position 0,0,-10\nnew looker\nadd looker LookAtTarget\nset looker LookAtTarget.target @target\nnew idle\nadd idle LookAtTarget\nrun 1");
		// A target at z = -10 turns looker 180 degrees, while idle has no target and does not
		// turn.
		AssertTurned(Of("looker"), 0, 180, 0);
		AssertTurned(Of("idle"), 0, 0, 0);
	}

	[Fact]
	public void SpinTurnsItselfOrItsRigidbody()
	{
		Play("new top\nadd top Spin\nset top Spin.rotationsPerSecond 0,0.25,0\nnew body\nadd body Rigidbody\nset body Rigidbody.useGravity false\nadd body Spin\nset body Spin.rotationsPerSecond 0,0.25,0\nrun 1");
		// A quarter turn per second over one second gives 90 degrees about y, whether the object
		// has no Rigidbody or a Rigidbody without gravity.
		AssertTurned(Of("top"), 0, 90, 0);
		AssertTurned(Of("body"), 0, 90, 0);
	}

	[Fact]
	public void SpinWithMouseTurnsItsTargetOrItselfAndIsNoClick()
	{
		Play("new target\nnew spinner\nadd spinner SpinWithMouse\nset spinner SpinWithMouse.target @target\nnew self\nadd self SpinWithMouse\nsend spinner OnDrag 20,0\nsend self OnDrag -20,0");
		// A drag of 20 in x turns by -10 degrees about y, and -20 turns by +10. The spinner turns
		// its target and not itself, while self turns itself.
		AssertTurned(Of("target"), 0, -10, 0);
		AssertTurned(Of("spinner"), 0, 0, 0);
		AssertTurned(Of("self"), 0, 10, 0);
		// Dragging must leave the current touch with no click notification.
		Assert.Equal(UICamera.ClickNotification.None, UICamera.currentTouch.clickNotification);
	}

	[Fact]
	public void PanWithMouseTiltsTowardTheCursorWithARangeOfAtLeastOneTenth()
	{
		// The cursor sits 20 pixels right of the centre of an 800x480 screen. The range of 0 is
		// raised to 0.1, and after 2 seconds the tilt is 2.5 degrees.
		Play("set Screen.width 800\nset Screen.height 480\nset Input.mousePosition 420,240,0\nnew pan\nadd pan PanWithMouse\nset pan PanWithMouse.range 0\nrun 2");
		AssertTurned(Of("pan"), 0, 2.5f, 0);
		Assert.Equal("0.1", Show("pan PanWithMouse.range"));
	}

	[Fact]
	public void SetColorOnSelectionSetsANamedColourOnly()
	{
		Play("new swatch\nadd swatch UILabel\nadd swatch SetColorOnSelection\nsend swatch OnSelectionChange Red\nsend swatch OnSelectionChange Purple");
		// Red is applied, Purple leaves the colour unchanged, so the label stays red.
		Assert.Equal(Color.red.ToString(), Show("swatch UILabel.color"));
	}

	[Fact]
	public void ShaderQualitySetsTheLodFromTheQualityLevel()
	{
		Play("set QualitySettings.SetQualityLevel 2\nnew shader\nadd shader ShaderQuality\nrun 0.02");
		// Quality level 2 must give a global maximum LOD of 300.
		Assert.Equal("300", Show("Shader.globalMaximumLOD"));
	}
}
