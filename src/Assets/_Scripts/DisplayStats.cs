/*
 * Fills a two-column stats screen in the full game: one text holds the localized labels and the
 * other the matching values, kept in line by matching newline counts. The values come from
 * GameCenter data. Everything except the ring count is built once into a cached string, and the
 * ring count is appended on each redraw, which ElevenElevenStore.ringsPurchased also triggers.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DisplayStats : MonoBehaviour
{
	public GUIText statName;
	public GUIText statValue;
	
	private string infoMinusRingsCollected = string.Empty;
	
	private const string SPACING = "\n";
	private const string SPACE = "   ";
	
	/// <summary>
	/// Unity calls Reset when the component is reset in the editor; here it just reruns Start.
	/// </summary>
	public void Reset() { Start(); }
	
	void Start()
	{
		if (GameData.FULL_GAME)
		{
			statName.text = "High Scores".Localize()
				+ SPACING + SPACE + "Very Hard High Scores:".Localize()
				+ SPACING + SPACE + "Easy High Scores:".Localize()
				+ SPACING + SPACE + "Medium High Scores:".Localize()
				+ SPACING + SPACE + "Hard High Scores:".Localize()
				+ SPACING + "Best...".Localize()
				+ SPACING + SPACE + "Ring Score:".Localize()
				+ SPACING + SPACE + "Run:".Localize()
				+ SPACING + "Overall".Localize()
				+ SPACING + SPACE + "Time Played:".Localize()
				+ SPACING + SPACE + "Times Played:".Localize()
				+ SPACING + SPACE + "# of Deaths:".Localize()
				+ SPACING + SPACE + "Rings Collected:".Localize();
			
			int longestRun = GameCenter.GetData("Longest Run", 0);
			int timePlayed = GameCenter.GetData("Time Played", 0);
			// The leading SPACING leaves a blank row beside the High Scores header, and each
			// doubled SPACING skips the Best... or Overall header. Example: a longestRun of 125
			// gives 2m 05s, and a timePlayed of 3725 gives 1h 02m 05s.
			infoMinusRingsCollected = 
				SPACING + GameCenter.GetData("HighScoresHardcore", 0)
				+ SPACING + GameCenter.GetData("HighScoresTouch", 0)
				+ SPACING + GameCenter.GetData("HighScoresAccelerometer", 0)
				+ SPACING + GameCenter.GetData("HighScoresGyroscope", 0)
				+ SPACING + SPACING + GameCenter.GetData("Ring Score", 0)
				+ SPACING + (longestRun/60).ToString("0") + "m "
				+ (longestRun%60).ToString("00") + "s"
				+ SPACING + SPACING + (timePlayed/3600).ToString("0") + "h "
				+ (timePlayed/60 % 60).ToString("00") + "m " + (timePlayed%60).ToString("00") + "s"
				+ SPACING + GameCenter.GetData("Times Played", 0)
				+ SPACING + GameCenter.GetData("Deaths", 0)
				+ SPACING;
			
			UpdateDisplay();
			ElevenElevenStore.ringsPurchased += UpdateDisplay;
		}
	}
	
	void OnDestroy()
	{
		ElevenElevenStore.ringsPurchased -= UpdateDisplay;
	}
	
	private void UpdateDisplay()
	{
		statValue.text = infoMinusRingsCollected + ElevenElevenStore.Rings;
	}
}
