/*
 * Drives the in-game root buttons and the item buttons. Slot 0 opens and closes the illustrated
 * reference book, slot 1 posts a random preset text through the Twitter web intent, and each item
 * button spends a saved item. A reference-book press only records nextWindowIndex; the next Update
 * opens the window through the openWindow delegate table and resets the request. Parallel bool
 * arrays of length itemButtonNum hold each button's pressed and pressable state, which
 * CheckPressAble derives from pressAbleFlg and CAnimation.isAnimationRunning. Other components are
 * looked up lazily from named scene objects.
 */
using UnityEngine;

[RequireComponent(typeof(CButtonGenerator))]
public class CButtonController : MonoBehaviour {

		/// <summary>
		/// Length of every per-button array here, covering both the two root buttons and the two
		/// item buttons, so these arrays must all change together.
		/// </summary>
		public const byte itemButtonNum = 2;


		private delegate void ParamButtonMethod (Button a);
		private const string TWEET_APPEND_URL = "http://catapp.example/";

		[SerializeField]
		private GameObject[] prefItemButton;
		public GameObject[] itemButton { get; set; }

		private bool pressAbleFlg;


		private GameObject[] numberField;

		/// <summary>
		/// One entry is picked at random for each tweet.
		/// </summary>
		private string[] twitterText = new string[] { "なんかねこをひっぱるやつがあるらしいよ！",
				"ナニコレかわいい！「ねこをひっぱるやつ」",
				"うそ！わたしのねこ飛びすぎ…" 
		};

		/// <summary>
		/// Root buttons, filled in Start: slot 0 is the reference book, slot 1 is Twitter.
		/// </summary>
		private CImageButtonForRoot[] cImageButton=new CImageButtonForRoot[itemButtonNum];
		/// <summary>
		/// Filled by SetNormalButton; slots stay null until then, which CheckDark tests.
		/// </summary>
		private CImageButtonForRoot[] itemButtonCImageButton=new CImageButtonForRoot[itemButtonNum];


		/// <summary>
		/// Set while a button's window is open; BringDownFlag clears every other slot, so only the
		/// pressed slot stays set.
		/// </summary>
		private bool[] isPressFlg=new bool[itemButtonNum];

		private bool[] buttonPressAbleFlg=new bool[itemButtonNum];
		private bool[] isPressItemButtonFlg=new bool[itemButtonNum];
		private bool[] itemButtonPressAbleFlg = new bool[itemButtonNum];

		/// <summary>
		/// Window request set by a press and used by the next Update; ButtonNum means no request.
		/// </summary>
		private Button nextWindowIndex = Button.ButtonNum;
		

		#region private property
		
		private CBlackBoardController _blackBoardController;
		private GameObject _playerRenderer;
		private CEvolution _evolution;
		private CItemController _itemController;
		private CItemEffect _itemEffect;
		private CButtonGenerator _buttonGenerator;
		private CWindowBoardGenerator _windowBoardGenerator;
		private CWindowBoardController _windowBoardController;
		private CStatusBoardGenerator _statusBoardGenerator;
		private CStatusBoardController _statusBoardController;
		private CEvolutionStateDisplay _evolutionstateDisplay;
		private CIllustratedReferenceBookController _illustratedReferenceBookController;
		private CShopGenerator _shopGenerator;
		private CProgressController _progressController;
		private CNumberTextureGenerator _numberTextureGenerator;

		private GameObject objPlayer;
		private GameObject _gameController;

		private GameObject gameController {
				get {	
						if (_gameController == null) {
								_gameController = GameObject.Find ("GameController");	
						}
						return _gameController;
				}
		}

		public bool PressAbleFlg {
				get {
						return pressAbleFlg;
				}
				set {
						pressAbleFlg = value;
				}
		}

		public static Vector2 itemWindowCatPos;

		public CImageButtonForRoot[] ImageButton {
				get { return cImageButton; }
		}

		private CItemController itemController {
				get {
						return _itemController ?? (_itemController = gameController.GetComponent<CItemController> ());
				}
		}

		private CWindowBoardGenerator windowBoardGenerator {
				get {
						return _windowBoardGenerator ?? (_windowBoardGenerator = gameController.GetComponent<CWindowBoardGenerator> ()); 
						
				}
		}

