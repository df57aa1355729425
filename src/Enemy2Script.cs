/*
 * Runs a melee enemy that notices the player within 7 units and walks straight at it without a
 * navmesh. Within the summed capsule radii, it lowers the Character's stats.HP directly every 1.2
 * s. getHit spawns the respawn prefab once on death and grants 10 EXP. The click handler raycasts
 * and sends the player either a move point beside this enemy or a melee order.
 */
using UnityEngine;

public class Enemy2Script : MonoBehaviour {

	public GameObject target;

	/// <summary>
	/// Holds a boxed int; PathFind unboxes it with (int), which succeeds only while the stored
	/// value is an int, so storing 0.5f would throw there.
	/// </summary>
	public object speed;

	public GameObject respawn;

	public int HP;

	public int dmg;

	public float cooldown;

	public float meleeRange;

	public int EXPPoint;

	public bool locked;

	public void Awake(){
		HP = 500;
		target = null;
		speed = 10;
		respawn.transform.position = transform.position;
		dmg = 10;
		cooldown = 0;
		meleeRange = 1.205f;
		EXPPoint = 10;
	}
	
	// Update is called once per frame
	public void Update () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (Vector3.Distance(player.transform.position,transform.position) <= 7){
			Debug.Log ("Saw you!");
			target = player;
		}
		// Moves each frame while farther than touching distance; the else below means damage is
		// applied only in frames when cooldown has already run out.
		if (NeedToMove ()){
			transform.LookAt(target.transform);
			transform.position = transform.position + PathFind(target);}
		if (cooldown > 0)
			cooldown -= Time.deltaTime;
		else if (target != null && !NeedToMove ()){
			((Character)target.GetComponent(typeof(Character))).stats.HP -= dmg;
			cooldown = 1.2f;
		}
	}

	//Bool to check, if character need move.
	public bool NeedToMove(){
		if (target != null)
			return (Vector3.Distance (target.transform.position, transform.position)
				> ((CapsuleCollider)target.GetComponentInChildren(typeof(CapsuleCollider))).radius
				+ ((CapsuleCollider)GetComponentInChildren(typeof(CapsuleCollider))).radius);
		else
			return false;
	}

	//Simple pathfinding script for linear moving.
	public Vector3 PathFind (GameObject target) {
		transform.LookAt(target.transform);
		// The facing direction after LookAt, times 10 and the frame time: 10 units per second,
		// about 0.17 per frame at 60 fps.
		Vector3 destination = transform.rotation * Vector3.forward * (int)speed * Time.deltaTime;
		return destination;
	}

	public void OnMouseClick(){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 100))	{
			GameObject player = GameObject.FindGameObjectWithTag ("Player");
			Debug.Log ("Hayayaya");
			target = player;
			// Builds a point one own-capsule radius back from this enemy along the flattened
			// direction from the player to the clicked spot, e.g. radius 0.5 and direction +x give
			// this position minus 0.5 on x.
			Vector3 destination = new Vector3(hit.point.x,0,hit.point.z) - player.transform.position;
			destination = transform.position - destination * (1/destination.magnitude) * ((CapsuleCollider)GetComponentInChildren(typeof(CapsuleCollider))).radius;
			if (NeedToMove())
				player.BroadcastMessage("SetDestination", destination);
			else
				player.BroadcastMessage("MeleeAttack", gameObject);
		}
	}

	public void getHit(int dmg) {
			HP -= dmg;
			if (HP <= 0) {
			if (respawn != null) {
				((GameObject)Instantiate (respawn)).transform.position = new Vector3(Random.RandomRange(0,5),transform.position.y,Random.RandomRange(0,5));
				respawn = null;
				}
				((Character)FindObjectOfType (typeof(Character))).stats.AddEXP (EXPPoint);
				Destroy (gameObject);
			} else target = GameObject.FindGameObjectWithTag ("Player");
	}

	public void OnCollisionTriggerEnter(Collider col) {
		col.attachedRigidbody.BroadcastMessage ("Lock");
		}

}
