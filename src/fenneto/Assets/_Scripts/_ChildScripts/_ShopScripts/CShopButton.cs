/*
 * Runs the purchase flow of the four-entry shop; the Press methods are invoked by name through
 * UIButtonMessage on the GameController object. Pressing an entry locks its button and checks
 * money; if money is short, the shop is hidden behind a message board whose close callback brings
 * it back. Otherwise the other three frames play their staggered start animation, then the chosen
 * frame plays its own, and Update's step machine then shows the item sprite with yes and no
 * buttons. Yes deducts the price, adds the items and tears the shop down, while no removes the
 * prompt and resets the shop.
 */
using UnityEngine;

public class CShopButton : MonoBehaviour
{
		/// <summary>
		/// Slot 0 holds the yes button and slot 1 the no button; both are created in nextStep and
		/// destroyed in DestroyYesNoButtonLabel.
		/// </summary>
		private GameObject[] yesNoButton = new GameObject[2];

		private CShopGenerator _shopGenerator;
		private CItemController _itemController;
		private CButtonGenerator _buttonGenerator;
		private CWindowBoardController _windowBoardController;
		/// <summary>
		/// The frame of the last pressed entry; PressYesButton later reads its price, item type and
		/// count.
		/// </summary>
		private CShopFrame nowShopFrame;

		private GameObject messageBoard;

		private GameObject _nowMoney;
		private GameObject _shopMessageBoard;

		/// <summary>
		/// animationFlg gates RunAnimation; animStepNum is 0 while waiting for the other frames and
		/// 1 while waiting for the selected one; selectedNumber is the chosen frame's index.
		/// </summary>
		private bool animationFlg;
		private int selectedNumber;
		private int animStepNum;

		void Update ()
		{
				RunAnimation ();
		}

		void RunAnimation ()
		{
				if (animationFlg) {
						switch (animStepNum) {
						case 0:
								// Step 0 returns early until every frame except the selected one
								// reports its start animation finished. Only then does it advance
								// and start the selected frame's animation.
								for (byte i=0; i<4; i++) {
										if (selectedNumber != i && !shopGenerator.shopFrame [i].GetComponent<CShopStartAnimation> ().isFinish) {
												return;
										}
								}
				animStepNum++;
								shopGenerator.shopFrame [selectedNumber].GetComponent<CSelectedShopAnimation> ().StartAnimation ();
								break;

						case 1:
								if (shopGenerator.shopFrame [selectedNumber].GetComponent<CSelectedShopAnimation> ().isFinish) {
										// The flag is cleared before nextStep so the prompt is
										// built only once.
										animationFlg = false;

										nextStep ();
								}
								break;
						}
				}
		}

		void StartSelectedAnimation ()
		{
				// The three unselected frames get turn numbers 0, 1 and 2 in index order, which
				// CShopFrame uses to stagger their start. For example, selecting frame 2 gives
				// frames 0, 1 and 3 turns 0, 1 and 2.
				int foward = 0;

				selectedNumber = nowShopFrame.GetComponent<CShopFrame> ().number;
				for (byte i=0; i<4; i++) {
						if (selectedNumber != i) {
								shopGenerator.shopFrame [i].GetComponent<CShopFrame> ().animTurnNum = foward;
								foward++;
						}
				}

				animStepNum = 0;
				animationFlg = true;
		}

		bool PressShopButtonMethod (int index)
		{
				CShopFrame shopFrame = shopGenerator.shopFrame [index].GetComponent<CShopFrame> ();
				nowShopFrame = shopFrame;
				// Disabling this button's message stops repeat presses while the flow runs.
				// pressedFlg makes CShopFrame stop tinting and show the button's original colour.
				nowShopFrame.transform.FindChild ("purchaseButton").GetComponent<UIButtonMessage> ().enabled = false;

				nowShopFrame.transform.GetComponent<CShopFrame> ().pressedFlg = true;
				SoundManager.Instance.PlaySE (11);

				// When money is short, the frames are hidden and a message board is shown; closing
				// it calls delegateMethod, which restores the shop. The false return tells the
				// caller to skip the animation.
				if (!CheckMoneyEnough (shopFrame.price)) {
						shopGenerator.Disappear ();
			
						GameObject messageBoard = CMessageBoardGenerator.Generate ("[000000]コインがたりません", true);
						messageBoard.GetComponent<CMessageBoard> ().deletedMethod = delegateMethod;
			
						return false;
				} 

				return true;
		}

