using UnityEngine;

public class FPSPlayer : MonoBehaviour {
		[HideInInspector] public GameObject weaponCameraObj; //this is the camera that will render the 3D weapons
		[HideInInspector] public GameObject weaponObj; //this is the weapons directory in the hierarchy
		[HideInInspector] public GameObject painFadeObj; //the 2D object that will make a fading pain flash when you get hit
		[HideInInspector] public GameObject levelLoadFadeObj; //a fade object that's called when you reload a scene or die
		[HideInInspector] public GameObject healthGuiObj; //the health gui prefab will need to put in here
		[HideInInspector] public GameObject healthGuiObjInstance; //use to manipulate prefabed health gui
        [HideInInspector]  public GameObject helpGuiObj; //prefabed help gui
		[HideInInspector] public GameObject helpGuiObjInstance; //used to manipulate prefabed help gui
        [HideInInspector] public GameObject PickUpGuiObj; //prefabed pick up gui
        [HideInInspector] public GameObject PickUpGuiObjGuiObjInstance; //used to manipulate prefabed pick up gui
        [HideInInspector] public GameObject CrosshairGuiObj; //prefabed crosshair gui
        [HideInInspector] public GameObject CrosshairGuiObjInstance; //used to manipulate prefabed crosshair gui
        [HideInInspector] public Projector shadow; //this player blob shadow object
		private AudioSource[] aSources; //holds all the player's audio sources
		private bool crosshairTextureState; //used to prevent repeatedly drawing crosshair textures that are the same in subsequent frames
		[HideInInspector] public bool restarting; //the level is restarting
		private float zoomStopTime; //for reseting crosshair after zooming out
		[HideInInspector] public bool zoomed; //used to open and close magnification frames
		private bool zoomStartState; //used for triggering zoom in and zoom out, need to only call them once per keypress
		private float zoomEnd; //time of zoom out
		private bool zoomEndState; //used for triggering zoom in and out

		public AudioClip painLittle; //clip for getting hit
		public AudioClip painBig; //clip for really bad injury, like falling
		public AudioClip die; //clip for dying

		public KeyCode jump;
		public KeyCode crouch;
		public KeyCode sprint;
		public KeyCode zoom;	
		public KeyCode reload;
		public KeyCode fireMode;
		public KeyCode holsterWeapon;
		public KeyCode selectNextWeapon;
		public KeyCode selectPreviousWeapon;
		public KeyCode selectWeapon1;
		public KeyCode selectWeapon2;
		public KeyCode selectWeapon3;
		public KeyCode selectWeapon4;
		public KeyCode selectWeapon5;
		public KeyCode selectWeapon6;
		public KeyCode selectWeapon7;
		public KeyCode selectWeapon8;
		public KeyCode selectWeapon9;
		public KeyCode selectWeapon10;
		public KeyCode use;
		public KeyCode moveObject;
		public KeyCode throwObject;
		public KeyCode showHelp;
		public KeyCode restartScene;
		public KeyCode exitGame;

        public static bool moveForward = false; //use for the mobile controls
        public static bool moveBack; //use for the mobile controls
		public static bool strafeLeft; //use for the mobile controls
		public static bool strafeRight; //use for the mobile controls
        public static bool fire; //use for the mobile controls

        public Joystick myjoystick1;
        public Vector2 absJoyPos;

		public float hitPoints = 100.0f;
		public float maximumHitPoints = 200.0f;
		private float gotHitTimer = -1;
		public Color PainColor = new Color(0.75f, 0.0f, 0.0f, 0.5f); //the color of the blood flash that happens when a player gets hit

		public bool crosshairEnabled = true; //enable crosshair
        private bool crosshairVisibleState = true; //used to prevent reloading the crosshair texture if it is on for subsequent frames
		[HideInInspector] public LayerMask rayMask = 0; //used in for the pickups and projectile weapons


        private bool pickUpBtnState = true;
        private bool zoomBtnState = true;
        private float zoomStart = -2;


