/*
 * Fades out and removes a combo display once the drop generator it is tied to is gone. Start
 * caches the UISprite of each child of Camera/Anchor/Panel. Each Update after the target vanishes
 * lowers alpha by 0.02 on all of them, so removal follows after about 50 updates.
 */
using UnityEngine;

public class CComboCountDisplay : MonoBehaviour {

    const float alphaSpeed = 0.02f;

    private GameObject _tarGetDropGenerator;
    UISprite[] sprites;
    int childCount;
    float alpha = 1.0f;

    public GameObject tarGetDropGenerator { set { _tarGetDropGenerator = value; } }

	// Use this for initialization
	void Start () {
        Transform parent = transform.FindChild("Camera/Anchor/Panel");
        childCount = parent.childCount;
        sprites = new UISprite[childCount];
        for (int i = 0; i < childCount; i++)
        {
            sprites[i] = parent.GetChild(i).GetComponent<UISprite>();
        }
	}
	
	// Update is called once per frame
	void Update () {
        //数字のドロップが消えたら
        if (!_tarGetDropGenerator)
        {
            Destroy();
        }
	}

    void Destroy()
    {
        alpha -= alphaSpeed;
        for (int i = 0; i < childCount; i++)
        {
            sprites[i].color = new Color(sprites[i].color.r, sprites[i].color.g, sprites[i].color.b, alpha);
        }

        //削除
        if (alpha <= 0)
        {
            Destroy(gameObject);
            Destroy(this);
        }
    }
}
