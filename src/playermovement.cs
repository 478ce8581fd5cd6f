/*
 * Reads raw input each frame into movement, then moves the Rigidbody2D by it on each physics step
 * and places the aura object at the player's position.
 */
using UnityEngine;

public class playermovement : MonoBehaviour
{

  void flip(){
    if(flipchar){
       GetComponent<SpriteRenderer>().flipX = true;
     }
     else{
       GetComponent<SpriteRenderer>().flipX = false;
     }
  }

  // Start is called before the first frame update
  void Start()
  {
      rigidbody = GetComponent<Rigidbody2D>();
  }

  // Update is called once per frame
  void Update()
  {
    updatefog();
    movement.x = Input.GetAxisRaw("Horizontal");
    movement.y = Input.GetAxisRaw("Vertical");
}

void FixedUpdate(){
  // Raw axes are -1, 0 or 1 and the vector is not normalised, so diagonals go about 1.41 times
  // faster; at speed 1.8 and a 0.02 s step, one axis moves 0.036 units per step.
  rigidbody.MovePosition(rigidbody.position + movement * movementSpeed * Time.fixedDeltaTime);
  aura.transform.position = transform.position;
}

void OnCollisionEnter2D(Collision2D collision){
}

void updatefog(){
    Vector2 plyrpos = transform.position;
}
public GameObject plyr1;
public GameObject aura;
public float movementSpeed = 1.8f;
public Vector2 movement;
public Rigidbody2D rigidbody;
public bool allowmovement = true;
public bool flipchar;
}
