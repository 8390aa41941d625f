using UnityEngine;
using System.Collections;

/// <summary>
/// Moves each bird in hops toward larger x, plays a position-scaled hop sound, drops one poo past x
/// 5.6 and counts a score when hit while HP is 1.
/// </summary>
public class BirdsMove : MonoBehaviour {

	public float moveSpeed = 2f;		// Speed the enemy moves in the x axis.
	public int HP = 1; 					// How many times the enemy can be hit before it dies.
	public float deathSpinMin = -100f;	// A value to give the minimum amount of Torque when dying
	public float deathSpinMax = 100f;	// A value to give the maximum amount of Torque when dying

	public AudioSource[] sounds ;
	private AudioSource jumpAudio ;
	private bool isWaiting ;
	public Sprite[] sadSprites ;
	

	public Sprite damagedEnemy ;
	public GameObject hundredPointsUI ;
	bool radKarde = false;

	private SpriteRenderer ren;
	private SpriteRenderer Flappyren;
	private Transform frontCheck;
	private bool dead = false;
	private bool pooped ;
	private bool canPooOwn ;
	private int jumpSoundNumber ;
	private int speedN ;

	void Awake()
	{
	

		// Setting up the references.
		ren = transform.Find("head").GetComponent<SpriteRenderer>();

	}
	


	
	void Start()
	{
		sounds = GetComponents<AudioSource> ();
		// Assumes at least five AudioSources on this object; index 4 is the hop sound and indices
		// 0 to 3 are the hit and drop sounds.
		jumpAudio = sounds[4] ;
		canPooOwn = true;
		pooped = false;
		isGij = false;
		rigidbody2D.gravityScale = 1;
		radKarde= false ;

		 moveSpeed = Random.Range(2f, 4f) ;
		Vector3 currentPosition = transform.position;
		getSpeedOfBird();
	
		// The fastest birds start higher, so y is drawn from 3.5 to 3.8 rather than 3.2 to 3.8.
		if(speedN == 5){
		currentPosition.y = Random.Range(3.5f,3.8f);}
		else
		{
			currentPosition.y = Random.Range(3.2f,3.8f);
		}
		// Each hop fires when the bird falls below this starting height, so it also sets the
		// height it keeps returning to.
		baseH = currentPosition.y ;
		transform.position = currentPosition ;
	}

	public float baseH ;
	public Vector2 force1 ;
	
	void getSpeedOfBird()
	{
		int j = MainScript.birdNumber;
		speedN = MainScript.birdsSpeed[j];
		float a = 13f;
		float b = 21f;

		// Maps speedN 1 to 5 linearly onto x force 13 to 21, e.g. speedN 3 gives 13 + 2 * 2 = 17.
		float c =  a + ((b - a) / 4f) * (speedN - 1);
		
		float f2 = Random.Range(20f, 30f);
		force1 = new Vector2(c,f2);
		
	}

	void Update()
	{
	

	}

	bool isGij ;
	void FixedUpdate() 
	{

		 Vector3 pos = transform.Find("head").position ;

		// isGij holds off hops for 0.75 s after a hit, so the small downward push from a hit isn't
		// cancelled at once.
		if (transform.position.y < baseH && !isGij) {

			float num = pos.x;
			float devideBy = 5.0f;
			float lastVolume =1.0f;
			if(HP >= 1)
			{
			if(num <= devideBy)
			{
				// Volume rises from 0.2 at x 0 to 0.55 at x 5, then falls to 0 at x 7; for example
				// x 6 gives 0.55 * 0.5 = 0.275.
				jumpAudio.volume = lastVolume	* (0.2f + ((num / devideBy) * 0.35f));
			}

			else
			{
				jumpAudio.volume  = lastVolume	* 0.55f * (1.0f - ((num - devideBy) / 2.0f));
			}
			}
			else{

				jumpAudio.volume = 0f ;
			}
			if(MainScript.volume1isOn)
				jumpAudio.Play();
			// Velocity is zeroed first so every hop gets the same impulse, whatever speed the bird
			// had.
			rigidbody2D.velocity = new Vector2(0,0) ;
		rigidbody2D.AddForce(force1 );
			
		}


		// Both branches destroy the bird once x passes 16, whether or not the game has ended.
		if (transform.position.x > 16 && !MainScript.isEnd) {
			Destroy(gameObject);	
		}else if(transform.position.x > 16 && MainScript.isEnd){
			Destroy(gameObject);
		}

		

		// if the enemy has zero or fewer hit points and isn't dead yet...
		if (HP <= 0 && !dead)
		{
			ren.sprite = damagedEnemy ;
			// ... call the death function.
			Death();
		}		

	


		// pooped makes this fire once per bird, and only while HP is still 1.
		if (pos.x > 5.6f && HP == 1 && !pooped) {
			print("bird po0p");
			pooped = true;
			birdPOOP(pos);
		
		}
		

	

	}