		private CWindowBoardController windowBoardController {
				get {
						return _windowBoardController ?? (_windowBoardController = gameController.GetComponent<CWindowBoardController> ()); 
				}
		}

		private CStatusBoardGenerator statusBoardGenerator {
				get { return _statusBoardGenerator ?? (_statusBoardGenerator = gameController.GetComponent<CStatusBoardGenerator> ()); }
		}

		private CStatusBoardController statusBoardController {
				get { 
						return _statusBoardController ?? (_statusBoardController = gameController.GetComponent<CStatusBoardController> ()); 
				}
		}

		private CItemEffect itemEffect {
				get { return _itemEffect ?? (_itemEffect = gameController.GetComponent<CItemEffect> ()); }
		}

		private CIllustratedReferenceBookController illustratedReferenceBookController {
				get { 
						return _illustratedReferenceBookController ?? (_illustratedReferenceBookController = gameController.GetComponent<CIllustratedReferenceBookController> ()); }
		}

		private CShopGenerator shopGenerator {
				get { return _shopGenerator ?? (_shopGenerator = gameController.GetComponent<CShopGenerator> ()); }
		}

		/// <summary>
		/// objPlayer is assigned in Start, so this must not be read before Start has run.
		/// </summary>
		private CEvolution evolution {
				get { return _evolution ?? (_evolution = objPlayer.GetComponent<CEvolution> ()); }
		}

		private CButtonGenerator buttonGenerator {
				get { 
					return _buttonGenerator ?? (_buttonGenerator = GetComponent<CButtonGenerator> ()); 
				}	
		}

		private CBlackBoardController blackBoardController {
				get { 
						return _blackBoardController ?? (_blackBoardController = GameObject.Find ("blackBoard").GetComponent<CBlackBoardController> ()); 
				}
		}
		
		private GameObject playerRenderer {
				get { 
						if (_playerRenderer == null) {
								_playerRenderer = GameObject.Find ("playerRenderer");
						}
						return _playerRenderer; 
				}
		}

		private CProgressController progressController {
				get { 
					return _progressController ?? (_progressController = GameObject.Find ("GameController").GetComponent<CProgressController> ());
				}
		}

		public bool[] ButtonPressAbleFlg {
				get { 
						return buttonPressAbleFlg; 
				}
		}

		public bool[] IsPressFlg {
				get { 
						return isPressFlg; 
				}
		}

		public bool[] IsPressItemButtonFlg {
				get { 
						return isPressItemButtonFlg; 
				}
		}

		public bool[] ItemButtonPressAbleFlg {
				get { 
						return itemButtonPressAbleFlg; 
				}
		}

		private CNumberTextureGenerator numberTextureGenerator {
				get { return _numberTextureGenerator ?? (_numberTextureGenerator = GameObject.Find ("GameController").GetComponent<CNumberTextureGenerator> ()); }
		}

		private CEvolutionStateDisplay evolutionstateDisplay {
				get { return _evolutionstateDisplay ?? (_evolutionstateDisplay = GameObject.Find ("GameController").GetComponent<CEvolutionStateDisplay> ()); }
		}

		private DragScript dragScript {
				get { return _dragScript ?? (_dragScript = GameObject.Find ("player").GetComponent<DragScript> ()); }
		}

		#endregion

		private ParamButtonMethod[] closeWindow;
		private ParamButtonMethod[] openWindow;

		private DragScript _dragScript;

		private bool illustratedReferenceBookFlg;


		#region Unity method

		// Use this for initialization
		private void Start ()
		{
				// The order matters: the reference-book handlers read slot 0 and the Twitter
				// handlers read slot 1.
				cImageButton[0] = GameObject.Find("IllustratedReferenceBookButton").GetComponent<CImageButtonForRoot>();
				cImageButton[1] = GameObject.Find("TwitterButton").GetComponent<CImageButtonForRoot>();



				// The item flags are not set here; itemButtonPressAbleFlg starts all false, so
				// item buttons draw dark until it is set through ItemButtonPressAbleFlg.
				for (int i = 0; i < itemButtonNum; i++) {
						isPressFlg [i] = false;
						buttonPressAbleFlg [i] = true;
				}
				pressAbleFlg = true;
				objPlayer = GameObject.Find ("player");
				numberField = new GameObject[itemButtonNum];

				// Only slot 0 gets delegates. CloseWindow calls closeWindow[i] for each pressed
				// slot, so isPressFlg[1] must stay false.
				closeWindow = new ParamButtonMethod[itemButtonNum];
				closeWindow [0] = CloseIllustratedReferenceBookWindow;
				openWindow = new ParamButtonMethod[itemButtonNum];
				openWindow [0] = OpenIllustratedReferenceBookWindow;
		}
	
