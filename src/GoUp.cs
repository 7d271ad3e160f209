using UnityEngine;


public class GoUp : MonoBehaviour {
	private Animator anm;
	// Use this for initialization
	void Start () {
		anm=GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame: jump plays while space is held, run otherwise.
		if (Input.GetKey(KeyCode.Space))
         {
              anm.Play("rabbitjump");
         }
         else
         {
              anm.Play("run");
         }
	}
}
