using UnityEngine;

public class parentfollow : MonoBehaviour
{
    private Transform tf;
    private Vector2 parent;
    // Start is called before the first frame update
    void Start()
    {
        // Holds the player's transform, though nothing here reads it yet.
        tf = GameObject.Find("player").GetComponent<Transform>();   
    }

    void FixedUpdate()
    {

    }
}
