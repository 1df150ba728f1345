/*
 * On click, opens the achievements view when authenticated. Otherwise it shows a localized alert
 * and starts authentication, but only if neither triedLoggingIn nor tryLoggingIn is set.
 */
using UnityEngine;

public class AchievementsButton : ButtonSelected
{
	protected override void ButtonClicked()
	{
		string providerName = "Google Play";
		
		if (SocialUtil.isAuthenticated()) {
			SocialUtil.showAchievements();
		}
		else {
			if (GameCenter.triedLoggingIn) {
				EtceteraUtil.showAlert("Not Logged In".Localize(providerName), string.Empty, "Ok".Localize());
			}
			else{
				EtceteraUtil.showAlert("Trying to Log In".Localize(providerName), string.Empty, "Ok".Localize());
				if (!(GameCenter.tryLoggingIn)) {
					StartCoroutine(GameCenter.controller.Authenticate(0));
				}
			}
		}
	}
}
