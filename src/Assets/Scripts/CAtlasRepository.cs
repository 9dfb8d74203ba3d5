/*
 * Keeps atlases in a static dictionary by resource name. The first request for a name loads that
 * prefab from Resources and keeps its UIAtlas.
 */
using UnityEngine;
using System.Collections.Generic;

//アトラスを名前で読み込んでとっておく
public class CAtlasRepository {

	private static Dictionary<string, UIAtlas> atlasList = new Dictionary<string, UIAtlas>();

	public static UIAtlas GetAtlas(string name)
	{
		if (!atlasList.ContainsKey(name)) {
			atlasList[name] = ((GameObject)Resources.Load(name, typeof(GameObject))).GetComponent<UIAtlas>();
		}
		return atlasList[name];
	}
}
