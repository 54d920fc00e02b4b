/*
 * Drives the player and the game flow: Start shows the home screen with time paused, playgame
 * unpauses, and Update reads keys, checks lives and checks the score each frame. Collisions either
 * lower the life count or mark the player as grounded, and pizza triggers add points. lifeCheck
 * turns the life count into removal of heart objects and, at zero, the lose screen, while ten
 * points brings up the win screen. The win and lose screens both pause time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player_mvmts : MonoBehaviour
{
	public GameObject homescreen;
	public GameObject gamepanel;
	public GameObject winscreen;
	public GameObject losecreen;
	public Text pointdisplay;
	public float speed = 5f;
	public float jumpForce;
	private int Life = 3;
	private int point;
	public int atk;
	private Rigidbody2D rb;
	public GameObject atkRange;
	Animator animator;
	private bool grounded;

	// Start is called before the first frame update
	void Start()
	{
		homescreen.SetActive(true);
		gamepanel.SetActive(false);
		winscreen.SetActive(false);
		losecreen.SetActive(false);
		// A time scale of zero freezes Time.deltaTime-based movement and physics until playgame
		// sets it back to one.
		Time.timeScale = 0;
		atk = 0;
		animator = gameObject.GetComponent<Animator>();
		rb = gameObject.GetComponent<Rigidbody2D>();
		grounded = true;
	}
	public void playgame()
	{
		homescreen.SetActive(false);
		Time.timeScale = 1;
		gamepanel.SetActive(true);
	}
	public void YouWin()
	{
		winscreen.SetActive(true);
		Time.timeScale = 0;
		gamepanel.SetActive(false);

	}
	public void YouLose()
	{
		losecreen.SetActive(true);
		Time.timeScale = 0;
		gamepanel.SetActive(false);
	}
	public void Reset()
    {
		SceneManager.LoadScene("SampleScene");
    }
	public void lifeCheck()
    {
		// Called every frame from Update: after one spike hit Life is 2, so Heart_1 is removed,
		// and a second hit removes Heart_2.
		if (Life == 2)
        {
			Destroy(GameObject.Find("Heart_1"));
        }
		if (Life == 1)
		{
			Destroy(GameObject.Find("Heart_2"));
		}
		if (Life == 0)
        {		
			Destroy(GameObject.Find("Heart_3"));
			YouLose();
        }
	}

	// Update is called once per frame
	void Update()
	{
		Movements(); 
		lifeCheck();
		if (point == 10)
        {
			YouWin();
        }
	}

	private void Movements()
	{
		if (Input.GetKey(KeyCode.A))
		{
			transform.position += new Vector3(-1, 0, 0) * speed * Time.deltaTime;
			transform.rotation = new Quaternion(0, 180, 0, 0);
			animator.SetFloat("Blend", 3);
		}
		if (Input.GetKey(KeyCode.D))
		{
			transform.position += new Vector3(1, 0, 0) * speed * Time.deltaTime;
			transform.rotation = new Quaternion(0, 0, 0, 0);
			animator.SetFloat("Blend", 3);
		}
		// grounded blocks a second jump until a collision with Ground or mov_ground sets it true
		// again.
		if (Input.GetKeyDown(KeyCode.Space) && grounded)
		{
			rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
			grounded = false;
			animator.SetBool("Jumped", true);
		}
		if (Input.GetKey(KeyCode.E))
		{
			// lasergoboom reads atk on each physics step, so enemies can only be destroyed while E
			// is held.
			atk = 10;
			animator.SetBool("Attacked", true);

		}
		if (Input.GetKeyUp(KeyCode.Space))
        {
			animator.SetBool("Jumped", false);
			animator.SetFloat("Blend", 1);

		}
		if (Input.GetKeyUp(KeyCode.E))
		{
			atk = 0;
			animator.SetBool("Attacked", false);
			animator.SetFloat("Blend", 1);

		}
		if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D))
        {
			animator.SetFloat("Blend", 1);
		}
	}
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "Ground")
		{
			grounded = true;
		}
		if (collision.gameObject.tag == "mov_ground")
		{
			grounded = true;
		}
		if (collision.gameObject.tag == "spike")
		{
			Debug.Log("Dead?");
			Life -= 1;
		}
		if (collision.gameObject.tag == "Laser")
		{
			Debug.Log("Dead?");
			// A laser sets Life straight to zero, so the next lifeCheck shows the lose screen.
			Life = 0;
		}
		if (collision.gameObject.tag == "Walrus")
		{
			Debug.Log("Dead?");
			Life -= 1;
		}
    }
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "pizza")
		{
			Debug.Log("Point+1");
			point += 1;
			pointdisplay.text = point.ToString();
			Destroy(collision.gameObject);
		}
	}

}
