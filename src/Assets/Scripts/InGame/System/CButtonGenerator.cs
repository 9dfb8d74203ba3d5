/*
 * Clones button prefabs and gives each clone a sprite atlas loaded by name from Resources; it also
 * exposes the yes and no button prefabs. The two generator methods differ only in which prefab
 * they clone. Each one places the clone at the prefab's own position and rotation, instantiates
 * the atlas object, and assigns its UIAtlas to the button's Background sprite.
 */
using UnityEngine;

public class CButtonGenerator : MonoBehaviour {
	[SerializeField]
	private GameObject prefImageButon;
	[SerializeField]
	private GameObject prefImageButonOnly;
	[SerializeField]
	private GameObject _prefYesButton;
	[SerializeField]
	private GameObject _prefNoButton;
	
	#region public method
	
		public GameObject GenerateImageButton(string atlasName) {
				GameObject generatedImageButton = (GameObject)Instantiate (prefImageButon, prefImageButon.transform.position, prefImageButon.transform.rotation);
				// atlasName must name a GameObject with a UIAtlas in a Resources folder, and each
				// call creates a new copy of it.
				GameObject generatedAtlasObj = (GameObject)Instantiate (Resources.Load (atlasName, typeof(GameObject)));
				UIAtlas generatedAtlas = generatedAtlasObj.GetComponent<UIAtlas> ();
				UISprite buttonBackground = generatedImageButton.transform.FindChild ("Camera/Anchor/PanelButton/Image Button/Background").GetComponent<UISprite> ();
				buttonBackground.atlas = generatedAtlas;
				Debug.Log ("generate imagebutton");
				return generatedImageButton;
		}

		public GameObject GenerateImageButtonOnly(string atlasName) {
				GameObject generatedImageButton = (GameObject)Instantiate (prefImageButonOnly, prefImageButonOnly.transform.position, prefImageButonOnly.transform.rotation);
				GameObject generatedAtlasObj = (GameObject)Instantiate (Resources.Load (atlasName, typeof(GameObject)));
				UIAtlas generatedAtlas = generatedAtlasObj.GetComponent<UIAtlas> ();
				UISprite buttonBackground = generatedImageButton.transform.FindChild ("Camera/Anchor/PanelButton/Image Button/Background").GetComponent<UISprite> ();
				buttonBackground.atlas = generatedAtlas;
				Debug.Log ("generate imagebutton");
				return generatedImageButton;
		}

		public GameObject prefYesButton {
				get {
						return _prefYesButton;
				}
		}

		public GameObject prefNoButton {
				get {
						return _prefNoButton;
				}
		}

	#endregion
	
}
