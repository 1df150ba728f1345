/*
 * Runs the end-of-run results screen as a timed sequence from a Start coroutine. It shows the
 * captured score and a cheer line, then the overall and per-mode high-score comparisons, then
 * unlocks achievements, then adds this run to the stored lifetime stats and submits the score to a
 * leaderboard. Results of the submission arrive through SocialUtil events. These are subscribed
 * just before the submit and removed on either outcome or when the object is destroyed. The
 * achievement and high-score steps do less, or nothing, outside the full game.
 */
using UnityEngine;
using System.Collections;

public class DisplayPlayStats : MonoBehaviour
{
	public MusicController musicController;
	public GUIText score;
	public GUIText highScore;
	public GUIText modeHighScore;
	public GUIText noticeText;
	public GUIText congratulatePlayer;
	
	/// <summary>
	/// Snapshot of Player.Score taken at Start. The display, the review prompt and the leaderboard
	/// submit use it, while CheckAchievements reads Player.Score directly.
	/// </summary>
	private int playerScore;
	
	/// <summary>
	/// Next unchecked positions in the ring and score threshold arrays; CheckAchievements advances
	/// each one past every threshold already reached.
	/// </summary>
	private int ringAchievementIndex;
	private int scoreAchievementIndex;
	
	/// <summary>
	/// Ring thresholds pair by index with the IDs below, so both arrays must keep the same length
	/// and order.
	/// </summary>
	private int[] ringAchievements = { 250, 500, 750, 1000 };
	private string[] ringAchievementIDs =
	{
		"250ScoreRing",
		"500ScoreRing",
		"750ScoreRing",
		"1000ScoreRing"
	};
	
	/// <summary>
	/// Thresholds must stay ascending for the index walk in CheckAchievements, and each value's
	/// decimal string is also its achievement ID.
	/// </summary>
	private int[] scoreAchievements = { 500, 1000, 1500, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9001, 10000,
		12500, 15000, 17500, 20000, 25000, 30000, 35000, 40000, 50000 };
	
	/// <summary>
	/// The waits stagger the reveals. Achievements are checked one frame after being read, and
	/// stats are saved after that. A score of at least 8000 enables AskForReview one second after
	/// the save, and the music pauses six seconds after the save.
	/// </summary>
	private IEnumerator Start()
	{
		playerScore = Player.Score;
		
		DisplayScore();
		
		yield return new WaitForSeconds(0.5f);
		
		DisplayHighScore();
		DisplayModeHighScore();
		
		
		yield return new WaitForSeconds(0.5f);
		
		ReadAchievements();
		
		yield return null;
		
		CheckAchievements();
		
		yield return new WaitForSeconds(0.5f);
		
		SetData();
		
		yield return new WaitForSeconds(1f);
		
		if (playerScore >= 8000)
			GetComponent<AskForReview>().enabled = true;
		
		yield return new WaitForSeconds(5f);
		
		musicController.Pause();
	}
	
	/// <summary>
	/// Removes the score-report handlers in case the screen goes away before either report event
	/// fires.
	/// </summary>
	void OnDestroy()
	{
		SocialUtil.reportScoreFinished -= ScoresLogged;
		SocialUtil.reportScoreFailed -= ScoreLoggingFailed;
	}
	
	private void ReadAchievements()
	{
		if (!GameData.FULL_GAME) return;
		
		for (ringAchievementIndex = 0; ringAchievementIndex < ringAchievementIDs.Length; ++ringAchievementIndex)
		{
			break;
		}
		
		for (scoreAchievementIndex = 0; scoreAchievementIndex < scoreAchievements.Length; ++scoreAchievementIndex)
		{
			break;
		}
	}
	
