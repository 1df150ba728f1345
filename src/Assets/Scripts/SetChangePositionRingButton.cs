/*
 * Copies inspector references into static fields at Start so static helpers can reach them; on the
 * localized "Yes" reply, RingResponse stores posToChange's current target as the previous position
 * and retargets it to moveTo.
 */
using UnityEngine;

public class SetChangePositionRingButton : MonoBehaviour {
	
	private const string YES = "Yes";
	private const string NO = "No";
	public ChangePositionRingButton ringButton;
	public Transform moveTo;
	private static Transform getRingsTransform;
	public static Transform GetRingsTransform 
	{
		get { return getRingsTransform; }
	}
	public MoveToPosition posToChange;
	private static MoveToPosition positionToChange;
	
	void Start(){
		ChangePositionRingButton.ringButton = ringButton;
		getRingsTransform = moveTo;
		positionToChange = posToChange;
	}
	
	public static void NotEnoughRings()
	{
		EtceteraUtil.showAlert("Not Enough Rings".Localize(), "Go get more!".Localize(), "Ok".Localize());
	}
	
	private static void RingResponse(string response)
	{
		// Removing the handler first means a later alert reaches this method only if it is
		// subscribed again.
		EtceteraUtil.alertButtonClicked -= RingResponse;
		if(response == YES.Localize()){
			ChangePositionRingButton.PreviousPosition = positionToChange.moveTo;
			positionToChange.SetMoveTo(getRingsTransform);
		}
	}
}
