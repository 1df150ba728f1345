/*
 * Scales a GUIText, in edit mode too, so its text fits a fraction of the screen set by maxRatio.
 * UpdateSize measures the text, chooses a width- or height-bound scale and offsets the position.
 * LateUpdate reruns it whenever the text changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TextRatio : MonoBehaviour 
{
	private GUIStyle style;
	
	public float fontAspectRatio = 0.6645367f;
	private string prevText = string.Empty;
	public int maxCharacters;
	public Vector2 ratioOffset;
	public Vector2 maxRatio;
	public Vector2 screenScale = new Vector2(202, 205);
	public float fillWidth;
	private float maxPixelWidth;
	private float maxPixelHeight;
	private Vector2 size;
	
	protected virtual void Start () {
		style = new GUIStyle();
		style.font = guiText.font;
		maxPixelWidth = maxRatio.x * Screen.width;
		maxPixelHeight = maxRatio.y * Screen.height;
		size = style.CalcScreenSize(style.CalcSize(new GUIContent(guiText.text)));
		fontAspectRatio = size.x / size.y;
		UpdateSize();
	}
	
	protected virtual void LateUpdate () {
		if (prevText != guiText.text)
			UpdateSize();
	}
	
	public virtual void UpdateSize () {
		prevText = guiText.text;
		// prevText is updated before this check, so empty text is not retried every frame.
		if (guiText.text.Length == 0)
			return;
		
		maxPixelWidth = maxRatio.x * Screen.width;
		maxPixelHeight = maxRatio.y * Screen.height;
		
		size = style.CalcScreenSize(style.CalcSize(new GUIContent(guiText.text)));
		if (fillWidth != 0)
			size.x = fillWidth;
		
		fontAspectRatio = size.x / size.y;
		
		Vector3 scales = transform.lossyScale;
		Vector3 pos = transform.localPosition;
		float coeff;
		
		// A box wider than the text at full height is bound by height; with an 800x100 box and
		// aspect 4, 800 > 400, so coeff is 100 / size.y.
		if (maxPixelWidth > fontAspectRatio * maxPixelHeight)
			coeff = maxPixelHeight / size.y;
		else
			coeff = maxPixelWidth / size.x ;
		
		scales.x = screenScale.x / Screen.width * coeff;
		scales.y = screenScale.y / Screen.height * coeff;
		
		pos.x = ratioOffset.x * scales.x;
		pos.y = ratioOffset.y * scales.y;
		
		transform.localPosition = pos;
		transform.localScale = scales;
		
		// local squared over lossy equals local over the parents' scale, so the world scale ends
		// up equal to the computed value.
		if (transform.lossyScale != Vector3.zero)
			transform.localScale = new Vector3(Mathf.Pow(transform.localScale.x, 2) / transform.lossyScale.x, Mathf.Pow(transform.localScale.y, 2) / transform.lossyScale.y, 1);
	}
}
