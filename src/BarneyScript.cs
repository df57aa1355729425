/*
 * Runs a boss fight as a per-frame state machine over BarneyState. It winds up and then dashes
 * along the navmesh, dealing contact damage, and rests. It then throws a firewall, recovers, and
 * fires a burst of fireballs. Below a third of MaxHP, recovery instead leads to an ascend, bombard
 * and descend cycle. Each Update runs the current state and then ticks cooldown, plus either
 * restTime (while CHILLING) or timer. CHILLING switches to nextState when its rest runs out, and
 * the trigger callbacks feed canAttack for the dash. getHit lowers HP and the slider, and on death
 * grants EXP and loads the win scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarneyScript : MonoBehaviour {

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

	public float timer;

	public float restTime;

	public float meleeRange;

	public int EXPPoint;

	public NavMeshAgent nav;

	public NavMeshPath chargePath;

	public Slider hpSlider;

	private GameObject CharacterPrefab;

	private Character player;

	public GameObject[] SkillPrefabs;

	public BarneyState state;

	/// <summary>
	/// Phase entered when the CHILLING rest ends; every transition into CHILLING sets this first.
	/// </summary>
	public BarneyState nextState;

	public bool canAttack;

	public void Awake(){
		// The chained assignment sets HP and both slider bounds to 12000 so the bar starts full;
		// restTime is not set here, so the first rest lasts whatever it already holds.
		hpSlider.value = hpSlider.maxValue = HP = 12000;
		MaxHP = 12000;
		target = null;
		speed = 2;
		chargeCooldown = 5;
		dmg = 80;
		cooldown = 0;
		meleeRange = 2;
		EXPPoint = 600;
		CharacterPrefab = GameObject.FindGameObjectWithTag ("Player");
		player = (Character)CharacterPrefab.GetComponent (typeof(Character));
		state = BarneyState.CHARGING;
		nav = (NavMeshAgent)GetComponent (typeof(NavMeshAgent));
		canAttack = false;
		stamina = 0;
		chargeStamina = 12;
		timer = 2;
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
		// Finds the player by tag every frame; this local shadows the Character field named
		// player. target is set once the player comes within 7 units and is never cleared here.
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (Vector3.Distance(player.transform.position,transform.position) <= 7)
			target = player;
		GameObject instance = null;
		Vector3 dir = new Vector3 ();
		switch (state){
		case BarneyState.CHILLING:
			transform.LookAt(player.transform.position);
			// restTime is reset on leaving the rest, so the value chosen here (2.5 s when
			// critical, else 3 s) governs the next rest, not this one.
			if (restTime <= 0){
				if (isCritical())
					restTime = 2.5f;
				else restTime = 3;
				state = nextState;
			}
			break;
		case BarneyState.ASCEND:
			// Rises for the timer set by RECOVERING (2 s); ascend and descend use the same speed
			// for the same 2 s, so the boss ends near the height it started from.
			if (timer <= 0){
				state = BarneyState.BOMBARD;
				timer = 6;
			}
			else
				transform.position = transform.position + speed * Vector3.up * Time.deltaTime;
			break;
		case BarneyState.BOMBARD:
			if (timer <= 0){
				state = BarneyState.DESCEND;
				timer = 2;
			} else if (cooldown <= 0){
				// Fires one SkillPrefabs[2] shot aimed from the boss at the player every 0.2 s,
				// about 30 over the 6 s window.
				instance = (GameObject)Instantiate(SkillPrefabs [2]);
				instance.transform.position = transform.position;
				dir = -transform.position + player.transform.position;
				instance.transform.LookAt(player.transform.position);
				dir.Normalize();
				instance.BroadcastMessage("setDir",dir);
				instance.tag = "EnemySkill";
				instance.BroadcastMessage("setDmg",dmg);
				instance.BroadcastMessage("setSpeed",80);
				cooldown = 0.2f;
			}
			break;
		case BarneyState.DESCEND:
			if (timer <= 0){
				state = BarneyState.CHILLING;
				nextState = BarneyState.FIREBALL;
				timer = 5;
				// The agent, disabled for the climb, is re-enabled only once the descent ends; the
				// 5 s timer is held through the rest and becomes the fireball window.
				nav.enabled = true;
			} else
				transform.position = transform.position - speed * Vector3.up * Time.deltaTime;
			break;
		case BarneyState.RECOVERING:
			if (timer <= 0){
				// Below a third of MaxHP recovery leads to the aerial cycle, with the agent off
				// and the body kinematic so only the scripted position changes move it; otherwise
				// 3 s of fireballs follow. cooldown = 1 delays the first shot by a second.
				if (isCritical() == false){
					state = BarneyState.FIREBALL;
					timer = 3;
				}
				else {
					timer = 2;
					state = BarneyState.ASCEND;
					nav.enabled = false;
					rigidbody.isKinematic = true;
				}
				cooldown = 1;
			}
			break;
		case BarneyState.FIREBALL:
			transform.LookAt(player.transform.position);
			// timer = 1 survives the rest untouched and becomes the wind-up before the next
			// charge.
			if (timer <= 0){
				        timer = 1;
						state = BarneyState.CHILLING;
						nextState = BarneyState.CHARGING;
				} else if (cooldown <= 0){
					instance = (GameObject)Instantiate(SkillPrefabs [0]);
					dir = player.transform.position - transform.position;
					dir.Normalize();
					instance.BroadcastMessage ("setDir", dir);
					instance.BroadcastMessage("setSpeed",40);
					instance.BroadcastMessage("setPos", transform.position + 0.5f * new Vector3(0,1,0));
					instance.BroadcastMessage("setDmg", dmg);
					// One fireball every 1.2 s, spawned half a unit above the boss at speed 40.
					cooldown = 1.2f;
				}
			break;
		case BarneyState.FIREWALL:
			transform.LookAt(player.transform.position);
			// Waits for any leftover cooldown to lapse, then fires a single wall and starts a 4 s
			// recovery if critical, otherwise 5 s.
			if (cooldown <= 0){
				state = BarneyState.RECOVERING;
				if (isCritical())
					timer = 4;
				else timer = 5;
				instance = (GameObject)Instantiate(SkillPrefabs [1]);
				dir = player.transform.position - transform.position;
				dir.Normalize();
				Debug.Log(dir.ToString());
				instance.BroadcastMessage("setDir",dir);
				instance.BroadcastMessage("setPos", transform.position + 0.5f * new Vector3(0,1,0));
				instance.BroadcastMessage("setDmg", dmg);
			}
			break;
		case BarneyState.CHARGING:
			// During the wind-up the agent is off and the body kinematic, so the boss stays put
			// and turns to the player. It then dashes at 15 times agent speed (e.g. 3.5 becomes
			// 52.5) toward where the player stood at that moment; speed keeps the old value for
			// restoring.
			if (timer <= 0){
				nav.enabled = true;
				rigidbody.isKinematic = false;
				Debug.Log("Charge!!");
				speed = nav.speed;
				nav.speed = nav.speed * 15;
				nav.acceleration = 16;
				state = BarneyState.CHARGE;
				nav.SetDestination(player.transform.position);
				timer = 2.5f;
			} else  {
				nav.enabled = false;
				rigidbody.isKinematic = true;
				transform.LookAt(player.transform.position);
			}
				break;
		case BarneyState.CHARGE:
			// The dash lasts 2.5 s and hits once per second while the trigger reports the player;
			// afterwards comes a rest, then the firewall, and nav.speed returns to the value saved
			// when the dash began.
			if (timer <= 0){
				nextState = BarneyState.FIREWALL;
				state = BarneyState.CHILLING;
				timer = 3;
				nav.speed = speed;
			}
			else {
				if (canAttack && cooldown <= 0){
					cooldown = 1;
					target.BroadcastMessage("getHit", dmg);
				}
			}
					break;
		};
		// cooldown always ticks, but restTime counts down only during CHILLING and timer only
		// outside it, so a timer set on entering a rest is kept for the state that follows.
		if (cooldown > 0)
			cooldown -= Time.deltaTime;
		if (state == BarneyState.CHILLING)
			restTime -= Time.deltaTime;
		else if (timer > 0)
			timer -= Time.deltaTime;
	}

	/// <summary>
	/// Integer division: 12000 / 3 = 4000, so HP 3999 and below counts as critical.
	/// </summary>
	public bool isCritical(){
		return HP < MaxHP / 3;
	}

	/// <summary>
	/// True only with a target and stamina at or above chargeStamina; with no target it is false
	/// whatever the stamina.
	/// </summary>
	public bool TimeToCharge(){
		bool toCharge = (target != null);
		if (toCharge == true){
			toCharge = stamina >= chargeStamina;
		}
		return toCharge;
	}

	/// <summary>
	/// Compares centre distance with the sum of both capsule radii, e.g. radii 0.5 and 1 give true
	/// beyond 1.5 units; with no target it returns false.
	/// </summary>
	public bool NeedToMove(){
		if (target != null)
			return (Vector3.Distance (target.transform.position, transform.position)
				> ((CapsuleCollider)target.GetComponentInChildren(typeof(CapsuleCollider))).radius
				+ ((CapsuleCollider)GetComponentInChildren(typeof(CapsuleCollider))).radius);
		else
			return false;
	}

	/// <summary>
	/// HP may drop below zero and the slider shows it as is. At zero or less, EXP is added through
	/// the Character found in the scene, the cached player processes the gain, and the win scene
	/// loads.
	/// </summary>
	public void getHit(int dmg) {
		HP -= dmg;
		hpSlider.value = HP;
		if (HP <= 0) {
			((Character)FindObjectOfType (typeof(Character))).stats.AddEXP (EXPPoint);
			player.expGain ();
			Destroy (gameObject);
			Application.LoadLevel("win");
		}
	}

}
