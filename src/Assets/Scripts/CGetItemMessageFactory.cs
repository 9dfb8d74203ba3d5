/*
 * Creates a cat comment object for a cat type: it picks the sprite by lottery, instantiates the
 * catComment prefab, sets the sprite and parents it under CatCommentPanel.
 */
using UnityEngine;

public static class CGetItemMessageFactory {

    private static GameObject prefMessage;
    private static GameObject catCommentPanel;

    static CGetItemMessageFactory() {

        CGetItemMessageFactory.prefMessage = Resources.Load("Prefabs/catComment") as GameObject;
        // Looked up once, on first use of the class, so the panel must already exist in the scene
        // by then.
        CGetItemMessageFactory.catCommentPanel = GameObject.Find("CatCommentPanel");
    }

    public static GameObject CreateMessageInstance(int catType) {
        CGetItemMessageContainer getItemMessageContainer = CGetItemMessageContainerManager.GetGetItemMessageContainerByCatType(catType);
        GameObject catCommentObject = SetParent(
			SetSprite(CreateMessageInstance(), getItemMessageContainer.GetLotteryResultTextureName()));
		// Assigning transform.parent keeps the world scale, which changes localScale, so the
		// prefab's local scale is restored after parenting.
		catCommentObject.transform.localScale = prefMessage.transform.localScale;
		return catCommentObject;
    }

    private static GameObject CreateMessageInstance() {
		return Object.Instantiate(prefMessage) as GameObject;
    }

    private static GameObject SetSprite(GameObject catCommentObject, string spriteName) {
        catCommentObject.GetComponent<UISprite>().spriteName = spriteName;
        return catCommentObject;
    }

    private static GameObject SetParent(GameObject catCommentObject) {
        catCommentObject.transform.parent = catCommentPanel.transform;
        return catCommentObject;
    }
}
