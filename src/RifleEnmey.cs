/*
 * Plays an idle clip while the player is farther than attackDist. Closer than that, it turns to
 * face the player and fires every 1.5 s, with each shot showing a muzzle flash and taking 5
 * health. Update runs the range check, Attack starts the repeating Anim timer once, and pause or
 * zero health cancels the timer and clears isAttackAnimationStart.
 */
using UnityEngine;

[System.Serializable]
public class RifleEnmey : MonoBehaviour
{
	private Transform player;
	private Transform target;
	public Transform model;
		
	public GameObject muzzelFlash;
	public GameObject muzzelFlashPosition;
		
	private float tempspeed = 0;

	public AnimationClip idleAnim;
	public AnimationClip attackAnim;
	public AnimationClip dieAnim;
		private float damage = 0.5f;
		private bool isAttackAnimationStart;
	public float attackDist = 5.0f;

	/// <summary>
	/// Update reads player every frame, so a scene object named "Player" is required. The attack
	/// clip plays once per Play call.
	/// </summary>
	void  Start ()
	{
		player = GameObject.Find ("Player").transform;
		model.animation [attackAnim.name].wrapMode = WrapMode.Once;
		       
	}
	

	void  Update ()
	{
		if (GameManager.isPause || GameManager.MAX_HEALTH <= 0) {
			model.animation.Stop ();
			CancelInvoke ("Anim");
			isAttackAnimationStart = false;
			return;
		}

		// Both distance checks use the same threshold, so exactly one of idle or attack applies
		// each frame.
		if (Vector3.Distance (model.position, player.position) > attackDist) {
			model.animation.Play (idleAnim.name);
		}
			
		
		if (Vector3.Distance (model.position, player.position) <= attackDist) {
			Attack();
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX;
		} else {
			// Layer -1 drops the attack clip below idle when the player leaves the range.
			model.animation [attackAnim.name].layer = -1;
			CancelInvoke ("Anim");
			isAttackAnimationStart = false;
		}
		
		
	}
	
	/// <summary>
	/// Called every frame in range. It re-finds "Player", turns about the vertical axis only by
	/// clearing the quaternion's x and z terms, and restarts the attack clip on layer 1 above idle.
	/// </summary>
	public virtual void Attack ()
	{
		target = GameObject.Find ("Player").transform;
		Vector3 relativePos = target.position - transform.position;
		Quaternion lookRot = Quaternion.LookRotation (relativePos * 2);
		lookRot.x = 0;
		lookRot.z = 0;

		transform.rotation = lookRot;

		model.animation.Stop (idleAnim.name);
		model.animation [attackAnim.name].layer = 1;
		model.animation.Play (attackAnim.name);
		
		if(!isAttackAnimationStart){
			// A zero delay makes the first shot land on the frame the player enters range. For
			// example, 6 s in range gives shots at 0, 1.5, 3, 4.5 and 6 s, which is 25 health.
			InvokeRepeating("Anim",0,1.5f);
			isAttackAnimationStart = true;
		}
		
	}
	
	public virtual void Anim ()
	{
		GameObject flash = (GameObject)Instantiate (muzzelFlash, 
		                                                    muzzelFlashPosition.transform.position, 
		                                                    muzzelFlashPosition.transform.rotation);
		// The flash clone lasts 0.07 s, about one or two frames.
		Destroy (flash, 0.07f);
		
		model.animation.Stop (idleAnim.name);
		model.animation [attackAnim.name].layer = 1;
		model.animation.Play (attackAnim.name);
		GameManager.MAX_HEALTH -= 5;
		Vector3 forward = GameObject.Find ("Player").transform.position - transform.position;
		RaycastHit hit;

		// The raycast only draws editor debug lines toward the player and its reflection off a
		// "Hit" collider. The damage above is applied whatever the ray hits.
		if (Physics.Raycast (transform.position, forward, out hit)) {
			if (hit.collider.tag == "Hit") {
				Vector3 incoming = hit.point - transform.position;
				Vector3 reflection = Vector3.Reflect (incoming, hit.normal);
				Debug.DrawLine (transform.position, hit.point, Color.red);
				Debug.DrawRay (hit.point, reflection, Color.green);
			}

		}

	}
	
	/// <summary>
	/// Spawns the same brief flash as Anim without taking health or playing the attack clip.
	/// </summary>
	public virtual void ShowMuzzleEffect ()
	{
		print ("Muzzle Flash");

		GameObject flash = (GameObject)Instantiate (muzzelFlash, 
		                                                    muzzelFlashPosition.transform.position, 
		                                                    muzzelFlashPosition.transform.rotation);
		Destroy (flash, 0.07f);
	}

	public virtual void Main ()
	{
	}
}
