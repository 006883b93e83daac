/*
 * Runs the in-run HUD, the upgrade shop and the ad-reward dialogs of the runner scene, keeping
 * most values in PlayerPrefs so they survive restarts. Update polls every frame: it animates the
 * cumulative score counter, tracks best coins and best distance, derives distance from the
 * player's z position, refreshes shop labels, runs the ad cooldown and lights upgrade bars from
 * the stored levels. The button handlers open and close panels, buy upgrade tiers out of
 * "TotalCoins", and start ad flows whose callbacks show either the free-coin dialog or the
 * no-internet dialog. Pause, save-me respawn and resume all set Game.gameState to None and freeze
 * the player's animators, then startTimer counts 3-2-1 and sets the state back to Playing.
 */
using UnityEngine;
using System.Collections;
using System;
using SimpleJSON;
using UnityEngine.UI;
using UnityEngine.Advertisements;










public class GamePlayGUI : MonoBehaviour
{


    /// <summary>
    /// Assigned in Awake so other scripts, and this class's own coroutines, can reach the component
    /// without a scene lookup.
    /// </summary>
    public static GamePlayGUI instance;
    /// <summary>
    /// Distance in whole units: each frame it is the player's z minus 2, clamped to at least 0, and
    /// it is also written to PlayerPrefs "distance".
    /// </summary>
    internal int score=0;
    /// <summary>
    /// Coins picked up this run; mirrored into PlayerPrefs "coins" so that Update can compare it
    /// with the stored "HighScore".
    /// </summary>
    internal int coinsCollected = 0;
    public GameObject SaveMeDialogue;
	public TextMesh scoreText;
    public TextMesh coinText;
    public TextMesh ShoptotalCoin;
    public GameObject tapToStart;

	public GameObject ShopHome;
    public GameObject shopButton;
    public GameObject player;
    public bool doublecointime;
    public bool doubleShoetime;
    public bool doubleMagnettime;
    public GameObject moneyCanvas;
    /// <summary>
    /// Five level indicators for the coin upgrade. Update activates the first N bars for stored
    /// level N, and buydoublecointime picks the next tier from the first bar that is still
    /// inactive, so the array needs at least five entries.
    /// </summary>
    public GameObject[] CoinshopBars;
	public TextMesh PricecoinShop;


    //shoes

	public GameObject[] ShopShoeBars;
	public TextMesh PriceShoeShop;


    //Magnet
	public GameObject[] ShopMagnetBars;
	public TextMesh PriceMagnetShop;

	//jetPack
	public GameObject[] ShopJetPackBars;
	public TextMesh PriseJetPackShop;

	public GameObject Myplayer;
	public bool Checktap ;

	/// <summary>
	/// Entries 0 to 3 are hidden on the first purchase of the coin, shoe, magnet and jetpack
	/// upgrades respectively.
	/// </summary>
	public GameObject[] extra;


    public GameObject fruit;

	public GameObject pickPoint;
	public GameObject EnemyAnimator;


	/// <summary>
	/// Set by taptoPlayButton; the cumulative score counter in Update animates only after this is
	/// true.
	/// </summary>
	public bool taptoPlay;
    public TextMesh counter;
	public GameObject endScene;

	public GameObject topRunButton;
    public GameObject topRunWindow;
    public TextMesh TopScore;
    public TextMesh TopDistance;

    public GameObject pausebtn;
    public GameObject pauseDialogue;
    /// <summary>
    /// Set by pauseBtnClicked and cleared at the end of startTimer; while it is true the score
    /// counter stands still.
    /// </summary>
    public bool gamePaused;

    public GameObject[] friendsbtn;

    public GameObject adbutton;

    public TextMesh AdTimerText;


    public TextMesh adTimerText2;
    /// <summary>
    /// Remaining ad cooldown in seconds. An interstitial load sets it to 180, Update counts it
    /// down, and quit and game over persist it under "ADTimer".
    /// </summary>
    public float AdTimer;

    public int clickAd;
    /// <summary>
    /// Two ad buttons whose BoxColliders are turned off during the cooldown and back on once
    /// AdTimer reaches 0.
    /// </summary>
    public GameObject[] ClickAdButton;
	public GameObject activeSaveMeButton;
	public GameObject GameOverScreenPrefab;


	/// <summary>
	/// Set only by ShowGameOverDialogue; the private gameover flag below is the one that halts the
	/// score counter.
	/// </summary>
	public bool isgameover;

