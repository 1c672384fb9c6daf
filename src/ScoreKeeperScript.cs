/*
 * Keeps each level's best score in PlayerPrefs under "score" plus the loaded scene name. It keeps
 * "totalScore" equal to the sum of those bests by adding only the improvement when a best rises.
 * On an object named totalpoints it also writes that total into its Text at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreKeeperScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (gameObject.name == "totalpoints") 
		{
		Text totalScore = GetComponent<Text>();
		totalScore.text = "当前最高分:"+PlayerPrefs.GetInt("totalScore");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void saveScore(int newScore) {
		string autoLevel = "score" + Application.loadedLevelName;
		int oldScore = 0;
		if(PlayerPrefs.HasKey(autoLevel))
		{
			oldScore = PlayerPrefs.GetInt(autoLevel);
			// A lower or equal score changes nothing. With best 300 and total 1000, a new 500
			// stores 500 and makes the total 1200.
			if(oldScore < newScore)
			{
				PlayerPrefs.SetInt(autoLevel,newScore);
				updateTotalScore(newScore,oldScore);
			}
		}
		else {
			PlayerPrefs.SetInt(autoLevel,newScore);
			updateTotalScore(newScore,0);
		}
	}
	
	public int getScore()
	{
		string autoLevel = "score" + Application.loadedLevelName;
		if(PlayerPrefs.HasKey(autoLevel))
			return PlayerPrefs.GetInt(autoLevel);
		else
			return 0;
	}
	
	private void updateTotalScore(int newScore, int oldScore) 
	{
		int totalScore = 0;
		// With no saved total the sum starts at 0, so the first save stores newScore as the total.
		if(PlayerPrefs.HasKey("totalScore")) 
		{
			totalScore = PlayerPrefs.GetInt("totalScore");
			totalScore = totalScore - oldScore;
			totalScore = totalScore + newScore;
			PlayerPrefs.SetInt("totalScore",totalScore);
		}
		else {
			totalScore = totalScore - oldScore;
			totalScore = totalScore + newScore;
			PlayerPrefs.SetInt("totalScore",totalScore);
		}
	}
	
	public int getTotalScore()
	{
		if(PlayerPrefs.HasKey("totalScore"))
		{
			return PlayerPrefs.GetInt("totalScore");
		}
		return 0;
	}
}