        //Function to initial staff, ignore layer collison, and open up the black fading object
        void Start () {
            // 100 physics steps a second, and a slow frame is capped at about a third of a second,
            // so at most about 33 steps run at once.
            Time.fixedDeltaTime = 0.01f;
            Time.maximumDeltaTime = 0.3333333f;
            Physics.minPenetrationForPenalty = 0.001f; //fix seams in the collider meshes
            // Static flags outlive a scene reload, so they are cleared here before movement reads
            // them.
            moveForward = false;
            moveBack = false;
            strafeLeft = false;
            strafeRight = false;
            fire = false;

            //ignore collisions between player collison capsules, colliders, enemy ragdoll, pickups, and certain projectiles
            Physics.IgnoreLayerCollision (11, 12); //these are the player colliders
			Physics.IgnoreLayerCollision (12, 12); //these are the player colliders
			Physics.IgnoreLayerCollision (11, 09); //pickups
			Physics.IgnoreLayerCollision (8, 13); //pickups and heads
			Physics.IgnoreLayerCollision (8, 12); //heads and player colliders
			Physics.IgnoreLayerCollision (8, 11); //heads and player colliders
			Physics.IgnoreLayerCollision (8, 10); //heads and projectiles
	        Physics.IgnoreLayerCollision(8, 9); //heads and playerColliders
            GameObject levelLoadFadeObjInstance = Instantiate(levelLoadFadeObj) as GameObject; //create a new level load fade object
            levelLoadFadeObjInstance.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 2, true); //fade the level out
        }


        //main movement and function controls go in FixedUpdate() to maintain temporal consistency regardless of framerate
        void FixedUpdate () {
		    // Looked up every fixed step, and the current weapon is taken from weaponOrder at
		    // childNum.
		    var ironsightsScript = GetComponent<Ironsights>(); //used to call reload conditions since regular ammo check stopped working
		    var playerMove = GetComponent<FPSRigidBodyWalker>(); //needed for sprint and reload conditions
            var playerWeaponsScript = weaponObj.GetComponent<PlayerWeapons>(); //need this to see if were switching classes
		    var currentWeaponScript = playerWeaponsScript.weaponOrder[playerWeaponsScript.childNum].GetComponent<WeaponBehavior>(); //used to enable crosshair if pistol, enabled for all others

            // In dual mode the player walks forward unless paused, won or dead, and stands still then.
            if (PlayerPrefs.GetString("DualMode")=="True")
            {
                moveForward = !SimpleGUI.IsPause && !SimpleGUI.victory && !SimpleGUI.playerdeath;
            }

            #region MobileControls
            //MOBILE CONTROLS
            if (PlayerPrefs.GetString("DualMode") == "False")
            {
                // The editor reads the input axes instead of the touch joystick, but myjoystick1
                // is still read below and must be assigned.
                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    absJoyPos = new Vector2(Mathf.Abs(Input.GetAxis("Horizontal")), Mathf.Abs(Input.GetAxis("Vertical")));
                }
                else
                {
                    absJoyPos = new Vector2(Mathf.Abs(myjoystick1.position.x), Mathf.Abs(myjoystick1.position.y));
                }

                // The larger axis wins; equal non-zero magnitudes change no flag.
                if ((absJoyPos.x == 0 && absJoyPos.y == 0))
                {
                    moveForward = false;
                    moveBack = false;
                    strafeLeft = false;
                    strafeRight = false;
                }
                else if (absJoyPos.y > absJoyPos.x)//y axis
                {
                    //joystick to forward
                    if (myjoystick1.position.y > 0 || Input.GetAxis("Vertical") > 0)
                    {
                        moveForward = true;
                        moveBack = false;
                        strafeLeft = false;
                        strafeRight = false;
                    }else
                    {
                        moveBack = true;
                        moveForward = false;
                        strafeLeft = false;
                        strafeRight = false;
                    }

                }
                else if (absJoyPos.y < absJoyPos.x)
                {
                // Positive x sets strafeLeft and negative x sets strafeRight; whatever reads these
                // flags relies on this mapping.
                if (myjoystick1.position.x > 0 || Input.GetAxis("Horizontal") > 0)
                    {
                        strafeLeft = true;
                        moveBack = false;
                        moveForward = false;
                        strafeRight = false;
                    }
                    else
                    {
                        strafeRight = true;
                        moveBack = false;
                        moveForward = false;
                        strafeLeft = false;
                    }
                }
            }

            #endregion

            //restart the clicked scene if restart button pressed
            if (Input.GetKey (restartScene)) {
				// GetKey is true on every step the key is held, so each held step creates another
				// fade.
				GameObject levelLoadFadeObjInstance = Instantiate(levelLoadFadeObj) as GameObject; //create a new level load fade object
                levelLoadFadeObjInstance.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 2, false); //fade the level out and start a new one
                shadow.transform.parent = Camera.main.transform.parent; //switch the shadow's parent to none so it doesn't get destroyed when player does
				restarting = true; //essentially kills the health and other GUI scripts
				
				//turn off weapons and mouselook so you can't shoot anything while level is loading
				var componentsToTurnOff = transform.parent.transform.gameObject.GetComponentsInChildren<MonoBehaviour>();
				for (int i=0; i < componentsToTurnOff.Length; i++) {
					var monoBehaviour = componentsToTurnOff[i];
                    if (monoBehaviour)
                    {
                        monoBehaviour.enabled = false;
                    }
				}
			}


            //Anything that happens while pistol or sniper has it's zoom ability and the projector magnification is zoomed goes here
            if (Input.GetKey(zoom))
            {
                if (zoomStartState == false)
                {
                    // zoomEnd comes from the previous release, so zoomEnd - zoomStart is never
                    // positive and every new press toggles zoom.
                    zoomStart = Time.time;
                    zoomStartState = true;
                    zoomEndState = false;
                    if ((zoomEnd - zoomStart) < 0.4f)
                    {
                        if (zoomed == false)
                        {
                            zoomed = true;
                        }
                        else
                        {
                            zoomed = false;
                        }
                    }
                }
            }
            else
            {
                if (zoomEndState == false)
                {
                    // Tap versus hold: press at 10.0 and release at 10.2 keeps the zoom; release
                    // at 10.6 (held 0.6 s) drops it.
                    zoomEnd = Time.time;
                    zoomEndState = true;
                    zoomStartState = false;
                    if ((zoomEnd - zoomStart) > 0.4f)
                    {
                        zoomed = false;
                    }
                }
            }
            if (zoomed == true)
            {
                // zoomBtnState lets zoomStopTime be set once, on the first step after zoom ends;
                // the crosshair check uses it with a 0.2 s delay.
                zoomBtnState = false;
            }
            if ((zoomed == false) && (zoomBtnState == false))
            {
                zoomStopTime = Time.time;
                zoomBtnState = true;
            }

            //Anything that will trigger a animation that will interefere with crosshair aiming, interupt crosshair drawing
            if (ironsightsScript.reloading == true || zoomed) //reloading, zooming in magnification, or reloading
            {
                if(currentWeaponScript.meleeSwingDelay == 0 && currentWeaponScript.unarmed != true)
                {
                    if(crosshairVisibleState == true)
                    {
                    }

                }
            }
            else if ((currentWeaponScript.bulletsPerClip != currentWeaponScript.bulletsToReload && currentWeaponScript.reloadLastStartTime + currentWeaponScript.reloadLastTime < Time.time) || currentWeaponScript.bulletsPerClip == currentWeaponScript.bulletsToReload) //normal reload
            {
                if ((crosshairVisibleState == false) && (zoomStopTime + 0.2 < Time.time))
                {
                }
            }

            //start doing raycasting and reseting raycasts to check for collisions
            if (ironsightsScript.reloading == false && currentWeaponScript.lastReload == false && playerWeaponsScript.switching == false && playerMove.canRun == false && ((playerMove.sprintStopTime + 0.4f) < Time.time))
            {
                RaycastHit hit;

                // The direction reduces to the camera's forward vector; the ray reaches 2 units
                // and only hits layers in rayMask.
                if (Physics.Raycast(Camera.main.transform.position, (Camera.main.transform.position + (Camera.main.transform.forward * 5.0f) - Camera.main.transform.position).normalized, out hit, 2, rayMask))
                {
                    //pickups require raycasting because we can't use onCollision or onControllerCollision for projectiles, same thing applies to doors or onMouseDown
                    if (hit.collider.gameObject.tag == "PickUp")
                    {
                        // pickUpBtnState is true only if use was up on the previous step, so one
                        // press picks up one item.
                        if ((pickUpBtnState == true) && Input.GetKey(use))
                        {
                            // Sent to the hit object and its parents; nothing happens if none
                            // handles PickUpItem.
                            hit.collider.SendMessageUpwards("PickUpItem", SendMessageOptions.DontRequireReceiver);
                            pickUpBtnState = false;
                        }

                        if (crosshairTextureState == false)
                        {
                        }
                    }
                    else if (crosshairTextureState == true)
                    {
                    }
                }
                else if (crosshairTextureState == true)
                {

                }
            }
            else if (crosshairTextureState == true)
            {
            }

            //if pickup button is no longer pressed, reset the bool so the player can pickupanother item
            if (Input.GetKey(use))
            {
                // Set after the pickup check so a held key cannot pick up again on later steps.
                pickUpBtnState = false;
            }
            else
                pickUpBtnState = true;


        } //end of FixedUpdate() //main movement and function controls go in FixedUpdate() to maintain temporal consistency regardless of framerate



		//player can be healed
		public void HealPlayer(float healAmt) {
		// No healing once dead; a negative healAmt lowers health but never calls Die.
		if (hitPoints <= 0) return; //player's dead so console commands do nothing
			if (hitPoints + healAmt > maximumHitPoints) { //max health can be set to something below or above default 200 through the console command variable
				hitPoints = maximumHitPoints; 
			}
			else {
				hitPoints = hitPoints + healAmt;
			}
		}

		//player takes damage, big difference is that if damage is greater than 30 or hitpoints is less than 40, player gets loud pain effect
		public void ApplyDamage(float damage) {
		// Guard keeps Die from running twice and stops pain sounds stacking on the death sound.
		if (hitPoints <= 0) return; //player's dead so script doesn't need to do anything, prevents adding more sounds on top of death sound
			hitPoints = hitPoints - damage;
			GameObject gotHitFlash = Instantiate(painFadeObj) as GameObject;
			gotHitFlash.GetComponent<PainFade>().FadeIn(PainColor, 0.75f);
			// Sound needs both pain clips assigned and is throttled to one every 0.5 to 0.75 s.
			if(Time.time > gotHitTimer && painBig && painLittle) {
				// 100 hp and 35 damage plays painBig (damage over 30); 100 hp and 25 damage leaves
				// 75 and plays painLittle.
				if(hitPoints < 40 || damage > 30) {
					AudioSource.PlayClipAtPoint(painBig, Camera.main.transform.position);
					gotHitTimer = Time.time + Random.Range(0.5f, 0.75f); //make it so sounds don't spam
				} else {
					AudioSource.PlayClipAtPoint(painLittle, Camera.main.transform.position);
					gotHitTimer = Time.time + Random.Range(0.5f, 0.75f);
				}
			}
			
			//simulate a safety flinch by turning player head away from hit source momentarily
			int randX1 = Random.Range(100,-100);
			// Pushes small offsets out to 50, so a non-zero flinch is at least 50 degrees before
			// slerping; zero stays zero.
			if(randX1 < 50 && randX1 > 0) {
				randX1 = 50;
			}
			if(randX1 < 0 && randX1 > -50) {
				randX1 = -50;
			}
			int randY1 = Random.Range(100,-100);
			if(randY1 < 50 && randY1 > 0) {
				randY1 = 50;
			}
			if(randY1 < 0 && randY1 > -50) {
				randY1 = -50;
			}
			Quaternion endRotate = Quaternion.Euler(Camera.main.transform.localRotation.eulerAngles - new Vector3(randX1, randY1, 0)); //flinch in rot x and y direction
			// Only 1.6% of the offset is applied, so 50 degrees turns the camera by about 0.8
			// degrees.
			Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, endRotate, 0.016f);
		
			//die if no health
			if (hitPoints <= 0) {
				Die();
			}
		
		}
				
		//player's dead, play death sound, reload scene
		private void Die() {
			// Same teardown as a restart, so no input or weapon scripts run while the scene fades.
			AudioSource.PlayClipAtPoint(die, Camera.main.transform.position);
			GameObject levelLoadFadeObjInstance = Instantiate(levelLoadFadeObj) as GameObject;
            levelLoadFadeObjInstance.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 2, false);
            // Reparented so the shadow survives the player's destruction.
            shadow.transform.parent = Camera.main.transform.parent;
            var componentsToTurnOff = transform.parent.transform.gameObject.GetComponentsInChildren<MonoBehaviour>();
			for (int i=0; i < componentsToTurnOff.Length; i++) {
				var monoBehaviour = componentsToTurnOff[i];
				if (monoBehaviour) {
					monoBehaviour.enabled = false;
				}
			}
		}


        void OnGUI()
        {
            
        }



	}
