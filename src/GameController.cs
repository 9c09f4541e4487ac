/*
 * Runs one level's session. Start resets the per-level flags, score and health and writes marker
 * keys to PlayerPrefs. Update toggles pause on Escape, and OnGUI draws the HUD and the
 * level-complete, pause and game-over dialogs every frame, loading scenes from their buttons.
 * Health lives in the PlayerPrefs key "pHealth", which OnGUI reads each frame, so whatever writes
 * that key decides when game over shows. The static isPause, isPlayerDestroyed, score and Pause_Ad
 * are shared across scripts, and the LevelSelection flags choose which success screen appears.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class GameController : MonoBehaviour {

   /// <summary>
   /// Copied from "pHealth" in OnGUI each frame while unpaused and alive; starts at 1000.
   /// </summary>
   public float currentHealth;
	/// <summary>
	/// Sized from screen height in Start, e.g. a 1080-pixel screen gives width 358 and height 46
	/// after the int casts.
	/// </summary>
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	private float SH;
	private float SW ;

	
	public Texture clockBG;
	public Texture clockFG;
	public static bool isPause;
	public static bool isPlayerDestroyed;
	public Texture texBG;
	public Texture pause;
	public Texture gameOver;
	public Texture SuccessTexture;
	public static int score;
	/// <summary>
	/// Loaded from "BestScore" in Start and raised only on game over when the run's score beats it.
	/// </summary>
	private int bestScore;
	public GUISkin guiSkin;
	/// <summary>
	/// Set true by the on-screen pause button; nothing in this class clears it.
	/// </summary>
	public static bool Pause_Ad;
	
	public AudioClip hit1EnemyDownSound;
	public AudioClip hit2GoodShotCommanderSound;
	public AudioClip hit3WellDoneSound;
	public AudioClip hit4TheActionsHereSound;
	public AudioClip hit5TheyWontGetAwaySound;
	public AudioClip PlayerSound;
	public GameObject Soldier;
	public Texture header;
	
	//Ad Variablitites
	public static bool Deatth_Ad = true;
	/// <summary>
	/// These three stay true until their dialog first shows, so each PlayerPrefs marker key is
	/// written only once per episode.
	/// </summary>
	public bool GameOverBool;
	public bool PauseBool;
	public bool CompleteLevelBool;
	/// <summary>
	/// Gates the HUD, the score labels and the pause button; every dialog sets it false so the HUD
	/// hides behind it.
	/// </summary>
	public bool scorebool;
	public GameObject SoldierAnim;
	public RadarScript Radar;
	public virtual void Start () 
	{
		// Layout values are read once at start; rects based on SW and SH keep those sizes
		// afterwards.
		SH = Screen.height;
		SW  = Screen.width;
		Radar.enabled = true;
		// Reset so a pause state from an earlier scene does not carry into this one.
		PlayerPrefs.SetString ("PauseClicked", "False");
		scorebool = true;
		GameOverBool = true;
		PauseBool = true;
		CompleteLevelBool = true;
		PlayerPrefs.SetInt ("Pause", 0);
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("LevelClear", 0);
		
		// The sound preference is stored as the string "True"; any other value, including a
		// missing key, mutes.
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{	AudioListener.volume = 1f;}
		else
		{	AudioListener.volume = 0f;}
		isPlayerDestroyed = false;
		// The dialogs leave timeScale at 0 before a scene loads, so it is restored here.
		Time.timeScale = 1.0f;
		score = 0;
		bestScore = PlayerPrefs.GetInt ("BestScore");
		isPause = false;
		currentHealth = 1000;
		// The health bar divides this key by 1000, so 1000 draws a full bar.
		PlayerPrefs.SetFloat("pHealth",1000);
		btnHealthWidth = (int)(Screen.height *0.332f);
		btnHealthHeight = (int)(Screen.height *0.043f);
		btnHealthX = (int)(Screen.height *0.17f);
		btnHealthY = (int)(Screen.height *0.065f);
	}

	public virtual void Update () 
	{
		// Escape is ignored once health is 0 or less, so it cannot lift the game-over freeze.
		if (Input.GetKeyDown (KeyCode.Escape) && PlayerPrefs.GetFloat ("pHealth") > 0) 
		{
			isPause = !isPause;
			if (isPause) {
				PlayerPrefs.SetString ("PauseClicked", "True");
				scorebool = false;
				// PauseBool limits the "Pause" marker to one write per pause; unpausing sets it
				// true again.
				if (PauseBool) {
					PlayerPrefs.SetInt ("Pause", 1);
					Debug.Log ("The pause ad escape is here");
					PauseBool = false;
				}
				AudioListener.volume = 0f;
				PlayerPrefs.SetString ("PauseClicked", "True");
				// With timeScale at 0, Update still runs, which is what lets a second Escape
				// unpause.
				Time.timeScale = 0;
				audio.enabled = false;
			} else {
				PlayerPrefs.SetString ("PauseClicked", "False");
				scorebool = true;
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					AudioListener.volume = 1f;
				} else {
					AudioListener.volume = 0f;
				}
				Time.timeScale = 1.0f;
				audio.enabled = true;
				PauseBool = true;
			}
		}		
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		// Font size follows screen width, e.g. 1920 pixels gives 48.
		guiSkin.customStyles[0].fontSize = Screen.width/40;
		if (scorebool) 
		{
			// Drawn as buttons with empty text purely as backgrounds; their click result is
			// ignored.
			GUI.Button (new Rect (SW * 0.000f, SH * 0.12f, SW * 0.2f, SH * 0.06f), "",guiSkin.customStyles[24]);//Score Background
			GUI.Button (new Rect (SW * 0.000f, SH * 0.22f, SW * 0.2f, SH * 0.06f), "",guiSkin.customStyles[25]);//Highscore Background
		}
		
		//First level completed pop up dialog
		if(LevelSelection.FirstLevelFlag == true)
		{
			// Success screens run every frame while the level flag is true, re-freezing time each
			// time.
			Radar.enabled = false;
			Time.timeScale = 0.0f;
			scorebool = false;
			if (CompleteLevelBool) 
			{
				PlayerPrefs.SetInt ("LevelClear", 1);
				Debug.Log ("level1 complete ad is here");
				CompleteLevelBool = false;
			}
			GUI.DrawTexture(new Rect(SW * 0.3f, SH * 0.06f, SW * 0.373f, SH * 0.9f),SuccessTexture);//Logo Success Screen
			// This button loads the next scene without restoring timeScale or audio here.
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.3f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[22]))//Level2 btn
			{
				Application.LoadLevel(2);
			}
			
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.5f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[9]))//Replay
			{
				Time.timeScale = 1;
				audio.enabled = true;
				isPause=false;
				Application.LoadLevel (1);
				
			}
			
			
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.7f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[21]))//Level btn for Level select
			{
				Time.timeScale = 1;
				audio.enabled = true;
				Application.LoadLevel(0);
			}
			
			
		}
		//End First level Success Screen
		
		//Second Level Completed
		if (LevelSelection.SecondLevelFlag == true) 
		{
			
			// Same pattern as the first level, but Replay reloads scene 2 and the top button loads
			// scene 3.
			Radar.enabled = false;
			Time.timeScale = 0.0f;
			scorebool = false;
			if (CompleteLevelBool) 
			{
				PlayerPrefs.SetInt ("LevelClear", 1);
				Debug.Log ("level2 complete ad is here");
				CompleteLevelBool = false;
			}
			GUI.DrawTexture(new Rect(SW * 0.3f, SH * 0.06f, SW * 0.373f, SH * 0.9f),SuccessTexture);//Logo Success Screen
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.3f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[22]))//Level3 btn
			{
				Application.LoadLevel(3);
			}
			
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.5f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[9]))//Replay
			{
				Time.timeScale = 1;
				audio.enabled = true;
				isPause=false;
				Application.LoadLevel(2);
				
			}
			
			
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.7f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[21]))//Level btn for Level select
			{
				Time.timeScale = 1;
				audio.enabled = true;
				Application.LoadLevel(0);
			}
			
			
		}
		
		
		
		//Third Level completed
		if(LevelSelection.ThirdLevelFlag == true)
		{
			
			// The last level offers only Replay and level select, moved up one slot.
			Radar.enabled = false;
			Time.timeScale = 0.0f;
			scorebool = false;
			if (CompleteLevelBool) 
			{
				PlayerPrefs.SetInt ("LevelClear", 1);
				Debug.Log ("level3 complete ad is here");
				CompleteLevelBool = false;
			}
			GUI.DrawTexture(new Rect(SW * 0.3f, SH * 0.06f, SW * 0.373f, SH * 0.9f),SuccessTexture);//Logo Success Screen
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.3f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[9]))//Replay
			{
				Time.timeScale = 1;
				audio.enabled = true;
				isPause=false;
				Application.LoadLevel(3);
				
			}
			
			
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.5f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[21]))//Level btn for Level select
			{
				Time.timeScale = 1;
				audio.enabled =true;
				Application.LoadLevel(0);
			}
			
			
		}
		
		// The HUD appears only while unpaused and alive; pausing or dying hides it.
		if ((isPause == false) && (PlayerPrefs.GetFloat("pHealth") > 0)) 
		{
			//Main Screen Health bar
			
			currentHealth = PlayerPrefs.GetFloat("pHealth");
			
			if (scorebool) {

				GUI.DrawTexture (new Rect (Screen.width *0.010f, Screen.height *0.003f, Screen.width * 0.85f, Screen.height *0.05f), clockBG);
				// Fill width scales with remaining health, e.g. 500 health on a 1920-wide screen
				// gives about 801 pixels.
				GUI.DrawTexture (new Rect (Screen.height *0.03f, Screen.height *0.035f, Screen.width*0.8345f * (PlayerPrefs.GetFloat("pHealth") / 1000), Screen.height *0.017f), clockFG);
			}
			// Short-circuiting means the pause button is neither drawn nor clickable while
			// scorebool is false.
			if (scorebool && GUI.Button(new Rect(Screen.width *0.93f, Screen.height * 0.010f, Screen.height *0.1f, Screen.height * 0.06f), "",guiSkin.customStyles[10]))
			{
				PlayerPrefs.SetString ("PauseClicked", "True");
				isPause=true;
				audio.enabled = false;
				Time.timeScale = 0;
				AudioListener.volume = 0f;
				print("pause clicked");
				Pause_Ad = true;
				scorebool = false;
			}
			

			if (scorebool) 
			{
				//score Label
				GUI.Label(new Rect(Screen.height *0.22f, Screen.height * 0.11f, Screen.height *0.2f, Screen.height *0.2f), "" + score,guiSkin.customStyles[0]);
				//Best score Label
				GUI.Label(new Rect(Screen.height *0.21f, Screen.height * 0.215f, Screen.height *0.2f, Screen.height *0.2f), "" + PlayerPrefs.GetInt("BestScore"),guiSkin.customStyles[0]);
			}
			
		}
		
		//Pause Menu
		if (isPause)
		{
			// Reached both from Escape and from the pause button; only the first frame of a pause
			// writes the marker.
			if (PauseBool) 
			{
				PlayerPrefs.SetInt ("Pause", 1);
				Debug.Log ("The pause ad is here");
				PauseBool = false;
			}
			GUI.DrawTexture(new Rect(SW*0.3f, SH * 0.06f, SW * 0.373f, SH * 0.9f),pause);//Logo
			
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.3f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[11]))//Resume
			{	scorebool = true;
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{	AudioListener.volume = 1f;}
				else
				{	AudioListener.volume = 0f;}
				isPause = false;
				PauseBool = true;
				Time.timeScale =1;
				audio.enabled = true;
				PlayerPrefs.SetString ("PauseClicked", "False");
			}
			
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.5f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[9]))//Replay
			{
				// Application.LoadLevel takes effect at the end of the frame, so the assignments
				// after it still run.
				AudioListener.volume = 1f;
				score = 0;
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1;
				audio.enabled = true;
				isPause=false;
				
				
			}
			
			if (GUI.Button (new Rect (SW * 0.36f, SH * 0.7f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[21]))//Level btn for Level select
			{
				Time.timeScale = 1;
				audio.enabled = true;
				isPause=false;
				
				Application.LoadLevel (0);
			}
		}
		
		//Game over
		if (PlayerPrefs.GetFloat("pHealth") <= 0) 
		{
			// Runs every frame while health is 0 or less, keeping time frozen, audio muted and the
			// radar off.
			scorebool = false;
			Radar.enabled = false;
			if (GameOverBool) 
			{
				PlayerPrefs.SetInt ("GameOver", 1);
				Debug.Log ("The gameover ad is here");
				GameOverBool = false;
			}
			
			AudioListener.volume = 0f;
			Soldier.animation.Play("soldierDieFront");
			Time.timeScale = 0;
			audio.enabled = false;
			
			// Once saved, bestScore equals score, so later frames skip the write.
			if (score > bestScore) 
			{
				bestScore = score;
				PlayerPrefs.SetInt ("BestScore",bestScore);
				PlayerPrefs.Save();
				
			}
			// Shared with other scripts as the signal that the player is dead.
			isPlayerDestroyed = true;
			
			
			
			
			GUI.DrawTexture(new Rect(SW*0.3f, SH * 0.06f, SW * 0.373f, SH * 0.9f),gameOver);//Logo - Game over
			
			// Replay reloads the current scene; Start then resets health, score and the marker
			// keys.
			if(GUI.Button(new Rect(SW*0.36f, SH * 0.3f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[9]))//Replay
						{				
							Time.timeScale = 1;
							audio.enabled = true;
							isPause=false;
							Application.LoadLevel(Application.loadedLevel);

			}
			
			
			if(GUI.Button(new Rect(SW*0.36f, SH * 0.5f, SW * 0.25f, SH * 0.15f), "",guiSkin.customStyles[21]))//Level btn for Level select
			{
				Time.timeScale = 1;
				audio.enabled = true;
				Application.LoadLevel(0);
			}
		}
	}
	
	public virtual void DrawPauseDialog()
	{
	}
	
	public virtual void PlayeHitSound()
	{
		Debug.Log("Inside the playhitsound");
		// The int overload of Range excludes its upper bound, so a is 0 to 4 and each of the five
		// clips is equally likely.
		int a = UnityEngine.Random.Range(0, 5);
		if(a==0)
		audio.PlayOneShot( hit1EnemyDownSound, 1.0f ); 
		else 
		if(a==1)
		audio.PlayOneShot( hit2GoodShotCommanderSound, 1.0f ); 
		else 
		if(a==2)
		audio.PlayOneShot( hit3WellDoneSound, 1.0f ); 
		else 
		if(a==3)
		audio.PlayOneShot( hit4TheActionsHereSound, 1.0f ); 
		else 
		audio.PlayOneShot( hit5TheyWontGetAwaySound, 1.0f ); 
	}
	
	//ANdroid code

	public IEnumerator  Load () {
        // Shows the large Android activity indicator, then yields once.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
    }

	public virtual void Main()
	{
	}
}
