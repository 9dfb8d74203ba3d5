/*
 * Reports a hit when the XY distance between the positions is at most the sum of each object's
 * half-X/Y-scale vector length. Z is ignored.
 */
using UnityEngine;

public class CCollision : MonoBehaviour {

    public static bool CollitionRadius(Vector3 obj1Scale, Vector3 obj1Pos, Vector3 obj2Scale, Vector3 obj2Pos)
    {

        Vector2 obj1Radius = new Vector2(obj1Scale.x / 2, obj1Scale.y / 2);
        Vector2 obj2Radius = new Vector2(obj2Scale.x / 2, obj2Scale.y / 2);

        float distance = new Vector2(obj1Pos.x - obj2Pos.x, obj1Pos.y - obj2Pos.y).magnitude;

        if (obj1Radius.magnitude + obj2Radius.magnitude < distance)
        {
            return false;
        }
        return true;
    }
}
