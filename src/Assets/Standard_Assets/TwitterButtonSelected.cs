/*
 * Offers a high-score tweet on click and again after a successful login. If not logged in, it
 * shows the login dialog. Otherwise, when logged in, it asks for confirmation and posts only on
 * "Yes".
 */
using UnityEngine;

public class TwitterButtonSelected : ButtonSelected
{	
	public string customTweet;
	
	private void Awake() {
		TwitterUtil.loginSucceededEvent += SuccessfulLogin;
	}
	
	private void OnDestroy() {
		TwitterUtil.loginSucceededEvent -= SuccessfulLogin;
	}
	
	private void SuccessfulLogin (string twitterName) {
		TweetScore();
	}
	
	protected override void ButtonClicked () {
		TweetScore();
	}
	
	private void TweetScore () {
		if (TwitterUtil.isTweetSheetSupported() && TwitterUtil.canUserTweet()) {} else if (!TwitterUtil.isLoggedIn()) {
			TwitterUtil.showLoginDialog();
		} else {
			// OAuthTweet unsubscribes on the first response, so each alert posts at most once.
			EtceteraUtil.alertButtonClicked += OAuthTweet;
			EtceteraUtil.showAlert("Tweet", "Can we Tweet, \"" + MessagePost.HighScoreTwitter + " " + MessagePost.BitLyURL + "\"?", "Yes", "No");
		}
	}
	
	private void OAuthTweet (string response) {
		EtceteraUtil.alertButtonClicked -= OAuthTweet;
		if (response == "Yes")
			TwitterUtil.postUpdate(MessagePost.HighScoreTwitter + " " + MessagePost.BitLyURL);
	}
}
