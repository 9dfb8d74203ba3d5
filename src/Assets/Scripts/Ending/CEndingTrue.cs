/*
 * Plays an ending sequence: rows of images drop in from above the screen, then a logo appears,
 * then the scene returns to normal play. StartMethod whitens the background and clears and
 * disables fish generation, and Update acts only while the background controller's BlackFade
 * reports true. A new row spawns once the previous row is destroyed, which CEndingTrueImage
 * triggers through DestroyImage, and each spawned image raises imageIndex from its own Start. When
 * imageIndex reaches prefImages.Length the logo is spawned. When the logo stops the player is
 * released, and after a further wait FinishMethod restores the background, fish generation, player
 * and tree.
 */
using UnityEngine;

[RequireComponent(typeof(CEndingObj))]
public class CEndingTrue : MonoBehaviour
{
    private const float LastFrame       = 120.0f;
    private const float FirstGenerateX  = -15.0f;

    [SerializeField]
    private GameObject[] prefImages;

    [SerializeField]
    private GameObject prefLogo;


    private CBackGroundController backGroundController;
    private CEndingObj _endingObj;

    private CLogo logo;
    private GameObject[] images;
    private GameObject _player;
    private GameObject _tree;


    /// <summary>
    /// Public because each CEndingTrueImage increments it in its Start; it is the index of the next
    /// prefab to use from prefImages.
    /// </summary>
    public byte imageIndex;
    private byte lineIndex;


    /// <summary>
    /// Number of images in each spawned row, read through lineIndex; one row is spawned per entry
    /// until imageIndex reaches prefImages.Length, so the table needs an entry for every row
    /// spawned before then.
    /// </summary>
    private int[] generateTable = new int[] { 2, 2, 3, 2, 3 };


    private bool logoFlg;
    private bool destroyRubberFlg;
    private float frame;


	void Start () {
        StartMethod();

        imageIndex  = 0;
        logoFlg     = false;
        destroyRubberFlg = false;
        frame       = 0.0f;
        lineIndex   = 0;

        // Two empty slots make the first row spawn on the first qualifying frame, because the
        // check in Update sees both entries as missing.
        images = new GameObject[2];


        tree.renderer.enabled = false;
	}


    void Update()
    {
        if (backGroundController.BlackFade())
        {
            if (imageIndex == prefImages.Length)
            {
                logoFlg = true;
            }

            // Destroyed Unity objects test false, so a new row is spawned only after DestroyImage
            // has removed the current one.
            if (!images[0] && !images[1] && !logoFlg)
            {
                images = null;
                images = new GameObject[generateTable[lineIndex]];

                for (int i = 0; i < images.Length; i++)
                {
                    Vector3 basePos = new Vector3(0.0f, 0.0f, 0.0f);
                    // Two images sit side by side: x is -15 + |-15*i*2|, which gives -15 for i 0
                    // and 15 for i 1, 30 units above the top screen edge at the player's depth.
                    if (images.Length == 2)
                    {
                        basePos = new Vector3(FirstGenerateX + Mathf.Abs(FirstGenerateX * i * 2), CScreen.GetWorldTopEdge(player.transform.position.z) + 30.0f, player.transform.position.z);
                    }
                    else if (images.Length == 3)
                    {
                        if (i == 2)
                        {
                            // The third image goes directly below images[1]; that image's y scale
                            // was already set to 7 on the previous pass, so this one sits 7 units
                            // lower.
                            basePos = new Vector3(images[1].transform.localPosition.x, images[1].transform.localPosition.y - images[1].transform.localScale.y, images[1].transform.localPosition.z);
                        }
                        else
                        {
                            // The top pair of a three-image row is raised by the first prefab's y
                            // scale, which leaves room for the image stacked under images[1].
                            basePos = new Vector3(FirstGenerateX + Mathf.Abs(FirstGenerateX * i * 2), CScreen.GetWorldTopEdge(player.transform.position.z) + 30.0f + prefImages[0].transform.localScale.y, player.transform.position.z);
                        }
                    }
                    else if (images.Length > 3)
                    {
                        if (i >= 2)
                        {
                            basePos = new Vector3(images[1].transform.localPosition.x, images[1].transform.localPosition.y - images[1].transform.localScale.y * (i - 1), images[1].transform.localPosition.z);
                        }
                        else
                        {
                            basePos = new Vector3(FirstGenerateX + Mathf.Abs(FirstGenerateX * i * 2), CScreen.GetWorldTopEdge(player.transform.position.z) + 30.0f + prefImages[0].transform.localScale.y, player.transform.position.z);
                        }
                    }
                    else if (images.Length == 1)
                    {
                        basePos = new Vector3(-22.5f, CScreen.GetWorldTopEdge(player.transform.position.z) + 30.0f, player.transform.position.z);
                    }
                    else
                    {
                    }
                    // imageIndex does not change inside this loop because the images' Start runs
                    // later, so adding i picks consecutive prefabs.
                    images[i] = GenerateImage(basePos, imageIndex + i);

                    images[i].transform.localScale = new Vector3(23, 7, 0.000001f);
                }

                lineIndex++;
                backGroundController.BackGround.renderer.enabled = false;
            }
            else if (logoFlg)
            {
                Vector3 pos = new Vector3(0, CScreen.GetWorldTopEdge(player.transform.position.z) + 30.0f, player.transform.position.z);

                // The logo reuses slot 0 once both slots are empty, so DestroyImage also removes
                // the logo at the end.
                if (!images[0] && !images[1])
                {
                    images[0] = GenerateLogo(pos);
                    logo = images[0].GetComponent<CLogo>();
                }

                if (logo)
                {
                    // destroyRubberFlg keeps FallPlayer to a single call.
                    if (logo.StopFlg && !destroyRubberFlg)
                    {
                        FallPlayer();
                        destroyRubberFlg = true;
                    }

                    if (logo.StopYFlg)
                    {
                        // Adds 1/_FPS.frameRate per update and finishes once the total reaches
                        // LastFrame.
                        frame += 1.0f / _FPS.frameRate;
                        if (frame >= LastFrame)
                        {
                            FinishMethod();
                        }
                    }
                }
            }
        }
    }


