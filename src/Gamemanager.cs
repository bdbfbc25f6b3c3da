/*
 * Declares an empty script; the scene only attaches it to an object.
 */
using UnityEngine;

public class Gamemanager : MonoBehaviour {
}
