/*
 * Runs a melee boss that cycles WALKING, CHARGING and CHARGE. It chases and strikes the player
 * while stamina builds, then freezes facing the player when stamina nears the threshold. Next it
 * dashes along the navmesh at eight times agent speed for about three seconds. Below a third of
 * MaxHP, the stamina threshold halves and the dash keeps tracking the player to its end. Animator
 * bools mirror each phase and the slider mirrors HP; death grants EXP, removes the slider and
 * loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossScript : MonoBehaviour {

	public GameObject target;

	public float speed;

	public GameObject respawn;

	public int HP;

	public int MaxHP;

	public int dmg;

	public float cooldown;

	public float chargeCooldown;

	public float stamina;

	public float chargeStamina;

	public float meleeRange;

	public int EXPPoint;

	public NavMeshAgent nav;

	public NavMeshPath chargePath;

	private GameObject CharacterPrefab;

	private Character player;

	public Boss1State state;

	public bool canAttack;

	public Animator anim;

	public Slider bossHP;

	public void Awake(){
		HP = 5000;
		MaxHP = 5000;
		target = null;
		speed = 2;
		chargeCooldown = 5;
		dmg = 80;
		cooldown = 0;
		meleeRange = 2;
		EXPPoint = 400;
		CharacterPrefab = GameObject.FindGameObjectWithTag ("Player");
		player = (Character)CharacterPrefab.GetComponent (typeof(Character));
		state = Boss1State.WALKING;
		nav = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
		canAttack = false;
		stamina = 0;
		chargeStamina = 12;
		anim = (Animator)GetComponentInChildren (typeof(Animator));
		bossHP.value = bossHP.maxValue = MaxHP;
	}

	public void OnTriggerStay(Collider collider){
		if (collider.transform.CompareTag ("Player"))
			canAttack = true;
	}

	public void OnTriggerExit(Collider collider){
		if (collider.transform.CompareTag ("Player"))
			canAttack = false;
	}

	public void Update () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (Vector3.Distance(player.transform.position,transform.position) <= 7)
			target = player;
		switch (state){
		case Boss1State.WALKING:
			// With chargeStamina 12, walking ends once stamina passes 10.5; the boss then waits
			// frozen in CHARGING for the last 1.5 s until TimeToCharge holds. Melee hits land at
			// most once per second while the trigger reports the player.
			if (stamina > chargeStamina - 1.5f){
				state = Boss1State.CHARGING;
				anim.SetBool("Charging", true);
				anim.SetBool ("IsWalking", false);}
			else if (canAttack && cooldown <= 0){
				cooldown = 1;
				target.BroadcastMessage("getHit", dmg);
			} else if(!canAttack)
				if (target != null)
					nav.SetDestination(player.transform.position);
			break;
		case Boss1State.CHARGING:
			// Stamina keeps rising during this wait because the tick at the end of Update runs in
			// every state; it is zeroed when the dash starts, and chargeCooldown fixes the dash at
			// about 3 s.
			if (TimeToCharge()){
				anim.SetBool("Charge", true);
				anim.SetBool("Charging", false);
				nav.enabled = true;
				rigidbody.isKinematic = false;
				Debug.Log("Charge!!");
				speed = nav.speed;
				nav.speed = nav.speed * 8;
				Debug.Log (nav.speed);
				state = Boss1State.CHARGE;
				chargeCooldown = 3;
				stamina = 0;
			} else  {
				nav.enabled = false;
				rigidbody.isKinematic = true;
				transform.LookAt(player.transform.position);
			}
				break;
		case Boss1State.CHARGE:
			// Ends the frame after chargeCooldown steps below zero; when critical, stamina
			// restarts at 3, so against a threshold of 6 the next wind-up begins after about 1.5 s
			// of walking.
			if (chargeCooldown < 0){
				anim.SetBool("IsWalking", true);
				anim.SetBool("Charge", false);
				state = Boss1State.WALKING;
				nav.speed = speed;
				if (HP < (MaxHP/3))
					stamina = 3;
			}
			else {
			// The destination follows the player for the first 2 s of the dash, then stays fixed
			// for the last second unless HP is below a third.
			if (chargeCooldown > 1 || (HP < (MaxHP/3)))
					nav.SetDestination(player.transform.position);
				if (canAttack && cooldown <= 0){
					cooldown = 1;
					target.BroadcastMessage("getHit", dmg);
				}
			}
					break;
		};
		// Float division here: 5000 / 3f is about 1666.7, so at HP 1666 the threshold is already
		// 6, while the integer tests in CHARGE (5000 / 3 = 1666) still treat the boss as healthy.
		if ((MaxHP/3f) > HP)
			chargeStamina = 6;
		else chargeStamina = 12;
		if (cooldown > 0)
			cooldown -= Time.deltaTime;
		if (chargeCooldown > 0)
			chargeCooldown -= Time.deltaTime;
		// Stamina grows only while below chargeStamina, so it stops within one frame's step of the
		// threshold.
		if (stamina < chargeStamina)
			stamina += Time.deltaTime;
	}

	public bool TimeToCharge(){
		bool toCharge = (target != null);
		if (toCharge == true){
			toCharge = stamina >= chargeStamina;
		}
		return toCharge;
	}

	public bool NeedToMove(){
		if (target != null)
			return (Vector3.Distance (target.transform.position, transform.position)
				> ((CapsuleCollider)target.GetComponentInChildren(typeof(CapsuleCollider))).radius
				+ ((CapsuleCollider)GetComponentInChildren(typeof(CapsuleCollider))).radius);
		else
			return false;
	}

	public void getHit(int dmg) {
		HP -= dmg;
		bossHP.value = HP;
		Debug.Log (HP);
		if (HP <= 0) {
			// respawn is cleared after spawning, so another lethal hit before Destroy takes effect
			// spawns nothing more; a non-lethal hit makes the player the target at any distance.
			if (respawn != null) {
				((GameObject)Instantiate (respawn)).transform.position = new Vector3(Random.RandomRange(0,5),transform.position.y,Random.RandomRange(0,5));
				respawn = null;
			}
			((Character)FindObjectOfType (typeof(Character))).stats.AddEXP (EXPPoint);
			player.expGain ();
			Destroy (gameObject);
			Destroy(bossHP.gameObject);
			Application.LoadLevel("text4");
		} else target = GameObject.FindGameObjectWithTag ("Player");
	}

}
