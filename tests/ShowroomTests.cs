/*
 * Drives the showroom through Host: browsing cars, prices, buying, selecting and leaving. Open and
 * Press run 300 frames after each step so a moving car arrives, while a bare Host.Click runs none,
 * which lets a test click again while a car is still driving. The attribute turns off parallel
 * tests, as Host, PlayerPrefs and Time are static and each test's constructor resets the prefs and
 * time scale.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ShowroomTests {

	public ShowroomTests () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
	}

	// Opens the showroom with these coins and lets the first car drive up.
	static void Open (int coins) {
		PlayerPrefs.SetInt ("UserCoins", coins);
		Host.Load ("Showroom");
		Host.Frames (300);
	}

	static void Press (string handler) {
		// Fails the test when the button script has no such public method.
		Assert.True (Host.Click (handler));
		Host.Frames (300);
	}

	/// <summary>
	/// First throws if no object has the name; after a load, GameObject.All holds only the new
	/// scene's objects.
	/// </summary>
	internal static GameObject Find (string name) { return GameObject.All.First (g => g.name == name); }

	static string Price () { return Find ("Price").GetComponent<Text> ().text; }

	static float Wheels () { return Find ("Car_23(P1) wheels").transform.eulerAngles.x; }

	[Fact]
	public void OpenBringsTheFirstCarToTheStopPoint () {
		Open (3000);
		string screen = Host.Screen ();
		Assert.Contains ("Coins: 3000", screen);
		Assert.Contains ("Price: 0", screen);
		Assert.Contains ("Select button", screen);
		Assert.DoesNotContain ("Buy button", screen);
		// 9.5 is 0.5 short of the Stop trigger at z 10, where Host sends OnTriggerEnter.
		Assert.Contains ("Car Car_23(P1) at (0.0, 0.0, 9.5)", screen);
	}

	[Fact]
	public void BrowseWrapsBelowTheFirstCarAndWaitsForTheCarToStop () {
		Open (0);
		Host.Click ("OnPreviousButtonClick");
		// No car waits now, so these do nothing.
		Host.Click ("OnPreviousButtonClick");
		Host.Click ("OnNextButtonClick");
		Host.Frames (300);
		Assert.Equal ("4000", Price ());
		// Precision 1 allows for the drift of float steps of 0.1 per frame.
		Assert.Equal (9.5f, Find ("Car_15(P5)").transform.position.z, 1);
		Assert.Equal (0f, Find ("Car_18(P4)").transform.position.z);
		// The first car drove on to the path end and rewound.
		Assert.Equal (0f, Find ("Car_23(P1)").transform.position.z);
	}

	[Fact]
	public void EachCarShowsItsPriceAndBuyUnlessUnlocked () {
		Open (0);
		PlayerPrefs.SetInt ("Unlock2", 1);
		// Next goes through cars two to five and wraps to the first; Unlock2 makes the third car,
		// priced 2000, show Select.
		foreach ((string price, bool unlocked) in new [] { ("1200", false), ("2000", true), ("2500", false), ("4000", false), ("0", true) }) {
			Press ("OnNextButtonClick");
			Assert.Equal (price, Price ());
			Assert.Equal (unlocked, Find ("Select button").activeSelf);
			Assert.Equal (!unlocked, Find ("Buy button").activeSelf);
		}
	}

	[Fact]
	public void BuyNeedsMoreCoinsThanThePriceAndUnlocksTheCar () {
		Open (1200);
		// The second car costs 1200, equal to the coins, and the Not enough coins panel is
		// expected; later, with 1500, Yes leaves 300.
		Press ("OnNextButtonClick");
		Press ("BuyButton");
		Assert.True (Find ("Not enough coins panel").activeSelf);
		Assert.False (Find ("Purchase panel").activeSelf);
		Press ("IsufficientNO");
		Assert.False (Find ("Not enough coins panel").activeSelf);
		PlayerPrefs.SetInt ("UserCoins", 1500);
		Press ("BuyButton");
		Press ("NoButton");
		Assert.False (Find ("Purchase panel").activeSelf);
		Press ("BuyButton");
		Assert.True (Find ("Purchase panel").activeSelf);
		Press ("YesButton");
		Assert.False (Find ("Purchase panel").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Unlock"));
		Assert.Equal (300, PlayerPrefs.GetInt ("UserCoins"));
		Assert.True (Find ("Select button").activeSelf);
		Assert.False (Find ("Buy button").activeSelf);
	}

	[Fact]
	public void SelectSavesTheWaitingCarAndLoadsTheRace () {
		Open (0);
		Host.Click ("OnNextButtonClick");
		// The second car is still on its way.
		Press ("ONSelect");
		Assert.Equal ("Showroom", Application.loadedLevelName);
		// This press comes after the car has stopped; Loading is no scene of Host, so only its
		// name is set.
		Press ("ONSelect");
		Assert.Equal (1, PlayerPrefs.GetInt ("Player"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Loading"));
		Assert.Equal ("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void BackLoadsTheMainMenu () {
		Open (0);
		Press ("BackButton");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void WheelsTurnOnlyWhileTheCarsDrive () {
		Open (0);
		float stopped = Wheels ();
		Host.Frames (5);
		Assert.Equal (stopped, Wheels ());
		Host.Click ("OnNextButtonClick");
		Host.Frames (1);
		Assert.NotEqual (stopped, Wheels ());
	}
}
