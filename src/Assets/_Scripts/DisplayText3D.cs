/*
 * Floating 3D text popups driven by static Show calls. Every live instance adds itself to a shared
 * static delegate in Start, so one Show call reaches them all. Each instance then sets its text
 * and position, cancels any running animation, and fades the text in and out while drifting it
 * upward and sideways.
 */
using UnityEngine;
using System;
using System.Collections;

[RequireComponent(typeof(TextMesh))]
public class DisplayText3D : MonoBehaviour
{
	public float timeToShow = 3.0f;
	public float oscillationSpeed = 1.0f;
	
	public Vector3 speed = new Vector3(1f, 1f, 1f);
	
	TextMesh textMesh;

	/// <summary>
	/// Show(string) picks x and y uniformly in -1..1 and fixes z at 10.
	/// </summary>
	static readonly Vector3 range = new Vector3(1f, 1f, 10f);
	
	private static Action<string, Vector3> Showing;
	
	public static void Show(string text)
	{
		Vector3 random = new Vector3(UnityEngine.Random.Range(-range.x, range.x),
			UnityEngine.Random.Range(-range.y, range.y), range.z);
		
		if (Showing != null)
			Showing(text, random);
	}
	
	public static void Show(string text, Vector3 location)
	{
		if (Showing != null)
			Showing(text, location);
	}
	
	void Start()
	{
		textMesh = GetComponent<TextMesh>();
		renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		
		Showing += ShowText;
	}
	
	void OnDestroy()
	{
		Showing -= ShowText;
	}
	
	void ShowText(string text, Vector3 position)
	{
		textMesh.text = text;
		transform.localPosition = position;
		
		StopAllCoroutines();
		StartCoroutine(AnimateText());
	}
	
	IEnumerator AnimateText()
	{
		Color color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		renderer.material.color = color;
		
		float elapsedTime = 0f;
		
		do
		{
			yield return null;
			
			elapsedTime += Time.deltaTime;
			
			transform.localPosition += new Vector3(0f, Time.deltaTime * 1f, 0f);
			// Alpha climbs linearly over the first half of timeToShow and falls over the second
			// half; with 3 seconds, alpha is 0.5 at 0.75s, 1 at 1.5s and 0.5 again at 2.25s.
			if (elapsedTime < (0.5f) * timeToShow)
				color.a = Mathf.Lerp(0.0f, 1.0f, elapsedTime / ((0.5f) * timeToShow));
			else
				color.a = Mathf.Lerp(1.0f, 0.0f, (elapsedTime - (0.5f) * timeToShow) / ((0.5f) * timeToShow));
			
			textMesh.renderer.material.color = color;
			
			// The sideways drift follows the cosine of oscillationSpeed times global time, so its
			// phase depends on when the text appears.
			transform.localPosition += Time.deltaTime * new Vector3(speed.x * Mathf.Cos(oscillationSpeed * Time.time),
				speed.y, speed.z);
			
		} while (elapsedTime < timeToShow);
	}
}
