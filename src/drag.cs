using UnityEngine;

public class drag : MonoBehaviour {
    private float axis;
	
	// Update is called once per frame
	void Update () {
        // While the left button is held, moves the first Tree-tagged object to x 0 with a y of axis
        // or -axis. Nothing moves when the mouse y is exactly 0.
        if (Input.GetMouseButton(0))
        {
            axis = Input.GetAxis("Fire1");
            if (Input.mousePosition.y > 0)
            {
                GameObject.FindGameObjectWithTag("Tree").transform.position = new Vector3(0, axis, 0);
            }
            if (Input.mousePosition.y < 0)
            {
                GameObject.FindGameObjectWithTag("Tree").transform.position = new Vector3(0, -axis, 0);
            }
        }
	}
}
