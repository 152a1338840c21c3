/*
 * Taps through the menu of scene 0 and checks what it draws, saves and does: first-start settings,
 * the cash label, muting, the quit dialog, the map and weapon screens, buying and a restart.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Jobs 1 to 6: the menu of scene 0, tapped at 1280 x 720.
public class MenuTests
{
	/// <summary>
	/// GUI coordinates, y from the top: Program turns click 700 650 into mousePosition (700, 70),
	/// and GUI.Button turns that back to (700, 650).
	/// </summary>
	public const string Play = "click 700 650", Back = "click 100 670", Music = "click 1150 650";
	public const string Rural = "click 400 300", Urban = "click 900 300", M24 = "click 300 400", Semi = "click 900 400";

	[Fact]
	public void FirstStartWritesCashUnlocksAndWeapon ()
	{
		Game.Start();
		// An empty settings file gets these four keys, all zero, in this order.
		Assert.Equal(new[] { "TotalCash=0", "Map2Status=0", "Weapon2Status=0", "CurrentWeapon=0" }, File.ReadAllLines(PlayerPrefs.path));
	}

	[Fact]
	public void MainMenuShowsCashOpensMoreGamesAndPlays ()
	{
		Assert.Contains("\"1234\" 1152,14", Game.Start("TotalCash=1234"));
		Game.Do("click 100 650");
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=Sample+Dev+Team", Game.output.ToString());
		string status = Game.Do(Play);
		Assert.Contains("AudioSource.PlayClipAtPoint playClickSound", Game.output.ToString());
		Assert.Contains("button mapRuralView", status);
	}

	[Fact]
	public void MusicButtonMutesAndUnmutes ()
	{
		Game.Start();
		// The tap at (1150, 650) falls in the 160x90 button at 1088,612; muting drops volume to 0,
		// and a second tap restores 0.8.
		Assert.EndsWith("button musicOff 1088,612 160x90 | texCash 1056,0 96x72 | \"0\" 1152,14 128x36 | volume 0", Game.Do(Music));
		Assert.Contains("Sound=muted", File.ReadAllText(PlayerPrefs.path));
		Assert.EndsWith("volume 0.8", Game.Do(Music));
		Assert.Contains("Sound=enabled", File.ReadAllText(PlayerPrefs.path));
		// Set directly, muted takes effect on the next frame.
		Game.Menu.muted = true;
		Assert.EndsWith("volume 0", Game.Do("wait 0"));
	}

	[Fact]
	public void EscapeAsksBeforeQuitting ()
	{
		Game.Start();
		string status = Game.Do("key Escape");
		// Escape shows the quit dialog instead of the menu and silences it; 550 400 closes it, and
		// 800 400 quits, so Do gives null.
		Assert.Contains("quitDB", status);
		Assert.DoesNotContain("texPlay", status);
		Assert.EndsWith("volume 0", status);
		status = Game.Do("click 550 400");
		Assert.DoesNotContain("quitDB", status);
		Assert.EndsWith("volume 0.8", status);
		Assert.Null(Game.Do("key Escape", "click 800 400"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void MapScreenOpensRuralAndUnlocksUrbanBeforeOpeningIt ()
	{
		Game.Start("TotalCash=3500");
		Assert.Contains("texPlay", Game.Do(Play, Back));
		Game.Do(Play, Rural);
		Assert.True(Game.Menu.showWeapons);
		Assert.Equal(1, Game.Menu.mapNum);
		Game.Do(Back, Urban);
		// Urban costs 3000, so 3500 leaves 500, and the map list stays until Urban is tapped
		// again.
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1, PlayerPrefs.GetInt("Map2Status"));
		Assert.True(Game.Menu.showLevels);
		Game.Do(Urban);
		Assert.True(Game.Menu.showWeapons);
		Assert.Equal(2, Game.Menu.mapNum);
	}

	[Fact]
	public void WeaponScreenPicksTheRifleAndLoadsTheMap ()
	{
		Game.Start("TotalCash=2000");
		Game.Do(Play, Rural, Back);
		Assert.True(Game.Menu.showLevels);
		Game.Do(Rural, M24);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentWeapon"));
		Assert.Equal(1, Program.level);
		Assert.Contains("Handheld.SetActivityIndicatorStyle Large\nHandheld.StartActivityIndicator\nApplication.LoadLevel 1\nHandheld.StopActivityIndicator\n", Game.output.ToString());
		// Begin reloads the menu, keeping the settings table. Semi costs 1500, 2000 leaving 500;
		// only the second tap picks weapon 2 and loads map 1.
		Program.Begin();
		Game.Do(Play, Rural, Semi);
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Status"));
		Game.Do(Semi);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentWeapon"));
		Assert.Equal(1, Program.level);
	}

	[Theory]
	[InlineData(2999, 3000)]
	[InlineData(3000, 3000)]
	[InlineData(1499, 1500)]
	[InlineData(1500, 1500)]
	public void UnlockTakesItsPriceAndOpensNothing (int cash, int price)
	{
		Game.Start("TotalCash=" + cash);
		Game.Do(price == 3000 ? new[] { Play, Urban } : new[] { Play, Rural, Semi });
		// Cash equal to the price buys and one short does not; either way no scene loads.
		bool bought = cash >= price;
		Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt(price == 3000 ? "Map2Status" : "Weapon2Status"));
		Assert.Equal(bought ? cash - price : cash, PlayerPrefs.GetInt("TotalCash"));
		Assert.True(price == 3000 ? Game.Menu.showLevels : Game.Menu.showWeapons);
		Assert.Equal(0, Program.level);
	}

	[Fact]
	public void NewStartKeepsCashAndUnlocksAndStartsUnmuted ()
	{
		Game.Start("TotalCash=3500");
		Game.Do(Play, Urban, Back, Music);
		// Setting the path drops the cached table, so what follows is read back from the file.
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.EndsWith("volume 0.8", Program.Begin());
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(1, PlayerPrefs.GetInt("Map2Status"));
		Assert.Equal("muted", PlayerPrefs.GetString("Sound"));
		// Sound stays saved as muted, yet a new start plays unmuted at 0.8.
		Assert.False(Game.Menu.muted);
	}
}
