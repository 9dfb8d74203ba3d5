/*
 * Instantiates the serialized panel prefab with its default transform and returns it.
 */
using UnityEngine;

public class CPanelGenerator : MonoBehaviour {
	[SerializeField]GameObject prefPanel;
	public GameObject GeneratePanel()
	{
		return (GameObject)Instantiate (prefPanel);
	}
}
