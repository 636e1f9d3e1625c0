/*
 * Drives the splash screen and main menu. Each case loads with chosen saved values, sends the
 * messages that menu buttons send, presses keys and advances time, then checks object states,
 * saved values, printed lines and generated meshes. The screen-grid case also checks how Triangles
 * caches its meshes and rebuilds them once one is destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashFadesThenLoadsTheMainMenu()
	{
		Load("SplashScreen");
		// Halfway through the fade, at 2.5 s, the overlay alpha is near 0.5. The main menu loads
		// within the tenth of a second that follows 3.95 s.
		Wait(2.5f);
		Assert.InRange(C<Image>("FadeOverlay").color.a, 0.4f, 0.6f);
		Wait(1.45f);
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Wait(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuControlsHighlightTheSavedChoiceAndSaveANewOne()
	{
		// Yellow marks the saved scheme and Dim marks the others. Sending UseControl2 moves the
		// highlight and saves 2.
		Load("MainMenu", () => PlayerPrefs.SetInt("CarControlsOption", 1));
		Assert.Equal(Yellow, C<Image>("Controls1").color);
		Assert.Equal(Dim, C<Image>("Controls0").color);
		Assert.False(O("SettingsPanel").activeSelf);
		O("Menu").SendMessage("UseControl2");
		Assert.Equal(Yellow, C<Image>("Controls2").color);
		Assert.Equal(Dim, C<Image>("Controls1").color);
		Assert.Equal(2, PlayerPrefs.GetInt("CarControlsOption"));
	}

	[Theory]
	[InlineData(-1, "Controls0", 0)]
	[InlineData(5, "Controls2", 2)]
	public void MenuControlsClampASavedSchemeOutOfRange(int saved, string icon, int scheme)
	{
		// A saved -1 is clamped to 0 and a saved 5 to 2, and the clamped value is written back.
		Load("MainMenu", () => PlayerPrefs.SetInt("CarControlsOption", saved));
		Assert.Equal(Yellow, C<Image>(icon).color);
		Assert.Equal(scheme, PlayerPrefs.GetInt("CarControlsOption"));
	}

	[Fact]
	public void FirstRunSavesVolumeSevenTenthsAndTheSliderSetsIt()
	{
		Load("MainMenu");
		// With nothing saved, the volume starts at 0.7 and is saved. The slider's listener then
		// applies and saves each new value.
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("curVolume"));
		Assert.Equal(0.7f, AudioListener.volume);
		Assert.True(C<AudioSource>("Music").isPlaying);
		C<Slider>("VolumeControlSlider").value = 0.3f;
		Assert.Equal(0.3f, AudioListener.volume);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("curVolume"));
	}

	[Fact]
	public void AVolumeDeliberatelySetToZeroIsKept()
	{
		// The curVolumeModificat flag marks the zero as chosen, so the 0.7 default is not applied
		// over it.
		Load("MainMenu", () => { PlayerPrefs.SetFloat("curVolume", 0); PlayerPrefs.SetInt("curVolumeModificat", 1); });
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, PlayerPrefs.GetFloat("curVolume"));
	}

	[Fact]
	public void VibrationIsSavedAsOneOrZero()
	{
		// VibrationOff saves 0 and VibrationOn saves 1.
		Load("MainMenu", () => PlayerPrefs.SetInt("DeviceVibration", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("DeviceVibration"));
		O("Menu").SendMessage("VibrationOff");
		Assert.Equal(0, PlayerPrefs.GetInt("DeviceVibration"));
		O("Menu").SendMessage("VibrationOn");
		Assert.Equal(1, PlayerPrefs.GetInt("DeviceVibration"));
	}

	[Fact]
	public void AGiftIsClaimedTwoSecondsAfterTheClick()
	{
		Load("MainMenu", () => PlayerPrefs.SetInt("xpTotal", 500));
		Assert.True(O("FollowButton").activeSelf);
		// The gift is claimed two seconds after the click, not before: nothing changes at 1.9 s.
		// At 2.1 s the claimed button shows, 3 is saved as its flag, and 2000 XP raise 500 to
		// 2500, which the label shows.
		O("Menu").SendMessage("FollowButtonClickedWait");
		Wait(1.9f);
		Assert.False(O("FollowButtonPressed").activeSelf);
		Wait(0.2f);
		Assert.True(O("FollowButtonPressed").activeSelf);
		Assert.False(O("FollowButton").activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("FollowButtonPressed"));
		Assert.Equal(2500, PlayerPrefs.GetInt("xpTotal"));
		Assert.Equal("2500 XP", C<Text>("TotalXPGUIText").text);
	}

	[Fact]
	public void AGiftAlreadyClaimedShowsAsClaimed()
	{
		// A saved 3 shows the claimed state and its message at load, while the other gift buttons
		// stay available.
		Load("MainMenu", () => PlayerPrefs.SetInt("LikeButtonPressed", 3));
		Assert.True(O("LikeButtonPressed").activeSelf);
		Assert.False(O("LikeButton").activeSelf);
		Assert.Equal("You have already claimed your reward", C<Text>("TextSmallFB").text);
		Assert.True(O("GoogleButton").activeSelf);
	}

	[Fact]
	public void TheTKeyAddsTwentyThousandXPAndSaysSo()
	{
		Load("MainMenu", () => PlayerPrefs.SetInt("xpTotal", 100));
		// T adds 20000 to the saved total, refreshes the label and prints a single line.
		Engine.Press(KeyCode.T);
		Assert.Equal(20100, PlayerPrefs.GetInt("xpTotal"));
		Assert.Equal("20100 XP", C<Text>("TotalXPGUIText").text);
		Assert.Equal(1, Count("XP ADDED: + 20000"));
	}

	[Fact]
	public void TheRKeyDeletesTheSavesAndReloads()
	{
		Load("MainMenu", () => PlayerPrefs.SetInt("xpTotal", 100));
		// R deletes every saved value, so xpTotal reads back 0, and loads the menu a second time.
		Engine.Press(KeyCode.R);
		Assert.Equal(0, PlayerPrefs.GetInt("xpTotal"));
		Assert.Equal(2, Count("Scene MainMenu"));
	}

	[Fact]
	public void MenuUtilitiesSwitchObjectsOpenPagesAndQuit()
	{
		Load("MainMenu");
		GameObject menu = O("Menu"), panel = O("GiftPanel");
		// SetFalse, SetTrue and ToggleObject each take the object to switch. Each page message
		// prints one OpenURL line, and QuitGame sets the engine's quit flag.
		menu.SendMessage("SetFalse", panel);
		Assert.False(panel.activeSelf);
		menu.SendMessage("SetTrue", panel);
		Assert.True(panel.activeSelf);
		menu.SendMessage("ToggleObject", panel);
		Assert.False(panel.activeSelf);
		menu.SendMessage("OpenURL", "https://example.org/help");
		menu.SendMessage("MyAppsPlayStore");
		menu.SendMessage("RateApp");
		Assert.Equal(1, Count("OpenURL https://example.org/help"));
		Assert.Equal(1, Count("store/apps/developer?id=ExampleStudio"));
		Assert.Equal(1, Count("store/apps/details?id=com.examplestudio.examplegame"));
		C<MainUtility>("Menu").QuitGame();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ShareButtonsOpenTheThreeSharePages()
	{
		Load("MainMenu");
		// Each share message opens its own share page once.
		foreach (string page in new[] { "ShareFacebook", "ShareTwitter", "ShareGoogle" })
			O("Menu").SendMessage(page);
		Assert.Equal(1, Count("OpenURL https://www.facebook.com/sharer/"));
		Assert.Equal(1, Count("OpenURL http://twitter.com/home?status="));
		Assert.Equal(1, Count("OpenURL https://plus.google.com/share?url="));
	}

	[Fact]
	public void EscapeShowsAndHidesTheQuitScreen()
	{
		Load("MainMenu");
		Assert.False(O("QuitScreen").activeSelf);
		// Escape toggles the quit screen on and off, and QuitHomeScreen's QuitGame quits.
		Engine.Press(KeyCode.Escape);
		Assert.True(O("QuitScreen").activeSelf);
		Engine.Press(KeyCode.Escape);
		Assert.False(O("QuitScreen").activeSelf);
		C<QuitHomeScreen>("Menu").QuitGame();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheTitleBarHidesAndTheTitleChanges()
	{
		Load("MainMenu");
		// The top bar starts hidden, and ChangeTitleText writes the given text into the title.
		Assert.False(O("TopBar").activeSelf);
		O("Menu").SendMessage("ChangeTitleText", "Settings");
		Assert.Equal("Settings", C<Text>("TitleText").text);
	}

	[Fact]
	public void ALevelButtonShowsTheLoadingScreenAndLoadsAtTimeScaleOne()
	{
		Load("MainMenu");
		Assert.True(O("LevelsPanel").activeSelf);
		Assert.False(O("LoadingScreen").activeSelf);
		O("Menu").SendMessage("ShowLoadingScreen");
		O("Menu").SendMessage("LoadLevel", "Level2_Main");
		Assert.True(O("LoadingScreen").activeSelf);
		Assert.False(O("LevelsPanel").activeSelf);
		// Time is stopped before the frame so the check shows that loading the level sets
		// timeScale back to 1. RestartLevel then shows the loading screen again and reloads the
		// same level on the next frame.
		Time.timeScale = 0;
		Engine.Frame();
		Assert.Equal("Level2_Main", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		O("_GameManager").SendMessage("RestartLevel");
		Assert.True(O("LoadingScreen").activeSelf);
		Engine.Frame();
		Assert.Equal(2, Count("Scene Level2_Main"));
	}

	[Fact]
	public void TheBackgroundTextureScrollsWithTime()
	{
		Load("MainMenu");
		// After a second, the offset on both axes is half of Time.time.
		Wait(1);
		Vector2 offset = C<Renderer>("Background").material.mainTextureOffset;
		Assert.Equal(Time.time * 0.5f, offset.x, 4);
		Assert.Equal(Time.time * 0.5f, offset.y, 4);
	}

	[Fact]
	public void TheScreenGridSplitsItsTrianglesCachesAndRebuilds()
	{
		Load("MainMenu");
		// A 200 by 150 grid gives 30000 triangles, one per cell. The first mesh takes 21666 of
		// them, which is 64998 vertices at three per triangle and under the 65535 that 16-bit
		// indices can address; the second mesh takes the other 8334.
		Mesh[] meshes = Triangles.GetMeshes(200, 150);
		Assert.Equal(new[] { 21666 * 3, 8334 * 3 }, meshes.Select(m => m.vertices.Length));
		// Triangle 201 is column 1 of row 1. Its first vertex's uv2 is therefore (1/200, 1/150),
		// and its third vertex lies at x = -1 + 2/200, y = -1 + 2/150 in a -1 to 1 square at z =
		// 1.
		Assert.Equal(new Vector2(1 / 200f, 1 / 150f), meshes[0].uv2[201 * 3]);
		Assert.Equal(new Vector3(-1 + 2 / 200f, -1 + 2 / 150f, 1), meshes[0].vertices[201 * 3 + 2]);
		// A second call with the same size returns the cached array. Once one of its meshes is
		// destroyed and a frame passes, the next call builds a new set.
		Assert.Same(meshes, Triangles.GetMeshes(200, 150));
		UnityEngine.Object.Destroy(meshes[1]);
		Engine.Frame();
		Mesh[] rebuilt = Triangles.GetMeshes(200, 150);
		Assert.NotSame(meshes, rebuilt);
		// Cleanup clears the cache and destroys the meshes, so the rebuilt mesh tests false.
		Triangles.Cleanup();
		Assert.Null(Triangles.meshes);
		Assert.False(rebuilt[0]);
	}
}