		void nextStep ()
		{
				// In a tutorial scene, the guiding arrow is removed and a flag is set on whichever
				// of CTutorial or CTutorial2 the tagged object carries.
				GameObject tutorial = GameObject.FindWithTag ("tutorial");
				if (tutorial != null) {
						if (tutorial.GetComponent<CTutorial> ()) {
								if (tutorial.GetComponent<CTutorial> ().arrow) {
										Destroy (tutorial.GetComponent<CTutorial> ().arrow);
								}
								tutorial.GetComponent<CTutorial> ().shopButtonFlgButton1Flg = true;
						} else {
								if (tutorial.GetComponent<CTutorial2> ().arrow) {
										Destroy (tutorial.GetComponent<CTutorial2> ().arrow);
								}
								tutorial.GetComponent<CTutorial2> ().shopButtonFlgButton1Flg = true;
						}
				}

				// The owned-count sprites are removed, and a single sprite for the chosen item
				// type is shown above the prompt instead.
				shopGenerator.DestroyPossesionNum ();

				GameObject itemSprite = shopGenerator.GenerateItemSprite (nowShopFrame.GetComponent<CShopFrame> ().itemType);
				itemSprite.transform.localPosition = new Vector3 (0, 100, -5);

				messageBoard = GameObject.Find ("GameController").GetComponent<CMessageBoardGenerator> ().GenerateShopMessage ("[000000]かいますか", false);

				yesNoButton [0] = (GameObject)Instantiate (buttonGenerator.prefYesButton);
				yesNoButton [1] = (GameObject)Instantiate (buttonGenerator.prefNoButton);

				for (int i=0; i<2; i++) {
						// Both buttons go under the message board's PanelWindowBoard and send
						// their messages to GameController, the object that receives
						// PressYesButton and PressNoButton.
						yesNoButton [i].transform.parent = messageBoard.transform.FindChild ("Camera/Anchor/PanelWindowBoard").gameObject.transform;

						UIButtonMessage uiButtonMessage = yesNoButton [i].GetComponent<UIButtonMessage> ();
						uiButtonMessage.target = GameObject.Find ("GameController");

						yesNoButton [i].transform.localScale = new Vector3 (1, 1, 1);

						// when tutorial
						if (tutorial != null && i == 1) {
								// The no button (slot 1) is made unpressable here, leaving yes as
								// the only way on.
								yesNoButton [i].GetComponent<CImageButtonForPanel> ().isPressAble = false;
						}
				}

				// Yes sits to the right at x 60 and no to the left at x -60.
				yesNoButton [0].transform.localPosition = new Vector3 (60, -90, -5);
				yesNoButton [1].transform.localPosition = new Vector3 (-60, -90, -5);
		}

		void PressShop1Button ()
		{
				// Each handler passes its frame index 0–3; the handler names match the function
				// names CShopGenerator gives the purchase buttons.
				if (PressShopButtonMethod (0)) {
						StartSelectedAnimation ();
				}
		}

		void PressShop2Button ()
		{
				if (PressShopButtonMethod (1)) {
						StartSelectedAnimation ();
				}
		}

		void PressShop3Button ()
		{
				if (PressShopButtonMethod (2)) {
						StartSelectedAnimation ();
				}
		}

		void PressShop4Button ()
		{
				if (PressShopButtonMethod (3)) {
						StartSelectedAnimation ();
				}
		}

		public void delegateMethod ()
		{
				// Close callback of the message boards: it destroys the window board through
				// CWindowBoardController and makes the shop appear again, rebuilding it through
				// GetInstance if it was destroyed.
				GameObject.Find ("GameController").GetComponent<CShopGenerator> ().Appear ();
				windowBoardController.Destroy ();
		
				shopGenerator.Appear ();
		}