    private void StartMethod()
    {
        backGroundController = GameObject.Find("GameController").GetComponent<CBackGroundController>();
        backGroundController.White();


        CFishGenerateController fishGenerator = GameObject.Find("GameController").GetComponent<CFishGenerateController>();
        fishGenerator.DestroyAllFish();
        fishGenerator.enabled = false;
    }

    /// <summary>
    /// Reverses StartMethod and FallPlayer: the images and logo are destroyed, background 0 is
    /// shown again, fish generation is re-enabled, and the player returns to its default position
    /// with zero velocity and dragging back on.
    /// </summary>
    private void FinishMethod()
    {
        endingObj.FinishFlg = true;

        DestroyImage();

        backGroundController.ChangeBackGround(0);
        backGroundController.BackGround.renderer.enabled = true;

        GameObject.Find("GameController").GetComponent<CFishGenerateController>().enabled = true;


        player.transform.position = player.GetComponent<CPlayer>().defaultPos;
        player.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
        player.GetComponent<DragScript>().enabled = true;


        tree.renderer.enabled = true;
    }

    /// <summary>
    /// Runs once, when the logo reports StopFlg; dragging is turned off before the rubber is
    /// destroyed, and the player's velocity is cleared.
    /// </summary>
    private void FallPlayer()
    {
        player.GetComponent<DragScript>().enabled = false;
        GameObject.Find("rubberGenerator").GetComponent<CRubber>().DestroyRubber();
        GameObject.Find("rubberGenerator").GetComponent<LineRenderer>().enabled = false;
        player.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
    }

    #region private property

    /// <summary>
    /// Found by name on first use, and found again whenever the cached object has been destroyed.
    /// </summary>
    private GameObject player
    {
        get
        {
            if (_player == null)
            {
                _player = GameObject.Find("player");
            }


            return _player;
        }
    }

    private CEndingObj endingObj
    {
        get { return _endingObj ?? (_endingObj = GetComponent<CEndingObj>()); }
    }

    private GameObject tree
    {
        get
        {
            if (_tree == null)
            {
                _tree = GameObject.Find("Tree");
            }


            return _tree;
        }
    }

    #endregion


    private GameObject GenerateImage(Vector3 pos, int index)
    {
        // Rotated 180 degrees about Z like the logo; endingTrue is assigned here, before the
        // image's Start reads it.
        GameObject obj = (GameObject)Instantiate(prefImages[index], pos, Quaternion.Euler(0, 0, 180.0f));

        obj.GetComponent<CEndingTrueImage>().endingTrue = this;

        return obj;
    }

    private GameObject GenerateLogo(Vector3 pos)
    {
        return (GameObject)Instantiate(prefLogo, pos, Quaternion.Euler(0, 0, 180.0f));
    }

    public void DestroyImage()
    {
        if (images != null)
        {
            for (int i = 0; i < images.Length; i++)
            {
                Destroy(images[i]);
            }
        }
    }
}
