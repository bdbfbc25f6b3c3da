/*
 * Holds the chase flags and animators that Command sets and State reads.
 */
using UnityEngine;

public class seen : MonoBehaviour {
	public bool chase, gchase;
	public Animator anim, ganim;
}
