/*
 * Checks the camera fit and the bottle shop: stepping through fifteen bottles, unlocking free
 * ones, buying with PlayerPrefs coins, and the buttons that ask for a scene. A scene request only
 * sets SceneManager.loadRequested, which the tests read without switching scenes. Many checks
 * follow Program.Frame, which sends Update to each shown object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneTests : HostTest
{
	[Fact]
	public void CameraKeepsNineBySixteenWithLetterboxOrPillarbox()
	{
		Program.Build(0);
		GameObject camera = Find("Camera");
		string Fit()
		{
			// Start is sent on each call so the camera refits to the current Screen size.
			camera.SendMessage("Start");
			Rect rect = camera.GetComponent<Camera>().rect;
			return $"{rect.x:0.###} {rect.y:0.###} {rect.width:0.###} {rect.height:0.###}";
		}
		// 1080x2160 gives 0.5 width per height against 9:16's 0.5625, so the view keeps 0.5/0.5625
		// = 0.889 of the height, leaving 0.056 above and below.
		Assert.Equal("0 0.056 1 0.889", Fit());
		Screen.width = 1536;
		Screen.height = 2048;
		// 1536x2048 gives 0.75, wider than 0.5625, so the width becomes 0.5625/0.75 = 0.75 with
		// 0.125 on each side.
		Assert.Equal("0.125 0 0.75 1", Fit());
	}

	[Fact]
	public void NextAndPreviousWalkThroughAllFifteenBottlesAndWrap()
	{
		Program.Build(1);
		for (int i = 1; i <= 15; i++)
		{
			Click("Next");
			// The fifteenth click wraps from index 14 back to 0, as i % 15 gives.
			Assert.Equal(i % 15, CurrentBottleSelector.CurrentBottle);
		}
		for (int i = 14; i >= 0; i--)
		{
			// From 0, Previous wraps to 14 and then walks down to 0.
			Click("Previous");
			Assert.Equal(i, CurrentBottleSelector.CurrentBottle);
		}
	}

	[Fact]
	public void FreeBottlesUnlockWhenShownAndLockedOnesAreBoughtWithCoins()
	{
		PlayerPrefs.SetInt("money", 120);
		Program.Load(1);
		Program.Frame();
		SpriteRenderer bottle = Find("Bottle").GetComponent<SpriteRenderer>();
		// Price 0, so showing it stores bottle0 = 1 and hides the buy button; sprite names are the
		// field names Program gives the placeholders.
		Assert.Equal("spriteWater", bottle.sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("bottle0"));
		Assert.False(Find("BuyButton").activeSelf);

		for (int i = 0; i < 5; i++)
			Click("Next");
		Program.Frame();
		Assert.Equal("spriteFantaNaranjaLocked", bottle.sprite.name);
		Assert.True(Find("BuyButton").activeSelf);
		// Five clicks reach index 5, the first nonzero price, 100, shown with a dollar sign beside
		// the 120 coins.
		Assert.Equal("100$", Find("PriceTag").GetComponent<Text>().text);
		Assert.Equal("120", Find("Wallet").GetComponent<Text>().text);

		Find("Bottle").SendMessage("unlock");
		Program.Frame();
		Assert.Equal("spriteFantaNaranja", bottle.sprite.name);
		Assert.False(Find("BuyButton").activeSelf);
		// Buying takes 100 from 120, leaving 20.
		Assert.Equal("20", Find("Wallet").GetComponent<Text>().text);

		// The next bottle costs 150: too few coins change nothing.
		Click("Next");
		Find("Bottle").SendMessage("unlock");
		Program.Frame();
		Assert.Equal("spriteDuffBeerLocked", bottle.sprite.name);
		Assert.Equal(20, PlayerPrefs.GetInt("money"));
		// Index 6 costs 150 with only 20 coins, so neither money nor bottle6 changes.
		Assert.Equal(0, PlayerPrefs.GetInt("bottle6"));
	}

	[Fact]
	public void PlayStartsTheGameOnlyWithAnUnlockedBottle()
	{
		Program.Load(1);
		for (int i = 0; i < 5; i++)
			Click("Next");
		Click("Play");
		Assert.False(SceneManager.loadRequested);
		// The -1 default shows that the key was never written.
		Assert.Equal(-1, PlayerPrefs.GetInt("selectedBottle", -1));

		Click("Previous");
		Program.Frame();
		Click("Play");
		// Index 4 is free, so Play stores it and requests scene 3.
		Assert.Equal(4, PlayerPrefs.GetInt("selectedBottle"));
		Assert.True(SceneManager.loadRequested);
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void LoadSceneLoadsItsSceneAtTheFrameAfterTheClick()
	{
		Program.Load(3);
		Click("Menu");
		// The click alone requests nothing; the request appears only after the next frame's
		// Update.
		Assert.False(SceneManager.loadRequested);
		Program.Frame();
		Assert.True(SceneManager.loadRequested);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void ResetReloadsTheActiveScene()
	{
		// LoadScene(3) makes 3 the active index, and clearing the flag keeps this setup from
		// counting as the reset's request.
		SceneManager.LoadScene(3);
		SceneManager.loadRequested = false;
		Program.Load(3);
		Click("Reset");
		Program.Frame();
		Assert.True(SceneManager.loadRequested);
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
	}
}
