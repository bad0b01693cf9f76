/*
 * Turns an enemy to face the player and, while the player is within attackDist, launches a rocket
 * every four seconds, taking 20 health per launch. The rocket template is a child named "Rocket"
 * under the scene object "Launcher_enemy". The first Anim call gives the template physics, and
 * later calls clone it at rocketPostion. Update chooses between Attack, which starts the repeating
 * Anim timer, and cancelling it. Pause or zero health cancels the timer and clears
 * isAttackAnimationStart, so attacks restart cleanly.
 */
using UnityEngine;

[System.Serializable]
	public class LauncherEnemy1 : MonoBehaviour
	{
		public float attackDist = 160;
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
		/// Update dereferences player every frame, so a scene object named "Player" must exist.
		/// Setting WrapMode.Once makes each Play of the attack clip a single swing.
		/// </summary>
		void  Start ()
		{
			player = GameObject.Find ("Player").transform;
			model.animation [attackAnim.name].wrapMode = WrapMode.Once;
		}

		void  Update ()
		{
			Vector3 relativePos = player.position - transform.position;
			// Only the direction matters to LookRotation, so the doubling changes nothing. Zeroing
			// x and z leaves a turn about the vertical axis only.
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
				// Layer -1 ranks the attack clip below the others once the player is out of range.
				model.animation [attackAnim.name].layer = -1;
				print("lower");
				CancelInvoke ("Anim");
				isAttackAnimationStart = false;
			}
		}

		/// <summary>
		/// Called 0.6 s after a launch. It destroys the first active object named "Rocket(Clone)",
		/// which is the default name of a clone of "Rocket", 0.7 s later, so a rocket lasts about
		/// 1.3 s.
		/// </summary>
		public virtual void HideRocket ()
		{
			Destroy (GameObject.Find ("Rocket(Clone)"), 0.7f);

		}

		public virtual void Attack ()
		{
			// After this, Update faces and measures against "First Person Controls" rather than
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
		/// Scheduled 0.3 s after entering range, then every 4 s. Every child Transform under
		/// "Launcher_enemy" whose object is named "Rocket" is treated as a launch template.
		/// </summary>
		public virtual void Anim ()
		{
			Component[] things = GameObject.Find ("Launcher_enemy").GetComponentsInChildren (typeof(Transform));
			foreach (Transform thing in things) {
				if (thing.gameObject.name.Equals ("Rocket")) {
					thing.gameObject.active = true;

                    // Physics is added only on this instance's first call. Cloning afterwards
                    // copies the Rigidbody, BoxCollider, tag and zero-gravity setting into each
                    // rocket, so it flies straight along the pushed direction.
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
						// Because the template already has a Rigidbody, clones normally pass this
						// check. A clone without one is destroyed at once and deals no damage.
						if (rocketCopy.rigidbody) {
							// An int range excludes the upper bound, so the upward push is 390 to
							// 409. The forward push of 2500 is lower than the menu variant's 3200.
							int yforce = Random.Range (390, 410);
							rocketCopy.rigidbody.AddForce (transform.TransformDirection (new Vector3 (5, yforce, 2500)));
					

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
							// Puts the template back at a fixed local position after each launch.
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
