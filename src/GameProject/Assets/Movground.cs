/*
 * Moves a platform horizontally at a constant speed, reversing when it enters triggers tagged
 * point_1 or point_2, and carries a Player-tagged object by parenting it while they touch.
 */
using UnityEngine;

public class Movground : MonoBehaviour
{
    private float direction = 1;
    
    public float speed = 4;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Frame-rate independent: with speed 4 and direction -1, the platform moves 4 units left
        // per second.
        transform.position += new Vector3(direction, 0, 0) * speed * Time.deltaTime;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            collision.gameObject.transform.SetParent(transform);
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Unparenting gives the player back an independent transform once contact ends.
            collision.gameObject.transform.SetParent(null);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "point_1") {
            direction = -1;
        }
        if (collision.gameObject.tag == "point_2")
        {
            direction = 1;
        }
    }
}
