/*
 * Base for counters that slide to displayedPos when a subclass changes val. Each shows preAppended
 * plus the value for timeDisplayedWithChange seconds, then slides back to hiddenPos over one more
 * second.
 */
using UnityEngine;

public abstract class DisplayChange : MonoBehaviour {
	
	public Vector2 displayedPos;
	public Vector2 hiddenPos;
	
	public string preAppended;
	public GUIText textToChange;
	public float timeDisplayedWithChange = 3.0f;
	
	protected int val;
	protected int prevVal;
	protected float elapsedTime;

	protected virtual void Start () {
		transform.position = hiddenPos;
		// Starting at the limit keeps the counter hidden until val first changes.
		elapsedTime = timeDisplayedWithChange;
	}
	
	void OnEnable() {
		transform.position = hiddenPos;
		elapsedTime = timeDisplayedWithChange;
	}
	
	protected virtual void Update () {
		if(val != prevVal) {
			prevVal = val;
			elapsedTime = 0.0f;
		}
		
		if(elapsedTime <= timeDisplayedWithChange) {
			elapsedTime += Time.deltaTime;
			// With a factor of 10*deltaTime, each frame at 60 fps covers about a sixth of the
			// remaining gap.
			transform.position = Vector2.Lerp(transform.position, displayedPos, 10.0f * Time.deltaTime);
			if(textToChange.text != preAppended + val.ToString()) {
				textToChange.text = preAppended + val.ToString();
			}
		} else if(elapsedTime <= timeDisplayedWithChange + 1.0f) {
			elapsedTime += Time.deltaTime;
			transform.position = Vector2.Lerp(transform.position, hiddenPos, 10.0f * Time.deltaTime);
		}
	}
}
