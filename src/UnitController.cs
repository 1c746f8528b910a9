/*
 * Drives one battle unit. Init stores the Animator and NavMeshAgent, keeps the agent off and fills
 * HP from Stats; GoToBattle turns the agent on and picks the nearest living unit of another tribe.
 * Each FixedUpdate chases that target, moves until within AttackDistance, then attacks on a timer.
 * HP at zero raises OnUnitDeath, which the army trackers use to count survivors.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class UnitController : MonoBehaviour {
	public float AttackDistance = 1.5f;
	public float DistanceFactor = 1f;
	Animator anim;
	UnityEngine.AI.NavMeshAgent agent;
	float TimeToAttack = 1.5f;

	public Tribe MyTribe;
	public UnitController Target;

	public bool IamDead;

	public bool isDead {		
		get {
			// Worked out again on every read, so IamDead matches HP only after isDead has been
			// read; HP of 0 or below counts as dead.
			IamDead = HP <= 0;
			return IamDead;
		}
	}

	public bool CanAttack { get { return DistanceToTarget < AttackDistance && !isDead; } }

	float DistanceToTarget {
		get {
			// With no target the distance is 0, which makes CanAttack true for a living unit.
			return Target ? Vector3.Distance (transform.position, Target.transform.position) : 0;
		}
	}

	public UnitInfo Stats;
	public int MyIDType;

	public float HP;

	[ContextMenu ("Print Levele Stats")]
	public void PrintLevelStats ()
	{
		string stats = string.Empty;
		foreach (KeyValuePair<Stat,int> stat in Stats.LevelStats) {
			stats += string.Format ("[{0}]:={1}\n", stat.Key, stat.Value);
		}
		Debug.Log (stats);
	}

	public void GoToBattle ()
	{
		agent.enabled = true;
		FindTarget ();
	}

	public void Init ()
	{
		anim = GetComponent<Animator> ();
		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		agent.enabled = false;
		Debug.Log (name);
		HP = Stats [Stat.Health];
		// Adds the instance ID to the name so units made from one prefab get different names.
		name += GetInstanceID ().ToString ();

	}

	void Idle ()
	{
		anim.SetTrigger ("Idle");
	}

	public virtual void DoCrit ()
	{
		anim.SetTrigger ("Crit");
	}

	public void Move ()
	{
		anim.SetTrigger ("Move");
	}

	public void Death ()
	{
		anim.SetTrigger ("Death");
	}


	void FindTarget ()
	{
		List<Transform> points = FindObjectsOfType<UnitController> ().ToList ()
			.FindAll (unit => unit.MyTribe != MyTribe && !unit.isDead)
			.Select (unit => unit.transform).ToList ();
		if (points.Count > 0) {
			Target = FindNearest (transform, points).GetComponent<UnitController> ();
		}
		if (Target == null)
			Idle ();
	}

	Transform FindNearest (Transform trans, List<Transform> points)
	{
		Transform target = null;
		// Distances are used as dictionary keys; enemies at exactly the same distance share one key,
		// and the first of them is kept.
		Dictionary<float, Transform> dictionary = points.GroupBy (p => Vector3.Distance (p.position, trans.position)).ToDictionary (g => g.Key, g => g.First ());
		float MinDis = Mathf.Min (dictionary.Keys.ToArray ());
		if (dictionary.Count > 0) {
			if (dictionary.ContainsKey (MinDis))
				target = dictionary [MinDis];
		}

		return target;

	}

	public void TakeDamage (float damage)
	{
		HP -= damage;

		if (isDead) {

			agent.enabled = false;
			EventsManager.OnUnitDeath (this);
			Death ();
		}
	}

	void FixedUpdate ()
	{
		// A target that another unit has killed is dropped for the nearest living enemy.
		if (Target && Target.isDead) {
			Target = null;
			FindTarget ();
		}
		if (isDead || !Target)
			return;
		if (Target) {
			agent.SetDestination (Target.transform.position);
		} else {
			Idle ();
			return;
		}
		if (DistanceToTarget > AttackDistance) {
			Move ();
		} else {
			AttackTarget ();
		}
		agent.stoppingDistance = AttackDistance * DistanceFactor;
	}

	float AttackTimer;

	public void AttackTarget ()
	{
		// Adds fixed-step time while in range: with TimeToAttack 1.5 and a 0.02 step, a hit lands
		// about every 76 steps.
		AttackTimer += Time.fixedDeltaTime;
		if (CanAttack && AttackTimer > TimeToAttack) {			
			AttackTimer = 0;
			float damageRate = Stats [Stat.Damage];
			Debug.LogFormat ("Crit Chance {0} {1} Level {2}", Stats [Stat.Crit], name,
				Stats.LevelStats [Stat.Crit]);
			// Crit is a probability: with Crit 0.2, a roll above 0.2 (80%) is a normal hit;
			// otherwise the hit deals half the target's current HP.
			if (UnityEngine.Random.value > Stats [Stat.Crit]) {
                Attack ();
			} else {
				
                damageRate = Target.HP / 2;
                DoCrit ();
			}

			if (Target != null) {
				Target.TakeDamage (damageRate);
				// Makes the victim turn on its attacker.
				Target.Target = this;
				EventsManager.OnUnitAttack ();
				// If this hit killed the target, look at once for the next enemy.
				if (Target.isDead) {

					Target = null;
					FindTarget ();

				}
			}
		}
	}

	void OnCollisionEnter (Collision other)
	{
		UnitController unitController = other.gameObject.GetComponent<UnitController> ();
		if (unitController) {
			if (unitController.MyTribe != MyTribe) {
				// Touching any enemy switches the target to it, replacing the nearest-enemy
				// choice.
				Target = unitController;
			}

		}
	}

	public void Attack ()
	{
		anim.SetTrigger ("Attack");

	}
}
