using UnityEngine;

//the game's store of coins and diamonds, kept with PlayerPrefs
public class DataBaseManagement
{
	public static DataBaseManagement instance = new DataBaseManagement();

	public int totalCoins {
		get { return PlayerPrefs.GetInt("totalCoins", 0); }
	}
	public int totalDiamonds {
		get { return PlayerPrefs.GetInt("totalDiamonds", 0); }
	}
	/// <summary>
	/// Stores these as the new totals; it does not add to the stored ones.
	/// </summary>
	public void setCoinsAndDiamonds(int coins, int diamonds){
		PlayerPrefs.SetInt("totalCoins", coins);
		PlayerPrefs.SetInt("totalDiamonds", diamonds);
	}
}
