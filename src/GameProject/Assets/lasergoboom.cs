using UnityEngine;

public class lasergoboom : MonoBehaviour
{
    public GameObject Player;
    public GameObject boy1;
    public GameObject boy2;

    private int attacked;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void FixedUpdate()
    {
         // Copies the player's atk every physics step so collisions know whether the player is
         // attacking.
         attacked = Player.GetComponent<Player_mvmts>().atk;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Contact while attacking destroys both linked objects and this one.
        if (collision.gameObject.tag == "Player" && attacked > 0)
        {
            Debug.Log("enemy attacked");
            Destroy(boy1);
            Destroy(boy2);
            Destroy(this.gameObject);
        }
    }

}
