/*
 * Turns an enemy to face the player each frame and, while the player is within attackDist, fires a
 * cloned rocket every four seconds and takes health from GameManager. Update picks between Attack,
 * which starts the repeating Anim timer, and cancelling it; Anim does the launch and the damage
 * and then schedules DestroyRocket. Pausing the game or running out of health stops the timer and
 * resets isAttackAnimationStart, so the next frame in range starts a fresh cycle.
 */
using UnityEngine;

[System.Serializable]
public class LauncherEnemy : MonoBehaviour
{
	public float attackDist = 150;
	public AnimationClip attackAnim;

	public AnimationClip dieAnim;
		
	private GameObject rocket;

	public GameObject rocketObject;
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
	/// Update dereferences player every frame, so the scene needs an object named "Player" before
	/// this runs. With the clip set to play once, each Anim call gives one swing instead of a loop.
	/// </summary>
	void  Start ()
	{
		player = GameObject.Find ("Player").transform;
		model.animation [attackAnim.name].wrapMode = WrapMode.Once;
	}

	void  Update ()
	{
		Vector3 relativePos = player.position - transform.position;
		// LookRotation uses only the direction, so the doubling has no effect. Zeroing the
		// quaternion's x and z terms keeps only the y and w terms, so the body turns about the
		// vertical axis without pitching toward the player.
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
		
		
		// Inside the range, Attack runs every frame, but its flag lets only the first call start
		// the timer.
		if (Vector3.Distance (model.position, player.position) <= attackDist) {
			Attack ();
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
		} else {
			// A layer of -1 places the attack clip below the others, so other clips win once the
			// player leaves the range.
			model.animation [attackAnim.name].layer = -1;
			print("lower");
			CancelInvoke ("Anim");
			isAttackAnimationStart = false;
		}
	}

	public virtual void HideRocket ()
	{
	}

	public virtual void Attack ()
	{
		// From here on, the facing and the range check in Update measure against "First Person
		// Controls" instead of "Player".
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
	/// Runs 0.3 s after the player comes into range, then every 4 s. For example, at 0.3, 4.3 and
	/// 8.3 s, which is 30 health over about eight seconds.
	/// </summary>
	public virtual void Anim ()
	{
		rocketObject.transform.localScale = new Vector3 (0.5f, 0.4f, 0.3f);
		rocketCopy = (GameObject)Instantiate (rocketObject, rocketPostion.transform.position, rocketPostion.transform.rotation);
		// Random.Range with ints excludes the upper bound, so the lift is 450 to 459. The vector
		// is local and is turned into world space by this enemy's facing.
		int yforce = Random.Range (450, 460);
		rocketCopy.rigidbody.AddForce (transform.TransformDirection (new Vector3 (5, yforce, 2500)));
		

		model.animation [attackAnim.name].layer = 2;
		model.animation.Play (attackAnim.name);
		GameManager.MAX_HEALTH -= 10;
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
		// Only the latest instance is held in rocketCopy, so this destroys the rocket fired 3
		// seconds before.
		Invoke ("DestroyRocket", 3);
	}

	public virtual void DestroyRocket ()
	{
		Destroy (rocketCopy.gameObject);
	}

	public virtual void Main ()
	{
	}
}
