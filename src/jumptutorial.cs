using UnityEngine;

public class jumptutorial : MonoBehaviour {
	// Static, so once jump.taskonclick clears it the tutorial stays done for the program's run.
	public static bool firsttimejump = true;
	public GameObject player;
	private jump j;
	// Use this for initialization
	void Start () {
		j = player.GetComponent<jump>();
	}
	
	// Update is called once per frame
	void Update () {
		// Past this point the run is held every frame, or jump.FixedUpdate would creep it back up.
		if (firsttimejump && player.transform.position.x > transform.position.x)
		{
			jump.sidespeed = 0;
			j.pausebtn.interactable = false;
			j.txt.gameObject.SetActive(true);
		}
	}
}
