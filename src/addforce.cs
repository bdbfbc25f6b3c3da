using UnityEngine;
public class addforce : MonoBehaviour {
	public float force = 3;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	 void OnCollisionEnter(Collision other){
		if (other.gameObject.tag == "player") {
					// The push direction points from the contact point toward this object's
					// centre, so the object recoils away from where the player touched it.
					Vector3 dir = other.contacts [0].point - transform.position;
					dir = -dir.normalized;
					// Uses the default ForceMode.Force, so a single call applies only a small
					// impulse for the force value.
					GetComponent<Rigidbody> ().AddForce (dir * force);
			}

		}
	}
