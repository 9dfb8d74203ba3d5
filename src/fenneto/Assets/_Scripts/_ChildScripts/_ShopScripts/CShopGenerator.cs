/*
 * Builds and owns the shop screen: a root object from prefRootToAnchor, four shop frames, two item
 * sprites, and two count sprites showing how many of each item is owned. GetInstance creates the
 * screen on demand and caches it. Disappear hides the frames, Appear rebuilds if needed and resets
 * them for a fresh staggered entry, and DestroyShop tears everything down. Destroyed Unity objects
 * compare equal to null, so the checks in GenerateShop rebuild only the destroyed pieces and reuse
 * the rest. CShopButton drives these calls during a purchase.
 */
using UnityEngine;

public class CShopGenerator : MonoBehaviour
{
		[SerializeField]
		private GameObject prefRootToAnchor;

		/// <summary>
		/// Length of the shopFrame array; the loops in InitShopAnimation and Disappear rely on all
		/// four slots being filled, which GenerateShop does.
		/// </summary>
		public const byte shopFrameNum = 4;

		[SerializeField]
		private GameObject[] prefItemSprite;
		private GameObject[] _shopFrame;
		private GameObject[] _itemSprite;
		private GameObject[] _numberSprite;
		private GameObject _shop;

		private CShopFrameGenerator _shopFrameGenerator;
		private CWindowBoardController _windowBoardController;
		private CNumberTextureGenerator _numberTextureGenerator;

		public GameObject GetInstance ()
		{
				// Unity's == treats a destroyed object as null, so after DestroyShop the next call
				// builds a new shop.
				if (_shop == null) {
						_shop = GenerateShop ();
				}

				return _shop;
		}

		GameObject GenerateShop ()
		{
				// The four entries are 1 of item 0 for 10, 10 of item 0 for 100, 1 of item 1 for
				// 10, and 10 of item 1 for 100. Each button calls the matching PressShopNButton
				// handler in CShopButton.
				if (!shopFrame [0]) {
						shopFrame [0] = shopFrameGenerator.GenerateShopFrame (10, 1, 0, "AtlasShopButton", "PressShop1Button", "imgShopButton1");
				}
		
				if (!shopFrame [1]) {
						shopFrame [1] = shopFrameGenerator.GenerateShopFrame (100, 10, 0, "AtlasShopButton", "PressShop2Button", "imgShopButton2");
				}
		
				if (!shopFrame [2]) {
						shopFrame [2] = shopFrameGenerator.GenerateShopFrame (10, 1, 1, "AtlasShopButton", "PressShop3Button", "imgShopButton3");
				}
		
				if (!shopFrame [3]) {
						shopFrame [3] = shopFrameGenerator.GenerateShopFrame (100, 10, 1, "AtlasShopButton", "PressShop4Button", "imgShopButton4");
				}
		
				// Generate ShopFrame
				GameObject shop = (GameObject)Instantiate (prefRootToAnchor);
				shop.name = "shop";
		
				for (int i=0; i<shopFrame.Length; i++) {
			shopFrame [i].transform.parent = shop.transform.FindChild ("Camera/Anchor").transform;
				}
		
				// Frames stack 70 units apart at x -320; CShopStartAnimation then slides each 320
				// to the right, which brings them to x 0.
				shopFrame [0].transform.localPosition = new Vector3 (-320, 160, -1);
				shopFrame [1].transform.localPosition = new Vector3 (-320,  90, -1);
				shopFrame [2].transform.localPosition = new Vector3 (-320,  20, -1);
				shopFrame [3].transform.localPosition = new Vector3 (-320, -50, -1);
				shopFrame [0].transform.localScale = new Vector3 (1, 1, 1);
				shopFrame [1].transform.localScale = new Vector3 (1, 1, 1);
				shopFrame [2].transform.localScale = new Vector3 (1, 1, 1);
				shopFrame [3].transform.localScale = new Vector3 (1, 1, 1);

				for (int i=0; i<shopFrameNum; i++) {
						// number lets CShopButton identify the frame, and animTurnNum = i staggers
						// the entries in index order.
						shopFrame [i].GetComponent<CShopFrame> ().number = i;
						shopFrame [i].GetComponent<CShopFrame> ().animTurnNum = i;
						shopFrame [i].transform.GetChild (0).GetComponent<UIButtonMessage> ().enabled = true;
				}

				for (int i=0; i<2; i++) {
						// There is one item sprite and one count sprite per item type. Existing
						// ones are kept and only missing ones are created, so a count sprite shows
						// the saved count from when it was made.
						if (!itemSprite [i]) {
								itemSprite [i] = (GameObject)Instantiate (prefItemSprite [i]);
						}
						itemSprite [i].transform.parent = shop.transform.FindChild ("Camera/Anchor").transform;
						itemSprite [i].transform.localScale = new Vector3 (1, 1, 1);
						itemSprite [i].GetComponent<CSpriteForPanel> ().localScale = new Vector3 (60, 40, 1);

						if (!numberSprite [i]) {
								numberSprite [i] = numberTextureGenerator.Generate (CSaveData.data.itemNum [i], 0, new Vector2 (20, 20));

						}
				}

				itemSprite [0].transform.localPosition = new Vector3 (-100, -110, -5);
				itemSprite [1].transform.localPosition = new Vector3 (50, -110, -5);

				numberSprite [0].GetComponent<CNumberTexture> ().position = new Vector3 (-40, 130, -5);
				numberSprite [1].GetComponent<CNumberTexture> ().position = new Vector3 (100, 130, -5);

				return shop;
		}

