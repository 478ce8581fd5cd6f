/*
 * Keeps the object under the mouse cursor in world space, restoring its own z because
 * GetMousePosition returns only x and y.
 */
using UnityEngine;

public class DebugLight : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        Vector3 posit = GetMousePosition();
        posit.z = this.transform.position.z;
        this.transform.position = posit;
    }

    public static Vector2 GetMousePosition()
    {

        if (Camera.main == null) return Vector2.zero;

        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
}