    private bool gameover;


    public TextMesh highScoreCounter;

    public GameObject getFreeCoinsDia;
    /// <summary>
    /// Scratch copies of the stored best values and the current run's values, re-read from
    /// PlayerPrefs on every frame.
    /// </summary>
    int topS = 0;
    int coins = 0;

    int topD = 0;
    int distance = 0;


    /// <summary>
    /// Float copy of "AllSumScore" that Update steps by fractional amounts each frame; it is
    /// truncated only for display.
    /// </summary>
    float allscore;
    /// <summary>
    /// Latches the first time the counter reaches zero, after which the counter only climbs.
    /// </summary>
    bool stopReduceingCounter;

    public GameObject noInternetnoCoins;


    private void Awake()
    {
        instance = this;
    }


    void Start()
    {
		// Keeps the player loop running when the window loses focus, so the countdowns keep
		// advancing.
		Application.runInBackground = true;

        allscore = PlayerPrefs.GetInt("AllSumScore");
        highScoreCounter.text = PlayerPrefs.GetInt("AllSumScore").ToString();


        // Restores the cooldown only when a positive one was saved; otherwise AdTimer keeps its
        // serialized value.
        if(PlayerPrefs.GetFloat("ADTimer") > 0)
        {
            Debug.Log("i am in start");
            Debug.Log((System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second - PlayerPrefs.GetFloat("TimeOnQuit") + 86400) % 86400);
            // Restores the ad cooldown by subtracting the seconds that passed since "TimeOnQuit".
            // Both times are seconds since midnight. For example, 120 s remained at 10:00:00
            // (36000) and the app restarts at 10:01:00 (36060), so AdTimer = 120 - 60 = 60. A day
            // is added and taken off again, so a restart past midnight still gives the seconds since.
            AdTimer = PlayerPrefs.GetFloat("ADTimer") - (System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second - PlayerPrefs.GetFloat("TimeOnQuit") + 86400) % 86400;

            Debug.Log("timer on start " + AdTimer);
        }
       

        // Clears the last run's coin count so that it cannot raise "HighScore" on the first frame
        // of this run.
        PlayerPrefs.SetInt("coins", 0);
        

        scoreText.text = "0";
        coinText.text = "0";
		ShoptotalCoin.text = "0";



    }

    internal void OnCoinCollected()
    {   
        coinsCollected++;
        coinText.text = coinsCollected.ToString();
        PlayerPrefs.SetInt("coins", coinsCollected);
    }

    internal void OnDoubleCoinCollected()
    {
        coinsCollected = coinsCollected + 2;
        coinText.text = coinsCollected.ToString();
        PlayerPrefs.SetInt("coins", coinsCollected);
    }