		void InitShopAnimation ()
		{
				// Puts the frames back at their pre-slide positions and clears pressed flags, so
				// Appear replays the entry animation and the buttons respond again.
				shopFrame [0].transform.localPosition = new Vector3 (-320, 160, -1);
				shopFrame [1].transform.localPosition = new Vector3 (-320,  90, -1);
				shopFrame [2].transform.localPosition = new Vector3 (-320,  20, -1);
				shopFrame [3].transform.localPosition = new Vector3 (-320, -50, -1);
		
				for (int i=0; i<shopFrameNum; i++) {
						shopFrame [i].GetComponent<CShopFrame> ().number = i;
						shopFrame [i].GetComponent<CShopFrame> ().animTurnNum = i;
						shopFrame [i].GetComponent<CShopFrame> ().pressedFlg = false;
						shopFrame [i].active = true;
						shopFrame [i].transform.FindChild ("purchaseButton").gameObject.active = true;
						shopFrame [i].transform.GetChild (0).GetComponent<UIButtonMessage> ().enabled = true;
				}
		}

		public void Disappear ()
		{
				for (int i=0; i<shopFrameNum; i++) {
						// Objects are only deactivated, not destroyed, so Appear can show them
						// again.
						shopFrame [i].transform.FindChild ("purchaseButton").gameObject.active = false;
						shopFrame [i].active = false;
				}
		}

		public void Appear ()
		{
				// GetInstance runs first, so Appear also works after DestroyShop.
				GetInstance ();

				InitShopAnimation ();
		}

		public GameObject GenerateItemSprite (int index)
		{
				// Always creates a fresh instance and overwrites the slot. index is the item type,
				// matching the order of prefItemSprite, and the scale of 60 by 40 is set on the
				// instance's first child.
				itemSprite [index] = (GameObject)Instantiate (prefItemSprite [index]);
				_itemSprite [index].transform.parent = GetInstance ().transform.FindChild ("Camera/Anchor").transform;
				_itemSprite [index].transform.localScale = new Vector3 (1, 1, 1);
				_itemSprite [index].transform.GetChild (0).localScale = new Vector3 (60, 40, 1);

				return _itemSprite [index];
		}
	
		public void DestroyShop ()
		{
				// Destroying the root also takes the frames parented under it, so the shopFrame
				// slots test as destroyed and GetInstance regenerates them. The loop then removes
				// the sprites, and the yes/no prompt is removed last through CShopButton on this
				// same object.
				Destroy (_shop);

				for (int i=0; i<= 1; i++) {
						if (_numberSprite [i]) {
								Destroy (_numberSprite [i]);
						}

						if (_itemSprite [i]) {
								Destroy (_itemSprite [i]);
						}
				}

				GetComponent<CShopButton> ().DestroyYesNoButtonLabel ();
		}

		public void DestroyPossesionNum ()
		{
				// Removes only the item and count sprites and leaves the frames; CShopButton calls
				// this before showing its own single item sprite.
				for (int i=0; i<=1; i++) {
						if (itemSprite [i]) {
								Destroy (_itemSprite [i]);
						}
		
						if (numberSprite [i]) {
								Destroy (_numberSprite [i]);
						}
				}
		}

		public GameObject[] shopFrame {
				get {
						// Arrays are created on first access, so their slots start empty until
						// GenerateShop fills them.
						return _shopFrame ?? (_shopFrame = new GameObject[shopFrameNum]);
				}
		}

		public GameObject[] itemSprite {
				get {
						return _itemSprite ?? (_itemSprite = new GameObject[2]);
				}
		}

		public  GameObject[] numberSprite {
				get {
						return _numberSprite ?? (_numberSprite = new GameObject[2]);
				}
		}

		private CShopFrameGenerator shopFrameGenerator {
				get {
						return _shopFrameGenerator ?? (_shopFrameGenerator = GameObject.Find ("GameController").GetComponent<CShopFrameGenerator> ());
				}
		}

		private CWindowBoardController windowBoardController {
				get {
						return _windowBoardController ?? (_windowBoardController = GameObject.Find ("GameController").GetComponent<CWindowBoardController> ());
				}
		}

		private CNumberTextureGenerator numberTextureGenerator {
				get {
						return _numberTextureGenerator ?? (_numberTextureGenerator = GameObject.Find ("GameController").GetComponent<CNumberTextureGenerator> ());
				}
		}

}
