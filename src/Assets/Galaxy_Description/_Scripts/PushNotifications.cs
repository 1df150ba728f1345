/*
 * Holds a private URL string, empty by default, and a list of button strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class PushNotifications : MonoBehaviour
{
	private string url = string.Empty;
	private List<string> buttons = new List<string>();
}
