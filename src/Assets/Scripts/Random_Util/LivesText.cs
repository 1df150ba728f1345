using UnityEngine;

//sets shows player how many lives they have left
public class LivesText : MonoBehaviour {
	
	public GameObject toHide;
	private int prevLives = -1;

	// Use this for initialization
	void Start () {
		guiText.text = "Lives:".Localize()+" "+ Player.lives;
		prevLives = Player.lives;
	}
	
	// Update is called once per frame
	void Update () {
		if(prevLives != Player.lives){
			prevLives = Player.lives;
			if(Player.lives > 0){
				guiText.text = "Lives:".Localize()+" "+ Player.lives;
			}
			else{
				toHide.SetActive(false);
			}
		}
	}
}
