/*
 * Mission and heli data classes, plus a singleton that keeps the mission and helicopter lists and
 * wraps PlayerPrefs settings. The first instance survives scene loads, and later copies destroy
 * themselves. Settings are static properties, so every read and write goes straight to
 * PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class Mission {
	public string name;
	public string description;
	public Sprite generalIcon;
}


[System.Serializable]
public class HeliItem {
	public string id;
	public GameObject Prefab;
}

public class StorageController : MonoBehaviour {

	public static StorageController instance;

	public Mission[] Missions;

	public HeliItem[] Helicopters;

	void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
		// When no heli id has been saved yet, the first Helicopters entry becomes the default.
		if (PlayerSelectedHeli == string.Empty)
			PlayerSelectedHeli = Helicopters[0].id;
	}
		

	public static int MobileControlType {
		set {
			PlayerPrefs.SetInt ("MobileControlType", value);
		}
		get {
			return PlayerPrefs.GetInt ("MobileControlType");
		}
	}

	public static int CameraType {
		set {
			PlayerPrefs.SetInt ("CameraType", value);
		}
		get {
			return PlayerPrefs.GetInt ("CameraType");
		}
	}

	/// <summary>
	/// An unset int key reads as 0, so progress starts at the first mission.
	/// </summary>
	public static int CurrentMissionIndex {
		set {
			PlayerPrefs.SetInt ("CurrentMissionIndex", value);
		}
		get {
			return PlayerPrefs.GetInt ("CurrentMissionIndex");
		}
	}

	public Mission GetMission(int index) {
		return Missions [index];
	}

	public static string PlayerSelectedHeli {
		set {
			PlayerPrefs.SetString ("PlayerSelectedHeli",value);
		}
		get {
			return PlayerPrefs.GetString ("PlayerSelectedHeli");
		}
	}

	/// <summary>
	/// Find returns null when no item matches the id, so an unknown id throws on the Prefab access.
	/// </summary>
	public GameObject GetHeliPrefab(string id) {
		print ("  hkk" + id);
		print (System.Array.Find (Helicopters, (HeliItem item) => {
			return item.id == id;
		}).Prefab.name);
		return System.Array.Find (Helicopters, (HeliItem item) => {
			return item.id == id;
		}).Prefab;
	}
}
