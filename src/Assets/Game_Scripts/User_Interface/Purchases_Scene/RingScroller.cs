/*
 * Extends AutoScroller. Each frame, the first scroll object whose local y lies strictly between
 * bottomActive and topActive becomes the active ring. While a ring is set through ToCenter, it is
 * eased toward y 0.55 for up to 3 seconds, unless a touch on the texture takes over.
 */
using UnityEngine;

public class RingScroller : AutoScroller {
	private static float dtCenter = 0;
	private static RingButton toCenter;
	public static RingButton ToCenter {
		set {
			toCenter = value;
			// Setting a new target restarts its 3 second centering window.
			dtCenter = 0;
		}
	}

	private float prevPos = -1;
	public float topActive;
	public float bottomActive;

	protected override void OnEnable () {
		toCenter = null;
		base.OnEnable ();
	}

	protected override void Update () {
		base.Update ();

		for (int i = 0; i < scrollObjects.Length; i++) {
			float yVal = scrollObjects [i].localPosition.y;
			if (bottomActive < yVal && yVal < topActive) {
				RingInformation.SetActiveRing (scrollObjects [i].GetComponent<RingButton> ());
				break;
			}
		}
	}

	protected override void Scroll () {
		if (toCenter != null) {
			if (Input.touchCount > 0 && guiTexture.HitTest (Input.touches [0].position) && Input.touches [0].phase != TouchPhase.Canceled && Input.touches [0].phase != TouchPhase.Ended) {
				toCenter = null;
				if (prevPos >= 0) {
					// A prevPos of -1 means there was no touch last frame. The scroll step is the
					// finger's movement as a fraction of screen height.
					scrollAmount = (Input.touches [0].position.y - prevPos) / Screen.height;
				}
				
				prevPos = Input.touches [0].position.y;
			} else {
				prevPos = -1;
				float cur = toCenter.transform.localPosition.y;
				// Each frame closes part of the gap. For example, cur 0.15 with deltaTime 0.02
				// lerps to 0.19, giving a scroll of 0.04.
				scrollAmount = Mathf.Lerp (cur, 0.55f, 5 * Time.deltaTime) - cur;
				dtCenter += Time.deltaTime;
				if (dtCenter > 3) {
					toCenter = null;
				}
			}
		} else {
			base.Scroll ();
		}
	}
}