	void birdPOOP(Vector3 Bposition)
	{
		if(MainScript.volume2isOn)
		sounds[3].Play();
		canPooOwn = false;
	print("Bird BOOB") ;
	string name = transform.Find("head").GetComponent<SpriteRenderer>().sprite.name ;
	GameObject poo ;
		// The head sprite name chooses the template; birds with sprite "5a" spawn slightly more to
		// the left.
		if(name=="8a")
		{
			poo = Instantiate(GameObject.Find("pooBird2"),new Vector3(5.38f,Bposition.y,Bposition.z),transform.rotation) as GameObject;
		}
	else if(name=="5a")
		{
			poo = Instantiate(GameObject.Find("pooBird3"),new Vector3(5.36f,Bposition.y,Bposition.z),transform.rotation) as GameObject;
		}
		else{
			poo = Instantiate(GameObject.Find("pooBird1"),new Vector3(5.38f,Bposition.y,Bposition.z),transform.rotation) as GameObject;
		}
		
		// Keeps the new poo from colliding with the bird that dropped it.
		Physics2D.IgnoreCollision(poo.collider2D, gameObject.collider2D);
		poo.AddComponent<Rigidbody2D>();
		poo.GetComponent<SpriteRenderer>().enabled = true;
		poo.rigidbody2D.gravityScale = 0;
		poo.rigidbody2D.velocity = new Vector2(0, -3.5f);
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "Poo")
		{
			if(MainScript.volume2isOn)
			{
			// The sound is chosen from HP before Hurt() lowers it.
			if(HP == 1)
			{
				sounds[0].Play();
			}
			else if(HP == 0)
			{
				sounds[1].Play();
			}
			else
			{
				sounds[2].Play();
			}
			}
			GameObject.Find("Flappy").GetComponent<Animator>().SetTrigger("isHappy");
			isGij = true;
			StartCoroutine(makeNoGij()) ;
			col.gameObject.collider2D.isTrigger = true;
			Destroy(col.gameObject);
			gameObject.rigidbody2D.AddForce(new Vector2(0, -1));
			// Only the first hit scores, while HP is still 1.
			if(HP == 1)
			{
			Score.score++;
			}
			Hurt();
		}

	if(col.gameObject.tag == "AngryBirds" || col.gameObject.tag == "Player" )
		if((int)Random.Range(0, 1.5f) == 0 )
		{
		
		}
	if(col.gameObject.tag == "goldoon"){
		int roll = (int)Random.Range(0, 2.5f);
		if(roll == 0 )
		{
			
			
		}
		else if(roll == 1 )
		{
			
			
		}
	}


	}

	IEnumerator makeNoGij()
	{
		isWaiting = true ;
		yield return new WaitForSeconds(0.75f);
		isWaiting = false  ;
		isGij = false;
	}


	public void Hurt()
	{
		HP--;
	}
	
	
	// This function is called when the enemy dies.
	void Death()
	{
		// Re-enable the main sprite renderer and set it's sprite to the damagedEnemy sprite.
		ren.enabled = true;
		ren.sprite = damagedEnemy;
		
		// Set dead to true.
		dead = true;
		
		// Allow the enemy to rotate.
		rigidbody2D.fixedAngle = false;
		
		// Find all of the colliders on the gameobject.
		Collider2D[] cols = GetComponents<Collider2D>();
		foreach(Collider2D c in cols)
		{
			
		}

	}

}
