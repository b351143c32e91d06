/*
 * Holds one shared set of hack toggles, loading it from JSON save data when the object is first
 * created and writing it back on request. Instance creates the object lazily, and the constructor
 * calls Load, so any saved state replaces the fresh default Hacks. If no save exists, the default
 * stays. Helpers report whether any toggle is on, switch them all off, or check a hack id against
 * the unlock order.
 */
using UnityEngine;
using SwitchSaveData;

public class HackManager
{
	// singleton pattern:
	public static HackManager _instance;

	public Hacks hacks = null;

	/// <summary>
	/// Number of leading unlockOrder entries that count as unlocked; it is static, and at zero
	/// nothing is unlocked.
	/// </summary>
	public static int unlockedCount = 0;

	/// <summary>
	/// Unlock sequence, not numeric order: with unlockedCount 3, HackT01, HackT03 and HackT02 are
	/// unlocked but HackT04 is not.
	/// </summary>
	public static string[] unlockOrder = new string[15]
	{
		"HackT01",
		"HackT03",
		"HackT02",
		"HackT04",
		"HackT06",
		"HackT11",
		"HackT07",
		"HackT05",
		"HackT08",
		"HackT10",
		"HackT09",
		"HackT12",
		"HackT13",
		"HackT14",
		"HackT15"
	};


	public static HackManager Instance() {
		if (_instance == null) {
			_instance = new HackManager();
		}
		return _instance;
	}

	HackManager() {
		hacks = new Hacks ();
		Load ();
	}

	private const string filename = "HackSaveData";

	public void Load() {
		string jsonString = string.Empty;
		if (SaveDataManager.Load (ref jsonString, filename)) {
			// Replaces the whole Hacks object, so the instance built in the constructor is
			// discarded.
			hacks = JsonUtility.FromJson<Hacks> (jsonString);
		} else {
			Debug.LogWarning ("Hacks save data file does not exist");
		}
	}

	public void Save() {
		Debug.Log ("Saving data");
		SaveDataManager.Save (JsonUtility.ToJson (hacks), filename);
	}

	public bool HacksActive() {
		// Stops at the first active toggle; any toggle left out of this list is never reported.
		if (hacks.superJump.active) return true;
		if (hacks.wallJump.active) return true;
		if (hacks.fastWalk.active) return true;
		if (hacks.strongPush.active) return true;
		if (hacks.mouseDragMode.active) return true;
		if (hacks.visiblePhysics.active) return true;
		if (hacks.gravityTiltMode.active) return true;
		if (hacks.explosiveMouse.active) return true;
		if (hacks.anvilMode.active) return true;
		if (hacks.pinkSheep.active) return true;
		if (hacks.turboMode.active) return true;
		if (hacks.superTurboMode.active) return true;
		if (hacks.airJump.active) return true;
		if (hacks.sheepAlwaysSmoking.active) return true;
		if (hacks.lightningTouch.active) return true;

		return false;
	}

	/// <summary>
	/// Changes flags in memory only; Save must be called for this to persist.
	/// </summary>
	public void DeactivateAll() {
		hacks.superJump.active = false;
		hacks.wallJump.active = false;
		hacks.fastWalk.active = false;
		hacks.strongPush.active = false;
		hacks.mouseDragMode.active = false;
		hacks.visiblePhysics.active = false;
		hacks.gravityTiltMode.active = false;
		hacks.explosiveMouse.active = false;
		hacks.anvilMode.active = false;
		hacks.pinkSheep.active = false;
		hacks.turboMode.active = false;
		hacks.superTurboMode.active = false;
		hacks.airJump.active = false;
		hacks.sheepAlwaysSmoking.active = false;
		hacks.lightningTouch.active = false;
	}

	/// <summary>
	/// True when the id is among the first unlockedCount ids of unlockOrder.
	/// </summary>
	public bool IsUnlocked(string id) {
		// Unknown ids give -1, so they fail the range check and are never unlocked.
		int index = System.Array.IndexOf (unlockOrder, id);
		return index >= 0 && index < unlockedCount;
	}
}
