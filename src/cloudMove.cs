using UnityEngine;

public class cloudMove : MonoBehaviour {
	bool isWaiting;
	public Sprite[] sadSprites;
	public Sprite damagedEnemy;
	public GameObject hundredPointsUI;
	bool radKarde;
	SpriteRenderer ren;
	SpriteRenderer Flappyren;
	Transform frontCheck;

	bool dead = false;
	
	public float moveSpeed = 2f;
	
	public int HP = 1;
	
	public float deathSpinMin = -100f;
	public float deathSpinMax = 100f;
	// Use this for initialization
	void Awake()
	{

	}
	void Start () {
		// Speed is 0.1 to 0.2, and it is negative half the time, so the cloud may start moving
		// left.
		moveSpeed=Random.Range(0.1f,0.2f);
		float minusRandom = Random.Range(0f,2f);
		if(minusRandom < 1f){
			moveSpeed=-moveSpeed;
		}
		Vector3 tmp = transform.position;

		// The start x of -2 to 6 lies inside the turning bounds.
		tmp.y=Random.Range(5f,12f);
		tmp.x=Random.Range(-2f,6f);

		transform.position = tmp;
	}

	/// <summary>
	/// Horizontal velocity is moveSpeed scaled by localScale.x, and vertical velocity is kept. Past
	/// x of 8 or -4 the direction flips, once, toward the middle.
	/// </summary>
	void FixedUpdate()
	{

			// Set the enemy's velocity to moveSpeed in the x direction.
			rigidbody2D.velocity = new Vector2(transform.localScale.x * moveSpeed, rigidbody2D.velocity.y);
		
		if(transform.position.x > 8f && rigidbody2D.velocity.x > 0f){
			moveSpeed=-moveSpeed;
		}else if(transform.position.x < -4f && rigidbody2D.velocity.x < 0f){
			moveSpeed=-moveSpeed;

		}
	}

	

}
