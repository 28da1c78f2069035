/*
 * Runs a car showroom where the cars in Players move one at a time to a stop point. On arrival,
 * PlayerController stores the car's object name under "name" and sets "PlayerOnPoint". Update
 * turns that into iscollision and uses the name to show the car's cost and its Buy or Select
 * button. Next and Previous switch cars only while iscollision is set. ONSelect saves the car's
 * index and loads the Loading scene, and BuyButton and YesButton spend "UserCoins" to unlock a
 * car.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarSelectionManager : MonoBehaviour {

	public GameObject[] Players;
	/// <summary>
	/// Index into Players of the car now shown; Next and Previous move it around the array and wrap
	/// at both ends.
	/// </summary>
	int count = 0;
	int countReverse = 0;

	bool isGameStart;
	bool iscollision;

	string Playername;
	public Text Scoretxt;
	public Text Costtxt;
	public GameObject PurchaseGUI;
	public GameObject InsufficientGUI;
	bool IsUnlocked;

	int Scoreval;

	bool IsReset;
	/// <summary>
	/// Start reassigns all five costs, so these initial values only hold until Start runs; after
	/// that the first car costs 0.
	/// </summary>
	int PlayerCost1 = 1200;
	int PlayerCost2;
	int PlayerCost3 = 2000;
	int PlayerCost4 = 2500;
	int PlayerCost5 = 4000;

	public GameObject BuyBtn;
	public GameObject SelectBtn;

	int currentPlayercost;
	// Use this for initialization
	void Start () {

		IsUnlocked = false;

		PlayerCost1 = 0;
		PlayerCost2 = 1200;
		PlayerCost3 = 2000;
		PlayerCost4 = 2500;
		PlayerCost5 = 4000;

		Scoretxt = Scoretxt.GetComponent<Text>();
		Costtxt = Costtxt.GetComponent<Text>(); 
		Costtxt.text = "Cost : "+PlayerCost1 ;
		iscollision = false;
		PlayerPrefs.SetInt ("Move", 0);
		isGameStart = true;
		count = 0;
		Players[count].GetComponent<hoMove>().StartMove();

		Costtxt.text = "" + PlayerCost1;
		currentPlayercost = PlayerCost1;



		BuyBtn.SetActive (false);
		SelectBtn.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {

		Scoreval = PlayerPrefs.GetInt ("UserCoins");
		Scoretxt.text = "" + Scoreval;

		// The flag for the second car is stored under "Unlock" and the flags for cars three to
		// five under "Unlock2" to "Unlock4". A key never written reads as 0, so that car counts as
		// locked.
		int UnlockCar2 = PlayerPrefs.GetInt ("Unlock");
		int UnlockCar3 = PlayerPrefs.GetInt ("Unlock2");
		int UnlockCar4 = PlayerPrefs.GetInt ("Unlock3");
		int UnlockCar5 = PlayerPrefs.GetInt ("Unlock4");

		Playername = PlayerPrefs.GetString ("name");
		// The first car has no unlock flag and always shows Select. A name matching none of the
		// five leaves the cost and buttons as they were.
		if (Playername.Equals ("Car_23(P1)")) {
			Costtxt.text = "" + PlayerCost1;
			currentPlayercost = PlayerCost1;
			BuyBtn.SetActive (false);
			SelectBtn.SetActive (true);
		}
		if (Playername.Equals ("Car_20(P2)")) {
			Costtxt.text = "" + PlayerCost2;
			currentPlayercost = PlayerCost2;
			if (UnlockCar2 == 1) {
				BuyBtn.SetActive (false);
				SelectBtn.SetActive (true);
			} else {
				BuyBtn.SetActive (true);
				SelectBtn.SetActive (false);
			}
		}
		if (Playername.Equals ("Car_19(p3)")) {
			Costtxt.text = "" + PlayerCost3; 
			currentPlayercost = PlayerCost3;
			if (UnlockCar3 == 1) {
				BuyBtn.SetActive (false);
				SelectBtn.SetActive (true);
			} else {
				BuyBtn.SetActive (true);
				SelectBtn.SetActive (false);
			}
		}
		if (Playername.Equals ("Car_18(P4)")) {
			Costtxt.text = "" + PlayerCost4; 
			currentPlayercost = PlayerCost4;
			if (UnlockCar4 == 1) {
				BuyBtn.SetActive (false);
				SelectBtn.SetActive (true);
			} else {
				BuyBtn.SetActive (true);
				SelectBtn.SetActive (false);
			}
		}
		if (Playername.Equals ("Car_15(P5)")) {
			Costtxt.text = "" + PlayerCost5;
			currentPlayercost = PlayerCost5;
			if (UnlockCar5 == 1) {
				BuyBtn.SetActive (false);
				SelectBtn.SetActive (true);
			} else {
				BuyBtn.SetActive (true);
				SelectBtn.SetActive (false);
			}
		}


		// The flag is cleared as soon as it is read, so each arrival sets iscollision once; it
		// stays set until Next or Previous clears it.
		if (PlayerPrefs.GetInt ("PlayerOnPoint") == 1) {
			iscollision = true;
			PlayerPrefs.SetInt ("PlayerOnPoint", 0);
		}
	
	}

	public void OnNextButtonClick ()
	{
		PlayerPrefs.SetInt ("WheelRotater", 0);
		// isGameStart is set true in Start, so each click writes 1 here and the Isreset check
		// below passes.
		if (isGameStart)
		{
			PlayerPrefs.SetInt ("Isreset" , 1);
		}

		if (PlayerPrefs.GetInt ("Isreset") == 1) {
			if (iscollision) {

				int p = count;
				count++;
				// Wraps past the last car: with five cars, count 4 becomes 5 and then 0.
				if (count == Players.Length) {
					count = 0;
				}
				Players [p].GetComponent<hoMove> ().Resume ();
				Players [count].GetComponent<hoMove> ().Resume ();
			
				Players [count].GetComponent<hoMove> ().StartMove ();
				if (Players [count].GetComponent<hoMove> ().enabled == false) {
					Players [count].GetComponent<hoMove> ().enabled = true;
				}

				iscollision = false;
			}
			PlayerPrefs.SetInt ("Isreset" , 0);

		}
		
	}

	public void OnPreviousButtonClick()
	{

		if (isGameStart)
		{
			PlayerPrefs.SetInt ("Isreset" , 1);
		}
		PlayerPrefs.SetInt ("WheelRotater", 0);
		if (PlayerPrefs.GetInt ("Isreset") == 1) {
			if (Players [count] != null) {

				if (iscollision) {
					int p = count;
					// Steps back with wrap: with five cars, count 0 is raised to 5 and then
					// lowered to 4, the last car.
					if (count == 0) {
						count = Players.Length;
					}
					count--;
					Players [p].GetComponent<hoMove> ().Resume ();
					Players [count].GetComponent<hoMove> ().Resume ();

					Players [count].GetComponent<hoMove> ().StartMove ();
			
					if (Players [count].GetComponent<hoMove> ().enabled == false) {
						Players [count].GetComponent<hoMove> ().enabled = true;
					}
					iscollision = false;
					Debug.Log ("CountValue" + count);
				}
				
			}
			PlayerPrefs.SetInt ("Isreset" , 0);
		}
	}

	void ResetLevel()
	{
		
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void ONSelect()
	{
		AdmobAd.Instance().LoadInterstitialAd(false);
		if (iscollision)
		{
			// Each name maps to its index 0 to 4 under "Player". If iscollision is false, no car
			// is saved and no scene loads.
			if (Playername.Equals ("Car_23(P1)")) 
			{
				PlayerPrefs.SetInt ("Player", 0);
			}
			if (Playername.Equals ("Car_20(P2)")) 
			{
				PlayerPrefs.SetInt ("Player", 1);
			}
			if (Playername.Equals ("Car_19(p3)")) 
			{
				PlayerPrefs.SetInt ("Player", 2);
			}
			if (Playername.Equals ("Car_18(P4)")) 
			{
				PlayerPrefs.SetInt ("Player", 3);
			}
			if (Playername.Equals ("Car_15(P5)")) 
			{
				PlayerPrefs.SetInt ("Player", 4);
			}
			PlayerPrefs.SetInt ("Loading", 1);
			Application.LoadLevel ("Loading");
		}

	}

	public void BuyButton()
	{
		// The comparison is strict, so a balance equal to the cost, such as 1200 coins for a 1200
		// car, opens InsufficientGUI.
		if (Scoreval > currentPlayercost)
		{
			PurchaseGUI.SetActive (true);
		} else
		{
			InsufficientGUI.SetActive(true);
		}

	}

	public void IsufficientNO()
	{
		InsufficientGUI.SetActive(false);
	}

	public void YesButton()
	{
		AdmobAd.Instance().LoadInterstitialAd(false);
		if (Playername.Equals ("Car_20(P2)")) {
			PlayerPrefs.SetInt ("Unlock", 1);
			IsUnlocked = true;
		}
		if (Playername.Equals ("Car_19(p3)")) {
			PlayerPrefs.SetInt ("Unlock2", 1);
			IsUnlocked = true;

		}
		if (Playername.Equals ("Car_18(P4)")) {
			PlayerPrefs.SetInt ("Unlock3", 1);
			IsUnlocked = true;

		}
		if (Playername.Equals ("Car_15(P5)")) {
			PlayerPrefs.SetInt ("Unlock4", 1);
			IsUnlocked = true;

		}
		// IsUnlocked is only set for cars two to five, so confirming on the first car unlocks and
		// deducts nothing. The amount deducted is the cost Update last stored in
		// currentPlayercost.
		if (IsUnlocked)
		{
			BuyBtn.SetActive (false);
			SelectBtn.SetActive (true);
			PurchaseGUI.SetActive(false);
			PlayerPrefs.SetInt ("UserCoins", PlayerPrefs.GetInt ("UserCoins") - currentPlayercost);
			IsUnlocked = false;
		}
		else
		{
			IsUnlocked =  false;
		}
		

	}

	public void NoButton()
	{
		PurchaseGUI.SetActive(false);
	}

	public void BackButton()
	{
		Application.LoadLevel ("MainMenu");
	}
}