		// Update is called once per frame
		private void Update ()
		{
				// The window opens one frame after the press. The index is reset right after, so
				// each request opens the window once.
				CheckNextWindow ();
				nextWindowIndex = Button.ButtonNum;
		}

		#endregion

		#region Public method

		public void ChangeButtonIndicate (int num, bool isIndicate)
		{
				cImageButton[num].IsIndicate = isIndicate;
		}

		private bool CheckCloseWindowFinish ()
		{
				if (!CAnimation.isAnimationRunning) {
						return true;
				}
				return false;
		}

		private void CheckNextWindow ()
		{
				if (nextWindowIndex == Button.IllustratedReferenceBook) {
						openWindow [(int)nextWindowIndex] (nextWindowIndex);
				}
		}

		/// <summary>
		/// Net result: a root button is pressable only when pressAbleFlg is true and no CAnimation
		/// is running. The three passes apply these two conditions in turn.
		/// </summary>
		public void CheckPressAble ()
		{
				if (!CAnimation.isAnimationRunning) {
						for (byte i=0; i<itemButtonNum; i++) {
								buttonPressAbleFlg [i] = true;
						}
				}
				for (byte i=0; i<itemButtonNum; i++) {
						if (!PressAbleFlg) {
								buttonPressAbleFlg [i] = false;
						}
				}
				if (CAnimation.isAnimationRunning) {
						for (byte i=0; i<itemButtonNum; i++) {
								buttonPressAbleFlg [i] = false;
						}
				}
		
		}

		/// <summary>
		/// Shows pressable state: disabled buttons are dark and still. Enabled root buttons blink
		/// only before progress reaches afterEnding, and enabled item buttons blink at any stage.
		/// </summary>
		private void CheckDark ()
		{
				for (int i=0; i<itemButtonNum; i++) {
						if (!buttonPressAbleFlg [i]) {
								cImageButton[i].isDark = true;
								cImageButton[i].blinkFlg = false;
						} else {
								cImageButton[i].isDark = false;
								if (progressController.nowState < progress.afterEnding ){
									cImageButton[i].blinkFlg = true;
								} else {
									cImageButton[i].blinkFlg = false;
								}
						}
				}
				for (int i=0; i<itemButtonNum; i++) {
						if (itemButtonCImageButton[i]) {
								if (!itemButtonPressAbleFlg [i]) {
										itemButtonCImageButton[i].isDark = true;
										itemButtonCImageButton[i].blinkFlg = false;
								} else {
										itemButtonCImageButton[i].isDark = false;
										itemButtonCImageButton[i].blinkFlg = true;
								}
						}
				}
		}

		public GameObject CreateButton (Vector3 pos, GameObject buttonPref)
		{
				GameObject obj = (GameObject)Instantiate (buttonPref, pos, Quaternion.identity);
				// The prefab must hold this child path with a UIButtonMessage, and its clicks are
				// sent to GameController.
				UIButtonMessage script = (UIButtonMessage)obj.transform.FindChild("Camera/Anchor/PanelButton/Image Button").GetComponent ("UIButtonMessage");
				script.target = GameObject.Find ("GameController");
				return obj;
		}

		public void SetAllButtonAbleFlg (bool flg)
		{
				for (int i=0; i<itemButtonNum; i++) {
						buttonPressAbleFlg [i] = flg;
				}
		}

		#endregion

		#region Private method

		private void BringDownFlag (int FlgIndex)
		{
				for (int i=0; i<itemButtonNum; i++) {
						if (FlgIndex != i) {
								isPressFlg [i] = false;
						}
				}
		}

