/*
 * Places bg1 and this object on either side of mbg, sets bg1 and bg2 drifting in opposite
 * directions, and redoes that setup every 108 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class bgmov : MonoBehaviour {
    public GameObject bg1;
    public GameObject bg2;
    public GameObject bg3;
    public GameObject mbg;
    public Transform par;
    public GameObject player;
    private Rigidbody rb,rb2;
    public float speed;
    void Awake()
    {
       
           rb = bg1.GetComponent<Rigidbody>();
            rb2 = bg2.GetComponent<Rigidbody>();
      
    }
    void Start () {
        StartCoroutine(bgwork());
       

        // Invoking Start by name reruns bgwork and schedules itself again, so the reset loops.
        Invoke("Start", 108);
      
	}
    void Update()
    {
    }

	IEnumerator bgwork () {

            // Example: with mbg at x 100, bg1 moves to x 20 and this object to x 180.
            bg1.transform.position = new Vector3(mbg.transform.position.x - 80, bg1.transform.position.y, bg1.transform.position.z);
        transform.position = new Vector3(mbg.transform.position.x + 80, transform.position.y, transform.position.z);
      
        bg1.transform.SetParent(par,true);
        rb.velocity = Vector3.right * speed;
           rb2.velocity = Vector3.left * speed;
        yield return new WaitForSeconds(1f);
  
      
    }
}
