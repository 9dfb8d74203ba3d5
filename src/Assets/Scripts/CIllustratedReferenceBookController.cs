/*
 * Runs the collection book screen. Start builds windowMax (19) windows through the generator,
 * caches each window's image, button and new-badge children in index-aligned arrays, and hides
 * them. Appear and Disappear switch that grid on and off together with the covering background,
 * the in-game gauges and the player's comment generation. ReloadImage fills each window from a
 * two-tab table of key/id pairs, showing the saved image and enabling the button only when save
 * data marks the entry as obtained. Each method m0–m18 swaps the grid for a detail view of one
 * entry, marks it viewed and records it in the static index.
 */
using UnityEngine;
using System.Collections.Generic;

public class CIllustratedReferenceBookController : MonoBehaviour {
    private const byte windowMax = 19; // ウインドウの数
    private const byte tabNum = 2; // タブの数
    private CUIIndicateController _uiIndicateController;
    /// <summary>
    /// One generated window per entry; the three arrays below are filled from its children, so the
    /// same i addresses window i, its image, its button and its new badge.
    /// </summary>
    private GameObject[] windowArray;
    private GameObject[] spriteArray;
    private GameObject[] newBadgeArray;
    private GameObject[] buttonArray;
    private GameObject _illustratedReferenceBookBackGround; // 図鑑を覆う背景
    private GameObject _expGauge;
    private GameObject _expDisplay;
    /// <summary>
    /// The tab being shown, cast to int as the first index into WindowTable, so its numeric value
    /// must lie in 0..tabNum-1; Update compares it with oldState to redraw only after a change.
    /// </summary>
    private IllustratedReferenceBook nowState; // 状態
    /// <summary>
    /// Starts as none so the first Update after Start sees a difference from nowState and triggers
    /// a redraw.
    /// </summary>
    private IllustratedReferenceBook oldState;
    private CIllustratedReferenceBookGenerator _generator;
    private CIllustratedReferencebookDetailGenerator _illustratedReferenceBookDetailGenerator;
    private CButtonController _buttonController;
    /// <summary>
    /// Indexed as [tab][slot]; built lazily by the WindowTable getter, so read it through that
    /// getter.
    /// </summary>
    private tagWindowTable[][] windowTable;
    /// <summary>
    /// The detail view made by the last button method; Reload writes into its children, so it must
    /// be set before Reload is called.
    /// </summary>
    private GameObject _detail;
    /// <summary>
    /// Entry number of the last detail opened, written by m0–m18 and shared by all instances
    /// because it is static.
    /// </summary>
    public static int index;
    private bool _isAppear;
    /// <summary>
    /// Button handlers where buttonMethod[i] opens the detail for entry i.
    /// </summary>
    public NoParamMethod[] buttonMethod;

    void Start() {
        // Sized by windowMax, one delegate per window; adding a window needs both a new mN method
        // and a slot here.
        buttonMethod = new NoParamMethod[windowMax];
        buttonMethod[0] = m0;
        buttonMethod[1] = m1;
        buttonMethod[2] = m2;
        buttonMethod[3] = m3;
        buttonMethod[4] = m4;
        buttonMethod[5] = m5;
        buttonMethod[6] = m6;
        buttonMethod[7] = m7;
        buttonMethod[8] = m8;
        buttonMethod[9] = m9;
        buttonMethod[10] = m10;
        buttonMethod[11] = m11;
        buttonMethod[12] = m12;
        buttonMethod[13] = m13;
        buttonMethod[14] = m14;
        buttonMethod[15] = m15;
        buttonMethod[16] = m16;
        buttonMethod[17] = m17;
        buttonMethod[18] = m18;

        nowState = IllustratedReferenceBook.cat;
        oldState = IllustratedReferenceBook.none;

        // WindowArray生成
        windowArray = generator.Generate(
            windowMax,
            new Vector2(-110f, 170f),
            new Vector2(5, 5),
            new Vector2(40, 40),
            4);
        // The child arrays follow windowArray.Length rather than windowMax, so they match whatever
        // the generator returned.
        spriteArray = new GameObject[windowArray.Length];
        buttonArray = new GameObject[windowArray.Length];
        newBadgeArray = new GameObject[windowArray.Length];
        for (int i = 0; i < windowArray.Length; i++) {
            // Each path must exist in the window prefab; if a child is missing FindChild returns
            // null and reading .gameObject throws here.
            spriteArray[i] = windowArray[i].transform.FindChild("Camera/Anchor/Panel/Image Button/Background").gameObject;
            buttonArray[i] = windowArray[i].transform.FindChild("Camera/Anchor/Panel/Image Button").gameObject;
            newBadgeArray[i] = windowArray[i].transform.FindChild("Camera/Anchor/Panel/Sprite").gameObject;
        }
        // Runs last because Disappear walks buttonArray, spriteArray and newBadgeArray, which only
        // the loop above fills; the screen therefore starts hidden with the gauges shown.
        Disappear();
    }

