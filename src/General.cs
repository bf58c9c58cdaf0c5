/*
 * Runs one level's round. On load it picks a score target and a time limit from the scene name.
 * Each frame it shows the score kept in GorillaControl.levelscore, counts the limit down and
 * decides between game over and level complete. Either ending waits gameover_timer seconds, sets
 * Time.timeScale to 0, shows one ad and swaps the main panel for the result panel. Completing a
 * level writes a PlayerPrefs flag for the next level, and the SelectLevel handlers read that flag
 * to decide whether to load. In scene "FreeMode" this script shows no time limit and ends nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;



/// <summary>
/// Expects one instance per level scene, with its panels, labels and sprite assigned in the
/// inspector. Each panel is shown or hidden only by playing its TweenAlpha forward or in reverse.
/// </summary>
public class General : MonoBehaviour
{
    public UIPanel mainpanel;
    public UIPanel gameoverPanel;
    public UIPanel levelcompletePanel;
    public UIPanel quitgamePanel;
    public UIPanel pausePanel;
    /// <summary>
    /// Seconds between an ending being decided and the result panel appearing. Both endings share
    /// it, and it counts in scaled time, so pausing during the delay holds it. Because the field is
    /// public, an inspector value replaces the 2-second default.
    /// </summary>
    public float gameover_timer = 2f;

    public UILabel scoreLabel;
    public UILabel leveltimerLabel;
    public UILabel starterlabel;

    public UISprite startersprite;

    /// <summary>
    /// Set only when the time limit runs out and the level was not already completed. Nothing here
    /// clears it, so the round stays ended until a scene load creates a new instance.
    /// </summary>
    public bool gameover;

    /// <summary>
    /// Set only when the score target is reached and the round has not timed out. Like gameover, it
    /// is never cleared, so at most one of the two is set here in any round.
    /// </summary>
    public bool levelcompleted;

    /// <summary>
    /// Score target for the current scene, compared each frame with GorillaControl.levelscore. It
    /// stays 0 when the scene name matches no level.
    /// </summary>
    private float levelscore;
    /// <summary>
    /// Seconds left, counted down in Update. The last subtraction is not clamped, so the value can
    /// end slightly below zero; for example, 0.01 minus a 0.02-second frame leaves -0.01.
    /// </summary>
    private float leveltimer;
    /// <summary>
    /// Makes the ad at an ending show once, even though the ending branch repeats every frame after
    /// its delay.
    /// </summary>
    private bool once;
    /// <summary>
    /// Set by PauseGameButton and cleared by ResumeGameButton. Only QuitGameNoButton reads it.
    /// </summary>
    private bool paused;

    /// <summary>
    /// Being static, it keeps its value across scene loads and restarts. Each game-over ad flips
    /// it, so successive game overs alternate between the two ad services.
    /// </summary>
    public static bool adschange; //numun change kardisha har bar


    // Use this for initialization
    void Start()
    {




        // Time.timeScale is global and survives scene loads, and the pause, quit and ending paths
        // leave it at 0. Resetting it here lets a restarted or newly loaded level run.
        Time.timeScale = 1f;

        // A scene name not in this list leaves levelscore and leveltimer at 0. Outside "FreeMode",
        // the first Update then sets gameover.
        if (Application.loadedLevelName == "Level1")
        {
            // Targets rise by 50 per level up to Level20 and by 100 up to Level30, with larger
            // steps for the last two. The time limits grow less regularly.
            levelscore = 50f;
            leveltimer = 60f;
        }
        if (Application.loadedLevelName == "Level2")
        {
            levelscore = 100f;
            leveltimer = 120f;
        }
        if (Application.loadedLevelName == "Level3")
        {
            levelscore = 150f;
            leveltimer = 150f;
        }
        if (Application.loadedLevelName == "Level4")
        {
            levelscore = 200f;
            leveltimer = 180f;
        }
        if (Application.loadedLevelName == "Level5")
        {
            levelscore = 250f;
            leveltimer = 200f;
        }
        if (Application.loadedLevelName == "Level6")
        {
            levelscore = 300f;
            leveltimer = 250f;
        }
        if (Application.loadedLevelName == "Level7")
        {
            levelscore = 350f;
            leveltimer = 280f;
        }
        if (Application.loadedLevelName == "Level8")
        {
            levelscore = 400f;
            leveltimer = 320f;
        }
        if (Application.loadedLevelName == "Level9")
        {
            levelscore = 450f;
            leveltimer = 350f;
        }
        if (Application.loadedLevelName == "Level10")
        {
            levelscore = 500f;
            leveltimer = 400f;
        }
        if (Application.loadedLevelName == "Level11")
        {
            levelscore = 550f;
            leveltimer = 450f;
        }
        if (Application.loadedLevelName == "Level12")
        {
            levelscore = 600f;
            leveltimer = 480f;
        }
        if (Application.loadedLevelName == "Level13")
        {
            levelscore = 650f;
            leveltimer = 500f;
        }
        if (Application.loadedLevelName == "Level14")
        {
            levelscore = 700f;
            leveltimer = 500f;
        }
        if (Application.loadedLevelName == "Level15")
        {
            levelscore = 750f;
            leveltimer = 550f;
        }
        if (Application.loadedLevelName == "Level16")
        {
            levelscore = 800f;
            leveltimer = 550f;
        }
        if (Application.loadedLevelName == "Level17")
        {
            levelscore = 850f;
            leveltimer = 600f;
        }
        if (Application.loadedLevelName == "Level18")
        {
            levelscore = 900f;
            leveltimer = 600f;
        }
        if (Application.loadedLevelName == "Level19")
        {
            levelscore = 950f;
            leveltimer = 650f;
        }
        if (Application.loadedLevelName == "Level20")
        {
            levelscore = 1000f;
            leveltimer = 650f;
        }
        if (Application.loadedLevelName == "Level21")
        {
            levelscore = 1100f;
            leveltimer = 700f;
        }
        if (Application.loadedLevelName == "Level22")
        {
            levelscore = 1200f;
            leveltimer = 700f;
        }
        if (Application.loadedLevelName == "Level23")
        {
            levelscore = 1300f;
            leveltimer = 750f;
        }
        if (Application.loadedLevelName == "Level24")
        {
            levelscore = 1400f;
            leveltimer = 750f;
        }
        if (Application.loadedLevelName == "Level25")
        {
            levelscore = 1500f;
            leveltimer = 800f;
        }
        if (Application.loadedLevelName == "Level26")
        {
            levelscore = 1600f;
            leveltimer = 800f;
        }
        if (Application.loadedLevelName == "Level27")
        {
            levelscore = 1700f;
            leveltimer = 900f;
        }
        if (Application.loadedLevelName == "Level28")
        {
            levelscore = 1800f;
            leveltimer = 900f;
        }
        if (Application.loadedLevelName == "Level29")
        {
            levelscore = 1900f;
            leveltimer = 1000f;
        }
        if (Application.loadedLevelName == "Level30")
        {
            levelscore = 2000f;
            leveltimer = 1000f;
        }
        if (Application.loadedLevelName == "Level31")
        {
            levelscore = 3000f;
            leveltimer = 1200f;
        }
        if (Application.loadedLevelName == "Level32")
        {
            levelscore = 5000f;
            leveltimer = 1500f;
        }

        // Only timed levels show the briefing. In FreeMode, startersprite and starterlabel keep
        // whatever enabled state the scene gives them.
        if(Application.loadedLevelName!="FreeMode")
        {
                    startersprite.enabled = true;
                    starterlabel.enabled=true;
                    // For example, Level5 shows "Score 250 Points to complete the level...". The
                    // float 250f prints without decimals.
                    starterlabel.text = "Score " + levelscore+" Points to complete the level..." ;
        }
        
    }

    /// <summary>
    /// Seconds the briefing stays visible. It counts down only outside FreeMode, in scaled time, so
    /// it stops while the game is paused.
    /// </summary>
    private float startertimer = 5f;


    // Update is called once per frame
    void Update()
    {
        // Reads the static counter that GorillaControl adds to. The label is rewritten every
        // frame, even after an ending has frozen time.
        scoreLabel.text = GorillaControl.levelscore.ToString();

        if(Application.loadedLevelName!="FreeMode")
        {
        // Format "0" rounds to a whole number, so 59.6 seconds left shows as "60".
        leveltimerLabel.text = leveltimer.ToString("0");

          // Once the countdown drops below zero it stops, and from that frame on the check below
          // keeps the briefing hidden.
          if(startertimer>=0f)
          {
             startertimer=startertimer-Time.deltaTime;
          }

            if(startertimer<=0f)
            {
          startersprite.enabled=false;
           starterlabel.enabled=false;
            }
        
        }
        else
        {
            // FreeMode never counts a limit, so the label always reads "∞" there.
            leveltimerLabel.text="∞";
        }
                    
         

        // The quit dialog freezes time without showing the pause panel. QuitGameNoButton undoes
        // both, but leaves a paused game paused.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Freezing time also stops every scaled-time countdown here and in GorillaControl
            // until a button handler restores timeScale.
            Time.timeScale = 0f;
            quitgamePanel.GetComponent<TweenAlpha>().PlayForward();
        }

        if (Application.loadedLevelName != "FreeMode")
        {

            // The timer stops at its first negative value, so after a timeout the label holds
            // there.
            if (leveltimer >= 0f)
            {
                leveltimer = leveltimer - Time.deltaTime;

            }

            // Only one of the two ends is taken: a completed level cannot time out during its grace
            // delay, and a score reached after the timeout, or in the same frame, neither completes
            // the level nor unlocks the next one.
            if (leveltimer <= 0f && levelcompleted == false)
            {
                gameover = true;

            }

            // Once reached, this block runs again every frame, so the next level's flag is written
            // again each frame while the scene stays loaded.
            if (GorillaControl.levelscore >= levelscore && gameover == false)
            {
                levelcompleted = true;

                // LevelN stores 1 under the key "Level" followed by N+1, the value that the
                // matching SelectLevel handler tests. Level32 unlocks nothing.
                if (Application.loadedLevelName == "Level1")
                {
                    PlayerPrefs.SetInt("Level2", 1);
                }
                if (Application.loadedLevelName == "Level2")
                {
                    PlayerPrefs.SetInt("Level3", 1);
                }
                if (Application.loadedLevelName == "Level3")
                {
                    PlayerPrefs.SetInt("Level4", 1);
                }
                if (Application.loadedLevelName == "Level4")
                {
                    PlayerPrefs.SetInt("Level5", 1);
                }
                if (Application.loadedLevelName == "Level5")
                {
                    PlayerPrefs.SetInt("Level6", 1);
                }
                if (Application.loadedLevelName == "Level6")
                {
                    PlayerPrefs.SetInt("Level7", 1);
                }
                if (Application.loadedLevelName == "Level7")
                {
                    PlayerPrefs.SetInt("Level8", 1);
                }
                if (Application.loadedLevelName == "Level8")
                {
                    PlayerPrefs.SetInt("Level9", 1);
                }
                if (Application.loadedLevelName == "Level9")
                {
                    PlayerPrefs.SetInt("Level10", 1);
                }
                if (Application.loadedLevelName == "Level10")
                {
                    PlayerPrefs.SetInt("Level11", 1);
                }
                if (Application.loadedLevelName == "Level11")
                {
                    PlayerPrefs.SetInt("Level12", 1);
                }
                if (Application.loadedLevelName == "Level12")
                {
                    PlayerPrefs.SetInt("Level13", 1);
                }
                if (Application.loadedLevelName == "Level13")
                {
                    PlayerPrefs.SetInt("Level14", 1);
                }
                if (Application.loadedLevelName == "Level14")
                {
                    PlayerPrefs.SetInt("Level15", 1);
                }
                if (Application.loadedLevelName == "Level15")
                {
                    PlayerPrefs.SetInt("Level16", 1);
                }
                if (Application.loadedLevelName == "Level16")
                {
                    PlayerPrefs.SetInt("Level17", 1);
                }
                if (Application.loadedLevelName == "Level17")
                {
                    PlayerPrefs.SetInt("Level18", 1);
                }
                if (Application.loadedLevelName == "Level18")
                {
                    PlayerPrefs.SetInt("Level19", 1);
                }
                if (Application.loadedLevelName == "Level19")
                {
                    PlayerPrefs.SetInt("Level20", 1);
                }
                if (Application.loadedLevelName == "Level20")
                {
                    PlayerPrefs.SetInt("Level21", 1);
                }
                if (Application.loadedLevelName == "Level21")
                {
                    PlayerPrefs.SetInt("Level22", 1);
                }
                if (Application.loadedLevelName == "Level22")
                {
                    PlayerPrefs.SetInt("Level23", 1);
                }
                if (Application.loadedLevelName == "Level23")
                {
                    PlayerPrefs.SetInt("Level24", 1);
                }
                if (Application.loadedLevelName == "Level24")
                {
                    PlayerPrefs.SetInt("Level25", 1);
                }
                if (Application.loadedLevelName == "Level25")
                {
                    PlayerPrefs.SetInt("Level26", 1);
                }
                if (Application.loadedLevelName == "Level26")
                {
                    PlayerPrefs.SetInt("Level27", 1);
                }
                if (Application.loadedLevelName == "Level27")
                {
                    PlayerPrefs.SetInt("Level28", 1);
                }
                if (Application.loadedLevelName == "Level28")
                {
                    PlayerPrefs.SetInt("Level29", 1);
                }
                if (Application.loadedLevelName == "Level29")
                {
                    PlayerPrefs.SetInt("Level30", 1);
                }
                if (Application.loadedLevelName == "Level30")
                {
                    PlayerPrefs.SetInt("Level31", 1);
                }
                if (Application.loadedLevelName == "Level31")
                {
                    PlayerPrefs.SetInt("Level32", 1);
                }
            }
        }

        // Runs every frame once set. After the delay, the ad is fenced by once, while the panel
        // tweens are replayed every frame.
        if (gameover == true)
        {

            if (gameover_timer >= 0f)
            {
                gameover_timer = gameover_timer - Time.deltaTime;
            }
            if (gameover_timer <= 0f)
            {
                // Freezes the game for the result screen. Start, ResumeGameButton or
                // QuitGameNoButton can set the time scale back to 1.
                Time.timeScale = 0f;
             
                if (once == false)
                {
                    // For each service, the ad is shown first and then another is requested, so
                    // the next game over with that service has one ready.
                    if (adschange == true)
                    {
                        adschange = false;
                        Heyzap.HZInterstitialAd.Show();
                        Heyzap.HZInterstitialAd.Fetch();
                        once = true;
                    }
                    else

                    {
                        adschange = true;
                        StartApp.StartAppWrapper.showAd();
                        StartApp.StartAppWrapper.loadAd();
                        once = true;
                    }


                }


                // The main HUD fades out as the game-over panel fades in. Both calls repeat each
                // frame while this branch runs.
                mainpanel.GetComponent<TweenAlpha>().PlayReverse();
                gameoverPanel.GetComponent<TweenAlpha>().PlayForward();
            }


        }

        // Uses the same delay and once flag as the game-over branch, but a completed level always
        // shows a Unity Ads ad instead of the alternating pair.
        if (levelcompleted == true)
        {

            if (gameover_timer >= 0f)
            {
                gameover_timer = gameover_timer - Time.deltaTime;
            }
            if (gameover_timer <= 0f)
            {
                Time.timeScale = 0f;
                if (once == false)
                {
                    Advertisement.Show();
                    once = true;
                }

                mainpanel.GetComponent<TweenAlpha>().PlayReverse();
                // Leaves the result panel up with time frozen; only the button handlers below move
                // the player on.
                levelcompletePanel.GetComponent<TweenAlpha>().PlayForward();
            }


        }






    }



    /// <summary>
    /// Application.Quit closes the player in builds and does nothing inside the editor.
    /// </summary>
    public void QuitGameYesButton()
    {
        Application.Quit();
    }
    /// <summary>
    /// Called when the quit dialog opened by Escape is declined.
    /// </summary>
    public void QuitGameNoButton()
    {
        // Declining from the pause menu leaves the game paused behind it.
        if (paused == false)
        {
            Time.timeScale = 1f;
        }
        quitgamePanel.GetComponent<TweenAlpha>().PlayReverse();
    }
    /// <summary>
    /// Shows a Unity Ads ad on every pause, while the endings show one per round. The panel swap
    /// mirrors the one the endings use.
    /// </summary>
    public void PauseGameButton()
    {
        Time.timeScale = 0f;
        paused = true;
        Advertisement.Show();
        pausePanel.GetComponent<TweenAlpha>().PlayForward();
        mainpanel.GetComponent<TweenAlpha>().PlayReverse();
    }

    /// <summary>
    /// Clearing paused lets a later QuitGameNoButton restore normal time again.
    /// </summary>
    public void ResumeGameButton()
    {
        paused = false;
        Time.timeScale = 1f;
        pausePanel.GetComponent<TweenAlpha>().PlayReverse();
        mainpanel.GetComponent<TweenAlpha>().PlayForward();
    }



    /// <summary>
    /// Sets LoadingScript.leveltoload to 1, then loads build index 0.
    /// </summary>
    public void MainMenuButton()
    {
        LoadingScript.leveltoload = 1;
        Application.LoadLevel(0);

    }

    /// <summary>
    /// Reloading the current build index re-runs Start here and in GorillaControl, which resets the
    /// target, the timer and the static score. adschange is not reset, so the ad alternation
    /// carries on.
    /// </summary>
    public void RestartButton()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Level1 has no lock. Each SelectLevelN loads build index N + 2, so Level1 loads 3 and Level32
    /// loads 34.
    /// </summary>
    public void SelectLevel1()
    {
        Application.LoadLevel(3);
    }


    public void SelectLevel2()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so clicking a level that was never
        // unlocked does nothing. Only the exact value 1 opens it.
        if (PlayerPrefs.GetInt("Level2") == 1)
        {

            Application.LoadLevel(4);
        }
    }


    public void SelectLevel3()
    {
        if (PlayerPrefs.GetInt("Level3") == 1)
        {
            Application.LoadLevel(5);
        }
    }


    public void SelectLevel4()
    {
        if (PlayerPrefs.GetInt("Level4") == 1)
        {

            Application.LoadLevel(6);
        }
    }

    public void SelectLevel5()
    {
        if (PlayerPrefs.GetInt("Level5") == 1)
        {

            Application.LoadLevel(7);
        }
    }

    public void SelectLevel6()
    {
        if (PlayerPrefs.GetInt("Level6") == 1)
        {

            Application.LoadLevel(8);
        }
    }


    public void SelectLevel7()
    {
        if (PlayerPrefs.GetInt("Level7") == 1)
        {

            Application.LoadLevel(9);
        }
    }

    public void SelectLevel8()
    {
        if (PlayerPrefs.GetInt("Level8") == 1)
        {

            Application.LoadLevel(10);
        }
    }


    public void SelectLevel9()
    {
        if (PlayerPrefs.GetInt("Level9") == 1)
        {

            Application.LoadLevel(11);
        }
    }


    public void SelectLevel10()
    {
        if (PlayerPrefs.GetInt("Level10") == 1)
        {

            Application.LoadLevel(12);
        }
    }

    public void SelectLevel11()
    {
        if (PlayerPrefs.GetInt("Level11") == 1)
        {

            Application.LoadLevel(13);
        }
    }


    public void SelectLevel12()
    {
        if (PlayerPrefs.GetInt("Level12") == 1)
        {

            Application.LoadLevel(14);
        }
    }

    public void SelectLevel13()
    {
        if (PlayerPrefs.GetInt("Level13") == 1)
        {

            Application.LoadLevel(15);
        }
    }

    public void SelectLevel14()
    {
        if (PlayerPrefs.GetInt("Level14") == 1)
        {

            Application.LoadLevel(16);
        }
    }


    public void SelectLevel15()
    {
        if (PlayerPrefs.GetInt("Level15") == 1)
        {

            Application.LoadLevel(17);
        }
    }


    public void SelectLevel16()
    {
        if (PlayerPrefs.GetInt("Level16") == 1)
        {

            Application.LoadLevel(18);
        }
    }


    public void SelectLevel17()
    {
        if (PlayerPrefs.GetInt("Level17") == 1)
        {

            Application.LoadLevel(19);
        }
    }


    public void SelectLevel18()
    {
        if (PlayerPrefs.GetInt("Level18") == 1)
        {

            Application.LoadLevel(20);
        }
    }


    public void SelectLevel19()
    {
        if (PlayerPrefs.GetInt("Level19") == 1)
        {

            Application.LoadLevel(21);
        }
    }


    public void SelectLevel20()
    {
        if (PlayerPrefs.GetInt("Level20") == 1)
        {

            Application.LoadLevel(22);
        }
    }

    public void SelectLevel21()
    {
        if (PlayerPrefs.GetInt("Level21") == 1)
        {

            Application.LoadLevel(23);
        }
    }


    public void SelectLevel22()
    {
        if (PlayerPrefs.GetInt("Level22") == 1)
        {

            Application.LoadLevel(24);
        }
    }


    public void SelectLevel23()
    {
        if (PlayerPrefs.GetInt("Level23") == 1)
        {

            Application.LoadLevel(25);
        }
    }

    public void SelectLevel24()
    {
        if (PlayerPrefs.GetInt("Level24") == 1)
        {

            Application.LoadLevel(26);
        }
    }

    public void SelectLevel25()
    {
        if (PlayerPrefs.GetInt("Level25") == 1)
        {

            Application.LoadLevel(27);
        }
    }

    public void SelectLevel26()
    {
        if (PlayerPrefs.GetInt("Level26") == 1)
        {

            Application.LoadLevel(28);
        }
    }


    public void SelectLevel27()
    {
        if (PlayerPrefs.GetInt("Level27") == 1)
        {

            Application.LoadLevel(29);
        }
    }


    public void SelectLevel28()
    {
        if (PlayerPrefs.GetInt("Level28") == 1)
        {

            Application.LoadLevel(30);
        }
    }


    public void SelectLevel29()
    {
        if (PlayerPrefs.GetInt("Level29") == 1)
        {

            Application.LoadLevel(31);
        }
    }


    public void SelectLevel30()
    {
        if (PlayerPrefs.GetInt("Level30") == 1)
        {

            Application.LoadLevel(32);
        }
    }

    public void SelectLevel31()
    {
        if (PlayerPrefs.GetInt("Level31") == 1)
        {

            Application.LoadLevel(33);
        }
    }

    public void SelectLevel32()
    {
        if (PlayerPrefs.GetInt("Level32") == 1)
        {

            // The highest build index any of these handlers loads.
            Application.LoadLevel(34);
        }
    }








}
