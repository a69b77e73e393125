// Plain stand-ins for two outside packages that the game's code names: the ad service's request
// types (an ad service is not rebuilt; nothing calls them, src/GoogleMobileAds only needs the
// types), and the object pool's CreatePool extension that PoolManager calls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize { }
	public class AdRequest { }
}

public static class ObjectPool {
	static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>> ();

	// Makes initialPoolSize inactive copies of the prefab and keeps them for it.
	public static void CreatePool (this GameObject prefab, int initialPoolSize) {
		pools[prefab] = Enumerable.Range (0, initialPoolSize).Select (i => {
			var copy = (GameObject)Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
			copy.SetActive (false);
			return copy;
		}).ToList ();
	}
}
