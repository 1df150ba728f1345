/*
 * Start deactivates and destroys its own GameObject, then runs base Start; clicking does nothing.
 */
using UnityEngine;

public class PurchaseRingsButton : ButtonSelected
{
	public int ringAmount;
	public string productID;
	public GameObject[] toDeactivate;
	public GUIText title;
	public GUIText price;

	protected override void Start()
	{
		gameObject.SetActive(false);
		Destroy(gameObject);
		base.Start();
	}

	protected override void ButtonClicked ()
	{
	}
}