    void Update()
    {   
        
        // The counter animates only after tap-to-play, and never after game over or during a
        // pause.
        if(PlayerPrefs.GetInt("AllSumScore")>=0 && taptoPlay && !gameover && !gamePaused)
        {
            // Counts down at 20 per second, then, once latched, counts up at 15 per second. For
            // example, 100 at 60 fps drops by about 0.33 per frame and reaches 0 after roughly 5
            // seconds.
            if(allscore > 0 && !stopReduceingCounter)
            {
                allscore -= Time.deltaTime*20;
                highScoreCounter.text = ((int)allscore).ToString();
            }


            else
            {
                stopReduceingCounter = true;
                Debug.Log("i am in score where all score less then 0");
                
                allscore += Time.deltaTime*15;
                

               
                highScoreCounter.text = ((int)allscore).ToString();


            }
            
        }

        // Best coins and best distance are running maxima. For example, with "HighScore" 40 and
        // "coins" 42, the stored value becomes 42.
        topS = PlayerPrefs.GetInt("HighScore");
        coins = PlayerPrefs.GetInt("coins");

        topD = PlayerPrefs.GetInt("HighDistance");
        distance = PlayerPrefs.GetInt("distance");

        if (topS < coins)
        {
            topS = coins;
            PlayerPrefs.SetInt("HighScore", topS);
            TopScore.text =topS.ToString();
        }
        else
        {
            TopScore.text = PlayerPrefs.GetInt("HighScore").ToString();
        }

        if(topD < distance)
        {
            topD = distance;
            PlayerPrefs.SetInt("HighDistance", topD);
            TopDistance.text = topD.ToString();
        }
        else
        {
            TopDistance.text = PlayerPrefs.GetInt("HighDistance").ToString();
        }

        // SaveMe raises this flag and it is cleared here before the respawn starts, so each press
        // triggers forRespawnTimer exactly once.
        if(SaveMe.instance.diamondBtnPressed== true)
        {
            SaveMe.instance.diamondBtnPressed = false;
            forRespawnTimer();
        }
        // For example, z = 57.8 gives 55, and z = -3 gives -5, which the next line clamps to 0.
        score = (int)(PlayerScript.instance.transform.position.z - 2);
       
        
        
        score = Mathf.Max(0, score);       
        PlayerPrefs.SetInt("distance", score);
        scoreText.text = score.ToString();
        // The price and balance labels are refreshed every frame, so a purchase shows up on the
        // very next frame.
        PricecoinShop.text = PlayerPrefs.GetInt ("coinPrice").ToString();
		PriceShoeShop.text = PlayerPrefs.GetInt ("shoePrice").ToString();
		PriceMagnetShop.text = PlayerPrefs.GetInt ("MagnetPrice").ToString();
		PriseJetPackShop.text = PlayerPrefs.GetInt ("JetPackPrise").ToString();
		ShoptotalCoin.text = PlayerPrefs.GetInt("TotalCoins").ToString();

        // Once the cooldown has run out, the ad buttons become clickable again and the countdown
        // text is cleared.
        if(AdTimer <= 0)
        {
            

            
                ClickAdButton[0].GetComponent<BoxCollider>().enabled = true;
                ClickAdButton[1].GetComponent<BoxCollider>().enabled = true;

                // Setting ClickAd to 0 sends the next block into its clearing branch until a new
                // ad load sets it back to 1.
                PlayerPrefs.SetInt("ClickAd", 0);
                PlayerPrefs.GetFloat("ADTimer", 180);
                AdTimer = 0;
                clickAd = 1;
            
            
                AdTimerText.text = string.Empty;
                adTimerText2.text = string.Empty;
               


            
        }
        // The countdown runs only while the stored "ADTimer" is positive and ClickAd is 1, which
        // is the state written by HandleOnReceiveAdInterstitial.
        if (PlayerPrefs.GetFloat("ADTimer") > 0 && PlayerPrefs.GetInt("ClickAd")==1)
        {
            ClickAdButton[0].GetComponent<BoxCollider>().enabled = false;
            ClickAdButton[1].GetComponent<BoxCollider>().enabled = false;

            Debug.Log("adtimer " + AdTimer);
            AdTimer -= Time.deltaTime;
            

            // Formats the time as mm:ss. For example, 75.4 s gives floor(1.26) = 1, shown as "01",
            // and floor(15.4) = 15, so the label reads "01:15".
            string minutes = Mathf.Floor(AdTimer / 60).ToString("00");
            string seconds = Mathf.Floor(AdTimer % 60).ToString("00");

            AdTimerText.text = minutes + ":" + seconds;
            adTimerText2.text = minutes + ":" + seconds;
        }
        else
        {
            // In every other state the countdown is zeroed, so AdTimer stays at 0 unless a
            // cooldown is active.
            PlayerPrefs.SetInt("ClickAd", 0);
            PlayerPrefs.GetFloat("ADTimer", 180);
            AdTimer = 0;
            clickAd = 1;


            AdTimerText.text = string.Empty;
            adTimerText2.text = string.Empty;
        }
		if (Input.GetKey (KeyCode.D)) {
			PlayerPrefs.DeleteAll ();
		}

        //doublecoinPrise

        if(PlayerPrefs.GetInt("doublecointime") == 1)
        {
            // Each stored level N from 1 to 5 activates bars 0 through N-1. Bars are never turned
            // off here, and a level outside 1 to 5 changes nothing. The shoe, magnet and jetpack
            // blocks below follow the same mapping.
            CoinshopBars[0].SetActive(true);
        }if(PlayerPrefs.GetInt("doublecointime") == 2)
        {
            CoinshopBars[0].SetActive(true);
            CoinshopBars[1].SetActive(true);
        }if(PlayerPrefs.GetInt("doublecointime") == 3)
        {
            CoinshopBars[0].SetActive(true);
            CoinshopBars[1].SetActive(true);
            CoinshopBars[2].SetActive(true);
        }if(PlayerPrefs.GetInt("doublecointime") == 4)
        {
            CoinshopBars[0].SetActive(true);
            CoinshopBars[1].SetActive(true);
            CoinshopBars[2].SetActive(true);
            CoinshopBars[3].SetActive(true);
        }if(PlayerPrefs.GetInt("doublecointime") == 5)
        {
            CoinshopBars[0].SetActive(true);
            CoinshopBars[1].SetActive(true);
            CoinshopBars[2].SetActive(true);
            CoinshopBars[3].SetActive(true);
            CoinshopBars[4].SetActive(true);
        }
        // doubleshoe Prise
        if (PlayerPrefs.GetInt("doubleShoetime") == 1)
        {
            ShopShoeBars[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleShoetime") == 2)
        {
            ShopShoeBars[0].SetActive(true);
            ShopShoeBars[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleShoetime") == 3)
        {
            ShopShoeBars[0].SetActive(true);
            ShopShoeBars[1].SetActive(true);
            ShopShoeBars[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleShoetime") == 4)
        {
            ShopShoeBars[0].SetActive(true);
            ShopShoeBars[1].SetActive(true);
            ShopShoeBars[2].SetActive(true);
            ShopShoeBars[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleShoetime") == 5)
        {
            ShopShoeBars[0].SetActive(true);
            ShopShoeBars[1].SetActive(true);
            ShopShoeBars[2].SetActive(true);
            ShopShoeBars[3].SetActive(true);
            ShopShoeBars[4].SetActive(true);
        }
        //doubletmagnet prise
        if (PlayerPrefs.GetInt("doubleMagnettime") == 1)
        {
            ShopMagnetBars[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleMagnettime") == 2)
        {
            ShopMagnetBars[0].SetActive(true);
            ShopMagnetBars[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleMagnettime") == 3)
        {
            ShopMagnetBars[0].SetActive(true);
            ShopMagnetBars[1].SetActive(true);
            ShopMagnetBars[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleMagnettime") == 4)
        {
            ShopMagnetBars[0].SetActive(true);
            ShopMagnetBars[1].SetActive(true);
            ShopMagnetBars[2].SetActive(true);
            ShopMagnetBars[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("doubleMagnettime") == 5)
        {
            ShopMagnetBars[0].SetActive(true);
            ShopMagnetBars[1].SetActive(true);
            ShopMagnetBars[2].SetActive(true);
            ShopMagnetBars[3].SetActive(true);
            ShopMagnetBars[4].SetActive(true);
        }
		//doublejetpack prise
		if (PlayerPrefs.GetInt("doubleJetpacktime") == 1)
		{
			ShopJetPackBars[0].SetActive(true);
		}
		if (PlayerPrefs.GetInt("doubleJetpacktime") == 2)
		{
			ShopJetPackBars[0].SetActive(true);
			ShopJetPackBars[1].SetActive(true);
		}
		if (PlayerPrefs.GetInt("doubleJetpacktime") == 3)
		{
			ShopJetPackBars[0].SetActive(true);
			ShopJetPackBars[1].SetActive(true);
			ShopJetPackBars[2].SetActive(true);
		}
		if (PlayerPrefs.GetInt("doubleJetpacktime") == 4)
		{
			ShopJetPackBars[0].SetActive(true);
			ShopJetPackBars[1].SetActive(true);
			ShopJetPackBars[2].SetActive(true);
			ShopJetPackBars[3].SetActive(true);
		}
		if (PlayerPrefs.GetInt("doubleJetpacktime") == 5)
		{
			ShopJetPackBars[0].SetActive(true);
			ShopJetPackBars[1].SetActive(true);
			ShopJetPackBars[2].SetActive(true);
			ShopJetPackBars[3].SetActive(true);
			ShopJetPackBars[4].SetActive(true);
		}
       
	}



    /// <summary>
    /// Saves the remaining cooldown and the time of day in seconds since midnight (14:30:15 becomes
    /// 52215). Start subtracts the elapsed time on the next launch.
    /// </summary>
    private void OnApplicationQuit()
    {
        Debug.Log("i am in application quit...");
        PlayerPrefs.SetFloat("ADTimer", AdTimer);
        PlayerPrefs.SetFloat("TimeOnQuit", System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
        
        
        Debug.Log("Timer when app quit " + PlayerPrefs.GetFloat("ADTimer"));
    }

	/// <summary>
	/// Only the time of day is stored here. The "ADTimer" that Start reads is whichever value was
	/// last written by quit, game over or an ad load.
	/// </summary>
	private void OnApplicationPause ()
	{
        Debug.Log("i am in application pause..");
        PlayerPrefs.SetFloat("TimeOnQuit", System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
        Debug.Log("Timer when app quit " + PlayerPrefs.GetFloat("ADTimer"));
    }

    public void ShowAd()
    {
        // The result arrives through the AdmobAdAgent events subscribed below, once for this screen
        // until OnDestroy. The handlers decide whether the free-coin dialog or the no-internet
        // dialog appears.
        AdsTest._ShowAdmobIntertitial();
        // Removing each handler before adding it keeps one subscription per handler when the
        // button is pressed repeatedly, so a single load cannot open the dialog twice.
        AdmobAdAgent.OnReceiveAdInterstitial -= HandleOnReceiveAdInterstitial;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial -= HandleOnFailedToReceiveAdInterstitial;
        AdmobAdAgent.OnReceiveAdInterstitial += HandleOnReceiveAdInterstitial;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial += HandleOnFailedToReceiveAdInterstitial;
    }

    /// <summary>
    /// Detaches from the static events so that a component destroyed by a scene reload is no longer
    /// called.
    /// </summary>
    private void OnDestroy()
    {
        AdmobAdAgent.OnReceiveAdInterstitial -= HandleOnReceiveAdInterstitial;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial -= HandleOnFailedToReceiveAdInterstitial;
    }

    /// <summary>
    /// A failed load shows the no-internet dialog and leaves the cooldown unchanged.
    /// </summary>
    private void HandleOnFailedToReceiveAdInterstitial(string err)
    {
        noInternetnoCoins.SetActive(true);
    }


    // Method is called when Interstitial ad is fully loaded.
    private void HandleOnReceiveAdInterstitial()
    {
        // Starts a 180-second cooldown: ClickAd 1 together with a positive "ADTimer" makes Update
        // disable the ad buttons and count down.
        getFreeCoinsDia.SetActive(true);
        clickAd = 0;
        PlayerPrefs.SetInt("ClickAd", 1);
        PlayerPrefs.SetFloat("ADTimer", 180);
        AdTimer = PlayerPrefs.GetFloat("ADTimer");
        Debug.Log("gameover ad button ad here...");
        AdsTest._ShowAdmobIntertitial();
    }

    internal void noCoinGetOkButton()
    {
        noInternetnoCoins.SetActive(false);
    }

    /// <summary>
    /// Shows the distance label and hides the tap prompt.
    /// </summary>
    internal void OnGameStart()
    {
		scoreText.gameObject.SetActive (true);
		
        tapToStart.SetActive(false);

    }
   
    /// <summary>
    /// Acts only in the Start state. It hides the menu buttons, enables AICheckingUFO on the object
    /// named "UFO" (which must exist in the scene) and schedules the fruit to be hidden;
    /// Game.gameState is not changed here.
    /// </summary>
    internal void taptoPlayButton()
    {
        if (Game.gameState == Game.GameState.Start)
        {
            shopButton.SetActive(false);
            topRunButton.SetActive(false);
            friendsbtn[0].SetActive(false);
            friendsbtn[1].SetActive(false);
            adbutton.SetActive(false);

            tapToStart.SetActive(false);
            taptoPlay = true;
            GameObject.Find("UFO").GetComponent<AICheckingUFO>().enabled = true;
            StartCoroutine(startingGame());
        }  

    }
    internal void MainMenuButtonClicked()
    {
        // Loads by scene name, so "Main Menu" must be in the build's scene list.
        Application.LoadLevel("Main Menu");
    }

    internal void RestartButtonClicked()
    {
        print("Restart");
        // Reloads the current scene, which resets every non-persisted field of this component.
        Application.LoadLevel(Application.loadedLevel);
    }
    internal void TopRunButtonCLicked()
    {
        topRunWindow.SetActive(true);
    }

    internal void TopRunBackButton()
    {
        topRunWindow.SetActive(false);
    }

    /// <summary>
    /// Persists the cooldown and the time of day, so that quitting from the game-over screen still
    /// restores the countdown on the next launch.
    /// </summary>
    internal void ShowGameOverDialogue()
    {
        Debug.Log("gameover ad here...");
        AdsTest._ShowAdmobIntertitial();
        isgameover = true;
        GameOverScreenPrefab.SetActive(true);
        PlayerPrefs.SetFloat("ADTimer", AdTimer);
        PlayerPrefs.SetFloat("TimeOnQuit", System.DateTime.Now.Hour * 3600 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second);
    }

    /// <summary>
    /// Setting gameover freezes the cumulative score counter in Update and hides the pause button.
    /// </summary>
    internal void ShowGameOverPopup()
    {
        pausebtn.SetActive(false);
        gameover = true;
        SaveMeDialogue.SetActive(true);
        

    }

    internal void ShopButtonClicked()
    {
        Debug.Log("shop button pressed");
        ShopHome.SetActive(true);
        
    }
    internal void shopbackButtonClicked()
    {
        Debug.Log("shopbackbutton pressed");
        ShopHome.SetActive(false);
    }

    internal void ClickfriendsButton()
    {
        // Loads the scene whose build index is one below the current one, so it depends on the
        // build order.
        Application.LoadLevel(Application.loadedLevel - 1);
        
    }

    /// <summary>
    /// Adds 200 to the run's coins on screen. PlayerPrefs "coins" picks up the new total at the
    /// next OnCoinCollected call.
    /// </summary>
    internal void FreeCoinGetButton()
    {
        coinsCollected = coinsCollected + 200;
        coinText.text = coinsCollected.ToString();
        getFreeCoinsDia.SetActive(false);
    }

    internal void OkButton()
    {
        moneyCanvas.SetActive(false);
    }

    /// <summary>
    /// The tiers are checked in order, and the first one that is affordable and whose bar is still
    /// inactive is bought, at prices of 500, 1500, 2000, 2500 and 3000. For example, with 1800
    /// coins, bar 0 lit and bar 1 unlit, the method pays 1500, leaves 300 and stores level 2 with a
    /// next price of 2000. With all five bars lit, or too few coins, only moneyCanvas is shown.
    /// </summary>
    internal void buydoublecointime()
    {
        if (PlayerPrefs.GetInt("TotalCoins")>= 500 && CoinshopBars[0].activeSelf==false )
        {
            extra[0].SetActive(false);
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 500);
			PlayerPrefs.SetInt ("coinPrice", 1500);
			PlayerPrefs.SetInt("doublecointime",1);
        }
        else if(PlayerPrefs.GetInt("TotalCoins")>=1500 && CoinshopBars[1].activeSelf==false ){
			
			// The bars are lit by Update from the stored level, so a second tap before the next
			// frame still sees this tier's bar as inactive.
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 1500);
			PlayerPrefs.SetInt ("coinPrice", 2000);
			PlayerPrefs.SetInt("doublecointime", 2);

        }else if(PlayerPrefs.GetInt("TotalCoins")>=2000 && CoinshopBars[2].activeSelf == false)
        {
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2000);
			PlayerPrefs.SetInt ("coinPrice", 2500);   
			PlayerPrefs.SetInt("doublecointime", 3);
        }
        else if(PlayerPrefs.GetInt("TotalCoins")>= 2500 && CoinshopBars[3].activeSelf ==false)
        {
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2500);
			PlayerPrefs.SetInt ("coinPrice", 3000);
			PlayerPrefs.SetInt("doublecointime", 4);
        }else if(PlayerPrefs.GetInt("TotalCoins")>=3000 && CoinshopBars[4].activeSelf == false  )
        {
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 3000);
			PlayerPrefs.SetInt("doublecointime",5);
        }
		else{
			moneyCanvas.SetActive (true);
		}
    }
	/// <summary>
	/// Follows the same tier rules for shoes, stored under "shoePrice" and "doubleShoetime"; tiers
	/// 4 and 5 both leave the price at 3000.
	/// </summary>
	internal void buydoubleShoetime()
	{
		if (PlayerPrefs.GetInt("TotalCoins")>= 500 && ShopShoeBars[0].activeSelf==false )
		{
			extra[1].SetActive(false);
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 500);
			PlayerPrefs.SetInt ("shoePrice", 1500);
			PlayerPrefs.SetInt("doubleShoetime",1);
		}
		else if(PlayerPrefs.GetInt("TotalCoins")>=1500 && ShopShoeBars[1].activeSelf == false){
			
			
			PlayerPrefs.SetInt ("shoePrice", 2000);
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 1500);
			PlayerPrefs.SetInt("doubleShoetime", 2);

		}else if(PlayerPrefs.GetInt("TotalCoins")>=2000 && ShopShoeBars[2].activeSelf==false)
		{
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2000);
			PlayerPrefs.SetInt ("shoePrice", 2500);   
			PlayerPrefs.SetInt("doubleShoetime", 3);
		}
		else if(PlayerPrefs.GetInt("TotalCoins")>= 2500 && ShopShoeBars[3].activeSelf == false )
		{
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2500);
			PlayerPrefs.SetInt ("shoePrice", 3000);
			PlayerPrefs.SetInt("doubleShoetime", 4);
		}else if(PlayerPrefs.GetInt("TotalCoins")>=3000 && ShopShoeBars[4].activeSelf ==false)
		{
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 3000);
			PlayerPrefs.SetInt ("shoePrice", 3000);
			PlayerPrefs.SetInt("doubleShoetime",5);
		}
		else{
			moneyCanvas.SetActive (true);
		}
	}
	/// <summary>
	/// Follows the same tier rules for the magnet, stored under "MagnetPrice" and
	/// "doubleMagnettime", and hides extra[2] on the first purchase.
	/// </summary>
	internal void buydoubleMagnettime()
	{
		if (PlayerPrefs.GetInt("TotalCoins")>= 500 && ShopMagnetBars[0].activeSelf==false )
		{
			extra[2].SetActive(false);
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 500);
			PlayerPrefs.SetInt ("MagnetPrice", 1500);
			PlayerPrefs.SetInt("doubleMagnettime",1);
		}
		else if(PlayerPrefs.GetInt("TotalCoins")>=1500 && ShopMagnetBars[1].activeSelf== false ){
			
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 1500);
			PlayerPrefs.SetInt ("MagnetPrice", 2000);
			PlayerPrefs.SetInt("doubleMagnettime", 2);

		}else if(PlayerPrefs.GetInt("TotalCoins")>=2000 && ShopMagnetBars[2].activeSelf == false)
		{
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2000);
			PlayerPrefs.SetInt ("MagnetPrice", 2500);   
			PlayerPrefs.SetInt("doubleMagnettime", 3);
		}
		else if(PlayerPrefs.GetInt("TotalCoins")>= 2500 && ShopMagnetBars[3].activeSelf ==false)
		{
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2500);
			PlayerPrefs.SetInt ("MagnetPrice", 3000);
			PlayerPrefs.SetInt("doubleMagnettime", 4);
		}else if(PlayerPrefs.GetInt("TotalCoins")>=3000 && ShopMagnetBars[4].activeSelf ==false)
		{
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 3000);
			PlayerPrefs.SetInt ("MagnetPrice", 3000);
			PlayerPrefs.SetInt("doubleMagnettime",5);
		}
		else{
			moneyCanvas.SetActive (true);
		}
	}

	/// <summary>
	/// Follows the same tier rules for the jetpack, stored under "JetPackPrise" and
	/// "doubleJetpacktime", and hides extra[3] on the first purchase.
	/// </summary>
	internal void buydoublejetpacktime()
	{
		if (PlayerPrefs.GetInt("TotalCoins")>= 500 && ShopJetPackBars[0].activeSelf==false )
		{
			extra[3].SetActive(false);
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 500);
			PlayerPrefs.SetInt ("JetPackPrise", 1500);
			PlayerPrefs.SetInt("doubleJetpacktime",1);
		}
		else if(PlayerPrefs.GetInt("TotalCoins")>=1500 && ShopJetPackBars[1].activeSelf== false ){
			
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 1500);
			PlayerPrefs.SetInt ("JetPackPrise", 2000);
			PlayerPrefs.SetInt("doubleJetpacktime", 2);

		}else if(PlayerPrefs.GetInt("TotalCoins")>=2000 && ShopJetPackBars[2].activeSelf == false)
		{
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2000);
			PlayerPrefs.SetInt ("JetPackPrise", 2500);   
			PlayerPrefs.SetInt("doubleJetpacktime", 3);
		}
		else if(PlayerPrefs.GetInt("TotalCoins")>= 2500 && ShopJetPackBars[3].activeSelf ==false)
		{
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 2500);
			PlayerPrefs.SetInt ("JetPackPrise", 3000);
			PlayerPrefs.SetInt("doubleJetpacktime", 4);
		}else if(PlayerPrefs.GetInt("TotalCoins")>=3000 && ShopJetPackBars[4].activeSelf ==false)
		{
			
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - 3000);
			PlayerPrefs.SetInt ("JetPackPrise", 3000);
			PlayerPrefs.SetInt("doubleJetpacktime",5);
		}
		else{
			moneyCanvas.SetActive (true);
		}
	}
	/// <summary>
	/// Together with disableFruit, shows the pause button and hides the fruit about 4.1 seconds
	/// after the tap.
	/// </summary>
	public IEnumerator startingGame()
	{
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (disableFruit());

    }

    public IEnumerator disableFruit()
    {
        yield return new WaitForSeconds(4f);
        
		pausebtn.SetActive(true);

        fruit.SetActive(false);
    }

    /// <summary>
    /// Resets each animator to Run and then disables it, so the character is frozen in the run pose
    /// until startTimer re-enables the animators after its countdown.
    /// </summary>
    void forRespawnTimer()
    {
        Game.gameState = Game.GameState.None;
		for (int i = 0; i < PlayerScript.instance.playerFBX.Length; i++) {
			PlayerScript.instance.playerFBX [i].GetComponent<Animator> ().Play ("Run");
			PlayerScript.instance.playerFBX [i].GetComponent<Animator> ().enabled = false;
		}
        
        StartCoroutine(startTimer());
    }

    /// <summary>
    /// Starts the Unity Ads wait, stops gameplay and disables the animators without resetting their
    /// state, so they resume from where they stopped.
    /// </summary>
    void pauseBtnClicked()
    {
        Debug.Log("pause button ad here....");
        StartCoroutine(ShowUnityAdWhenReady());
        Game.gameState = Game.GameState.None;
        gamePaused = true;
        
        pauseDialogue.SetActive(true);

		for (int i = 0; i < PlayerScript.instance.playerFBX.Length; i++) {
		
			PlayerScript.instance.playerFBX[i].GetComponent<Animator>().enabled = false;
		}
       
    }
	/// <summary>
	/// Polls the default placement every 0.5 seconds until it is ready, then shows it. The
	/// coroutine runs for as long as this component is alive.
	/// </summary>
	IEnumerator ShowUnityAdWhenReady ()
	{
		while (!Advertisement.IsReady ()) {
			yield return new WaitForSeconds (0.5f);
		}   
		Advertisement.Show();
	}

    void restartbtn()
    {
        Application.LoadLevel(Application.loadedLevel);
        
    }

    /// <summary>
    /// Hides the dialog; play resumes only after the three-second countdown.
    /// </summary>
    void resumebtnClicked()
    {
        pauseDialogue.SetActive(false);
        StartCoroutine(startTimer());
    }
    
    /// <summary>
    /// Takes about 3 seconds. It ends with a space, not an empty string, to clear the label, then
    /// restarts the animators in Run before setting the state to Playing.
    /// </summary>
    public IEnumerator startTimer()
    {
        counter.text = "3";
        yield return new WaitForSeconds(1);
        counter.text = "2";
        yield return new WaitForSeconds(1);
        counter.text = "1";
        yield return new WaitForSeconds(1);
        counter.text = " ";
		for (int i = 0; i < PlayerScript.instance.playerFBX.Length; i++) {
			PlayerScript.instance.playerFBX[i].GetComponent<Animator>().enabled = true;
			PlayerScript.instance.playerFBX[i].GetComponent<Animator>().Play("Run");
		}
        
        Game.gameState = Game.GameState.Playing;
        gamePaused = false;
    }


	/// <summary>
	/// After one second, disables the save-me button's collider and shows the save-me dialog.
	/// </summary>
	public IEnumerator waitforSave()
	{
        Debug.Log("show save me dialogue....");
		yield return new WaitForSeconds (1f);

		activeSaveMeButton.GetComponent<BoxCollider> ().enabled = false;
		SaveMeDialogue.SetActive(true);

	}

	/// <summary>
	/// Shows the save-me dialog immediately, without the one-second delay.
	/// </summary>
	internal void ActiveSaveMe()
	{
        Debug.Log("show save me dialogue2....");
        StopCoroutine (waitforSave ());
		activeSaveMeButton.GetComponent<BoxCollider> ().enabled = false;
		SaveMeDialogue.SetActive (true);
	}

    /// <summary>
    /// Uses the "rewardedVideo" placement; when it is not ready, the no-internet dialog appears at
    /// once.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            noInternetnoCoins.SetActive(true);
        }
    }

    /// <summary>
    /// Only a finished ad leads to the free-coin dialog; a skipped or failed ad shows the
    /// no-internet dialog instead.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                getFreeCoinsDia.SetActive(true);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                noInternetnoCoins.SetActive(true);
                break;
            case ShowResult.Failed:
                noInternetnoCoins.SetActive(true);
                break;
        }
    }

}