		private void CloseWindow (Button buttonIndex)
		{
				for (int i=0; i<itemButtonNum; i++) {
						if (isPressFlg [i]) {
								closeWindow [i] (buttonIndex);
						}
				}
				
		}

		#region tutorial

		private void SetTutorialButton ()
		{
		
		}

		#endregion
		
		public void SetNormalButton ()
		{
				// Item buttons are built only on the first call; later calls return at once.
				if (itemButton != null) {
						return;
				}
				itemButton = new GameObject[itemButtonNum];
				for (int i = 0; i < itemButtonNum; i++) {
						itemButton [i] = CreateButton (Vector3.zero, prefItemButton [i]);
						itemButtonCImageButton [i] = itemButton [i].GetComponent<CImageButtonForRoot> ();
						// For i = 0 and 1 this names PressItem1Button and PressItem2Button, the
						// handlers below.
						itemButtonCImageButton [i].SetFunctionName ("PressItem" + (i + 1) + "Button");
						GenerateNumber (i);
				}
		}
		
		
		private void CloseIllustratedReferenceBookWindow (Button index)
		{
				// When the book's own button closes it while a detail is shown, only the detail
				// goes: the board and book are shown again, time stays at 0 and the close sprite
				// stays. Otherwise the whole window closes, time resumes and the restart button is
				// enabled again.
				if (index == Button.IllustratedReferenceBook) {
					if (illustratedReferenceBookController.detail) {
						Destroy (illustratedReferenceBookController.detail);
						blackBoardController.Disappear ();
						windowBoardController.Destroy ();
						illustratedReferenceBookController.Disappear ();
						blackBoardController.Appear (false);
						Time.timeScale = 0.0f;
						illustratedReferenceBookController.Appear ();
						isPressFlg [0] = true;
						cImageButton[0].SetSprite ("imgCloseButton");
					} else {
								blackBoardController.Disappear ();
								windowBoardController.Destroy ();
								illustratedReferenceBookController.Disappear ();
								Time.timeScale = 1.0f;
								cImageButton [0].SetSprite ("imgIllustratedReferenceBookButton");
								GameObject restartButton = GameObject.FindWithTag ("restartButton");
								if (restartButton) {
										restartButton.GetComponent<CImageButtonForRoot> ().isPressAble = true;
								}
						}
				} else {
						// Close requested for another button: the window is taken down, but
						// timeScale is left as it is.
						if (illustratedReferenceBookController.detail) {
								Destroy (illustratedReferenceBookController.detail);
						}
						blackBoardController.Disappear ();
						windowBoardController.Destroy ();
						illustratedReferenceBookController.Disappear ();
						cImageButton [0].SetSprite ("imgIllustratedReferenceBookButton");
						GameObject restartButton = GameObject.FindWithTag ("restartButton");
						if (restartButton) {
								restartButton.GetComponent<CImageButtonForRoot> ().isPressAble = true;
						}
				}
		
		
		}

		private void OpenIllustratedReferenceBookWindow (Button index)
		{
				GenerateIllustratedReferenceBookWindow ();
				// Pauses the game while the book is open; the close path sets timeScale back to 1.
				Time.timeScale = 0.0f;
				isPressFlg [0] = true;
				cImageButton[0].SetSprite ("imgCloseButton");	
				GameObject restartButton = GameObject.FindWithTag ("restartButton");
				if (restartButton) {
						// Restart is blocked while the window is open and enabled again by the
						// close path.
						restartButton.GetComponent<CImageButtonForRoot> ().isPressAble = false;
				}
				cImageButton[0].SetSprite ("imgCloseButton");
		}


	private void GenerateNumber(int itemIndex)
	{
				// The count shows the saved item amount and is placed at the button's local x and
				// y, with z of -3 to sit in front of it.
				numberField[itemIndex] = numberTextureGenerator.Generate (CSaveData.data.itemNum [itemIndex], itemIndex, new Vector3 (10.0f, 20.0f));
				GameObject obj = itemButton [itemIndex].transform.FindChild("Camera/Anchor/PanelButton/Image Button").gameObject;
				numberField [itemIndex].transform.FindChild ("Camera/Anchor/Panel").transform.localPosition = new Vector3 (obj.transform.localPosition.x, obj.transform.localPosition.y, -3.0f);
	}

