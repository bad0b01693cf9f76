/*
 * Drives an enemy that works like the in-game launcher, but attacks only within 10 units and
 * pushes its rockets forward harder. It faces the player every frame. In range, Attack starts a
 * repeating Anim timer, and Anim clones the "Rocket" child of "Launcher_enemy" at rocketPostion,
 * launches it and takes 20 health from GameManager. HideRocket later removes the clone. Pause or
 * zero health cancels the timer and clears isAttackAnimationStart, so a fresh cycle can begin.
 */
using UnityEngine;

	[System.Serializable]
	public class LauncherEnemy_menu : MonoBehaviour
	{
		/// <summary>
		/// This is much shorter than the 150 and 160 of the other launcher classes, so the player
		/// must be almost next to the enemy before it fires.
		/// </summary>
		public float attackDist=10;
		public AnimationClip attackAnim;

		public AnimationClip dieAnim;
		
		private GameObject rocket;

		
		private GameObject rocketObject;
		private GameObject rocketCopy;
		public GameObject rocketPostion;
		
		public AudioClip zombieFootStep;
		public AudioClip zombieAttack1;
		public AudioClip zombieAttack2;

		public Transform lookAtTarget;

		public Transform model;

		private Transform player;
		private bool isZombieHit;
		private bool isZombieRun;

		[System.NonSerialized]
		public static bool isZombieHitPlayer;
		
		private bool isRocketInstantiate;
		private bool isRigidBodyAdd;

		[System.NonSerialized]
		public static bool isRocketFire;
		
		private bool isAttackAnimationStart;

		/// <summary>
		/// Update uses player every frame, so an object named "Player" must be in the scene. A clip
		/// in Once mode plays a single swing per Play call.
		/// </summary>
		void  Start ()
		{
			player = GameObject.Find ("Player").transform;
			model.animation [attackAnim.name].wrapMode = WrapMode.Once;
		}

		void  Update ()
		{
			Vector3 relativePos = player.position - transform.position;
			// The scaling does not change the direction. With the x and z terms cleared, the body
			// only turns about the vertical axis.
			Quaternion lookRot = Quaternion.LookRotation (relativePos * 2);
			lookRot.x = 0;
			lookRot.z = 0;
			transform.rotation = lookRot;

			if (GameManager.isPause || GameManager.MAX_HEALTH <= 0) {
				model.animation.Stop ();
				CancelInvoke ("Anim");
				isAttackAnimationStart = false;
				return;
			}

			
			if (Vector3.Distance (model.position, player.position) <= attackDist) {
				Attack ();
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
				print("greater");
			} else {
				// Layer -1 sinks the attack clip below other clips when the player is out of
				// range.
				model.animation [attackAnim.name].layer = -1;
				print("lower");
				CancelInvoke ("Anim");
				isAttackAnimationStart = false;
			}
		}

		/// <summary>
		/// Scheduled 0.6 s after a launch. It destroys the first active "Rocket(Clone)" 0.7 s
		/// later, about 1.3 s after the launch.
		/// </summary>
		public virtual void HideRocket ()
		{
			Destroy (GameObject.Find ("Rocket(Clone)"), 0.7f);

		}

		public virtual void Attack ()
		{
			// Facing and range checks in Update now use "First Person Controls" instead of
			// "Player".
			player = GameObject.Find ("First Person Controls").transform;
			if (!isAttackAnimationStart) {
				InvokeRepeating ("Anim", 0.3f, 4.0f);
				isAttackAnimationStart = true;
			}
			
		}
		
		public virtual void ZombieHitPlayer ()
		{
			int x = Random.Range (0, 2);

			if (x == 0)
				audio.PlayOneShot (zombieAttack1, 2f);
			else
				audio.PlayOneShot (zombieAttack2, 2f);

		}

		public virtual void ZombieRun ()
		{
			audio.PlayOneShot (zombieFootStep, 5f);

		}

		

		/// <summary>
		/// First runs 0.3 s after the player enters range, then every 4 s, at 20 health each, so
		/// about 60 health is lost over 8.3 s in range.
		/// </summary>
		public virtual void Anim ()
		{
			Component[] things = GameObject.Find ("Launcher_enemy").GetComponentsInChildren (typeof(Transform));
			foreach (Transform thing in things) {
				if (thing.gameObject.name.Equals ("Rocket")) {
					thing.gameObject.active = true;
					
                    // Runs once per instance, so clones inherit a Rigidbody with mass 0.4 and no
                    // gravity, a BoxCollider and the "Rocket" tag.
                    if (!isRigidBodyAdd)
                    {
                        thing.gameObject.AddComponent(typeof(Rigidbody));
                        thing.gameObject.AddComponent(typeof(BoxCollider));
                        thing.gameObject.tag = "Rocket";
                        thing.rigidbody.mass = 0.4f;
                        thing.rigidbody.useGravity = false;
                        isRigidBodyAdd = true;
                    }
					if (!isRocketInstantiate) {
						rocketObject = thing.gameObject;
						rocketObject.transform.localScale = new Vector3 (0.5f, 0.4f, 0.3f);
						rocketCopy = (GameObject)Instantiate (rocketObject, rocketPostion.transform.position, rocketPostion.transform.rotation);
						// After the first call the template carries a Rigidbody, so this normally
						// passes. Otherwise the clone is removed and no damage is dealt.
						if (rocketCopy.rigidbody) {
							int yforce = Random.Range (390, 410);
							// Upward push is 390 to 409, since the int upper bound is excluded.
							// The forward push of 3200 is the only launch difference from the
							// in-game launcher.
							rocketCopy.rigidbody.AddForce (transform.TransformDirection (new Vector3 (5, yforce, 3200)));
					

							model.animation [attackAnim.name].layer = 2;
							model.animation.Play (attackAnim.name);
							GameManager.MAX_HEALTH -= 20;
							Vector3 forward = GameObject.Find ("Player").transform.position - transform.position;
							RaycastHit hit;
				
							if (Physics.Raycast (transform.position, forward, out hit)) {
								if (hit.collider.tag == "Hit") {
									Vector3 incoming = hit.point - transform.position;
									Vector3 reflection = Vector3.Reflect (incoming, hit.normal);
									Debug.DrawLine (transform.position, hit.point, Color.red);
									Debug.DrawRay (hit.point, reflection, Color.green);
								}
					
							}
	
					
			
							isRocketFire = true;
							// Each launch moves the template back to this fixed local spot.
							thing.gameObject.transform.localPosition = new Vector3 (-192.7407f, 20.44312f, 117.4433f);
							Invoke ("HideRocket", 0.6f);
						} else
							Destroy (rocketCopy.gameObject);
					}
						
				}
			}
		}

		public virtual void Main ()
		{
		}
	}
