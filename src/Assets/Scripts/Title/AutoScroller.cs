/*
 * Scrolls a column of transforms by touch drag, or after five idle seconds by a slow upward drift.
 * Entries that leave one edge are moved one spacing past the other end, so the list loops.
 * topScrollObject tracks which array entry is at the top, and entries below bottom are
 * deactivated.
 */
using UnityEngine;

public class AutoScroller : MonoBehaviour
{
	private const float WAIT_SCROLL_TIME = 5;
	
	public Vector3 start = new Vector3(.1f, .9f, 1f);
	public float top = 1.1f;
	public float bottom = -.1f;
	public float spacing = 0.2f;
	public float scrollSpeed = 0.4f;
	private float prevYPos = -1;

	private float dtScrollTime;
	private int topScrollObject;
	public Transform[] scrollObjects;
	protected float scrollAmount;
	
	protected virtual void Start()
	{
		for (int i = 0; i < scrollObjects.Length; i++) {
			// Entries are laid out downward from start; with spacing 0.2, the third sits at y 0.5.
			scrollObjects[i].localPosition = start - new Vector3(0, i * spacing, 0);
			if (scrollObjects[i].localPosition.y < bottom) {
				scrollObjects[i].gameObject.SetActive(false);
			}
		}
	}

	protected virtual void OnEnable()
	{
		// Starting at the full wait makes the drift resume as soon as the object is enabled.
		dtScrollTime = WAIT_SCROLL_TIME;
	}
	
	protected virtual void Update()
	{
		Scroll ();
		
		for (int i = 0; i < scrollObjects.Length; i++) {
			scrollObjects[i].localPosition += new Vector3(0, scrollAmount, 0);
		}
		
		if (scrollAmount < 0) {
			int i = 0;
			
			// Scrolling down: while a gap opens above the top entry, the entry before it in
			// circular order moves above it and becomes the top.
			while (scrollObjects[topScrollObject].localPosition.y + spacing < top) {
				int index = (topScrollObject + scrollObjects.Length - 1) % scrollObjects.Length;
				Transform buffer = scrollObjects[index];
				buffer.localPosition = new Vector3(buffer.localPosition.x, scrollObjects[topScrollObject].localPosition.y + spacing, buffer.localPosition.z);
				buffer.gameObject.SetActive(true);
				
				topScrollObject = index;
			}
			
			for (i = 0; i < scrollObjects.Length; i++) {
				if (scrollObjects[i].localPosition.y < bottom) {
					scrollObjects[i].gameObject.SetActive(false);
				}
			}
		}
		else {
			// Scrolling up or still: once the top entry passes top, it moves one spacing below the
			// entry before it in circular order, which is the current bottom.
			while (scrollObjects[topScrollObject].localPosition.y > top) {
				int i = (topScrollObject + scrollObjects.Length - 1) % scrollObjects.Length;
				Transform buffer = scrollObjects[topScrollObject];
				buffer.localPosition = new Vector3(buffer.localPosition.x, scrollObjects[i].localPosition.y - spacing, buffer.localPosition.z);
				buffer.gameObject.SetActive(false);
				
				topScrollObject = (topScrollObject + 1) % scrollObjects.Length;
			}
			
			for (int i = 0; i < scrollObjects.Length; i++) {
				if (scrollObjects[i].localPosition.y >= bottom) {
					scrollObjects[i].gameObject.SetActive(true);
				}
			}
		}
	}

	protected virtual void Scroll()
	{
		if (Input.touchCount > 0
			&& guiTexture.HitTest(Input.touches[0].position) 
			&& Input.touches[0].phase != TouchPhase.Canceled && Input.touches[0].phase != TouchPhase.Ended) {
			dtScrollTime = 0;
			
			// A prevYPos of -1 marks a new touch, whose first frame keeps the previous amount.
			if (prevYPos >= 0) {
				// A 30-pixel finger move on a 600-pixel screen scrolls 0.05.
				scrollAmount = (Input.touches[0].position.y - prevYPos) / Screen.height;
			}
			
			prevYPos = Input.touches[0].position.y;
		}
		else {
			prevYPos = -1;
			if (dtScrollTime < WAIT_SCROLL_TIME) {
				dtScrollTime += Time.deltaTime;
				// Within five seconds of release, the speed eases toward zero.
				scrollAmount = Mathf.Lerp(scrollAmount, 0, 5f * Time.deltaTime);
			}
			else {
				// After that it eases toward deltaTime * scrollSpeed, about 0.4 units per second
				// upward by default.
				scrollAmount = Mathf.Lerp(scrollAmount, Time.deltaTime * scrollSpeed, 5f * Time.deltaTime);
			}
		}
	}
}
