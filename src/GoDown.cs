using UnityEngine;

public class GoDown : MonoBehaviour {
	public GameObject tree;

	// Use this for initialization
	void Start () {
		// Runs once at start: lowers the tree one unit along its own up axis.
		tree.transform.Translate(Vector3.down);
	}
}
