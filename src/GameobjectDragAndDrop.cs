/*
 * Handles taps on trees. On each press of the main mouse button it casts a ray from the camera
 * through the cursor. If the ray hits an object tagged Tree, it plays a sound, drops that object
 * low, and ends the tutorial's first-tap state.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameobjectDragAndDrop : MonoBehaviour {
	private GameObject target;
	public GameObject player;
	public Camera cam;
	public GameObject it;
	public GameObject tutorialtrig;
	public float maxtime;
	public float minswipedistance;
	private float starttime;
	private float endtime;
	public Button pausebtn;
	private Vector3 startpos;
	private Vector3 endpos;
	private tutorial tut;
	private float swipedistance;
	private float swipetime;
	// Use this for initialization
	void Start () {
		// Caches the tutorial component from the trigger object once, so that Update can clear its
		// tree-tap prompt text.
		tut = tutorialtrig.GetComponent<tutorial>();
	
	}
	// Update is called once per frame
	void Update () {
       // A tap acts once, on the frame of the press.
       if (Input.GetMouseButtonDown(0)) 
		{		
			RaycastHit hit;
			target = returnclickedobject(out hit);
			if (target != null && target.CompareTag("Tree"))
			{
				SoundManager.PlaySFX("spikeSwipe1");
				// Keeps the tree's x, but sets y to -17 and z to 0.
				target.transform.position =new Vector3(target.transform.position.x,-17f,0);
				// On the first tree tap only, this sets the shared side speed to 20 and enables
				// pausing; firsttime is cleared just after, so later taps skip it.
				if(tutorial.firsttime){
                    jump.sidespeed=20f;
                    pausebtn.interactable=true;
				}   
                	tutorial.firsttime=false;
					tut.treetap.text=string.Empty;
			}	
			
		}
	}

	GameObject returnclickedobject(out RaycastHit hit)
  	{
    	// Stays null when the ray hits no collider, which Update checks before reading the tag.
    	GameObject target = null;
    	Ray ray = cam.ScreenPointToRay(Input.mousePosition);
    	if(Physics.Raycast(ray.origin, ray.direction * 10,out hit))
    	{
      		target = hit.collider.gameObject;
    	}
    	return target;
  	}
}
