/*
 * Declares an empty component that adds no behaviour to its object.
 */
using UnityEngine;

public class TestNPC : MonoBehaviour {
}
