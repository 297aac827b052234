// The levels: slicing, the chibi thrower and lifetime, the chibis' attacks, the king, the
// demon, souls, and the level items.
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its scene from text commands and then drives it by sending messages to scripts
/// and running frames. It checks the scene with show, the save files and the live object list. The
/// objects live in the Engine's statics, which is why the tests never run side by side.
/// </summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// The chibi is tagged chibi and has gravity turned off, and the burn and money prefabs sit
	/// under the inactive prefabs holder from the HUD. There is one sparks child per slicer kind,
	/// so a test can see which of them the slicer turns on.
	/// </summary>
	const string Slicer = Hud + """
		new light
		add light Light
		new follower
		new prefabs/burn
		new prefabs/money
		new slicer
		new slicer/rabbitSparks
		new slicer/SliceSparks
		new slicer/fireSparks
		new slicer/lightningSparks
		new slicer/catSparks
		add slicer AudioSource
		add slicer FruitSlicerScript
		set slicer FruitSlicerScript.CslicerSound catSound
		set slicer FruitSlicerScript.mainLight @light
		set slicer FruitSlicerScript.follower @follower
		set slicer FruitSlicerScript.burns @prefabs/burn
		set slicer FruitSlicerScript.moneyEffect @prefabs/money
		new chibi chibi
		add chibi Rigidbody
		add chibi Collider
		add chibi FruitScript
		set chibi Rigidbody.useGravity false

		""";

	/// <summary>
	/// With "cat" saved as the slicer, a hit turns on only the cat sparks and plays catSound. The
	/// point count goes from none to 1, and the chibi's velocity becomes XYdiff, here (4, 6, 0).
	/// After one second the chibi is gone.
	/// </summary>
	[Fact]
	public void TheSlicerCutsAChibiForAPoint()
	{
		// The save files are created before slicerTxt is written over.
		Play(Saves);
		Save("slicerTxt", "cat");
		Play(Slicer + "set slicer FruitSlicerScript.XYdiff 4,6\nsend slicer OnTriggerEnter @chibi");
		Assert.Contains("active=True", Show("slicer/catSparks"));
		Assert.Contains("active=False", Show("slicer/SliceSparks"));
		Assert.Equal("catSound", Show("slicer AudioSource.clip"));
		Assert.Equal("1", Saved("pointTxt"));
		Assert.Equal("(4, 6, 0)", Show("chibi Rigidbody.velocity"));
		Play("run 1");
		Assert.False(Exists("chibi"));
	}

	[Fact]
	public void TheSlicerScoresPointsOnTheSavedBalanceAndBombsAndMeetsGasWithAShieldOrASoul()
	{
		Play(Saves);
		Save("sheildItemTxt", 1);
		Save("pointTxt", 180);
		// The King text ends with StealMoney, so the 180 saved coins are taken (180 to 0) before
		// the point hit. The 7 is what one point item adds to 0. The hit also makes a money effect
		// and removes the point object.
		Play(Slicer + "new point point\nadd point Collider\nnew boom boom\nadd boom Collider\n" + King + "\nsend slicer OnTriggerEnter @point");
		Assert.Equal("7", Saved("pointTxt"));
		Assert.True(Exists("money(Clone)"));
		Assert.False(Exists("point"));
		// The second steal takes the 7 down to 0, and the bomb hit then leaves 1.
		Play("send king StealMoney\nsend slicer OnTriggerEnter @boom");
		Assert.Equal("1", Saved("pointTxt"));
		// One shield charge is saved, so the first gas hit uses it (1 to 0). The second gas hit
		// finds no charge and takes a soul, 3 to 2.
		for (int i = 0; i < 2; i++) Play("new gas GasBoom\nadd gas Collider\nadd gas AudioSource\nsend slicer OnTriggerEnter @gas");
		Assert.Equal(("0", "2"), (Saved("sheildItemTxt"), Show("souls soulsManager.soulsCounter")));
	}

	/// <summary>
	/// Nothing is saved before this test, so the save files are missing. The hit must still print
	/// no exception, use the spark sound and score the first point. A gas hit then costs a soul
	/// because there is no shield file to draw on.
	/// </summary>
	[Fact]
	public void OnAFreshSaveFolderTheSlicerSparksScoresAndMeetsGasWithASoul()
	{
		Assert.DoesNotContain("Exception", Play(Slicer + "set slicer FruitSlicerScript.SslicerSound sparkSound\nsend slicer OnTriggerEnter @chibi\n"
			+ "new gas GasBoom\nadd gas Collider\nadd gas AudioSource\nsend slicer OnTriggerEnter @gas"));
		Assert.Equal(("sparkSound", "1", "2"), (Show("slicer AudioSource.clip"), Saved("pointTxt"), Show("souls soulsManager.soulsCounter")));
		Assert.Contains("active=False", Show("slicer/rabbitSparks"));
	}

	/// <summary>
	/// The slicer jumps 300 units in one frame. Within 0.1 s the light is brighter than 0.5 and a
	/// burn effect exists. Three seconds after that, the light has settled back to 0.1.
	/// </summary>
	[Fact]
	public void TheSlicersLightFollowerAndBurnsFollowItsSpeed()
	{
		Play(Saves + Slicer + "run 0.02\nset slicer Transform.position 300,0,0\nrun 0.1");
		Assert.True(float.Parse(Show("light Light.intensity")) > 0.5f);
		Assert.True(Exists("burn(Clone)"));
		// The follower lies strictly between the start and the slicer, so it trails behind and
		// does not jump.
		Assert.InRange(GameObject.Find("follower").transform.position.x, 1f, 299f);
		Play("run 3");
		Assert.Equal(0.1f, float.Parse(Show("light Light.intensity")), 3);
	}

	[Fact]
	public void ShootersThrowAChibiFromNearByAndAgainWithinFireRate()
	{
		// Each shooter stands at (0, -100, 0), turned 30° about z, with one prefab in its list and
		// throwDiff 10, 20.
		string shooter(string name, string script, string prefab) =>
			$"new {name}\nset {name} Transform.position 0,-100,0\nset {name} Transform.rotation 0,0,30\nadd {name} {script}\n"
			+ $"set {name} {script}.chibiList @prefabs/{prefab}\nset {name} {script}.throwDiff 10,20\n";
		// Both prefabs are turned 90° about y, so the turn check can tell whether a throw keeps
		// the prefab's own turn.
		Play(Hud + "new prefabs/a\nadd prefabs/a Rigidbody\nset prefabs/a Transform.rotation 0,90,0\nnew prefabs/b\nadd prefabs/b Rigidbody\nset prefabs/b Transform.rotation 0,90,0\n"
			+ shooter("thrower", "ShooterScript", "a") + shooter("turner", "shooterRotationScr", "b") + "run 0.02");
		// The ShooterScript clone must end up turned (0, 0, 30), which drops the prefab's turn.
		// The shooterRotationScr clone must end up turned (0, 90, 0), which keeps it, since 30 -
		// 90 / 3 = 0.
		foreach ((string clone, float turn) in new[] { ("a(Clone)", 0f), ("b(Clone)", 90f) })
		{
			Transform t = GameObject.Find(clone).transform;
			Vector3 v = t.GetComponent<Rigidbody>().velocity;
			// The clone starts at the shooter's height, moved sideways by the opposite of its x
			// speed: a clone thrown at x speed 7 starts at x = -7.
			Assert.Equal((-v.x, -100f), (t.position.x, t.position.y));
			Assert.InRange(v.x, -10f, 10f);
			Assert.InRange(v.y, 20f, 40f);
			AssertTurned(t, 0, turn, 30 - turn / 3);
		}
		// Within five more seconds the thrower has thrown at least once more.
		Play("run 5.02");
		Assert.True(Engine.Objects.Count(g => g.name == "a(Clone)") >= 2);
	}

	[Fact]
	public void TheDestroyerRemovesAChibiInTimeOrOffTheScreen()
	{
		string chibi(string name, string at) => $"new {name}\nset {name} Transform.position {at}\nadd {name} Destroyer\n";
		// No HUD is built, so these five objects are the whole scene.
		Play(chibi("timed", "0,0,0") + "set timed Destroyer.timeTilDeath 1\n" + chibi("right", "401,0,0") + chibi("left", "-401,0,0")
			+ chibi("low", "0,-401,0") + chibi("edge", "400,0,0") + "run 0.02");
		// One frame removes each chibi that is past 400 in x or y. The edge chibi, at exactly 400,
		// stays.
		Assert.Equal(new[] { "timed", "edge" }, Engine.Objects.Select(g => g.name));
		// After 0.98 s the timed chibi is still there, and by 1.04 s it is gone, which fits its
		// one second to live.
		Play("run 0.96");
		Assert.True(Exists("timed"));
		Play("run 0.06");
		Assert.Equal(new[] { "edge" }, Engine.Objects.Select(g => g.name));
	}

	/// <summary>
	/// Each comma-separated part becomes its own set command on the script.
	/// </summary>
	const string Shooter = "bullet @prefabs/bullet,bulletPoint @chibi/mouth";

	/// <summary>
	/// Each row names a script, its settings, the events sent in order and the seconds to run until
	/// the shot lands. A boomScript bullet needs 1.52 s; the other attacks land at once and need
	/// only one frame.
	/// </summary>
	[Theory]
	[InlineData("boomScript", Shooter, "shootEvent", "1.52")]
	[InlineData("chibiMouthScript", Shooter, "shootEvent,finishEvent", "0.02")]
	[InlineData("chibiLaser", Shooter, "laserEvent,finishEvent", "0.02")]
	[InlineData("chibiSwingPower", "_Gatlas G", "swingEvent", "0.02")]
	[InlineData("chibiSword", "_Gatlas G", "swordEvent", "0.02")]
	[InlineData("chibiSword", "_Gatlas G", "rabbitSwordEvent", "0.02")]
	public void AHitTakesAShieldChargeOrElseASoul(string script, string settings, string events, string impact)
	{
		// One shield charge is saved, so the first hit uses it and the second takes a soul, the
		// last shown mesh, m2, going from Y to X.
		Save("sheildItemTxt", 1);
		string hit = string.Concat(events.Split(',').Select(e => $"send chibi {e}\n")) + $"run {impact}\n";
		Play(Hud + $"new chibi\nnew chibi/mouth\nadd chibi Rigidbody\nadd chibi {script}\n" + string.Concat(settings.Split(',').Select(s => $"set chibi {script}.{s}\n")) + hit);
		Assert.Equal(("0", "X0", "3"), (Saved("sheildItemTxt"), Show("sheildButton/Label UILabel.text"), Show("souls soulsManager.soulsCounter")));
		Play(hit);
		Assert.Equal(("0", "2", "X"), (Saved("sheildItemTxt"), Show("souls soulsManager.soulsCounter"), Show("souls/m2 Renderer.material")));
	}

	const string BoomChibi = "new chibi\nnew chibi/mouth\nadd chibi boomScript\nset chibi boomScript.bullet @prefabs/bullet\nset chibi boomScript.bulletPoint @chibi/mouth\n";

	/// <summary>
	/// The bomb's bullet still flies at 1.48 s, and by 1.52 s it has landed. At that moment the
	/// BOOM sound plays and both flashes show their atlases. 0.26 s later both flashes are cleared.
	/// </summary>
	[Fact]
	public void ABombShotSoundsAndFlashesAtImpactAndAGasShotOnlyShoots()
	{
		Save("sheildItemTxt", 0);
		Play(Hud + BoomChibi + "set chibi boomScript.Batlas B\nset chibi boomScript.Satlas S\nsend chibi shootEvent\nrun 1.48");
		Assert.True(Exists("bullet(Clone)"));
		Assert.Equal("False", Show("BOOM AudioSource.isPlaying"));
		Play("run 0.04");
		Assert.False(Exists("bullet(Clone)"));
		Assert.Equal(("True", "B", "S"), (Show("BOOM AudioSource.isPlaying"), Show("BOOM UISlicedSprite.atlas"), Show("SPLASH UISlicedSprite.atlas")));
		Play("run 0.26");
		Assert.Equal(("null", "null"), (Show("BOOM UISlicedSprite.atlas"), Show("SPLASH UISlicedSprite.atlas")));
		// The souls count stays at 2 from the bomb's hit, so a gas shot leaves a bullet but takes
		// no soul.
		Play("send chibi shootGasEvent\nrun 2");
		Assert.True(Exists("bullet(Clone)"));
		Assert.Equal("2", Show("souls soulsManager.soulsCounter"));
	}

	/// <summary>
	/// While the laser fires, the chibi is frozen in place at y 0 and the beam moves toward +z.
	/// </summary>
	[Fact]
	public void ALaserFreezesItsChibiAndPushesItsBeamUntilFinished()
	{
		Save("sheildItemTxt", 1);
		Play(Hud + "new chibi\nnew chibi/mouth\nadd chibi Rigidbody\nadd chibi chibiLaser\nset chibi chibiLaser.bullet @prefabs/bullet\nset chibi chibiLaser.bulletPoint @chibi/mouth\nsend chibi laserEvent\nrun 0.1");
		Assert.Equal("FreezePositionX, FreezePositionY, FreezePositionZ, FreezeRotation", Show("chibi Rigidbody.constraints"));
		Assert.Equal(0f, GameObject.Find("chibi").transform.position.y);
		Assert.True(GameObject.Find("bullet(Clone)").rigidbody.velocity.z > 0f);
		// After finishEvent the chibi is free again and falls under gravity. The beam stays for
		// about three more seconds: it is there at 2.9 s and gone by 3.02 s.
		Play("send chibi finishEvent\nrun 2.9");
		Assert.Equal(("None", "True"), (Show("chibi Rigidbody.constraints"), Show("chibi Rigidbody.useGravity")));
		Assert.True(Exists("bullet(Clone)"));
		Play("run 0.12");
		Assert.False(Exists("bullet(Clone)"));
	}

	[Fact]
	public void AMouthShotsBulletGoesAtFinishAndASwordFlashesGameOver()
	{
		Save("sheildItemTxt", 1);
		Play(Hud + "new chibi\nnew chibi/mouth\nadd chibi chibiMouthScript\nset chibi chibiMouthScript.bullet @prefabs/bullet\nset chibi chibiMouthScript.bulletPoint @chibi/mouth\nsend chibi shootEvent");
		Assert.True(Exists("bullet(Clone)"));
		// The mouth's bullet goes at finishEvent itself, without any frame being run.
		Play("send chibi finishEvent");
		Assert.False(Exists("bullet(Clone)"));
		Play("new rabbit\nadd rabbit chibiSword\nset rabbit chibiSword._Gatlas G\nsend rabbit rabbitSwordEvent");
		Assert.Equal("G", Show("GameOver UISlicedSprite.atlas"));
		Play("run 0.2");
		Assert.Equal("null", Show("GameOver UISlicedSprite.atlas"));
	}

	/// <summary>
	/// The Lost flash shows atlas L when the King steals.
	/// </summary>
	const string King = "new Lost Lost\nadd Lost UISlicedSprite\nadd Lost AudioSource\nnew king\nadd king chibiKing\nset king chibiKing.Latlas L\nsend king StealMoney";

	/// <summary>
	/// A steal takes 180 coins, 1000 to 820. It shows L and plays the Lost sound, and both stop
	/// within 0.8 s.
	/// </summary>
	[Fact]
	public void TheKingSteals180CoinsWithALostFlash()
	{
		Save("pointTxt", 1000);
		Play(King);
		Assert.Equal(("820", "L", "True"), (Saved("pointTxt"), Show("Lost UISlicedSprite.atlas"), Show("Lost AudioSource.isPlaying")));
		Play("run 0.8");
		Assert.Equal(("null", "False"), (Show("Lost UISlicedSprite.atlas"), Show("Lost AudioSource.isPlaying")));
	}

	/// <summary>
	/// With fewer than 180 coins, 179 here, the balance goes to 0 and never below it.
	/// </summary>
	[Fact]
	public void TheKingTakesAllCoinsWhenFewerThan180()
	{
		Save("pointTxt", 179);
		Play(King);
		Assert.Equal("0", Saved("pointTxt"));
	}

	/// <summary>
	/// The fog clone appears at the effect point's (5, 6, 0) from the HUD. It is still there at 1.9
	/// s and gone by 2.02 s, which fits a wait of 2.
	/// </summary>
	[Fact]
	public void TheDemonsFogStaysAtTheEffectPointForItsWait()
	{
		Play(Hud + "new prefabs/fog\nnew demon\nadd demon demonScript\nset demon demonScript.bullet @prefabs/fog\nset demon demonScript.wait 2\nsend demon fogEvent\nrun 1.9");
		Assert.Contains("position=(5, 6, 0)", Show("fog(Clone)"));
		Play("run 0.12");
		Assert.False(Exists("fog(Clone)"));
	}

	/// <summary>
	/// A loss, 3 to 2, darkens only the last lit mesh, m2. A win brings the count back to 3 with
	/// all three meshes lit.
	/// </summary>
	[Fact]
	public void ASoulLostAndWonBackShowsAgain()
	{
		Play(Hud + "send souls LostSouls");
		Assert.Equal(("2", "X", "Y"), (Show("souls soulsManager.soulsCounter"), Show("souls/m2 Renderer.material"), Show("souls/m1 Renderer.material")));
		Play("send souls winSouls");
		// Names that start with m are child paths such as souls/m0. The rest are members of the
		// souls object's script.
		Assert.Equal(new[] { "3", "Y", "Y", "Y" }, new[] { "soulsManager.soulsCounter", "m0 Renderer.material", "m1 Renderer.material", "m2 Renderer.material" }.Select(s => Show("souls" + (s[0] == 'm' ? "/" : " ") + s)));
	}

	/// <summary>
	/// From 0, a win lights only m0. Two losses then take the count to -1, print Game Over and
	/// darken m0 again.
	/// </summary>
	[Fact]
	public void FromNoSoulsAWinLightsTheFirstAndALossIsGameOver()
	{
		Play(Hud + "set souls/m0 Renderer.material X\nset souls/m1 Renderer.material X\nsend souls setSouls 0\nsend souls winSouls");
		Assert.Equal(("1", "Y", "X"), (Show("souls soulsManager.soulsCounter"), Show("souls/m0 Renderer.material"), Show("souls/m1 Renderer.material")));
		Assert.Contains("Game Over", Play("send souls LostSouls\nsend souls LostSouls"));
		Assert.Equal(("-1", "X"), (Show("souls soulsManager.soulsCounter"), Show("souls/m0 Renderer.material")));
	}

	/// <summary>
	/// Each item button has a label, a sound and a controller. The chibi stands at (3, 4, 0) so
	/// that the potion's replacer can be checked against that spot.
	/// </summary>
	const string ItemButtons = Hud + """
		new prefabs/potion
		new prefabs/bomb
		new prefabs/replacer
		new potionButton
		new potionButton/Label
		add potionButton/Label UILabel
		add potionButton AudioSource
		new BoombButton
		new BoombButton/Label
		add BoombButton/Label UILabel
		add BoombButton AudioSource
		add sheildButton itemsButtonsController
		add potionButton itemsButtonsController
		add BoombButton itemsButtonsController
		set potionButton itemsButtonsController.Peffect @prefabs/potion
		set potionButton itemsButtonsController.potionReplacer @prefabs/replacer
		set potionButton itemsButtonsController._Gatlas G
		set BoombButton itemsButtonsController.Beffect @prefabs/bomb
		new chibi chibi
		set chibi Transform.position 3,4,0
		add chibi Rigidbody
		add chibi FruitScript
		set chibi Rigidbody.useGravity false
		run 0.02

		""";

	/// <summary>
	/// Each click uses one item, and the label shows the count left as X followed by the number.
	/// The potion removes the chibi, puts a replacer where the chibi stood and flashes G on
	/// GameOver. Within 2 s the potion effect and the flash are both gone. The bomb removes a fresh
	/// chibi and leaves a bomb effect.
	/// </summary>
	[Fact]
	public void LevelItemsShowTheirCountsAndAreUsedUp()
	{
		Save("sheildItemTxt", 2);
		Save("potionItemTxt", 1);
		Save("boomItemTxt", 1);
		Play(ItemButtons);
		Assert.Equal(("X2", "X1", "X1"), (Show("sheildButton/Label UILabel.text"), Show("potionButton/Label UILabel.text"), Show("BoombButton/Label UILabel.text")));
		Play("send sheildButton OnClick");
		Assert.Equal(("1", "X1"), (Saved("sheildItemTxt"), Show("sheildButton/Label UILabel.text")));
		Play("send potionButton OnClick");
		Assert.Equal(("0", "X0", "G"), (Saved("potionItemTxt"), Show("potionButton/Label UILabel.text"), Show("GameOver UISlicedSprite.atlas")));
		Assert.False(Exists("chibi"));
		Assert.Contains("position=(3, 4, 0)", Show("replacer(Clone)"));
		Assert.True(Exists("potion(Clone)"));
		Play("run 2");
		Assert.False(Exists("potion(Clone)"));
		Assert.Equal("null", Show("GameOver UISlicedSprite.atlas"));
		Play("new chibi chibi\nadd chibi Rigidbody\nadd chibi FruitScript\nsend BoombButton OnClick");
		Assert.Equal(("0", "X0"), (Saved("boomItemTxt"), Show("BoombButton/Label UILabel.text")));
		Assert.False(Exists("chibi"));
		Assert.True(Exists("bomb(Clone)"));
	}

	/// <summary>
	/// With every count at 0, no click changes a file, removes the chibi or makes an effect.
	/// </summary>
	[Fact]
	public void LevelItemsDoNothingWithNoneLeft()
	{
		foreach (string file in new[] { "sheildItemTxt", "potionItemTxt", "boomItemTxt" }) Save(file, 0);
		Play(ItemButtons + "send sheildButton OnClick\nsend potionButton OnClick\nsend BoombButton OnClick");
		Assert.Equal(("0", "0", "0"), (Saved("sheildItemTxt"), Saved("potionItemTxt"), Saved("boomItemTxt")));
		Assert.True(Exists("chibi"));
		Assert.False(Exists("potion(Clone)") || Exists("bomb(Clone)") || Exists("replacer(Clone)"));
	}

	/// <summary>
	/// The chibi is tagged chibi and the vampire is tagged v, so the tests can see which tags the
	/// vanish item removes.
	/// </summary>
	const string LevelTwoItems = Hud + """
		new prefabs/ceil
		new prefabs/vanish
		new ceilButton
		new ceilButton/Label
		add ceilButton/Label UILabel
		add ceilButton AudioSource
		add ceilButton levelTwoItemsCs
		set ceilButton levelTwoItemsCs.ceil @prefabs/ceil
		new vanishButton
		new vanishButton/Label
		add vanishButton/Label UILabel
		add vanishButton AudioSource
		add vanishButton levelTwoItemsCs
		set vanishButton levelTwoItemsCs.vanish @prefabs/vanish
		new chibi chibi
		add chibi Animation
		new vampire v
		run 0.02

		""";

	/// <summary>
	/// The ceiling stops the chibi's animation, and both the ceiling and the stop last about five
	/// seconds: at 4.9 s they are still in place, and by 5.02 s the animation plays again and the
	/// ceiling is gone. Vanish removes both the chibi and the vampire, and its effect lasts about
	/// two seconds.
	/// </summary>
	[Fact]
	public void TheCeilingStopsChibisForFiveSecondsAndVanishRemovesThem()
	{
		Save("ceilItemTxt", 1);
		Save("vanishItemTxt", 1);
		Play(LevelTwoItems);
		Assert.Equal(("X1", "X1"), (Show("ceilButton/Label UILabel.text"), Show("vanishButton/Label UILabel.text")));
		Play("send ceilButton OnClick\nrun 4.9");
		Assert.Equal(("False", "0", "X0"), (Show("chibi Animation.isPlaying"), Saved("ceilItemTxt"), Show("ceilButton/Label UILabel.text")));
		Assert.True(Exists("ceil(Clone)"));
		Play("run 0.12");
		Assert.Equal("True", Show("chibi Animation.isPlaying"));
		Assert.False(Exists("ceil(Clone)"));
		Play("send vanishButton OnClick");
		Assert.Equal(("0", "X0"), (Saved("vanishItemTxt"), Show("vanishButton/Label UILabel.text")));
		Assert.False(Exists("chibi") || Exists("vampire"));
		Play("run 1.9");
		Assert.True(Exists("vanish(Clone)"));
		Play("run 0.12");
		Assert.False(Exists("vanish(Clone)"));
	}

	/// <summary>
	/// The first ceiling goes at its own 5 s mark, so at 5.1 s only the second ceiling is left. The
	/// second ceiling is gone by 6.1 s.
	/// </summary>
	[Fact]
	public void ASecondCeilingWithinFiveSecondsIsTakenDownInItsOwnTurn()
	{
		Save("ceilItemTxt", 2);
		Save("vanishItemTxt", 0);
		Play(LevelTwoItems + "send ceilButton OnClick\nrun 1\nsend ceilButton OnClick\nrun 4.1");
		Assert.Equal(1, Engine.Objects.Count(g => g.name == "ceil(Clone)"));
		Play("run 1");
		Assert.False(Exists("ceil(Clone)"));
	}

	/// <summary>
	/// With no items left, the clicks change nothing: the chibi's animation keeps playing, the
	/// vampire stays and no ceiling or vanish clone is made.
	/// </summary>
	[Fact]
	public void LevelTwoItemsDoNothingWithNoneLeft()
	{
		Save("ceilItemTxt", 0);
		Save("vanishItemTxt", 0);
		Play(LevelTwoItems + "send ceilButton OnClick\nsend vanishButton OnClick");
		Assert.Equal(("True", "0", "0"), (Show("chibi Animation.isPlaying"), Saved("ceilItemTxt"), Saved("vanishItemTxt")));
		Assert.True(Exists("vampire"));
		Assert.False(Exists("ceil(Clone)") || Exists("vanish(Clone)"));
	}

	/// <summary>
	/// Driven directly, ceilFreez stops the animation for between 4.28 s and 4.32 s. vanishAll
	/// removes the chibi but, unlike the vanish button, leaves the vampire.
	/// </summary>
	[Fact]
	public void CeilScriptFreezesChibisAndVanishPowerRemovesThem()
	{
		Play("new chibi chibi\nadd chibi Animation\nnew vampire v\nnew power\nadd power ceilScript\nadd power vanishPower\nsend power ceilFreez\nrun 4.28");
		Assert.Equal("False", Show("chibi Animation.isPlaying"));
		Play("run 0.04");
		Assert.Equal("True", Show("chibi Animation.isPlaying"));
		Play("send power vanishAll");
		Assert.False(Exists("chibi"));
		Assert.True(Exists("vampire"));
	}
}
