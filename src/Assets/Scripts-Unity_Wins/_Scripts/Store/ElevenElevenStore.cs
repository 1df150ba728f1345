/*
 * Keeps the shop's prices, ring upgrade values and owned items. Purchase levels and owned lists
 * are stored in PlayerPrefs, and the ring balance is stored under "Rings Collected" through
 * GameCenter. Purchase compares the balance with the price before ForcePurchase stores the level
 * and deducts it. Colours and tunnels are appended to string lists for a flat 25 rings each. Every
 * deduction goes through Spend, which saves PlayerPrefs and raises itemPurchased with the id.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ElevenElevenStore {
	public static System.Action ringsPurchased;
	public static System.Action<string> itemPurchased;

	public static Dictionary<string, int> store = new Dictionary<string, int> {
		{ "Competitive Mode", 500 }, { "Angel", 200 }, { "Superman", 300 },
		{ "Magnet Ring", 100 }, { "Shield Ring", 100 }, { "Speed Up Ring", 100 },
		{ "Multiplier Ring", 150 }, { "Freeze Ring", 150 }, { "Super Ring", 250 }
	};
	public static Dictionary<string, int[]> ringUpgrades = new Dictionary<string, int[]> {
		{ "Magnet Ring", new int[] { 10, 15, 20 } }, { "Shield Ring", new int[] { 10, 15, 20 } },
		{ "Speed Up Ring", new int[] { 5, 7, 10 } }, { "Multiplier Ring", new int[] { 10, 15, 20 } },
		{ "Freeze Ring", new int[] { 5, 7, 10 } },
		{ "Super Ring", new int[] { 1 } }
	};
	public static Dictionary<string, Color> colors = new Dictionary<string, Color> {
		{ "White", new Color (1, 1, 1) }, { "Red", new Color (1, 0, 0) }, { "Yellow", new Color (1, 1, 0) },
		{ "Green", new Color (0, 1, 0) }, { "Blue", new Color (0, 0, 1) }
	};

	public static int Rings { get { return GameCenter.GetData ("Rings Collected", 0); } }
	public static List<string> AvailableTunnels { get { return Owned ("Tunnels"); } }

	public static int PurchaseValue (string id) { return PlayerPrefs.GetInt (id, 0); }
	public static bool IsPurchased (string id) { return PurchaseValue (id) != 0; }
	/// <summary>
	/// Levels 0 and 1 both read the first entry and level 2 reads the second, so Speed Up Ring at
	/// level 2 gives 7; a level beyond the array's length throws.
	/// </summary>
	public static int GetRingUpgrade (string id) { return ringUpgrades [id] [Mathf.Max (PurchaseValue (id), 1) - 1]; }

	public static void Purchase (string id, int level) {
		// When the balance is below the price, nothing is stored and NotEnoughRings runs instead.
		if (Rings >= store [id])
			ForcePurchase (id, level);
		else
			SetChangePositionRingButton.NotEnoughRings ();
	}

	public static void ForcePurchase (string id, int level) {
		PlayerPrefs.SetInt (id, level);
		Spend (id, store [id]);
	}

	public static bool IsColorPurchased (string color) { return color == "White" || Owned ("Colors").Contains (color); }
	public static void PurchaseColor (string color) { Own ("Colors", color); }
	public static bool IsTunnelPurchased (string tunnel) { return AvailableTunnels.Contains (tunnel); }
	public static void PurchaseTunnel (string tunnel) { Own ("Tunnels", tunnel); }

	static List<string> Owned (string key) { return new List<string> (PlayerPrefsX.GetStringArray (key)); }

	static void Own (string key, string item) {
		List<string> owned = Owned (key);
		owned.Add (item);
		PlayerPrefsX.SetStringArray (key, owned.ToArray ());
		Spend (item, 25);
	}

	static void Spend (string id, int cost) {
		// Writing this key through SetData also raises ringsPurchased before itemPurchased fires.
		GameCenter.SetData ("Rings Collected", Rings - cost);
		PlayerPrefs.Save ();
		if (itemPurchased != null)
			itemPurchased (id);
	}
}
