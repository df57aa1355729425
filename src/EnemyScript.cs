/*
 * Runs a navmesh chaser that starts following the player once it is within 10 units. While its
 * trigger overlaps the player, it calls the Character's getHit with dmg at most every 1.2 s. HP
 * and dmg are not assigned in Awake, so their inspector values apply. On death it grants 10 EXP
 * and removes itself.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	public GameObject target;

	public object speed;

	public int HP;

	public int dmg;

	public float cooldown;

	public float meleeRange;

	public int EXPPoint;

	public NavMeshAgent nav;

	public bool inRange;

	private GameObject CharacterPrefab;

	private Character playerHealth;

	private Character playerEXP;

	//Awake function is invoking once in the start.
	public void Awake(){
		meleeRange = 1.205f;
		target = null;
		speed = 0.5f;
		cooldown = 0;
		inRange = false;
		EXPPoint = 10;
		CharacterPrefab = GameObject.FindGameObjectWithTag ("Player");
		// playerHealth and playerEXP both refer to the same Character component on the
		// Player-tagged object.
		playerHealth = (Character)CharacterPrefab.GetComponent (typeof (Character));
		playerEXP = (Character)CharacterPrefab.GetComponent (typeof (Character));
		nav = (NavMeshAgent)GetComponent (typeof(NavMeshAgent));
	}
	
	// Update is called once per frame
	public void Update() {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (Vector3.Distance(player.transform.position,transform.position) <= 10)
			target = player;
		if (target != null)
			nav.SetDestination(player.transform.position);
		// The else means an attack happens only in a frame where cooldown has already reached
		// zero.
		if (cooldown > 0) {
			Debug.Log (Time.deltaTime);
			cooldown -= Time.deltaTime;
		}
		else if (inRange && cooldown <= 0){
			playerHealth.getHit(dmg);
			cooldown = 1.2f;
		}
	}

	public void OnTriggerStay(Collider collider){
		if (collider.transform.CompareTag ("Player"))
			inRange = true;
	}

	public void OnTriggerExit(Collider collider){
		if (collider.transform.CompareTag ("Player"))
			inRange = false;
	}

	public void getHit(int dmg) {
		HP -= dmg;
		if (HP <= 0){
			((Character)FindObjectOfType(typeof(Character))).stats.AddEXP(EXPPoint);
			playerEXP.expGain();
			Destroy(gameObject);
		} else target = GameObject.FindGameObjectWithTag ("Player");
	}
}
