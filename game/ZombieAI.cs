using UnityEngine;

public class ZombieAI : MonoBehaviour {
	//Navmesh Agent in here variable is gotten referenced in the script
	NavMeshAgent My_NMA;
	//The transform of our guard
	private Transform MyTransform;
	//Raycast 
	RaycastHit MyHit;
	Ray MyRay;

	//Ourt player tag is used in here.
	public GameObject Player;
	public bool SeePlayer;
	//AttackDistance = how close before our guard attacks. MoveDistance = Distance from the guard we start following
	public float AttackDistance = 18.0f;
	public float MoveDistance = 18.0f;
	//SeeAngle = defines our angle of vision cone.
	public float SeeAngle = 45f;
	public float AttackAngle = 15f;
	public float RotationSpeed = 10;
	//In this script the player position is very important so we reference it in here.
	private Vector3 PlayerPosition;
	//PlayerDistance = Distance to our player from the guard
	private float PlayerDistance;
	
	//Animations:
	public AnimationClip moveAnim;  
	public AnimationClip attackAnim;  
	public AnimationClip idleAnim;
	//Sounds:
	public AudioClip zombiehit;
	public string MyWeaponNAME = "myWeapon";
	bool playerHit = true;
	bool isZombiehit;
	int layermask = 1 << 10;
	float damage; // health taken in range and not yet off MAX_HEALTH, which counts whole points
	void Awake () {
		//Referencing to our navmesh Agent
		My_NMA = GetComponent<NavMeshAgent> ();
		My_NMA.stoppingDistance = 2.8f;

		//Referencing to the transform of our guard
		MyTransform = transform;

		//Referencing to our player
		Player = GameObject.FindGameObjectWithTag("Player");
		layermask = 1 << 10;
	}
	
	public static bool healthtex = false;
	void Start () {
		// This field is static, so every zombie shares it and each one resets it when it starts.
		healthtex = false;
	}
	void Update () {
	}
	void LateUpdate() {
		// This runs every frame, so the agent is resumed as soon as pause, death and victory are
		// all false.
		if(SimpleGUI.IsPause || SimpleGUI.playerdeath || SimpleGUI.victory)
		{
			gameObject.GetComponent<Animation>().enabled = false;
			My_NMA.Stop();
		}
		else
		{
			gameObject.GetComponent<Animation>().enabled = true;
			My_NMA.Resume();
		}
		// While the "zombie" clip plays, the agent is held still and chasing and attacking are
		// skipped for that frame.
		if(animation.IsPlaying("zombie"))
		{
			My_NMA.Stop();
			return;
		}

		PlayerPosition = Player.transform.position;
		PlayerDistance = Vector3.Distance (PlayerPosition, MyTransform.position);
		//This bit is use for the raycasting
		Vector3 dir = (Player.transform.position - transform.position);
		// The ray starts 0.7 units up so it leaves from above the guard's feet.
		if (Physics.Raycast (transform.position + new Vector3 (0, 0.7f, 0), dir, out MyHit, layermask) == true) { 
			if (MyHit.collider.tag == "Player" && SimpleGUI.IsPause == false && SimpleGUI.victory == false && SimpleGUI.playerdeath == false) {
				// AttackDistance and MoveDistance both default to 18, so with these values the
				// walk branch never runs. A distance of exactly AttackDistance matches neither
				// branch.
				if (PlayerDistance > AttackDistance && PlayerDistance < MoveDistance) {
					//Rotation of the guard. This will fire when the player is close, but not quite close for the guard to attack
					MyTransform.rotation = Quaternion.Slerp (MyTransform.rotation, Quaternion.LookRotation (PlayerPosition - MyTransform.position), Time.deltaTime * 9);
					// Pitch and roll are cleared so the guard only turns about the vertical axis,
					// even when the player stands higher or lower.
					MyTransform.eulerAngles = new Vector3 (0, MyTransform.eulerAngles.y, 0);

					////MoveAnimation of the guard references all the variables and makes it animate.
					animation [moveAnim.name].layer = 10;
					animation.Play (moveAnim.name, PlayMode.StopAll);
					//Guard destination is gone to the last spotter position of the player
					My_NMA.SetDestination (PlayerPosition);
				} else if (PlayerDistance < AttackDistance && SimpleGUI.IsPause == false) {
					// The hit sound plays at most once every 1.8 seconds. ToStopPlayerSound
					// re-arms playerHit after that delay.
					if (playerHit == true)
					{
						if(PlayerPrefs.GetString("SoundOn") == "True")
						{
							AudioSource.PlayClipAtPoint(zombiehit, transform.position);
						}
						playerHit = false;
						Invoke("ToStopPlayerSound", 1.8f);
					}
					//If the guard is close enough it turns towards the player and attacks.
					MyTransform.rotation = Quaternion.Slerp (MyTransform.rotation, Quaternion.LookRotation (PlayerPosition - MyTransform.position), Time.deltaTime * 9);
					MyTransform.eulerAngles = new Vector3 (0, MyTransform.eulerAngles.y, 0);

					//AttackAnimation of the guard references all the variables and makes it animate.
					animation [attackAnim.name].layer = 11;
					animation.Play (attackAnim.name, PlayMode.StopAll);
					// Health drops while in range: 60 a second (1 a frame at 60 frames a second) in
					// dual mode, 120 otherwise. If the setting is neither string, no damage is dealt.
					if(PlayerPrefs.GetString("DualMode") == "True")
					{
						damage += 60 * Time.deltaTime;
						
					}
					if(PlayerPrefs.GetString("DualMode") == "False")
					{
						damage += 120 * Time.deltaTime;
						
					}
					SimpleGUI.MAX_HEALTH -= (int)damage;
					damage -= (int)damage;
					if(SimpleGUI.MAX_HEALTH <= 0)
					{
						SimpleGUI.gameover = true;
					}
				}
			}
		}
	}
	void ToStopPlayerSound()
	{
		playerHit = true;
	}
}
