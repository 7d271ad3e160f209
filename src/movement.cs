using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class movement : MonoBehaviour
{
    private Rigidbody rb;
    public float speed;
    private bool isgrounded;
    private CharacterController c;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        c = gameObject.GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Starts a new coroutine every frame; each sets the same velocity one frame later, so the
        // net effect is constant rightward speed.
        StartCoroutine(rabbitmovement1());
    }
    
    IEnumerator rabbitmovement1()
    {   
        yield return new WaitForSeconds(0f);
        rb.velocity = Vector3.right * speed;
    } 
}
