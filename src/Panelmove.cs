using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wires the menu buttons to their handlers in Start, so every button field used there must be
/// assigned in the Inspector.
/// </summary>
public class Panelmove : MonoBehaviour {
    private Animator anim;
    private bool isup;
    public Button b;
    public Sprite soundoffsprite;
    public Sprite soundonsprite;
    public Sprite musicoffsprite;
    public Sprite musiconsprite;
    public Button b1;
    public Button b2;
    public Button b3;
    public Button b4;
    public Button b5;
    public Button b6;
    public Button b7;
    public Button b8;
    public Button b9;
    public Button b10;
    public Button leaderboardbtn;
    public GameObject panel;
    public GameObject panel2;
    public Image helpimg;
    bool soundwason;
    bool musicwason;
    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        b.onClick.AddListener(menutask);
        b1.onClick.AddListener(soundtask);
        b3.onClick.AddListener(musictask);
        b4.onClick.AddListener(musicontask);
        b5.onClick.AddListener(paneltask);
        b6.onClick.AddListener(panelclosetask);
        b7.onClick.AddListener(panel2task);
        b8.onClick.AddListener(panel2closetask);
        b9.onClick.AddListener(helptask);
        b10.onClick.AddListener(helpclosetask);
        leaderboardbtn.onClick.AddListener(leaderboardtask);
    }
    /// <summary>
    /// One button both raises and lowers the panel; isup records which clip played last.
    /// </summary>
    void menutask()
    {
        SoundManager.PlaySFX("ButtonClick");
        if (!isup)
        {
                anim.Play("panelanimation");
                isup = true;
        }
        else
        {
            anim.Play("panelanimationdown");
            isup = false;
        }
    }
    // Update is called once per frame
    void Update () {
        // Runs every frame so the icons show the off sprite whenever SoundManager reports mute.
        // The on sprites are set only by soundtask and musictask.
        if (SoundManager.IsSFXMuted())
        {
            b1.image.sprite = soundoffsprite;
        }if (SoundManager.IsMusicMuted())
        {
            b3.image.sprite = musicoffsprite;
        }
    }
    void soundtask()
    {
        // soundwason follows SoundManager's mute state, so a click restores sound muted in an
        // earlier session.
        soundwason = !SoundManager.IsSFXMuted();
        // Mutes first and unmutes only in the else branch, so the end state follows soundwason. The
        // "on" and "off" strings are what collisionscript compares against.
        SoundManager.MuteSFX(true);
        if (soundwason)
        {
            b1.image.sprite = soundoffsprite;
            PlayerPrefs.SetString("sound","off");

        }
        else
        {
            SoundManager.MuteSFX(false);
            b1.image.sprite = soundonsprite;
            PlayerPrefs.SetString("sound", "on");
        }
    }
    void musictask()
    {
        // Same toggle as soundtask, for music, tracked by musicwason and saved under "music".
        musicwason = !SoundManager.IsMusicMuted();
        SoundManager.MuteMusic(true);
        if (musicwason)
        {
            b3.image.sprite = musicoffsprite;
            PlayerPrefs.SetString("music", "off");
        }
        else
        {
            SoundManager.MuteMusic(false);
            b3.image.sprite = musiconsprite;
            PlayerPrefs.SetString("music", "on");
        }
    }
    void musicontask()
    {
        SoundManager.PlaySFX("ButtonClick");
        SoundManager.MuteMusic(false);
        PlayerPrefs.SetString("music", "on");
        b3.gameObject.SetActive(true);
        anim.Play("panelanimationdown");
    }
    void paneltask()
    {
        SoundManager.PlaySFX("ButtonClick");
        // Opens the panel only when it is closed, shows its close button b6 and lowers the menu.
        if (panel.activeSelf == false)
        {
            panel.SetActive(true);
            b6.gameObject.SetActive(true);
            anim.Play("panelanimationdown");
        }
    }
    void panelclosetask()
    {
        SoundManager.PlaySFX("ButtonClick");
        panel.SetActive(false);
    }
    void panel2task()
    {
        SoundManager.PlaySFX("ButtonClick");
        if (panel2.activeSelf == false)
        {
            panel2.SetActive(true);
            b8.gameObject.SetActive(true);
            anim.Play("panelanimationdown");
        }
    }
    void panel2closetask()
    {
        SoundManager.PlaySFX("ButtonClick");
        panel2.SetActive(false);
    }
    void helptask()
    {
        SoundManager.PlaySFX("ButtonClick");
        // IsActive is false if the image's GameObject is inactive or the component is disabled.
        if (helpimg.IsActive()==false)
        {
            helpimg.gameObject.SetActive(true);
            b10.gameObject.SetActive(true);
            anim.Play("panelanimationdown");
        }
    }
    void helpclosetask()
    {
        SoundManager.PlaySFX("ButtonClick");
        helpimg.gameObject.SetActive(false);
    }
  
    void leaderboardtask()
    {
        SoundManager.PlaySFX("ButtonClick");
        // Which leaderboard appears depends on the active Social platform.
        Social.ShowLeaderboardUI();
    }
}