	private void PressTwitterButton()
	{
		if (pressAbleFlg && buttonPressAbleFlg [1]) {
			int index = Random.Range (0, twitterText.Length);
			string url = "https://twitter.com/intent/tweet?&text={0}";
			// The text, the link and the hashtag are URL-encoded as UTF-8 into the intent's text
			// parameter. With int bounds, Random.Range excludes the upper bound, so index runs 0
			// to 2.
			string tweetURL = string.Format (url, WWW.EscapeURL (twitterText[index] + " " + TWEET_APPEND_URL + " #ねこをひっぱるやつ", System.Text.Encoding.GetEncoding ("UTF-8")));
			Application.OpenURL (tweetURL);
			SoundManager.Instance.PlaySE (11);
		}
	}

	private void PressTwitterButtonTutorial(){
				if (pressAbleFlg && buttonPressAbleFlg [1]) {
						SoundManager.Instance.PlaySE (11);
				}
	}

	#region oldmethod
	public void PressIllustratedReferenceBookButton ()
	{
				// illustratedReferenceBookFlg, set when a book opening is requested, lets the
				// press through even when the buttons are disabled, so the book can still be
				// closed.
				if ((pressAbleFlg && buttonPressAbleFlg [0]) || illustratedReferenceBookFlg) {
						if (!evolution.evolutionFlg) {
								{
										// Any open window is closed first. If the book itself is
										// open, this only goes back from a detail view when one is
										// shown.
										CloseWindow (Button.IllustratedReferenceBook);
										if (!isPressFlg [0]) {
												nextWindowIndex = Button.IllustratedReferenceBook;
												SoundManager.Instance.PlaySE (11);
												illustratedReferenceBookFlg = true;
					
										} else {
												// The pressed state and the bypass flag are cleared
												// only when isAppear reports the book gone.
												if (!illustratedReferenceBookController.isAppear) {
														isPressFlg [0] = false;
														illustratedReferenceBookFlg = false;
												}

												SoundManager.Instance.PlaySE (10);
										}
					
					
										BringDownFlag (0);
								}
						}
				}
	}

	private void PressIllustratedReferenceBookButtonTutorial ()
	{
				// This variant opens the book at once, not through nextWindowIndex, and has no
				// illustratedReferenceBookFlg bypass.
				if (pressAbleFlg && buttonPressAbleFlg [0] && !evolution.evolutionFlg) {
						if (!isPressFlg [0]) {
								GenerateIllustratedReferenceBookWindow ();
								Time.timeScale = 0.0f;
								isPressFlg [0] = true;
								cImageButton [0].SetSprite ("imgCloseButton");
								SoundManager.Instance.PlaySE (11);
						} else {
								CloseIllustratedReferenceBookWindow (Button.IllustratedReferenceBook);
								if (!illustratedReferenceBookController.isAppear) {
										isPressFlg [0] = false;
								}
								SoundManager.Instance.PlaySE (10);
						}
						BringDownFlag (0);
				}
	}

	private void GenerateIllustratedReferenceBookWindow ()
	{
				blackBoardController.Appear (false);
				illustratedReferenceBookController.Appear ();
	}


	#endregion


	//アイテムボタン
	private void PressItem1Button ()
	{
				PressItemButton (0);
	}

	private void PressItem2Button ()
	{
				PressItemButton (1);
	}

	private void PressItemButton (int i)
	{
				// Needs pressAbleFlg and at least one saved item. pressAbleFlg is then lowered,
				// blocking further item presses until PressAbleFlg is set true again.
				if (pressAbleFlg && CSaveData.data.itemNum [i] > 0) {
						pressAbleFlg = false;
						// The effect is told which button was pressed before it starts.
						itemEffect.pressedButtonNum = (byte)i;
						if (i == 0) {
								itemController.UseItem1 ();
						} else {
								itemController.UseItem2 ();
						}
						itemEffect.StartEffect (itemButton [i]);
						// The count display is rebuilt from CSaveData after the item is used.
						Destroy (numberField [i]);
						GenerateNumber (i);
				}
	}

	private void PressSoundButton ()
	{
				
				SoundManager.Instance.SoundFlg = !SoundManager.Instance.SoundFlg;
		}
			
			#endregion
	}
