/*
 * Drives the main menu drawn with the immediate-mode GUI: a home screen, a settings panel, a help
 * screen, an exit dialog and a level-select screen. Which screen shows is decided each OnGUI call
 * by the flags menuOn, displaysettings, help, escape and play, and button handlers switch between
 * screens by flipping them. Music and sound choices live in PlayerPrefs as the strings "True" or
 * "False", which Start normalizes, Update turns into the listener volume and the settings buttons
 * toggle. Level buttons load scenes by build index, with levels 2 and 3 shown only once the
 * previous level's cleared flag is stored.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Menu script.
/// </summary>
[System.Serializable]
public class menuScript : MonoBehaviour
{

    public Texture settings;
    public Texture exit;
    public Texture helpscreen;


    /// <summary>
    /// Screen size captured in Start; every rect below is a fraction of these, so a later
    /// resolution change does not move the buttons.
    /// </summary>
    float SW;
    float SH;

    public GUISkin myskin;

    bool escape = false;
    public GameObject soldier;

    public float i;
    string objectivetext = "OBJECTIVE: Kill all Enemies";
    bool menuOn;
    [System.NonSerialized]
    public static bool level1;

    public float timing = 1;

    bool displaysettings = false;

    bool help = false;//Diplay screen for Help



    bool isSoundOff = false;

    /// <summary>
    /// Filled by LoadResources from the Resources folder by name; a missing asset leaves the field
    /// null.
    /// </summary>
    private Texture LoadingTexture;//SplashScreen Image

    private Texture Loader;//Loadingscreen image
    private Texture box;//Loading screen box
    private AudioClip button_click;//Button click Sound

    private Texture LevelsBg;//Level Screen Background
    bool play;

    // Use this for initialization
    public virtual void Start()
    {
        //Fetching height and width
        // The screen size is read once, and every rect is a fraction of it. On a 1280-wide screen,
        // SW * 0.25 gives 320 pixels.
        this.SW = Screen.width;
        // Example: on a 1280x720 screen the exit panel at SW * 0.24f, SH * 0.225f starts at x
        // 307.2, y 162.
        this.SH = Screen.height;

        this.play = false;
        this.menuOn = true;
        // Resets the time scale to normal speed on entering the menu.
        Time.timeScale = 1;
        // Must run before any OnGUI call, since the level screen draws LevelsBg and every button
        // plays button_click.
        this.LoadResources();
        //Background Music Check
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {

            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        //Sound Check
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {

            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // GetKey is true on every frame the key is held, so escape stays set until the dialog's
        // close button clears it.
        if (Input.GetKey(KeyCode.Escape))
        {
            this.escape = true;
        }



        //Background music check
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {


            AudioListener.volume = 1.0f;
        }


        if (PlayerPrefs.GetString("MusicOn") == "False")
        {

            AudioListener.volume = 0;
        }

    }

    /// <summary>
    /// The blocks run in order within one call, so a later block sees flags changed by an earlier
    /// one; the escape block clears the others before the home menu check runs.
    /// </summary>
    public virtual void OnGUI()
    {
        //Help Screen
        if (this.help)
        {



            // Full-screen help image; any key press returns to the home menu.
            GUI.DrawTexture(new Rect(0, 0, this.SW, this.SH), this.helpscreen);
            if (Input.anyKeyDown)
            {
                this.help = false;
                this.menuOn = true;
            }


        }
        //Escape Screen For Exit
        if (this.escape)
        {//background box
            // Clearing these flags hides every other screen while the exit dialog is open.
            this.displaysettings = false;
            this.help = false;
            this.menuOn = false;
            this.play = false;

            // Example on a 1280x720 screen: width SW * 0.525f is 672 and height SH * 0.66f is
            // 475.2.
            GUI.DrawTexture(new Rect(this.SW * 0.24f, this.SH * 0.225f, this.SW * 0.525f, this.SH * 0.66f), this.exit);
            //Button for Exit
            if (GUI.Button(new Rect(this.SW * 0.37f, this.SH * 0.45f, this.SW * 0.25f, this.SH * 0.07f), string.Empty, this.myskin.customStyles[14]))
            {
                // Click sounds are gated on the music flag, not the sound flag, here and in every
                // other button.
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    audio.PlayOneShot(this.button_click, 2);
                }
                Application.Quit();
            }
            //Button for closing  Exit Screen
            if (GUI.Button(new Rect(this.SW * 0.37f, this.SH * 0.535f, this.SW * 0.25f, this.SH * 0.07f), string.Empty, this.myskin.customStyles[15]))
            {
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    audio.PlayOneShot(this.button_click, 2);
                }
                // Returns to the home menu, since the escape block had cleared menuOn.
                this.escape = false;
                this.menuOn = true;
            }

        }

        //Home Menus
        if (this.menuOn && (!this.play))
        {
            //Button for Play
            if (GUI.Button(new Rect(this.SW * 0.8575f, this.SH * 0.4935f, this.SW * 0.14f, this.SH * 0.06f), string.Empty, this.myskin.customStyles[7]))
            {

                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    audio.PlayOneShot(this.button_click, 2);
                }
                // Hides the home menu and shows the level screen on the next GUI pass.
                this.play = true;
            }
            //Button for More Apps
            if (GUI.Button(new Rect(this.SW * 0.785f, this.SH * 0.038f, this.SW * 0.1f, this.SH * 0.16f), string.Empty, this.myskin.customStyles[6]))
            {


                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    audio.PlayOneShot(this.button_click, 2);
                }
                Application.OpenURL("https://play.google.com/store/search?q=examplestudio&hl=en");
            }
            //Button for Setting Menu
            if (GUI.Button(new Rect(this.SW * 0.685f, this.SH * 0.455f, this.SW * 0.075f, this.SH * 0.135f), string.Empty, this.myskin.customStyles[8]))
            {
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    audio.PlayOneShot(this.button_click, 2);
                }
                this.menuOn = false;
                this.displaysettings = true;


            }
            //Button for Help Menu
            if (GUI.Button(new Rect(this.SW * 0.795f, this.SH * 0.87f, this.SW * 0.06f, this.SH * 0.12f), string.Empty, this.myskin.customStyles[5]))
            {
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    audio.PlayOneShot(this.button_click, 2);
                }
                this.menuOn = false;
                this.help = true;


            }
            //Font Size
            this.myskin.customStyles[24].fontSize = Screen.width / 50;
        }
        //Settings Menu
        if (this.displaysettings)
        {
            //Settings Background
            GUI.DrawTexture(new Rect(this.SW * 0.24f, this.SH * 0.225f, this.SW * 0.525f, this.SH * 0.66f), this.settings);
            //Music on/off button
            if (PlayerPrefs.GetString("MusicOn") == "True")
            {



                if (GUI.Button(new Rect(this.SW * 0.37f, this.SH * 0.45f, this.SW * 0.25f, this.SH * 0.07f), string.Empty, this.myskin.customStyles[27]))
                {

                    PlayerPrefs.SetString("MusicOn", "False");
                    PlayerPrefs.Save();
                }
            }
            else
            {
                if (GUI.Button(new Rect(this.SW * 0.37f, this.SH * 0.45f, this.SW * 0.25f, this.SH * 0.07f), string.Empty, this.myskin.customStyles[28]))
                {

                    PlayerPrefs.SetString("MusicOn", "True");
                    PlayerPrefs.Save();
                }

            }
            //Sound on/off button
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {


                if (GUI.Button(new Rect(this.SW * 0.37f, this.SH * 0.535f, this.SW * 0.25f, this.SH * 0.07f), string.Empty, this.myskin.customStyles[29]))
                {

                    // Unlike the music toggle, this change is not followed by PlayerPrefs.Save.
                    PlayerPrefs.SetString("SoundOn", "False");
                    AudioListener.volume = 0;
                }
            }
            else
            {
                if (GUI.Button(new Rect(this.SW * 0.37f, this.SH * 0.535f, this.SW * 0.25f, this.SH * 0.07f), string.Empty, this.myskin.customStyles[30]))
                {

                    PlayerPrefs.SetString("SoundOn", "True");
                    AudioListener.volume = 1.0f;

                }

            }
            //Button for closing settings Menu
            if (GUI.Button(new Rect(this.SW * 0.37f, this.SH * 0.62f, this.SW * 0.25f, this.SH * 0.07f), string.Empty, this.myskin.customStyles[32]))
            {

                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    audio.PlayOneShot(this.button_click, 2);
                }


                this.displaysettings = false;
                this.menuOn = true;


            }
        }
        //Level Screen
        if (this.play)
        {
            //Level Screen Background
            GUI.DrawTexture(new Rect(this.SW * 0, this.SH * 0, this.SW * 1, this.SH * 1), this.LevelsBg);
            //Button for Level 1
            if (GUI.Button(new Rect(this.SW * 0.792f, this.SH * 0.11f, this.SW * 0.03f, this.SH * 0.106f), string.Empty, this.myskin.customStyles[33]))
            {
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    audio.PlayOneShot(this.button_click, 2);
                }
                // Level buttons load scenes by build index 1 to 3, then start the Load coroutine
                // on this behaviour.
                Application.LoadLevel(1);
                StartCoroutine(Load());
            }
            //Button for Level 2 AFTER LEVEL 1 CLEARED
            if (PlayerPrefs.GetString("Level1Cleared") == "True")
            {


                if (GUI.Button(new Rect(this.SW * 0.7f, this.SH * 0.472f, this.SW * 0.0425f, this.SH * 0.106f), string.Empty, this.myskin.customStyles[34]))
                {
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                    {
                        audio.PlayOneShot(this.button_click, 2);
                    }
                    Application.LoadLevel(2);
                    StartCoroutine(Load());

                }
            }
            //Button for Level3 AFTER LEVEL2 CLEARED
            if (PlayerPrefs.GetString("Level2Cleared") == "True")
            {


                if (GUI.Button(new Rect(this.SW * 0.805f, this.SH * 0.8565f, this.SW * 0.04f, this.SH * 0.112f), string.Empty, this.myskin.customStyles[35]))
                {
                    if (PlayerPrefs.GetString("MusicOn") == "True")
                    {
                        audio.PlayOneShot(this.button_click, 2);
                    }
                    Application.LoadLevel(3);
                    StartCoroutine(Load());

                }
            }

            //Button for closing level select
            if (GUI.Button(new Rect(this.SW * 0.898f, this.SH * 0.5f, this.SW * 0.082f, this.SH * 0.055f), string.Empty, this.myskin.customStyles[36]))
            {
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    audio.PlayOneShot(this.button_click, 2);
                }
                // Going back clears only play; menuOn is still true, so the home menu shows again.
                this.play = false;
            }

        }


    }
    //Loading resources such as textures and audio in menu scene
    public virtual void LoadResources()
    {
        // Each load is cast to its type; if an asset is absent the field ends up null.
        this.LoadingTexture = (Texture)Resources.Load("loader", typeof(Texture));
        this.Loader = (Texture)Resources.Load("loader_background", typeof(Texture));
        this.box = (Texture)Resources.Load("box", typeof(Texture));
        this.button_click = (AudioClip)Resources.Load("button_click", typeof(AudioClip));
        this.LevelsBg = (Texture)Resources.Load("bg", typeof(Texture));
    }
    //Loading screen
    public virtual IEnumerator Load()
    {
        // Shows the large native activity indicator on handheld devices, then yields a zero-second
        // wait before the coroutine ends.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
}
