using UnityEngine;

public class Walroos : MonoBehaviour
{
    public float speed = 4f;
    private float direction = 1;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(direction, 0, 0) * speed * Time.deltaTime;
    }
    /// <summary>
    /// Triggers tagged point_1 and point_2 bound the patrol; each reverses travel and turns the
    /// sprite to match.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "point_1")
        {
            direction = -1;
            transform.rotation = new Quaternion(0, 180, 0, 0);
        }
        if (collision.gameObject.tag == "point_2")
        {
            direction = 1;
            transform.rotation = new Quaternion(0, 0, 0, 0);
        }
    }
}
