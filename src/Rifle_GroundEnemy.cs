/*
 * Controls a ground rifleman that plays a reload and then a looping combat pose while the player
 * is beyond attackDist. Within attackDist it stops, sets localSpeed to zero, turns to face the
 * player and fires every 0.5 s, with each shot showing a muzzle flash and taking health from
 * GameManager. localSpeed is restored from tempspeed when the player leaves the range. Pause or
 * zero health stops the model's animation, cancels the shot timer and clears
 * isAttackAnimationStart. The public static flags are shared by every instance.
 */
using UnityEngine;

	[System.Serializable]
	public class Rifle_GroundEnemy : MonoBehaviour
	{
		[System.NonSerialized]
		public static bool onetime=true;
		[System.NonSerialized]
		public static bool thirdtime=true;
		[System.NonSerialized]
		public static bool secondtime=true;
		[System.NonSerialized]
		public static bool fourthtime=true;
		[System.NonSerialized]
		public static bool fifthtime=true;

		public Transform player,buildings_tag;
		public Transform target;
		public Transform model;
		public GameObject muzzelFlash;
		public GameObject muzzelFlashPosition;
		private float tempspeed;
		public AnimationClip moveAnim;
		public AnimationClip attackAnim;
		public AnimationClip dieAnim;
		public AudioClip zombieFootStep;
		public AudioClip zombieAttack1;
		public AudioClip zombieAttack2;

		/// <summary>
		/// It is cached in tempspeed at Start and set to zero while attacking, so any code that
		/// reads it to move this enemy halts during an attack.
		/// </summary>
		public float localSpeed=9;

		private bool isZombieHit;
		private bool isZombieRun;
		bool isAttackAnimationStart;
		bool  isSecondReloadPending=true;
		float damage = 0.5f;
		
		public float attackDist = 250;
		public float attackDist_1 = 30;

		public GameObject firstChild;
		public AnimationClip reloadAnime;
		
		/// <summary>
		/// Finds the player by the "Player" tag rather than by name. The reload clip is played at
		/// half speed on this object's own Animation component, not on model's, and
		/// isSecondReloadPending arms the one extra reload that Update plays later.
		/// </summary>
		public virtual void  Start ()
		{
			tempspeed=localSpeed;
			player = GameObject.FindGameObjectWithTag ("Player").transform;
			target=player;
			isSecondReloadPending=true;
			animation["Reload_standing"].wrapMode = WrapMode.Once;
			animation["Reload_standing"].speed = 0.5f;
			animation.Play("Reload_standing");
		}
		
		public virtual void  Update ()
		{
			if (GameManager.isPause || GameManager.MAX_HEALTH <= 0) {
				model.animation.Stop ();
				CancelInvoke ("Anim");
				isAttackAnimationStart = false;
				return;
			}
				
			// Far from the player, the standing reload and combat clips run, while Anim and the
			// damage are handled by the range check below.
			if (Vector3.Distance (model.position, player.position) > attackDist) {

			// isSecondReloadPending makes the second reload start only once; after that,
			// Combat_mode ping-pongs whenever reload is not playing.
			if (!animation.IsPlaying ("Reload_standing")) {
				if (isSecondReloadPending) {
					animation["Reload_standing"].wrapMode = WrapMode.Once;
					animation ["Reload_standing"].speed = 0.5f;
					animation.Play ("Reload_standing");
					isSecondReloadPending = false;
					} else {
					// In PingPong mode the clip plays forward and back without end, so this branch
					// only reapplies settings once reload has finished.
					animation["Combat_mode"].wrapMode = WrapMode.PingPong;
					animation ["Combat_mode"].speed = 1.5f;
					animation.Play ("Combat_mode");
						}
					}
				// The flag is set and never cleared in this class, so the footstep sound is
				// scheduled once per instance, 0.1 s after the player is first out of range.
				if (!isZombieRun) {
					isZombieRun = true;
					Invoke ("ZombieRun", 0.1f);
				}
			}
			// Attack runs every frame in range, but its flag allows only one InvokeRepeating.
			if (Vector3.Distance (model.position, player.position) <= attackDist) {
				localSpeed=0;
				print("attackkk");
				Attack ();
			} else {
				localSpeed = tempspeed;
				CancelInvoke ("Anim");
				isAttackAnimationStart = false;
			}
		}
		
		/// <summary>
		/// Re-finds "Player" by name each call. Clearing the quaternion's x and z terms turns the
		/// body about the vertical axis only.
		/// </summary>
		public virtual void  Attack ()
		{
			target = GameObject.Find ("Player").transform;
			Vector3 relativePos = target.position - transform.position;
			Quaternion lookRot = Quaternion.LookRotation (relativePos * 2);
			lookRot.x = 0;
			lookRot.z = 0;

			transform.rotation = lookRot;
			if (!isAttackAnimationStart) {
				// With no delay and a 0.5 s interval, shots land at 0, 0.5, 1.0 s and so on, which
				// is two per second.
				InvokeRepeating ("Anim", 0, 0.5f);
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
		
		public virtual void  Anim ()
		{
			GameObject flash = (GameObject)Instantiate (muzzelFlash, 
			                                             muzzelFlashPosition.transform.position, 
			                                             muzzelFlashPosition.transform.rotation);
			print ("muzzle");
			Destroy (flash, 0.07f);
			
			model.animation.Stop (moveAnim.name);
			model.animation [attackAnim.name].layer = 1;
			model.animation.Play (attackAnim.name);
			// Each shot takes 1 health, or 1.5 when the saved "levelno_4" value equals 6. At two
			// shots per second, that is 2 or 3 health per second.
			GameManager.MAX_HEALTH -= 1;
			if(PlayerPrefs.GetInt("levelno_4") ==6 )
				GameManager.MAX_HEALTH -= 0.5f;
			Vector3 forward = GameObject.Find ("Player").transform.position - transform.position;
			RaycastHit hit;


			// The raycast only draws editor debug lines. The damage above does not depend on the
			// hit.
			if (Physics.Raycast (transform.position, forward, out hit)) {
				if (hit.collider.tag == "Hit") {
					Vector3 incoming = hit.point - transform.position;
					Vector3 reflection = Vector3.Reflect (incoming, hit.normal);
					Debug.DrawLine (transform.position, hit.point, Color.red);
					Debug.DrawRay (hit.point, reflection, Color.green);
				}
			}
		}
		
		public virtual void  Main ()
		{
		}
	}
