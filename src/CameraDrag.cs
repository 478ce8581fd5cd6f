/*
 * Pans and zooms an orthographic camera. With mousedrag on, the scroll wheel changes camerazoom
 * and a held left button pans. With followplayer on, each physics step snaps it to the object
 * named "player" and lowers camerazoom by 0.5 until it reaches 3.5, once. camerazoom is written to
 * the camera at the top of Update, so changes show a frame later.
 */
using UnityEngine;

public class CameraDrag : MonoBehaviour
{
    public float dragSpeed = 2;
    public bool mousedrag = true;
    private Vector3 dragOrigin;

    public float camerazoom;
    private float grab;
    private bool gate = true;

    public bool followplayer;

    // Update is called once per frame
    private void Update()
    {
        GetComponent<Camera>().orthographicSize = camerazoom;
        if (mousedrag == true)
        {
            camerazoom += Input.mouseScrollDelta.y;
            if (camerazoom<= 0){
                camerazoom = 1;
            }
            if (Input.GetMouseButtonDown(0))
            {
                dragOrigin = Input.mousePosition;
                return;
            }

            if (!Input.GetMouseButton(0)) return;

            // The origin stays fixed while the button is held, so a steady offset keeps panning
            // the camera every frame.
            Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
            Vector3 move = new Vector3(pos.x / dragSpeed, pos.y / dragSpeed, 0);

            transform.Translate(move, Space.World);  
        }
    }

    void FixedUpdate()
    {
        if (followplayer){
            Vector2 plyrlocation = GameObject.Find("player").transform.position;
            transform.position = plyrlocation;
        }
        if (followplayer == true && gate == true){
            camerazoom-=0.5f;
            if (camerazoom <= 3.5){gate = false;}
        }
    }
}
