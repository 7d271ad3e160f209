/*
 * Handles the player hitting a Tree: saves the score, plays hit effects and the death animation,
 * pushes the player back, stops sideways motion, then after half a second shows the game-over
 * panel with one of two images.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class collisionscript : MonoBehaviour {
    public Image goi,goi2;
    /// <summary>
    /// Only cleared here, after goi2 is shown.
    /// </summary>
    public static bool firstorsec;
    public GameObject panel;
    private GameObject localTree;
    public static CharacterController cc;
    public GameObject Gameoverparticles;
    private GameObject gameoverparticleslocal;
    public static jump playerjump;
    private Animator playerAnim;
    public GameObject tcs;
    private CapsuleCollider capsulecollider;
    public GameObject Camera1;
 
    // Use this for initialization
    void Start () {
        playerjump = GetComponent<jump>();
        cc = GetComponent<CharacterController>();
        capsulecollider = GetComponent<CapsuleCollider>();
        playerAnim = GetComponent<Animator>();
        // Static fields outlive scene reloads, so the flag is cleared on each start.
        Staticchecks.treehit = false;
    }
	
	// Update is called once per frame
	void Update () {
	    
	}
    void OnCollisionEnter(Collision other)
    {
        if(other.collider.CompareTag("Tree"))
        {
            // Compares against the "on" string Panelmove saves; an unset key gives an empty
            // string, so tcs stays off.
            if (PlayerPrefs.GetString("sound")=="on")
            {
                tcs.SetActive(true);
            }
            // imanage reads "sc" and swaps enemies once it exceeds 300.
            PlayerPrefs.SetInt("sc",score.points);
            SoundManager.PlaySFX("BodyHit");
            iTween.ShakePosition(Camera1, iTween.Hash("x", 0.2, "y", 2, "time", 0.2));

           playerAnim.Play("deathanim");
            gameoverparticleslocal = Instantiate(Gameoverparticles, transform.position, Quaternion.identity);
            transform.position = new Vector3(transform.position.x - 4, 32, transform.position.z);
            Staticchecks.treehit = true;
            // Sideways motion stays stopped until OnCollisionExit sets it back to 20.
            jump.sidespeed = 0;
            StartCoroutine(Delay());
            

        }
    }
    void OnCollisionExit(Collision other)
    {
        if (other.collider.CompareTag("Tree"))
        {
            jump.sidespeed = 20;
        }
    }
    IEnumerator Delay()
    {
        // The wait lets the shake and death animation show before the panel appears.
        yield return new WaitForSeconds(0.5f);
        panel.SetActive(true);
        if (firstorsec == false)
        {
            goi.gameObject.SetActive(true);
        }
        else
        {
            goi2.gameObject.SetActive(true);
            firstorsec = false;
        }
        Destroy(gameoverparticleslocal);
        playerAnim.SetBool("isrunning", true);
    }
}
