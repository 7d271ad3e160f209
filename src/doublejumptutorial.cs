using UnityEngine;

public class doublejumptutorial : MonoBehaviour {
	// Static, so once jump.taskonclick clears it the tutorial stays done for the program's run.
	public static bool firsttimedoublejump = true;
	public GameObject player;
	private jump j;
	// Use this for initialization
	void Start () {
		j = player.GetComponent<jump>();
	}
	
	// Update is called once per frame
	void Update () {
		// Holds the rabbit in the air too; jump.taskonclick puts gravity back.
		if (firsttimedoublejump && player.transform.position.x > transform.position.x)
		{
			jump.sidespeed = 0;
			Physics.gravity = Vector3.zero;
			jump.verticalvelocity = 0;
			j.pausebtn.interactable = false;
			j.txt2.gameObject.SetActive(true);
		}
	}
}
