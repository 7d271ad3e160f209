/*
 * Locks the camera's x to the player's every frame, keeping its y and a fixed z.
 */
using UnityEngine;

public class camfollow : MonoBehaviour {
    public GameObject player;
    private float currentxpos, myxpos, distxpos;

    void Awake () {
        
	}

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        myxpos = transform.position.x;
        currentxpos = player.transform.position.x;
        distxpos = currentxpos - myxpos;
       // Translate uses local axes by default, so example camera x 5, player x 12 shifts by 7.
       transform.Translate(new Vector3(distxpos, 0, 0));
        transform.position = new Vector3(transform.position.x, transform.position.y, -6.4f);

    }
}
