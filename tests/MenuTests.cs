// The menu pages: save files, the coin balance, scene buttons, quitting, the level, item
// and slicer shops.
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SaveFilesAreCreatedInTheirNormalForm()
	{
		// Runs the Saves script with nothing saved beforehand in this test; the printed output
		// must hold no exception, and each item count and the balance must start at "0".
		Assert.DoesNotContain("Exception", Play(Saves));
		foreach (string file in new[] { "sheildItemTxt", "vanishItemTxt", "ceilItemTxt", "potionItemTxt", "boomItemTxt", "pointTxt" })
			Assert.Equal("0", Saved(file));
		// The chosen slicer starts as spark, the four other slicers start unbought as "no", and
		// both levels start "closed".
		Assert.Equal("spark", Saved("slicerTxt"));
		foreach (string file in new[] { "rainbowSlicerTxt", "fireSlicerTxt", "catSlicerTxt", "lightningSlicerTxt" })
			Assert.Equal("no", Saved(file));
		Assert.Equal("closed", Saved("level1Txt"));
		Assert.Equal("closed", Saved("level2Txt"));
	}

	[Fact]
	public void SaveFilesThatExistKeepTheirValues()
	{
		// These values are written before Saves runs, and Saves must leave them as they are: a
		// count, the balance, the chosen slicer, a bought slicer and both level states.
		Save("boomItemTxt", 2);
		Save("pointTxt", 700);
		Save("slicerTxt", "cat");
		Save("lightningSlicerTxt", "yes");
		Save("level1Txt", "opened");
		Save("level2Txt", "closed");
		Play(Saves);
		// Select(Saved) reads the files in the listed order, so each expected value lines up with
		// the file name in the same position.
		Assert.Equal(new[] { "2", "700", "cat", "yes", "opened", "closed" },
			new[] { "boomItemTxt", "pointTxt", "slicerTxt", "lightningSlicerTxt", "level1Txt", "level2Txt" }.Select(Saved));
	}

	[Fact]
	public void TheCoinCounterShowsTheLastLineOfTheBalance()
	{
		// The balance file holds two lines, and only the last one, 1234, must reach the label.
		Save("pointTxt", "5\n1234");
		// Builds coins with a child Label carrying a UILabel and attaches CoinspointsCounter, then
		// plays 0.02 seconds before the label is read.
		Play("new coins\nnew coins/Label\nadd coins/Label UILabel\nadd coins CoinspointsCounter\nrun 0.02");
		Assert.Equal("1234", Show("coins/Label UILabel.text"));
	}

	/// <summary>
	/// Each row gives a button script, an optional "Field value" setting and the scene name
	/// expected after "LoadLevel " in the output.
	/// </summary>
	[Theory]
	[InlineData("PlayButtonCS", "LevelName level01", "level01")]
	[InlineData("LoadLevelOnClick", "levelName level04", "level04")]
	[InlineData("loadHomeScript", null, "HomeScene")]
	[InlineData("loadNextLevel", null, "MainMenue Levels")]
	public void SceneButtonsLoadTheirLevel(string script, string setting, string level)
	{
		// The set line is added only when a setting is given, for example "set button
		// PlayButtonCS.LevelName level01".
		string printed = Play($"new button\nadd button {script}\n" + (setting == null ? "" : $"set button {script}.{setting}\n") + "send button OnClick");
		Assert.Contains("LoadLevel " + level + "\n", printed);
		// No objects may remain after the click.
		Assert.Empty(Engine.Objects);
	}

	[Fact]
	public void ALevelButtonWithNoLevelNameDoesNothing()
	{
		// With levelName never set, the click prints no LoadLevel, and the scene's objects remain.
		Assert.DoesNotContain("LoadLevel", Play("new button\nadd button LoadLevelOnClick\nsend button OnClick"));
		Assert.NotEmpty(Engine.Objects);
	}

	[Fact]
	public void TheExitButtonQuits()
	{
		// "new after" comes after the click, yet Quit must be the last printed line and no object
		// named after may exist.
		Assert.EndsWith("Quit\n", Play("new exit\nadd exit exitButton\nsend exit OnClick\nnew after"));
		Assert.True(Engine.quit);
		Assert.Null(GameObject.Find("after"));
	}

	/// <summary>
	/// Only level1 gets Matlas set to M, which the short-of-coins test reads back from the Mbox
	/// sprite. The blank last line makes the script end in a newline, so more commands can be
	/// appended to it.
	/// </summary>
	const string LevelButtons = """
		new Mbox Mbox
		add Mbox UISlicedSprite
		new level1
		new level1/UILabel
		add level1/UILabel UILabel
		add level1 UnlockLevelButton
		set level1 UnlockLevelButton.Matlas M
		new level2
		new level2/UILabel
		add level2/UILabel UILabel
		add level2 UnlockLevelButton

		""";

	/// <summary>
	/// A closed level1 costs 2500 and a closed level2 costs 5500, so 3000 and 6000 coins both leave
	/// 500. An already opened level keeps the 100 coins and just loads. level1 loads level02, and
	/// level2 loads level03.
	/// </summary>
	[Theory]
	[InlineData("level1", 3000, "closed", "closed", "500", "level02")]
	[InlineData("level1", 100, "opened", "closed", "100", "level02")]
	[InlineData("level2", 6000, "opened", "closed", "500", "level03")]
	[InlineData("level2", 100, "closed", "opened", "100", "level03")]
	public void LevelButtonsSellThenPlayTheirLevel(string button, int coins, string level1, string level2, string left, string loaded)
	{
		Save("pointTxt", coins);
		Save("level1Txt", level1);
		Save("level2Txt", level2);
		Play(LevelButtons + "run 0.02");
		// The label is fetched before the click so that its text can be checked once the click has
		// run.
		UILabel label = Get<UILabel>(button, "UILabel");
		Assert.Contains("LoadLevel " + loaded, Play($"send {button} OnClick"));
		Assert.Equal(left, Saved("pointTxt"));
		Assert.Equal("opened", Saved(button + "Txt"));
		// Whether the level was just bought or was already opened, its label must read PLAY.
		Assert.Equal("PLAY", label.text);
	}

	[Fact]
	public void ALevelShortOfCoinsFlashesTheMessageAndStaysClosed()
	{
		// 2499 is one coin short of level1's 2500 price.
		Save("pointTxt", 2499);
		Play(Saves + LevelButtons + "send level1 OnClick");
		// The failed purchase shows the message by putting level1's Matlas, M, on the Mbox sprite.
		Assert.Equal("M", Show("Mbox UISlicedSprite.atlas"));
		// The balance and the closed state stay as they were, and the level label stays empty.
		Assert.Equal(("2499", "closed", ""), (Saved("pointTxt"), Saved("level1Txt"), Show("level1/UILabel UILabel.text")));
		// 0.8 seconds later, the Mbox sprite's atlas is back to null.
		Play("run 0.8");
		Assert.Equal("null", Show("Mbox UISlicedSprite.atlas"));
	}

	/// A shop button for the item, with its price label.
	static string ShopButton(string item) => $"new {item}\nnew {item}/priceUILabel\nadd {item}/priceUILabel UILabel\nadd {item} buyItems\n";

	/// <summary>
	/// Each purchase starts from 1000 coins and a count of 2. For the shield, 1000 - 280 = 720
	/// coins remain, the count becomes 3 and the price label shows X3.
	/// </summary>
	[Theory]
	[InlineData("sheildItem", "sheildItemTxt", 280)]
	[InlineData("vanishItem", "vanishItemTxt", 950)]
	[InlineData("ceilItem", "ceilItemTxt", 800)]
	[InlineData("potionItem", "potionItemTxt", 550)]
	[InlineData("boomItem", "boomItemTxt", 500)]
	public void TheShopSellsItems(string item, string file, int price)
	{
		Save("pointTxt", 1000);
		Save(file, 2);
		Play(ShopButton(item) + $"send {item} OnClick");
		Assert.Equal((1000 - price).ToString(), Saved("pointTxt"));
		Assert.Equal("3", Saved(file));
		Assert.Equal("X3", Show($"{item}/priceUILabel UILabel.text"));
	}

	[Fact]
	public void TheShopSpendsOneBalanceAndSellsNothingShortOfCoins()
	{
		Save("pointTxt", 829);
		Save("sheildItemTxt", 2);
		Save("potionItemTxt", 0);
		// The potion costs 550, so 829 drops to 279. The shield then needs 280, one coin more than
		// is left, so its count stays 2 and its label stays empty.
		Play(ShopButton("potionItem") + ShopButton("sheildItem") + "send potionItem OnClick\nsend sheildItem OnClick");
		Assert.Equal(("279", "2", ""), (Saved("pointTxt"), Saved("sheildItemTxt"), Show("sheildItem/priceUILabel UILabel.text")));
	}

	/// <summary>
	/// Each name is used as both the button name and its tag.
	/// </summary>
	static readonly string[] slicers = { "rabbit", "cat", "fire", "lightning", "spark" };

	/// A button for each slicer, named and tagged as it, with its check mark and label.
	static readonly string SlicerButtons = string.Concat(slicers.Select(n =>
		$"new {n} {n}\nnew {n}/checkMark\nadd {n}/checkMark UISlicedSprite\nnew {n}/openedUILabel\nadd {n}/openedUILabel UILabel\nadd {n} slicerSelectionCS\n"
		+ string.Concat(slicers.Select(c => $"set {n} slicerSelectionCS.{c}Check {c}Atlas\n"))));

	/// <summary>
	/// Checks that the given slicer is saved in slicerTxt and that no other slicer is shown as
	/// picked.
	/// </summary>
	void AssertPicked(string slicer)
	{
		Assert.Equal(slicer, Saved("slicerTxt"));
		// Every button sets each {c}Check to {c}Atlas, so only the picked slicer's check mark
		// shows its own atlas name, such as catAtlas, and every other one shows null.
		foreach (string n in slicers) Assert.Equal(n == slicer ? slicer + "Atlas" : "null", Show($"{n}/checkMark UISlicedSprite.atlas"));
	}

	/// <summary>
	/// Note that the rabbit button saves to rainbowSlicerTxt.
	/// </summary>
	[Theory]
	[InlineData("rabbit", "rainbowSlicerTxt", 1200)]
	[InlineData("cat", "catSlicerTxt", 800)]
	[InlineData("fire", "fireSlicerTxt", 750)]
	[InlineData("lightning", "lightningSlicerTxt", 470)]
	public void TheSlicerShopSellsAClosedSlicer(string slicer, string file, int price)
	{
		// 2000 covers every price; buying lightning at 470, for example, leaves 1530.
		Save("pointTxt", 2000);
		Play(Saves + SlicerButtons + $"send {slicer} OnClick");
		Assert.Equal((2000 - price).ToString(), Saved("pointTxt"));
		Assert.Equal("yes", Saved(file));
		Assert.Equal("Opened", Show($"{slicer}/openedUILabel UILabel.text"));
		// A slicer that has just been bought also becomes the picked one.
		AssertPicked(slicer);
	}

	[Fact]
	public void TheSlicerShopPicksAnOpenedSlicerOrSparkAndSellsNothingShortOfCoinsLeft()
	{
		Save("pointTxt", 1219);
		Save("catSlicerTxt", "yes");
		Save("lightningSlicerTxt", "no");
		// After one run, only the owned cat shows Opened, while the fire and spark labels stay
		// empty.
		Play(Saves + SlicerButtons + "run 0.02");
		Assert.Equal(("Opened", "", ""), (Show("cat/openedUILabel UILabel.text"), Show("fire/openedUILabel UILabel.text"), Show("spark/openedUILabel UILabel.text")));
		// Fire is bought for 750, leaving 1219 - 750 = 469, and the cat click then picks the owned
		// cat.
		Play("send fire OnClick\nsend cat OnClick");
		AssertPicked("cat");
		Play("send spark OnClick");
		AssertPicked("spark");
		// Lightning needs 470 and rabbit needs 1200, both more than the 469 left, so neither is
		// bought and spark stays picked.
		Play("send lightning OnClick\nsend rabbit OnClick");
		AssertPicked("spark");
		Assert.Equal(("469", "no", "no"), (Saved("pointTxt"), Saved("lightningSlicerTxt"), Saved("rainbowSlicerTxt")));
	}

	[Fact]
	public void OnAFreshSaveFolderTheSlicerShopPicksSparkAndSellsOnceThereAreCoins()
	{
		// Saves is not run here, and clicking spark must still not throw and must still pick
		// spark.
		Assert.DoesNotContain("Exception", Play(SlicerButtons + "send spark OnClick"));
		AssertPicked("spark");
		Save("pointTxt", 1000);
		// Cat at 800 leaves 1000 - 800 = 200.
		Play("send cat OnClick");
		Assert.Equal(("200", "yes", "Opened"), (Saved("pointTxt"), Saved("catSlicerTxt"), Show("cat/openedUILabel UILabel.text")));
		AssertPicked("cat");
	}
}
