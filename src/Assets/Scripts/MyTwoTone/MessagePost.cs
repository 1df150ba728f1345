/*
 * Builds share texts and link strings as static read-only properties. The two high-score messages
 * differ only in their middle token, a hashtag form versus the plain game name. Both are wrapped
 * in the same fixed opening and closing. The closing calls GameCenter.GetHighScore() on every
 * read, so the score is current whenever the text is fetched. The link properties return constant
 * strings.
 */
using UnityEngine;

public class MessagePost : MonoBehaviour {
	
	private static string FirstPartHighScore{
		get { 
			return "My high score in ";
		}
	}
	
	private static string SecondPartHighScore{
		get{ 
			return" is "+GameCenter.GetHighScore()+". Good luck beating that!"; 
		}
	}
	
	public static string HighScoreTwitter{
		get { return FirstPartHighScore+"#WarpTunnel"+SecondPartHighScore; }
	}
	
	public static string HighScoreFacebook{
		get { return FirstPartHighScore+"Warp Tunnel"+SecondPartHighScore; }
	}
	
	public static string ImageURL{
		get{ return "http://www.studio.example/files/theme/WarpTunnelLogo.png"; }	
	}
	
	public static string BitLyAppleURL{
		get{ return "short.example/WarpTunnel"; }	
	}
	
	public static string WarpTunnelURL{
		get{ return "http://www.studio.example/warptunnel.html"; }	
	}
	
	public static string URL{
		get{ return "http://www.studio.example/warp-tunnel.html"; }	
	}
	
	public static string BitLyURL{
		get{ return "http://short.example/Warp-Tunnel"; }	
	}
}