	/// <summary>
	/// Checks to see what the final score is, and unlocks achievements.
	/// </summary>
	private void CheckAchievements()
	{
		if (!GameData.FULL_GAME) return;
		
		// Each loop logs every threshold at or below the reached value, starting from the current
		// index; a ring value of 600 logs 250ScoreRing and 500ScoreRing, then stops at 750.
		while (GameData.FULL_GAME && ringAchievementIndex < ringAchievements.Length &&
			AffectScore.MAX_GAME_SCORE_VALUE >= ringAchievements[ringAchievementIndex])
		{
		    StartCoroutine(GameCenter.LogAchievement(ringAchievementIDs[ringAchievementIndex], 100.0f));
		    ringAchievementIndex++;
 		}

  		// A Player.Score of 1600 logs the IDs "500", "1000" and "1500", then stops at 2000.
  		while (GameData.FULL_GAME && scoreAchievementIndex < scoreAchievements.Length &&
			Player.Score >= scoreAchievements[scoreAchievementIndex])
		{
            StartCoroutine(GameCenter.LogAchievement(scoreAchievements[scoreAchievementIndex].ToString(), 100.0f));
            scoreAchievementIndex++;
		}
	}
	
	private void DisplayScore()
	{
		score.text = "Score:".Localize() + " " + playerScore;
		
		// The first upper bound the score stays under picks the cheer. Exactly 9000 gets Cheer 8,
		// so 8999 gets Cheer 7 and 9001 falls through to Cheer 9.
		if (playerScore < 1000) congratulatePlayer.text = "Cheer 1".Localize();
		
		else if (playerScore < 2000) congratulatePlayer.text = "Cheer 2".Localize();
		
		else if (playerScore < 3000) congratulatePlayer.text = "Cheer 3".Localize();
		
		else if (playerScore < 4000) congratulatePlayer.text = "Cheer 4".Localize();
		
		else if (playerScore < 5000) congratulatePlayer.text = "Cheer 5".Localize();
		
		else if (playerScore < 7500) congratulatePlayer.text = "Cheer 6".Localize();
		
		else if (playerScore < 9000) congratulatePlayer.text = "Cheer 7".Localize();
		
		else if (playerScore == 9000) congratulatePlayer.text = "Cheer 8".Localize();
		
		else if (playerScore < 12000) congratulatePlayer.text = "Cheer 9".Localize();
		
		else if (playerScore < 15000) congratulatePlayer.text = "Cheer 10".Localize();
		
		else if (playerScore < 25000) congratulatePlayer.text = "Cheer 11".Localize();
		
		else congratulatePlayer.text = "Cheer 12".Localize();
	}
	
	/// <summary>
	/// Each ring ID is logged only if all lower ring thresholds are also met, so a value of 800
	/// logs the first three.
	/// </summary>
	private void SetAchievements()
	{
		if (AffectScore.MAX_GAME_SCORE_VALUE >= ringAchievements[0])
		{
			
			GameCenter.LogAchievement("250ScoreRing", 100.0f);
	        
            if (AffectScore.MAX_GAME_SCORE_VALUE >= ringAchievements[1])
	        {
                
	        	GameCenter.LogAchievement("500ScoreRing", 100.0f);
				
	        	if (AffectScore.MAX_GAME_SCORE_VALUE >= ringAchievements[2])
		        {
                    
		        	GameCenter.LogAchievement("750ScoreRing", 100.0f);
					
		        	if (AffectScore.MAX_GAME_SCORE_VALUE >= ringAchievements[3])
                    
		        		GameCenter.LogAchievement("1000ScoreRing", 100.0f);
                        
		    	}
			}
		}
	}
	
