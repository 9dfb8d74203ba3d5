/*
 * Lays out the book's grid of windows. Awake fills a fixed table of 19 local positions. Generate
 * clones the prefWindow prefab once per window, moves each clone's image button and silhouette
 * sprite to the matching position, and routes its click to GameController. Generate reads the
 * table, so it has to run after Awake.
 */
using UnityEngine;

public class CIllustratedReferenceBookGenerator : MonoBehaviour {
    Vector3[] pos;
    [SerializeField]
    GameObject prefWindow;
	// Use this for initialization
	void Awake() {
        // The positions form rows from y 190 down to y -110 in steps of 50, with x offsets
        // mirrored around 0. Slot i places window i.
        pos = new Vector3[19];
        pos[0] = new Vector3(0, 190, 0);
        pos[1] = new Vector3(0, 140, 0);
        pos[2] = new Vector3(30, 90, 0);
        pos[3] = new Vector3(-30, 90, 0);
        pos[4] = new Vector3(60, 40, 0);
        pos[5] = new Vector3(-60, 40, 0);
        pos[6] = new Vector3(0, 40, 0);
        pos[7] = new Vector3(100, -10, 0);
        pos[8] = new Vector3(-100, -10, 0);
        pos[9] = new Vector3(25, -10, 0);
        pos[10] = new Vector3(-25, -10, 0);
        pos[11] = new Vector3(125, -60, 0);
        pos[12] = new Vector3(75, -60, 0);
        pos[13] = new Vector3(-125, -60, 0);
        pos[14] = new Vector3(-75, -60, 0);
        pos[15] = new Vector3(25, -60, 0);
        pos[16] = new Vector3(-25, -60, 0);
        pos[17] = new Vector3(125, -110, 0);
        pos[18] = new Vector3(-125, -110, 0);
	}
    /// <summary>
    /// windowNum must not exceed 19, the length of pos. Returns the clones in window order.
    /// </summary>
    public GameObject[] Generate(byte windowNum, Vector2 leftTop, Vector2 margin, Vector2 scale, byte numberOfLine) {
        GameObject[] obj = new GameObject[windowNum];
        GameObject nestpanelImageButton = prefWindow.transform.FindChild("Camera/Anchor/Panel/Image Button").gameObject;
        // These lookups reach into the prefab object itself, so the background scale passed in
        // applies to every clone made afterwards. The z scale is set to 0.
        GameObject imageButtonBackGround = prefWindow.transform.FindChild("Camera/Anchor/Panel/Image Button/Background").gameObject;
        imageButtonBackGround.transform.localScale = new Vector3(scale.x, scale.y, 0);
        nestpanelImageButton.transform.localScale = new Vector3(1, 1, 0);
        for(int i = 0; i < windowNum; i++) {
            obj[i] = (GameObject)Instantiate(prefWindow, prefWindow.transform.position, prefWindow.transform.rotation);
            Vector3 newVector = pos[i];

            CSprite sprite = obj[i].transform.FindChild("Camera/Anchor/Panel/Image Button").GetComponent<CSprite>();
            // From here on the variable refers to the clone's button, not the prefab's.
            nestpanelImageButton = obj[i].transform.FindChild("Camera/Anchor/Panel/Image Button").gameObject;
            nestpanelImageButton.transform.localPosition = newVector;
            nestpanelImageButton.GetComponent<UIButtonMessage>().target = GameObject.Find("GameController");
            // Each window calls a GameController method named "m" plus its index, so window 5
            // calls m5.
            nestpanelImageButton.GetComponent<UIButtonMessage>().functionName = "m" + i;
            // Turning off the NGUI image button stops its hover and press sprite swaps, while
            // UIButtonMessage still sends the click.
            nestpanelImageButton.GetComponent<UIImageButton>().enabled = false;

            //シルエット設定
            Transform nestSprite = obj[i].transform.FindChild("Camera/Anchor/Panel/Sprite");
            // The blinking component is added by type name and switched on, so every silhouette
            // blinks from the moment it is created.
            nestSprite.gameObject.AddComponent("CBlinkSprite");
            nestSprite.gameObject.GetComponent<CBlinkSprite>().blinkFlg = true;
            // Shifts the silhouette by the same offset as its button and sets its z to -5.
            nestSprite.localPosition = new Vector3(nestSprite.localPosition.x + newVector.x, nestSprite.localPosition.y + newVector.y, -5);
        }
        return obj;
    }
}