    /// <summary>
    /// Tab 0 lists cat entries and tab 1 treasure entries, both with ids 0 to 18, so slot i of
    /// either tab points at save flag i of its kind.
    /// </summary>
    private void InitWindowTable() {
        windowTable = new tagWindowTable[tabNum][];
        windowTable[0] = new tagWindowTable[windowMax];
        windowTable[0][0] = GenerateWindowTable("cat", 0);
        windowTable[0][1] = GenerateWindowTable("cat", 1);
        windowTable[0][2] = GenerateWindowTable("cat", 2);
        windowTable[0][3] = GenerateWindowTable("cat", 3);
        windowTable[0][4] = GenerateWindowTable("cat", 4);
        windowTable[0][5] = GenerateWindowTable("cat", 5);
        windowTable[0][6] = GenerateWindowTable("cat", 6);
        windowTable[0][7] = GenerateWindowTable("cat", 7);
        windowTable[0][8] = GenerateWindowTable("cat", 8);
        windowTable[0][9] = GenerateWindowTable("cat", 9);
        windowTable[0][10] = GenerateWindowTable("cat", 10);
        windowTable[0][11] = GenerateWindowTable("cat", 11);
        windowTable[0][12] = GenerateWindowTable("cat", 12);
        windowTable[0][13] = GenerateWindowTable("cat", 13);
        windowTable[0][14] = GenerateWindowTable("cat", 14);
        windowTable[0][15] = GenerateWindowTable("cat", 15);
        windowTable[0][16] = GenerateWindowTable("cat", 16);
        windowTable[0][17] = GenerateWindowTable("cat", 17);
        windowTable[0][18] = GenerateWindowTable("cat", 18);
        windowTable[1] = new tagWindowTable[windowMax];
        windowTable[1][0] = GenerateWindowTable("treasure", 0);
        windowTable[1][1] = GenerateWindowTable("treasure", 1);
        windowTable[1][2] = GenerateWindowTable("treasure", 2);
        windowTable[1][3] = GenerateWindowTable("treasure", 3);
        windowTable[1][4] = GenerateWindowTable("treasure", 4);
        windowTable[1][5] = GenerateWindowTable("treasure", 5);
        windowTable[1][6] = GenerateWindowTable("treasure", 6);
        windowTable[1][7] = GenerateWindowTable("treasure", 7);
        windowTable[1][8] = GenerateWindowTable("treasure", 8);
        windowTable[1][9] = GenerateWindowTable("treasure", 9);
        windowTable[1][10] = GenerateWindowTable("treasure", 10);
        windowTable[1][11] = GenerateWindowTable("treasure", 11);
        windowTable[1][12] = GenerateWindowTable("treasure", 12);
        windowTable[1][13] = GenerateWindowTable("treasure", 13);
        windowTable[1][14] = GenerateWindowTable("treasure", 14);
        windowTable[1][15] = GenerateWindowTable("treasure", 15);
        windowTable[1][16] = GenerateWindowTable("treasure", 16);
        windowTable[1][17] = GenerateWindowTable("treasure", 17);
        windowTable[1][18] = GenerateWindowTable("treasure", 18);
    }

    /// <summary>
    /// The key picks the branch and flag array in ReloadImage, and the id indexes that array.
    /// </summary>
    private tagWindowTable GenerateWindowTable(string key, byte id) {
        return new tagWindowTable { key = key, id = id };
    }

    void Update() {
        // Redraws only when the tab changes, not every frame; oldState is updated after
        // ReloadImage so the next frame skips the redraw.
        if (nowState != oldState) {
            ReloadImage((int)nowState);
            oldState = nowState;
        }
    }

