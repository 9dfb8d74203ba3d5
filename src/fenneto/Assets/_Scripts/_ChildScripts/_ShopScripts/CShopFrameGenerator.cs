/*
 * Builds shop entries from the prefShopFrame prefab. Each new instance gets its price, item count
 * and item type on its CShopFrame, and its purchase button is aimed at the GameController object
 * with the given function name. The public overload also sets the button sprite; the private one
 * instead fills in the item icon, a name label with the owned count, and a price label. In both,
 * the button's UIImageButton is turned off and the created children are stored on CShopFrame. The
 * fields itemIcon, purchaseButton, item and priceTag hold the children of the most recently built
 * frame only.
 */
using UnityEngine;

public class CShopFrameGenerator : MonoBehaviour
{
		[SerializeField]
		private GameObject prefShopFrame;
		/// <summary>
		/// Static, so the value behind scale is shared by every generator instance.
		/// </summary>
		private static Vector3 _scale;

		private GameObject itemIcon;
		private GameObject purchaseButton;
		private GameObject item;
		private GameObject priceTag;

		private SaveData _data;
		private CItemController _itemController;
		private CWindowBoardController _windowBoardController;

		GameObject GenerateShopFrame (int _price, int _num, byte _itemType, string IconAtlasName, string IconSpriteName, string buttonAtlasName, string buttonFunctionName)
		{
				GameObject shopFrame = (GameObject)Instantiate (prefShopFrame);

				CShopFrame cShopFrame = shopFrame.GetComponent<CShopFrame> ();
				cShopFrame.price = _price;
				cShopFrame.num = _num;
				cShopFrame.itemType = _itemType;

				// Item types start at 0 while icon sprite names start at 1, so item type 0 uses
				// imgItem1.
				int myNum = _itemType + 1;
				itemIcon = shopFrame.transform.FindChild ("itemSprite").gameObject;
				itemIcon.GetComponent<UISprite> ().spriteName =  "imgItem" + myNum;

				purchaseButton = shopFrame.transform.FindChild ("purchaseButton").gameObject;
				purchaseButton.GetComponent<CImageButtonForPanel> ().SetTarget ("GameController");
				purchaseButton.GetComponent<CImageButtonForPanel> ().SetFunctionName (buttonFunctionName);
				// Only the UIImageButton component is disabled here; presses are sent by the
				// separate UIButtonMessage, which CShopButton switches off after a press.
				purchaseButton.GetComponent<UIImageButton> ().enabled = false;
				cShopFrame.purchaseButton = purchaseButton;

				item = shopFrame.transform.FindChild ("itemLabel").gameObject;
				// The label joins the item name from CItemController with the saved count of that
				// item, after NGUI's colour prefix.
				item.GetComponent<CLabel2> ().SetText ("[000000]" + itemController.itemName [_itemType] + "(" + CSaveData.data.itemNum [_itemType] + "こもってます)");
				item.name = "item";
				cShopFrame.item = item;

				priceTag = shopFrame.transform.FindChild ("priceLabel").gameObject;
				// The price label shows the quantity, then the price; for the second shop entry
				// these are 10 and 100.
				priceTag.GetComponent<CLabel2> ().SetText ("[000000]" + _num + "こ" + _price + "コイン");
				priceTag.name = "priceTag";
				cShopFrame.priceTag = priceTag;

				return shopFrame;
		}

		public GameObject GenerateShopFrame (int _price, int _num, byte _itemType, string buttonAtlasName, string buttonFunctionName, string buttonSpriteName)
		{
				GameObject shopFrame = (GameObject)Instantiate (prefShopFrame);
		
				CShopFrame cShopFrame = shopFrame.GetComponent<CShopFrame> ();
				cShopFrame.price = _price;
				cShopFrame.num = _num;
				cShopFrame.itemType = _itemType;
		
				purchaseButton = shopFrame.transform.FindChild ("purchaseButton").gameObject;
				purchaseButton.GetComponent<CImageButtonForPanel> ().SetTarget ("GameController");
				purchaseButton.GetComponent<CImageButtonForPanel> ().SetFunctionName (buttonFunctionName);
				// Each entry gets its own button image name, passed in by CShopGenerator.
				purchaseButton.GetComponent<CImageButtonForPanel> ().SetSprite (buttonSpriteName);
				purchaseButton.GetComponent<UIImageButton> ().enabled = false;

				cShopFrame.purchaseButton = purchaseButton;
		
				return shopFrame;
		}

		private static Vector3 scale { 
				get {
						return _scale;
				}
				set {
						_scale = value;
				}
		}

		private CItemController itemController {
				get {
						// The GameController component is found on first use and cached.
						return _itemController ?? (_itemController = GameObject.Find ("GameController").GetComponent<CItemController> ());
				}
		}

		private CWindowBoardController windowBoardController {
				get {
						return _windowBoardController ?? (_windowBoardController = GameObject.Find ("GameController").GetComponent<CWindowBoardController> ());
				}
		}
}
