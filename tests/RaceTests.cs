/*
 * Drives the Race scene through Host and checks placings, eliminations, the win and loss panels,
 * pausing and scene changes. Each test saves its inputs in PlayerPrefs, loads the scene, runs
 * frames or clicks handlers, then finds objects by name. Host, PlayerPrefs, Time and AudioListener
 * keep static state, so the constructor, which xUnit runs before each test, resets them. A load
 * that a click asks for happens only when frames run after it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests {

	public RaceTests () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		AudioListener.pause = false;
	}

	/// <summary>
	/// The race number is saved before loading, and the one frame runs the scene's Start and a
	/// first Update.
	/// </summary>
	static void Race (int race) {
		PlayerPrefs.SetInt ("LevelName", race);
		Host.Load ("Race");
		Host.Frames (1);
	}

	static GameObject Find (string name) { return ShowroomTests.Find (name); }

	static Text Text (string name) { return Find (name).GetComponent<Text> (); }

	// Zero-based places of you and of the opponents John, Liza, Steve, Ronald and Tom.
	static void Places (params int[] places) {
		PlayerPrefs.SetInt ("PlayerPosition", places [0]);
		for (int i = 1; i < places.Length; i++)
			PlayerPrefs.SetInt ("Op" + i, places [i]);
	}

	[Fact]
	public void LaterRacesHideEliminatedOpponentsAndRaceOneClearsThem () {
		PlayerPrefs.SetInt ("CarEleminated3", 1);
		Race (2);
		Assert.False (Find ("Steve").activeSelf);
		Assert.False (Text ("Rank 3").enabled);
		Assert.True (Find ("John").activeSelf);
		Race (1);
		Assert.Equal (0, PlayerPrefs.GetInt ("CarEleminated3"));
		Assert.True (Find ("Steve").activeSelf);
	}

	[Fact]
	public void FinishShowsThePlacesAndEliminatesTheLastOpponent () {
		Race (1);
		// You are at place 1, shown as 2nd; John at 5 comes last and is expected to be eliminated,
		// shown red and saved as CarEleminated1.
		Places (1, 5, 0, 2, 3, 4);
		// Host clears the key after the first frame's Update.
		Input.keyDown = KeyCode.F;
		Host.Frames (2);
		Assert.Equal ("You Finished : 2nd", Text ("Your place").text);
		Assert.Equal ("John : 6th Eleminated", Text ("Rank 1").text);
		Assert.Equal (Color.red, Text ("Rank 1").color);
		Assert.Equal ("Liza : 1st", Text ("Rank 2").text);
		Assert.NotEqual (Color.red, Text ("Rank 2").color);
		Assert.Equal ("Tom : 5th", Text ("Rank 5").text);
		Assert.Equal (1, PlayerPrefs.GetInt ("CarEleminated1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("CarEleminated2"));
		Assert.True (Find ("You won panel").activeSelf);
		Assert.False (Find ("You lost panel").activeSelf);
		Assert.True (Find ("Tom").GetComponent<Rigidbody> ().isKinematic);
	}

	[Fact]
	public void FinishingInTheRacesLosingPlaceLoses () {
		Race (3);
		Places (3);
		// Sets the finish flag directly instead of pressing F; place 3 is 4th, which race 3 is
		// expected to lose.
		PlayerPrefs.SetInt ("RaceFinished", 1);
		Host.Frames (1);
		Assert.True (Find ("You lost panel").activeSelf);
		Assert.False (Find ("You won panel").activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndSoundAndResumeGoesOn () {
		Race (1);
		Host.Click ("Pause");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.True (Find ("Pause panel").activeSelf);
		Host.Click ("Resume");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.False (Find ("Pause panel").activeSelf);
	}

	[Fact]
	public void RestartFromThePauseMenuGoesBackToRaceOneWithSound () {
		Race (3);
		PlayerPrefs.SetInt ("CarEleminated2", 1);
		Host.Click ("Pause");
		Host.Click ("Restart");
		// Restart's load happens at the end of the first frame and the new scene's scripts start
		// in the second, which is expected to ignore CarEleminated2.
		Host.Frames (2);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelName"));
		Assert.Equal ("Race", Application.loadedLevelName);
		Assert.True (Find ("Liza").activeSelf);
	}

	[Fact]
	public void NextAddsTheCashAndLoadsTheNextRaceUntilTheFifth () {
		Race (1);
		Places (0, 5);
		PlayerPrefs.SetInt ("RaceFinished", 1);
		Host.Frames (1);
		PlayerPrefs.SetInt ("UserCash", 300);
		PlayerPrefs.SetInt ("UserCoins", 1500);
		Host.Click ("Next");
		Host.Frames (2);
		// 1500 coins plus the 300 cash.
		Assert.Equal (1800, PlayerPrefs.GetInt ("UserCoins"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelName"));
		Assert.False (Find ("John").activeSelf);
		PlayerPrefs.SetInt ("LevelName", 5);
		Host.Click ("Next");
		Host.Frames (1);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelName"));
	}

	[Fact]
	public void MenuLoadsTheMainMenu () {
		Race (1);
		Host.Click ("Menu");
		Host.Frames (1);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
