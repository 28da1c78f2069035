/*
 * Runs one race of a five-level elimination series whose level is stored under "LevelName". Start
 * picks the finishing position eliminated on this level and clears all elimination flags on level
 * 1. On later levels it hides each opponent already flagged, along with its rank text. Update
 * polls "RaceFinished", which other code or the F key sets. On 1 it shows the win or lose panel,
 * flags the car in the eliminated position, fills the rank texts, freezes the AI cars and writes 0
 * back so this runs once per finish.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeneralEndOfRaceCS : MonoBehaviour
{
	/// <summary>
	/// Zero-based finishing position that is eliminated; set in Start from the level and compared
	/// against "PlayerPosition" and "Op1" to "Op5".
	/// </summary>
	public int LastPositionInGame;
	int careleminated;
	int positionofPlayer;
	int RaceFinished;
	public GameObject[] OpponentsCars;
	int eleminatedststus;
	public int levelnumber;
	public GameObject YouWOnGUI;
	public GameObject YouLoseGUI;
	public GameObject PauseGUI;
	bool IsPlayerLose;
	public Text Rank1Text;
	public Text Rank2Text;
	public Text Rank3Text;
	public Text Rank4Text;
	public Text Rank5Text;
	public Text PlayerPostionText;
	string PlayerPos;
	string Op1pos;
	string Op2pos;
	string Op3pos;
	string Op4pos;
	string Op5pos;
	int[] Positions;
	// Use this for initialization
	void Start ()
	{
		PlayerPostionText = PlayerPostionText.GetComponent<Text>(); 
		Rank1Text = Rank1Text.GetComponent<Text>(); 
		Rank2Text = Rank2Text.GetComponent<Text>(); 
		Rank3Text = Rank3Text.GetComponent<Text>(); 
		Rank4Text = Rank4Text.GetComponent<Text>(); 
		Rank5Text = Rank5Text.GetComponent<Text>(); 
	
		levelnumber = PlayerPrefs.GetInt ("LevelName");

		// Level 1 eliminates position 5, sixth place, and each later level moves one place up, so
		// level 5 eliminates position 1, second place. Any other level keeps the value already in
		// the field.
		if (levelnumber == 1)
		{
			LastPositionInGame = 5;
		}
		if (levelnumber == 2)
		{
			LastPositionInGame = 4;
		}
		if (levelnumber == 3)
		{
			LastPositionInGame = 3;
		}
		if (levelnumber == 4) 
		{
			LastPositionInGame = 2;
		}

		if (levelnumber == 5) 
		{
			LastPositionInGame = 1;
		}
		// timeScale and the audio pause survive scene loads, so a reload from the pause menu would
		// otherwise start frozen and silent.
		Time.timeScale = 1f; 
		AudioListener.pause = false;

		IsPlayerLose = false; 

		// Level 1 starts a fresh series, so flags left from a previous run are cleared before
		// anything reads them.
		if (levelnumber == 1)
		{
			PlayerPrefs.SetInt("CarEleminated1", 0);
	    	PlayerPrefs.SetInt("CarEleminated2", 0);
			PlayerPrefs.SetInt("CarEleminated3", 0);
			PlayerPrefs.SetInt("CarEleminated4", 0);
			PlayerPrefs.SetInt("CarEleminated5", 0);

		}

		if (levelnumber > 1)
		{

			int car1 = PlayerPrefs.GetInt ("CarEleminated1");
			int car2 = PlayerPrefs.GetInt ("CarEleminated2");
			int car3 = PlayerPrefs.GetInt ("CarEleminated3");
			int car4 = PlayerPrefs.GetInt ("CarEleminated4");
			int car5 = PlayerPrefs.GetInt ("CarEleminated5");

			// Flags 1 to 5 match OpponentsCars[0] to [4] and Rank1Text to Rank5Text, so the array
			// must list opponents in that order.
			if (car1 == 1)
			{
				Rank1Text.enabled = false; 
				OpponentsCars[0].SetActive(false);
			}

			if (car2 == 1)
			{
				Rank2Text.enabled = false; 
				OpponentsCars[1].SetActive(false);
			}

			if (car3 == 1) 
			{

				Rank3Text.enabled = false; 
				OpponentsCars[2].SetActive(false);
			}

			if(car4 == 1)
			{
				Rank4Text.enabled = false; 
				OpponentsCars[3].SetActive(false);
			}

			if (car5 == 1)
			{
				Rank5Text.enabled = false; 
				OpponentsCars[4].SetActive(false);
			}

		
		}
		// Cleared at start so a 1 left from an earlier race does not end this one at once.
		PlayerPrefs.SetInt ("RaceFinished", 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		RaceFinished = PlayerPrefs.GetInt ("RaceFinished");

		if (Input.GetKeyDown (KeyCode.F))
		{
			PlayerPrefs.SetInt ("RaceFinished", 1);
		}

		positionofPlayer = PlayerPrefs.GetInt ("PlayerPosition");
		int Position1 = PlayerPrefs.GetInt ("Op1");
		int Position2 = PlayerPrefs.GetInt ("Op2");
		int Position3 = PlayerPrefs.GetInt ("Op3");
		int Position4 = PlayerPrefs.GetInt ("Op4");
		int Position5 = PlayerPrefs.GetInt ("Op5");
		if (RaceFinished == 1)
		{
			AdmobAd.Instance().LoadInterstitialAd(false);
			// The player loses only by finishing in the eliminated position; any other place shows
			// the win panel.
			if(positionofPlayer == LastPositionInGame)
			{
				IsPlayerLose = true;
			}
		
			// For example, on level 3 LastPositionInGame is 3, so the opponent whose "Op" value is
			// 3, fourth place, is flagged and is hidden from level 4 on.
			if(Position1 == LastPositionInGame)
			 {
				careleminated = 0;
				PlayerPrefs.SetInt("CarEleminated1", 1);	
				
			}

			if(Position2 == LastPositionInGame)
			{
				PlayerPrefs.SetInt("CarEleminated2", 1);
				careleminated = 1;
			}


			if(Position3 == LastPositionInGame)
			{

				PlayerPrefs.SetInt("CarEleminated3", 1);
				careleminated = 2;
			}

			if (Position4 == LastPositionInGame)
			{
			PlayerPrefs.SetInt("CarEleminated4", 1);
				careleminated = 3;
				
			}

			if (Position5 == LastPositionInGame )
			{
				PlayerPrefs.SetInt("CarEleminated5", 1);
				careleminated = 4;
				
			}
			if (IsPlayerLose)
			{
				YouLoseGUI.SetActive(true);
			}

			if (!IsPlayerLose)
			{
				YouWOnGUI.SetActive(true);
			}

			// Positions are zero-based: 0 prints "1st" and 5 prints "6th". A value outside 0 to 5
			// leaves the string from the previous finish in place, or null on the first one.
			if (positionofPlayer == 0) 
			{
				PlayerPos = "1st";

			}

			if (positionofPlayer == 1) 
			{
				PlayerPos = "2nd";

			}

			if (positionofPlayer == 2) 
			{
				PlayerPos = "3rd";
			}

			if (positionofPlayer == 3) 
			{
				PlayerPos = "4th";
			}

			if (positionofPlayer == 4) 
			{
				PlayerPos = "5th";
			}

			if (positionofPlayer == 5) 
			{
				PlayerPos = "6th";
			}
			PlayerPostionText.text = "You Finished : " + PlayerPos; 


			if (Position1 == 0) 
			{
				Op1pos = "1st";
			}

			if (Position1 == 1) 
			{
				Op1pos = "2nd";
			}

			if (Position1 == 2) 
			{
				Op1pos = "3rd";
			}

			if (Position1 == 3) 
			{
				Op1pos = "4th"; 
			}

			if (Position1 == 4) 
			{
				Op1pos = "5th";
			}

			if (Position1 == 5) 
			{
				Op1pos = "6th";
			}
			Rank1Text.text = "John : " + Op1pos; 

		

			if (Position2 == 0) 
			{
				Op2pos = "1st";
			}

			if (Position2 == 1) 
			{
				Op2pos = "2nd";
			}

			if (Position2 == 2) 
			{
				Op2pos = "3rd";
			}

			if (Position2 == 3) 
			{
				Op2pos = "4th"; 
			}

			if (Position2 == 4) 
			{
				Op2pos = "5th";
			}

			if (Position2 == 5) 
			{
				Op2pos = "6th";
			}
			Rank2Text.text = "Liza : " + Op2pos; 


			if (Position3 == 0) 
			{
				Op3pos = "1st";
			}

			if (Position3 == 1) 
			{
				Op3pos = "2nd";
			}

			if (Position3 == 2) 
			{
				Op3pos = "3rd";
			}

			if (Position3 == 3) 
			{
				Op3pos = "4th"; 
			}

			if (Position3 == 4) 
			{
				Op3pos = "5th";
			}

			if (Position3 == 5) 
			{
				Op3pos = "6th";
			}
			Rank3Text.text = "Steve : " + Op3pos; 

			if (Position4 == 0) 
			{
				Op4pos = "1st";
			}

			if (Position4 == 1) 
			{
				Op4pos = "2nd";
			}

			if (Position4 == 2) 
			{
				Op4pos = "3rd";
			}

			if (Position4 == 3) 
			{
				Op4pos = "4th"; 
			}

			if (Position4 == 4) 
			{
				Op4pos = "5th";
			}

			if (Position4 == 5) 
			{
				Op4pos = "6th";
			}
			Rank4Text.text = "Ronald : " + Op4pos; 


			if (Position5 == 0) 
			{
				Op5pos = "1st";
			}

			if (Position5 == 1) 
			{
				Op5pos = "2nd";
			}

			if (Position5 == 2) 
			{
				Op5pos = "3rd";
			}

			if (Position5 == 3) 
			{
				Op5pos = "4th"; 
			}

			if (Position5 == 4) 
			{
				Op5pos = "5th";
			}

			if (Position5 == 5) 
			{
				// Tom's text also turns red whenever he is sixth, before the elimination check
				// below.
				Rank5Text.color = Color.red;
				Op5pos = "6th";
			}
			Rank5Text.text = "Tom : " + Op5pos; 

			// Runs after all five texts are built, so the Eleminated suffix and red colour replace
			// the plain rank text.
			if (Position1 == LastPositionInGame)
			{
				Rank1Text.color = Color.red; 
				Rank1Text.text = "John : " + Op1pos +" Eleminated"; 
			}
			if (Position2 == LastPositionInGame)
			{
				Rank2Text.text = "Liza : " + Op2pos +" Eleminated"; 
				Rank2Text.color = Color.red; 
			}
			if(Position3 == LastPositionInGame)
			{
				Rank3Text.text = "Steve : " + Op3pos +" Eleminated"; 
				Rank3Text.color = Color.red; 
			}
			if(Position4 == LastPositionInGame)
			{
				Rank4Text.text = "Ronald : " + Op4pos +" Eleminated"; 
				Rank4Text.color = Color.red; 
			}
			if(Position5 == LastPositionInGame)
			{
				Rank5Text.text = "Tom : " + Op5pos +" Eleminated"; 
				Rank5Text.color = Color.red; 
			}
			
				GameObject[] enemyCars= GameObject.FindGameObjectsWithTag("AI");
		
				for(int i = 0;i< enemyCars.Length;i++)
				{
					// Setting isKinematic stops physics from moving the AI-tagged cars once the
					// race is over.
					enemyCars[i].GetComponent<Rigidbody>().isKinematic = true;
				}


			PlayerPrefs.SetInt ("RaceFinished", 0);
			PlayerPrefs.SetInt ("RaceFinished1", 1);
		}
	}

	public void Pause()
	{
		AdmobAd.Instance().LoadInterstitialAd(false);
		// A zero timeScale freezes time-based updates and physics; Resume and Start set it back to
		// 1.
		Time.timeScale = 0.0f;
		AudioListener.pause = true;
		PauseGUI.SetActive (true);
	}
	
	public void Restart()
	{
		// Going back to level 1 makes Start clear all elimination flags, so the whole series
		// restarts.
		PlayerPrefs.SetInt ("LevelName", 1);
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void Resume()
	{
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		PauseGUI.SetActive (false);
	}
	
	public void Menu()
	{
		AdmobAd.Instance().LoadInterstitialAd(false);
		Application.LoadLevel("MainMenu");
	}
	
	public void Next()
	{
		int intialcash = PlayerPrefs.GetInt("UserCash");
		int earnedAmount = PlayerPrefs.GetInt ("UserCoins");
		// For example, 300 in "UserCash" and 1000 in "UserCoins" leave 1300 in "UserCoins".
		int Totalamount = intialcash + earnedAmount;

		PlayerPrefs.SetInt("UserCoins", Totalamount);

		int currentlevelvalue = PlayerPrefs.GetInt ("LevelName");

		// Levels 1 to 4 reload this scene with the next level; level 5 ends the series in
		// MainMenu.
		if (currentlevelvalue != 5)
		{
			int Newlevelvalue = currentlevelvalue + 1;
			PlayerPrefs.SetInt ("LevelName", Newlevelvalue);
			Application.LoadLevel (Application.loadedLevelName);
		}

		if (currentlevelvalue == 5)
		{
			Application.LoadLevel ("MainMenu");
		}

	
	}
}
