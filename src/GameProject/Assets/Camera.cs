using UnityEngine;

public class Camera : MonoBehaviour
{	

	public Transform player;
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// Tracks the player each frame, held 8 units back along z.
		transform.position = player.position + new Vector3(0, 0, -8);
	}
}