    /// <summary>
    /// Walks every slot of the chosen tab and sets the matching window from save data; slot i
    /// writes spriteArray[i] and buttonArray[i], so a tab must not be longer than the window count.
    /// </summary>
    private void ReloadImage(int tabIndex) {
        for (int i = 0; i < WindowTable[tabIndex].Length; i++) {
            switch(WindowTable[tabIndex][i].key) {
                case "cat":
                    // Obtained cat: the atlas is looked up by key plus id, so cat entry 3 loads
                    // atlas "cat3" and shows its sprite "00", the image is moved to local y 0, and
                    // the button becomes pressable.
                    if (CSaveData.data.catGetFlg[WindowTable[tabIndex][i].id]) {
                        spriteArray[i].GetComponent<UISprite>().atlas = CAtlasRepository.GetAtlas(WindowTable[tabIndex][i].key + WindowTable[tabIndex][i].id);
                        spriteArray[i].GetComponent<UISprite>().spriteName = "00";
                        spriteArray[i].transform.localPosition = new Vector3(spriteArray[i].transform.localPosition.x, 0, spriteArray[i].transform.localPosition.z);
                        buttonArray[i].GetComponent<CImageButtonForPanel>().isPressAble = true;
                    }
                    else {
                        // Not obtained: the shared "question" atlas and sprite are shown, the
                        // image is moved to local y 0, and isPressAble is cleared.
                        spriteArray[i].GetComponent<UISprite>().atlas = CAtlasRepository.GetAtlas("question");
                        spriteArray[i].GetComponent<UISprite>().spriteName = "question";
                        spriteArray[i].transform.localPosition = new Vector3(spriteArray[i].transform.localPosition.x, 0, spriteArray[i].transform.localPosition.z);
                        buttonArray[i].GetComponent<CImageButtonForPanel>().isPressAble = false;
                    }
                    break;
                case "treasure":
                    // Treasure entries only change the sprite name, so id 5 becomes "treasure5" on
                    // whatever atlas the sprite already has; unlike cats, the atlas and position
                    // are left as they are.
                    if (CSaveData.data.treasureGetFlg[WindowTable[tabIndex][i].id]) {
                        spriteArray[i].GetComponent<UISprite>().spriteName = WindowTable[tabIndex][i].key + WindowTable[tabIndex][i].id.ToString();
                        buttonArray[i].GetComponent<CImageButtonForPanel>().isPressAble = true;
                    }
                    else {
                        spriteArray[i].GetComponent<UISprite>().spriteName = "question";
                        buttonArray[i].GetComponent<CImageButtonForPanel>().isPressAble = false;
                    }
                    break;
            }
            
        }
    }

    /// <summary>
    /// Builds the table on first read, so ReloadImage can run without any separate initialisation.
    /// </summary>
    private tagWindowTable[][] WindowTable {
        get {
            if (windowTable == null) {
                InitWindowTable();
            }
            return windowTable;
        }
    }

    public GameObject[] WindowArray {
        // Only windowArray is replaced; spriteArray, buttonArray and newBadgeArray keep the
        // children found in Start, and Disappear, Appear and ReloadImage work through those
        // arrays.
        set { // WindowArrayが生成されてから呼んでください。
            windowArray = value;
        }
    }

    /// <summary>
    /// ウィンドウを非表示にします。
    /// </summary>
    public void Disappear() {
        // buttonArray.Length equals the window count set in Start.
        for (int i = 0; i < buttonArray.Length; i++) {
            buttonArray[i].SetActive(false);
            spriteArray[i].SetActive(false);
            newBadgeArray[i].SetActive(false);
        }
        _isAppear = false;
        // The background and gauges below are switched the opposite way to Appear, so each of the
        // two calls reverses the other.
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = false;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = false;
        uiIndicateController.ExpLavel.SetActive(true);
        uiIndicateController.ExpGauge.SetActive(true);
        uiIndicateController.statusDisplay.SetActive(true);
        uiIndicateController.bossHpGauge.SetActive(true);
        uiIndicateController.IndicateAttackGauge(true);
        // Restarts the player's comments that Appear stops.
        CPlayer.StartGenerateComment();
    }

