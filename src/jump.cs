/*
 * Moves the character forward along x at a speed that keeps rising, applies gravity to a shared
 * vertical velocity and sets the animator's running and jumping flags. A button press through
 * taskonclick starts a jump and allows one more jump in mid-air. The press only changes
 * verticalvelocity and the jump flags, and the next FixedUpdate turns them into movement.
 * FixedUpdate moves nothing while Staticchecks.treehit is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class jump : MonoBehaviour
{
    private Animator anm;
    public Button pausebtn;
    private Vector3 speed;
    public Text txt;
    public Text txt2;
    private bool doublejump;
    public static float verticalvelocity;
    public float jumpspeed;
    public float jsspeed;
    private CharacterController c;
    public static CapsuleCollider bc;
    public Button b;
    public static float sidespeed = 20f;

    private void Awake()
    {
        Time.timeScale = 1f;
        // sidespeed is static, so it keeps its value between scene loads; resetting it here
        // restarts each run at 20.
        sidespeed = 20f;
    }
    // Use this for initialization
    void Start()
    {
        c = gameObject.GetComponent<CharacterController>();
        bc = GetComponent<CapsuleCollider>();
        anm = GetComponent<Animator>();
    }
    private void FixedUpdate()
    {
        if (!Staticchecks.treehit)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so each physics tick
            // lowers verticalvelocity by gravity times that step.
            verticalvelocity += Physics.gravity.y * Time.deltaTime;
            // The compared vector has a z of 0 and the controller's own y, so this is true
            // whenever the controller moved in x or z; the speed then grows by one unit per
            // second, so 20 becomes 25 after five seconds of running.
            if (c.velocity != new Vector3(0, c.velocity.y))
            {
                sidespeed += Time.deltaTime;
            }
            speed = new Vector3(sidespeed, verticalvelocity * jsspeed, 0);
            c.Move(speed * Time.deltaTime);
            if (c.isGrounded)
            {
                anm.SetFloat("isSpeed", c.velocity.x);
                if (c.velocity == new Vector3(0, c.velocity.y))
                {
                    anm.SetBool("isjumping", false);
                }
                else
                {
                    anm.SetBool("isrunning", true);
                    anm.SetBool("isjumping", false);
                }
            }
            else
            {
                anm.SetBool("isrunning", false);
            }
        }
    }
    public void taskonclick()
    {
        if (jumptutorial.firsttimejump)
        {
            sidespeed = 20f;
            pausebtn.interactable = true;
        }
        if(doublejumptutorial.firsttimedoublejump)
        {
            sidespeed = 20f;
            pausebtn.interactable = true;
            Physics.gravity = new Vector3(0f, -9.8f, 0f);
            verticalvelocity += Physics.gravity.y * Time.deltaTime;
        }
        SoundManager.PlaySFX("Jump1");
        if (c.isGrounded)
        {
            // A grounded press starts a jump and arms one mid-air jump, which the else branch
            // spends.
            verticalvelocity = jumpspeed;
            anm.SetBool("isjumping", true);
            doublejump = true;
            jumptutorial.firsttimejump = false;
            txt.text = string.Empty;
        }
        else if (doublejump)
        {
            verticalvelocity = jumpspeed;
            doublejump = false;
            doublejumptutorial.firsttimedoublejump = false;
            txt2.text = string.Empty;
        }
    }   
}