		public void PressYesButton ()
		{
				// DestroyShop also removes the yes and no buttons. nowShopFrame is still read
				// after it; this works because Unity's Destroy takes effect only at the end of the
				// frame.
				shopGenerator.DestroyShop ();

				GameObject messageBoard = CMessageBoardGenerator.Generate ("[000000]かいました", true);
				messageBoard.GetComponent<CMessageBoard> ().deletedMethod = delegateMethod;
		
				CSaveData.data.money -= nowShopFrame.price;
				// addItem is indexed by item type and called with the frame's count, so frame 1,
				// for example, adds 10 of type 0.
				itemController.addItem [nowShopFrame.itemType] (nowShopFrame.num);

				SoundManager.Instance.PlaySE (11);

				GameObject tutorial = GameObject.FindWithTag ("tutorial");
				// Same tutorial hand-off as in nextStep, this time setting shopButtonFlg4 on
				// whichever tutorial component is present.
				if (tutorial) {
						if (tutorial.GetComponent<CTutorial> ()) {
								tutorial.GetComponent<CTutorial> ().shopButtonFlg4 = true;
						} else {
								tutorial.GetComponent<CTutorial2> ().shopButtonFlg4 = true;
						}
				}
		}

		public void PressNoButton ()
		{
				// Only the prompt and the item sprites are removed. Appear then resets positions,
				// turn numbers and pressed flags, so the frames slide in again.
				SoundManager.Instance.PlaySE (10);

				DestroyYesNoButtonLabel ();
				for (byte i=0; i<shopGenerator.itemSprite.Length; i++) {
						if (shopGenerator.itemSprite [i]) {
								Destroy (shopGenerator.itemSprite [i]);
						}
				}
		
				shopGenerator.Appear ();
		}

		public void DestroyYesNoButtonLabel ()
		{
				// Unparenting first takes the buttons and the board out of their parents'
				// hierarchy at once, since Destroy only takes effect at the end of the frame. Any
				// slot may already be empty or destroyed, and the checks skip those.
				for (byte i=0; i<2; i++) {
						if (yesNoButton [i]) {
								yesNoButton [i].transform.parent = null;
						}
				}
				if (messageBoard) {
						messageBoard.transform.parent = null;
				}

				for (byte i=0; i<2; i++) {
						if (yesNoButton [i]) {
								Destroy (yesNoButton [i]);
						}
				}
				if (messageBoard) {
						Destroy (messageBoard);
				}
		}

		bool CheckMoneyEnough (int price)
		{
				// Money equal to the price counts as enough.
				if (CSaveData.data.money >= price) {
						return true;
				} else {
						return false;
				}
		}

		private CShopGenerator shopGenerator {
				get {
						return _shopGenerator ?? (_shopGenerator = GameObject.Find ("GameController").GetComponent<CShopGenerator> ());
				}
		}

		private CItemController itemController {
				get {
						return _itemController ?? (_itemController = GameObject.Find ("GameController").GetComponent<CItemController> ());
				}
		}

		private CButtonGenerator buttonGenerator {
				get {
						return _buttonGenerator ?? (_buttonGenerator= GameObject.Find ("GameController").GetComponent<CButtonGenerator> ());
				}
		}

		private CWindowBoardController windowBoardController {
				get {
						return _windowBoardController ?? (_windowBoardController = GameObject.Find ("GameController").GetComponent<CWindowBoardController> ());
				}
		}

		private GameObject nowMoney {
				get {
						if (_nowMoney == null) {
								// Found by the nowMoney tag on first use and cached.
								_nowMoney = GameObject.FindWithTag ("nowMoney");
						}
						return _nowMoney;
				}
		}

		GameObject shopMessageBoard {
				get {
						// An empty GameObject is created on first read, and again whenever the
						// previous one has been destroyed, since destroyed Unity objects test
						// false.
						if (!_shopMessageBoard) {
								_shopMessageBoard = new GameObject ();
						}
						return _shopMessageBoard;
				}
		}

		public GameObject[] YesNoButton {
				get {
						// Returns the internal array itself, so callers see and can change the
						// live slots.
						return yesNoButton;
				}
		}
}
