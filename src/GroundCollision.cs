/*
 * Ends the run when this object collides with something tagged Ground. It stops sideways movement,
 * shows the end panel and one of two images, and stores the score.
 */
using UnityEngine;
using UnityEngine.UI;
public class GroundCollision : MonoBehaviour {

	public GameObject player;
	public Image go;
   	public Image go2;
	public GameObject panel;
	public GameObject fs;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision other)
	{
		
              if (other.collider.CompareTag("Ground"))
              {
					  // The extra object appears only when the stored sound setting is exactly
					  // "on".
					  if(PlayerPrefs.GetString("sound") == "on")
					  {
						  fs.SetActive(true);
					  }
					  
                      jump.sidespeed=0;
                      panel.SetActive(true);

					  PlayerPrefs.SetInt("sc",score.points);
					  // When the flag is set, the second image is shown and the flag is cleared.
					  if(!collisionscript.firstorsec)
		  				go.gameObject.SetActive(true);				
					else
					{
						go2.gameObject.SetActive(true);				
    					collisionscript.firstorsec=false;	
					}
              }
	}

	void OnCollisionExit(Collision other)
	{
		if (other.collider.CompareTag("Ground"))
              {
                      // Leaving the ground restores the side speed to 20.
                      jump.sidespeed=20;                
              }
	}
}
