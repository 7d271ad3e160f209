/*
 * Pause shows the panel and image and disables the player's jump component, which stops its
 * FixedUpdate movement; resume reverses this and sets the time scale back to 1.
 */
using UnityEngine.UI;
using UnityEngine;

public class pause : MonoBehaviour
{
    public GameObject panel;
    public Image img;
    public GameObject player;
    public void Pause()
    {
        SoundManager.PlaySFX("ButtonClick");
        panel.SetActive(true);
        img.gameObject.SetActive(true);
        player.GetComponent<jump>().enabled = false;
    }

    
    public void resume()
    {
        SoundManager.PlaySFX("ButtonClick");
        panel.SetActive(false);
        img.gameObject.SetActive(false);
        player.GetComponent<jump>().enabled = true;
        Time.timeScale = 1f;
    }
    
}
