/*
 * Writes promotion files into the test's folder, which HostTest's proxy makes the promotion
 * server, then loads the splash scene and checks what its three flags, icons, store links and exit
 * dialog became. Serve writes the text file and three icon files, and Flags reads the results in a
 * set order. Files that are malformed, short or unreachable must leave every flag off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CrossPromotionTests : HostTest
{
	/// <summary>
	/// The flag line, three package names joined by dashes, and a line ending in the three icon
	/// names that Serve writes as .png files.
	/// </summary>
	const string AllOn = "splashinter_true-splashicons_true-exiticons_true\ncom.x-com.y-com.z\npromo-x1-x2-x3\n";

	void Serve(string promotion)
	{
		File.WriteAllText(Path.Join(folder, "promotion.txt"), promotion);
		// A PNG's signature and header chunk: 2 by 3 pixels.
		foreach (string icon in new[] { "x1", "x2", "x3" })
			File.WriteAllBytes(Path.Join(folder, icon + ".png"), Convert.FromHexString("89504E470D0A1A0A0000000D494844520000000200000003"));
	}

	// What the splash's three flags did: moved on to the game, showed the icons, opens the exit dialog
	// on Escape.
	(bool, bool, bool) Flags()
	{
		// Read before the Escape frame, because that frame runs Update on every shown object;
		// Frame clears the key afterwards.
		bool loaded = SceneManager.loadRequested;
		bool icons = Find("Icon1").GetComponent<SpriteRenderer>().sprite != null;
		Input.keyReleased = KeyCode.Escape;
		Program.Frame();
		return (loaded, icons, Find("ExitDialog").activeSelf);
	}

	[Fact]
	public void PackageSectionDrivesTheSplashIconsAndExitDialog()
	{
		// A leading section, a blank line and a section for another package all have every flag
		// off; the assertion expects the section under com.example.bottles to win.
		Serve("splashinter_false-splashicons_false-exiticons_false\ncom.a-com.b-com.c\npromo-a-b-c\n\ncom.other\nsplashinter_false-splashicons_false-exiticons_false\ncom.a-com.b-com.c\npromo-a-b-c\ncom.example.bottles\n" + AllOn);
		Program.Load(0);
		Assert.Equal((true, true, true), Flags());
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Sprite icon = Find("Icon3").GetComponent<SpriteRenderer>().sprite;
		Assert.Equal((2, 3), (icon.texture.width, icon.texture.height));
		// The exit dialog's third icon shares the splash icon's sprite, and both link to the third
		// package, com.z.
		Assert.Same(icon, Find("ExitIcon3").GetComponent<Image>().sprite);
		Assert.Equal("market://details?id=com.z", Find("Icon3").GetComponent<WebLauncher>().URL);
		Assert.Equal("market://details?id=com.z", Find("ExitIcon3").GetComponent<WebLauncher>().URL);
		// While the exit dialog is open the start button is hidden; answering No swaps them back.
		Assert.False(Find("Start").activeSelf);

		Find("Splash").SendMessage("exitButtonClickedNo");
		Assert.False(Find("ExitDialog").activeSelf);
		Assert.True(Find("Start").activeSelf);
		Find("Splash").SendMessage("exitButtonClickedYes");
		// On LinuxPlayer, Yes quits; on Android it moves the app to the back, recorded by
		// AndroidJavaObject with the bool printed as True.
		Application.platform = RuntimePlatform.Android;
		Find("Splash").SendMessage("exitButtonClickedYes");
		Assert.Equal(new[] { "Quit", "com.unity3d.player.UnityPlayer.currentActivity.moveTaskToBack(True)" }, Application.deviceCalls);

		// The splash moves on to the game once per run.
		SceneManager.loadRequested = false;
		// A second splash load in the same run still shows icons and the dialog but requests no
		// scene.
		Program.Load(0);
		Assert.Equal((false, true, true), Flags());
	}

	[Fact]
	public void MalformedShortOrMissingFilesLeaveEveryFlagOff()
	{
		// A malformed first line in the package's section turns off what the header turned on.
		Serve(AllOn + "com.example.bottles\nsplashinter_true-splashicons_true\ncom.x-com.y-com.z\npromo-x1-x2-x3\n");
		// This package's section has two flags instead of three, and that turns off what the
		// header turned on.
		Program.Load(0);
		Assert.Equal((false, false, false), Flags());

		// The file stops after the package names, with no icon line and no final newline.
		Serve("splashinter_true-splashicons_true-exiticons_true\ncom.x-com.y-com.z");
		Program.Load(0);
		Assert.Equal((false, false, false), Flags());

		// With the server stopped, WWW catches the failed request and keeps its empty bytes.
		server.Dispose();
		Serve(AllOn);
		Program.Load(0);
		Assert.Equal((false, false, false), Flags());
	}

	[Fact]
	public void IconClickOpensItsStorePage()
	{
		// Build alone sends no Awake or Start, so the URL is set by hand; the click ends in
		// Application.OpenURL, which records it.
		Program.Build(0);
		Find("Icon2").GetComponent<WebLauncher>().URL = "market://details?id=com.y";
		Click("Icon2");
		Assert.Equal(new[] { "OpenURL market://details?id=com.y" }, Application.deviceCalls);
	}
}
