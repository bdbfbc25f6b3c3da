/*
 * While a scene-wide seen object reports chase or gchase, each frame points this object's
 * NavMeshAgent at destnation and sets brun on the matching animator, anim or ganim. Start must run
 * first to fetch seen and the agent.
 */
using UnityEngine.AI;
using UnityEngine;

public class EnemyChasing : MonoBehaviour
{
	public Gamemanager GM;

			public float health;
			public Transform players;
			public Transform destnation;
			public float speed;
			public float distance;
			public float detect;
			bool idle = true;
			public float approachDistance;
			seen seen;
			NavMeshAgent nv;
		  bool run;
		void Start ()
		{ 
			GM = FindObjectOfType (typeof(Gamemanager)) as Gamemanager;
			seen=FindObjectOfType (typeof(seen)) as seen;
				nv = GetComponent<NavMeshAgent> ();

		}

		void Update ()
		{
			distance = Vector3.Distance (players.transform.position, transform.position);

			if (distance >= detect) {

			}

			if (gameObject.GetComponent<NavMeshAgent> () != null) {

				// Vector3.Distance is never negative, so the flags alone pick the branch, and
				// chase wins when both are set.
				if(distance>=0 && seen.chase ){
					if (gameObject.GetComponent<NavMeshAgent> ().enabled) {
						nv.destination = (destnation.position);
					}
					seen.anim.SetBool ("brun", true);
				}
				else if(distance>=0 && seen.gchase ){
					if (gameObject.GetComponent<NavMeshAgent> ().enabled) {
						nv.destination = (destnation.position);
					}
					seen.ganim.SetBool ("brun", true);
				}
			}

		
}
}