    /// <summary>
    /// ウィンドウを表示します。
    /// </summary>
    public void Appear() {
        // Refreshes images and pressable flags for the current tab before the windows are shown,
        // so newly obtained entries appear at once.
        ReloadImage((int)nowState);
        for (int i = 0; i < buttonArray.Length; i++) {
            buttonArray[i].SetActive(true);
            spriteArray[i].SetActive(true);
            // The badge for window i shows only when catGetFlg[i] is set and
            // illustratedReferenceBookFlg[i] is not; when both are set it is left as it was, which
            // is off after Disappear.
            if (CSaveData.data.catGetFlg[i]) {
                if (!CSaveData.data.illustratedReferenceBookFlg[i]) {
                    newBadgeArray[i].SetActive(true);
                }
            }
            else {
                newBadgeArray[i].SetActive(false);
            }
        }
        _isAppear = true;
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        // Hides the gauges that Disappear shows and stops the player's comments while the book is
        // open.
        HideUI();
        CPlayer.StopGenerateComment();
    }

    /// <summary>
    /// Rewrites the open detail for the given entry, using the parameter rather than the static
    /// index: the description with a color tag prefix, the picture sprite index + "00" and the name
    /// sprite "imgCatName" + index, so entry 4 gives "400" and "imgCatName4".
    /// </summary>
    public void Reload(int index) {
        detail.transform.FindChild("Camera/Anchor/descriptionLabel").GetComponent<UILabel>().text = "[000000]" + CIllustratedReferencebookDetailGenerator.Description[index];
        detail.transform.FindChild("Camera/Anchor/Sprite").GetComponent<UISprite>().spriteName = index.ToString() + "00";
        detail.transform.FindChild("Camera/Anchor/SpriteCatName").GetComponent<UISprite>().spriteName = "imgCatName" + index.ToString();
    }

    /// <summary>
    /// Used by Appear and by every button method; Disappear turns the same five items back on.
    /// </summary>
    private void HideUI() {
        uiIndicateController.ExpLavel.SetActive(false);
        uiIndicateController.ExpGauge.SetActive(false);
        uiIndicateController.statusDisplay.SetActive(false);
        uiIndicateController.bossHpGauge.SetActive(false);
        uiIndicateController.IndicateAttackGauge(false);
    }

    /// <summary>
    /// Found on the object named "GameController" on first use and then cached; the getters below
    /// follow the same pattern.
    /// </summary>
    private CButtonController buttonController {
        get {
            if (_buttonController == null) {
                _buttonController = GameObject.Find("GameController").GetComponent<CButtonController>();
            }
            return _buttonController;
        }
    }

    private CIllustratedReferenceBookGenerator generator {
        get {
            if (_generator == null) {
                _generator = GameObject.Find("GameController").GetComponent<CIllustratedReferenceBookGenerator>();
            }
            return _generator;
        }
    }

    private CIllustratedReferencebookDetailGenerator illustratedReferenceBookDetailGenerator {
        get {
            if (_illustratedReferenceBookDetailGenerator == null) {
                _illustratedReferenceBookDetailGenerator = GameObject.Find("GameController").GetComponent<CIllustratedReferencebookDetailGenerator>();
            }
            return _illustratedReferenceBookDetailGenerator;
        }
    }

    private GameObject illustratedReferenceBookBackGround {
        get {
            // Unity's overloaded ! also treats a destroyed object as missing, so a destroyed
            // background is looked up again by name.
            if (!_illustratedReferenceBookBackGround) {
                _illustratedReferenceBookBackGround = GameObject.Find("IllustratedReferenceBookBackGround");
            }
            return _illustratedReferenceBookBackGround;
        }
    }

    private CUIIndicateController uiIndicateController {
        get {
            if (!_uiIndicateController) {
                _uiIndicateController = GameObject.Find("GameController").GetComponent<CUIIndicateController>();
            }
            return _uiIndicateController;
        }
    }

    /// <summary>
    /// Set by the button methods from the detail generator and read by Reload.
    /// </summary>
    public GameObject detail {
        get { return _detail; }
        set { _detail = value; }
    }

    /// <summary>
    /// True between Appear and the next Disappear; a button method leaves it false even though the
    /// background stays visible.
    /// </summary>
    public bool isAppear {
        get { return _isAppear; }
    }

    // ボタンメソッド
    public void m0() {
        // Disappear hides the grid first, but it also hides the background and shows the gauges,
        // so the next three steps turn the background back on and hide the gauges again for the
        // detail view.
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        // Generate(0) builds the detail for entry 0 and stores it where Reload reads it.
        detail = illustratedReferenceBookDetailGenerator.Generate(0);
        // Switches the first image button to the back sprite while the detail is open.
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        // Marks entry 0 as viewed, which keeps its new badge off on later calls to Appear.
        CSaveData.data.illustratedReferenceBookFlg[0] = true;
        index = 0;
    }