	/// <summary>
	/// Keeps the maximum for Ring Score and Longest Run and adds this run's time, one play, deaths
	/// and rings to the running totals; the int casts truncate play time to whole seconds.
	/// </summary>
	private void SetData()
	{
		int bestRingRun = GameCenter.GetData("Ring Score", 0);
		
		if (bestRingRun < AffectScore.MAX_GAME_SCORE_VALUE)
			GameCenter.SetData("Ring Score", AffectScore.MAX_GAME_SCORE_VALUE);
		
		int longestRun = GameCenter.GetData("Longest Run", 0);
		
		if (longestRun < Player.timePlaying)
			GameCenter.SetData("Longest Run", (int) Player.timePlaying);
		
		GameCenter.SetData("Time Played", GameCenter.GetData("Time Played", 0) + (int) Player.timePlaying);
		GameCenter.SetData("Times Played", GameCenter.GetData("Times Played", 0) + 1);
		GameCenter.SetData("Deaths", GameCenter.GetData("Deaths", 0) + Player.deaths);
		GameCenter.SetData("Rings Collected", GameCenter.GetData("Rings Collected", 0) + AffectScore.RINGS_COLLECTED);
		
		// Writes the modified PlayerPrefs to disk before the leaderboard submit.
		PlayerPrefs.Save();
		
		// Handlers are attached before LogScore so that a report which completes at once is still
		// caught.
		SocialUtil.reportScoreFinished += ScoresLogged;
		SocialUtil.reportScoreFailed += ScoreLoggingFailed;
		Debug.Log("Logging score.");
		// The leaderboard ID is HighScores plus Hardcore in competitive play, or plus the stored
		// Input setting otherwise; DisplayModeHighScore reads the same key.
		string modeString = GameData.CurrentGameType == GameType.Competitive ? "Hardcore" : PlayerPrefs.GetString("Input");
		GameCenter.LogScore(playerScore, 0, "HighScores" + modeString);
	}
	
	private void ScoreSubmitted(bool success)
	{
		StartCoroutine(DisplayScoreSubmission(success));
	}
	
	/// <summary>
	/// Shows the notice only on success, but hides it after two seconds in both cases.
	/// </summary>
	private IEnumerator DisplayScoreSubmission(bool success)
	{
		if (success)
		{
			noticeText.gameObject.SetActive(true);
			
			noticeText.text = "Your score was submitted!".Localize();
		}
		
		yield return new WaitForSeconds(2f);

		noticeText.gameObject.SetActive(false);
	}
	
	private void DisplayHighScore()
	{
		if (!GameData.FULL_GAME)
		{
			highScore.text = "High scores unavailable in Free version.";
			
			// In the free version the parent of the high-score text moves down by 0.1 local units.
			Vector3 position = highScore.transform.parent.localPosition;
			position.y -= 0.1f;
			highScore.transform.parent.localPosition = position;
		}
		
		else
		{
			int localHighScore = 	GameCenter.GetHighScore();
			
			// An equal score reports a tie rather than a new high score.
			if (playerScore > localHighScore) // Beat it.
				highScore.text = "High Score beaten!".Localize();
			
			else if (playerScore == localHighScore) // Tied
				highScore.text = "High score tied!".Localize();
			
			else // Stayed the same.
				highScore.text = "High Score:".Localize() + " " + localHighScore;
		}
	}
	
	private void DisplayModeHighScore()
	{
		if (!GameData.FULL_GAME)
			modeHighScore.text = string.Empty;
		
		else
		{
			string modeString = GameData.CurrentGameType == GameType.Competitive ? "Hardcore" : PlayerPrefs.GetString("Input");
			// A missing key reads as 0, so any positive score on a mode with no stored value
			// reports as beaten; the localized mode name fills the message format.
			int modeHighScoreValue = GameCenter.GetData("HighScores" + modeString, 0);
			
			string localizedString = modeString.Localize();
			
			if (playerScore > modeHighScoreValue) // Beat it.
				modeHighScore.text = "Mode High Score beaten!".Localize(localizedString);
			
			else if (playerScore == modeHighScoreValue) // Tied
				modeHighScore.text = "Mode High score tied!".Localize(localizedString);
			
			else // Stayed the same.
				modeHighScore.text = "Mode High Score:".Localize(localizedString) + " " + modeHighScoreValue;
		}
	}
	
	/// <summary>
	/// Either report outcome detaches both handlers, so a later submit starts with one subscription
	/// of each.
	/// </summary>
	private void ScoresLogged()
	{
		SocialUtil.reportScoreFinished -= ScoresLogged;
		SocialUtil.reportScoreFailed -= ScoreLoggingFailed;
	}
	
	private void ScoreLoggingFailed(string error)
	{
		SocialUtil.reportScoreFinished -= ScoresLogged;
		SocialUtil.reportScoreFailed -= ScoreLoggingFailed;
	}
}
