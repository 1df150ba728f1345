/*
 * Scrolls the main texture offset of every material on the renderer by offSetSpeed times the ring
 * time scale, keeping only each component's fraction.
 */
using UnityEngine;

public class TextureOffsetScrolling : MonoBehaviour
{
	public Vector2 offSetSpeed = Vector2.zero;
	public Vector2 offSet = Vector2.zero;
	public bool randomOffset;
	
	private void Start () {
		if (Application.loadedLevelName == "Title")
			offSetSpeed.y = 1;
		
		if (randomOffset)
			offSet = new Vector2(Random.Range(0f, 1f), Random.Range(0f, 1f));
	}
	
	protected virtual void Update () {
		offSet += Time.deltaTime * offSetSpeed * RingController.RingTimeScale;
		// The int cast truncates toward zero: 2.3 becomes 0.3, and a negative offset stays within
		// (-1, 0].
		int wrap = (int) offSet.x;
		offSet.x -= wrap;
		wrap = (int) offSet.y;
		offSet.y -= wrap;
		
		for (int i = 0; i < renderer.materials.Length; i++)
			renderer.materials[i].SetTextureOffset("_MainTex", offSet);
	}
}