    /// <summary>
    /// Same sequence as m0 for entry 1: detail 1, viewed flag 1, index 1.
    /// </summary>
    public void m1() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(1);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[1] = true;
        index = 1;
    }

    /// <summary>
    /// Entry 2; the steps keep m0's order so HideUI runs after Disappear has turned the gauges back
    /// on.
    /// </summary>
    public void m2() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(2);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[2] = true;
        index = 2;
    }

    /// <summary>
    /// Entry 3; setting illustratedReferenceBookFlg[3] keeps window 3's new badge off from the next
    /// Appear on.
    /// </summary>
    public void m3() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(3);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[3] = true;
        index = 3;
    }

    /// <summary>
    /// Entry 4; a later Reload(4) would show sprites "400" and "imgCatName4" in this detail.
    /// </summary>
    public void m4() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(4);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[4] = true;
        index = 4;
    }

    /// <summary>
    /// Entry 5, reached through buttonMethod[5].
    /// </summary>
    public void m5() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(5);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[5] = true;
        index = 5;
    }

    /// <summary>
    /// Entry 6; like the others it leaves isAppear false while the detail is shown.
    /// </summary>
    public void m6() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(6);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[6] = true;
        index = 6;
    }

    /// <summary>
    /// Entry 7; the detail generator receives 7 and save flag 7 is set.
    /// </summary>
    public void m7() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(7);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[7] = true;
        index = 7;
    }

    /// <summary>
    /// Entry 8; the back sprite and sound effect are the same for every entry.
    /// </summary>
    public void m8() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(8);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[8] = true;
        index = 8;
    }

    /// <summary>
    /// Entry 9; index becomes 9 after the save flag is set.
    /// </summary>
    public void m9() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(9);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[9] = true;
        index = 9;
    }

    /// <summary>
    /// Entry 10; illustratedReferenceBookFlg must hold at least 11 items for this write.
    /// </summary>
    public void m10() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(10);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[10] = true;
        index = 10;
    }

    /// <summary>
    /// Entry 11, matching window 11 of the grid.
    /// </summary>
    public void m11() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(11);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[11] = true;
        index = 11;
    }

    /// <summary>
    /// Entry 12; the detail and viewed flag both use 12.
    /// </summary>
    public void m12() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(12);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[12] = true;
        index = 12;
    }

    /// <summary>
    /// Entry 13, reached through buttonMethod[13].
    /// </summary>
    public void m13() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(13);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[13] = true;
        index = 13;
    }

    /// <summary>
    /// Entry 14; Disappear runs first here as in every button method.
    /// </summary>
    public void m14() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(14);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[14] = true;
        index = 14;
    }

    /// <summary>
    /// Entry 15; index becomes 15.
    /// </summary>
    public void m15() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(15);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[15] = true;
        index = 15;
    }

    /// <summary>
    /// Entry 16, matching window 16 and save flag 16.
    /// </summary>
    public void m16() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(16);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[16] = true;
        index = 16;
    }

    /// <summary>
    /// Entry 17; the detail generator receives 17.
    /// </summary>
    public void m17() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(17);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[17] = true;
        index = 17;
    }

    /// <summary>
    /// Entry 18, the last of the 19 slots that windowMax allows.
    /// </summary>
    public void m18() {
        Disappear();
        illustratedReferenceBookBackGround.GetComponent<BoxCollider>().enabled = true;
        illustratedReferenceBookBackGround.GetComponent<MeshRenderer>().enabled = true;
        HideUI();
        detail = illustratedReferenceBookDetailGenerator.Generate(18);
        buttonController.ImageButton[0].SetSprite("imgBackButton");
        SoundManager.Instance.PlaySE(11);
        CSaveData.data.illustratedReferenceBookFlg[18] = true;
        index = 18;
    }

    // foreach場面で使いやすいようにする構造体
    private struct tagWindowTable {
        /// <summary>
        /// Indexes catGetFlg or treasureGetFlg and is appended to the key to form atlas or sprite
        /// names.
        /// </summary>
        private byte _id;
        /// <summary>
        /// Either "cat" or "treasure" in the built table; any other key matches no case in
        /// ReloadImage and leaves the window unchanged.
        /// </summary>
        private string _key;

        public byte id {
            get { return _id; }
            set { _id = value; }
        }
        public string key {
            get { return _key; }
            set { _key = value; }
        }
    }

    private static Dictionary<string, int> aa;
}
