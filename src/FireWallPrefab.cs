/*
 * Moves a projectile at a constant 15 units per second along dir for 7 s, then destroys it. The
 * spawner sets it up through setPos, setDmg and setDir messages. On touching the opposing side it
 * spawns the Setting impact effect, sends getHit and removes itself.
 */
using UnityEngine;

public class FireWallPrefab : MonoBehaviour {
	
	public float speed;
	
	public Vector3 dir;
	
	public int dmg;
	
	public float duration;
	
	public void Start () {
		speed = 15;
		duration = 7;
	}
	
	public void setPos(Vector3 pos){
		transform.position = pos;
	}
	
	public void setDmg(int dmg){
		this.dmg = dmg;
		Debug.Log("fire's damage" + dmg.ToString());
	}
	
	public void setDir(Vector3 newDir){
		transform.LookAt(transform.position + newDir);
		dir = newDir;
	}
	
	public void Update () {
		if (duration <= 0)
			Destroy(gameObject);
		else {
			// Dividing by the magnitude normalises dir, so only its direction affects speed.
			transform.position = transform.position + Time.deltaTime * speed * dir/dir.magnitude;
			duration -= Time.deltaTime;
		}
	}
	
	public void OnTriggerEnter (Collider c) {
	string tag = null;
		// A PlayerSkill-tagged wall hits Enemy objects; any other tag makes it hit the Player.
		if (this.tag == "PlayerSkill")
			tag = "Enemy";
		else
			tag = "Player";
		if (c.gameObject.CompareTag(tag)){
			((GameObject)Instantiate(((Setting)FindObjectOfType(typeof(Setting))).ImpactPrefab)).BroadcastMessage("SetPos",transform.position);
			c.gameObject.BroadcastMessage("getHit",dmg);
			Destroy(gameObject);
		}
	}
}
