/*
 * Each frame turns a pivot, which is the player's own transform, to the angle from the player
 * toward the mouse cursor.
 */
using UnityEngine;

public class playerarm : MonoBehaviour
{
    public Transform pivot;
    public GameObject player;
    float angle;
    Vector3 v3pos;
    void Start()
    {
        pivot = player.transform;
        transform.parent = pivot;
    }

    // Update is called once per frame
    void Update()
    {
        v3pos = Input.mousePosition;
        v3pos.z = (player.transform.position.z - Camera.main.transform.position.z);
        v3pos = Camera.main.ScreenToWorldPoint(v3pos);
        v3pos = v3pos - player.transform.position;
        angle = Mathf.Atan2(v3pos.y, v3pos.x) * Mathf.Rad2Deg;
        // Example: a cursor straight below the player gives -90, stored as 270.
        if (angle < 0) { angle = angle + 360; }
        pivot.position = player.transform.position;
        pivot.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
}
