/*
 * Drives the menus and timed rounds of a basketball shooting game from one MonoBehaviour. Button
 * handlers named Action_* and the Escape key switch screens by moving orthoCamera to fixed
 * positions and toggling screen GameObjects, and a short coroutine then finishes each switch.
 * escValueIs records which screen is showing so Update can route Escape, and universal_Level_Nos
 * records the chosen level so resume, replay and next stage reopen it. Each stage counts down the
 * static timerValue; at zero, GameResult compares PlayerController.score with
 * PlayerController.targetScore, awards coins through GameManager and opens the completed or failed
 * screen. onlyOneClick and InputX.enabled are cleared when a transition starts and set again when
 * its coroutine ends, so presses in between are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Threading;
using System.Net.Sockets;
using UnityEngine;
using AIS;
using Facebook;

/// <summary>
/// Awake stores the scene's component in the static instance field. sound and timerValue are
/// static, so other classes can read them and their values outlive this component.
/// </summary>
public class AllButtonController : MonoBehaviour
{
	/// <summary>
	/// Activated together with the exit dialog when Escape is pressed on the main screen
	/// (escValueIs 0).
	/// </summary>
	public GameObject ExitPopup_Object;
	/// <summary>
	/// Deactivated by both answers of the replay ad dialog, OnOKClicked and OnCancelClicked.
	/// </summary>
	public GameObject AdScreen_Object;
	
	/// <summary>
	/// 1 means sound on and 0 means off. Every click sound and music call below checks it, and
	/// Action_ButtonVolume and Action_ButtonMute switch it and save it through
	/// GameManager.StoreAllData.
	/// </summary>
	static public int sound;
	public AISAnimationCurve animCurve;
	/// <summary>
	/// Level chosen on the level screen: 1 to 4 while a level is chosen, 0 on the main screen and
	/// -1 on level selection. Resume, replay and next stage switch on this value.
	/// </summary>
	public int universal_Level_Nos;
	/// <summary>
	/// Screen state read by the Escape handler in Update: -2 is the share screen or language menu
	/// and is ignored, -1 level selection, 0 main screen, 1 to 4 playing that level, 5 paused, 6
	/// stage completed and 7 stage failed.
	/// </summary>
	public int escValueIs;

	/// <summary>
	/// Hand hint that the HandAnimationLevel methods move and animate once a second while the
	/// GiveHint key is absent from PlayerPrefs.
	/// </summary>
	public Transform hint;
	public Vector3 hintDestinationPos;
	public TextMesh scoreTextMesh;
	public TextMesh targetTextMesh;
	public TextMesh timerTextMesh;
	/// <summary>
	/// Pulsed while five or fewer seconds remain. Every path that stops the pulse also restores its
	/// scale to (0.02, 0.02, 1).
	/// </summary>
	public Transform criticalTime;
	/// <summary>
	/// Set when the pulse starts, so Update starts it only once per stage.
	/// </summary>
	public bool isCriticalTime;
	/// <summary>
	/// Score captured by StartTimer when a stage begins. GameResult subtracts it from the current
	/// score to get the points earned in this stage.
	/// </summary>
	private int previousScore;
	private int scoreDifference;
	
	/// <summary>
	/// Each screen sits at its own place in one scene and is shown by moving this camera there:
	/// main (-100,10), level selection (-70,10), share (-10,10), pause (-100,30), failed (-40,30),
	/// completed (-70,30), and levels 3, 2, 1 and 4 at x 0, 60, 120 and 180.
	/// </summary>
	public Camera orthoCamera;
	/// <summary>
	/// Second camera whose position and X rotation are set for each level together with
	/// orthoCamera.
	/// </summary>
	public Transform camera;
	public GameObject timer;
	public GameObject mainScreen;
	public GameObject levelSelectionScreen;
	public GameObject pauseScreen;
	public GameObject stageFailedScreen;
	public GameObject stageCompletedScreen;
	public GameObject gameplayUI;
	public GameObject shopScreen;
	public GameObject shareScreen;
	public GameObject bugScreen;

	public Transform levelContainer;
	public Transform buttonVolume;
	public Transform buttonMute;

	public Transform levelScreen01;
	public Transform levelScreen02;
	public Transform levelScreen03;
	public Transform levelScreen04;
	public Transform lockedLevelScreen02;
	public Transform lockedLevelScreen03;
	public Transform lockedLevelScreen04;
	public GameObject buttonUnlockLevel02;
	public GameObject buttonUnlockLevel03;
	public GameObject buttonUnlockLevel04;
	public GameObject buttonRemoveAds;
	public GameObject buttonFullPurchase;

	public Transform basket01;
	public Transform basket02;
	public Transform basket03;
	public Transform basket04;
	
	public Transform[] basketHitText;
	/// <summary>
	/// Seconds left in the current stage. Update lowers it by Time.deltaTime only while
	/// isTimeRunning, and pins it at 0 at time-out.
	/// </summary>
	public static float timerValue;

	public GameObject level01;
	public GameObject level02;
	public GameObject level03;
	public GameObject level04;
	
	/// <summary>
	/// Starting seconds for stage 1. StartTimer gives every later stage minTime instead.
	/// </summary>
	public int maxTime = 30;
	public int minTime = 25;

	public Vector3 tmpLocation;
	public AudioClip playButtonSound;
	/// <summary>
	/// Gates the countdown. It is cleared on pause and at time-out, and set again by the level
	/// loaders, Replay_level and Resume_level.
	/// </summary>
	public bool isTimeRunning;
	public AudioClip timerSound;
	/// <summary>
	/// Set when the repeating CountDownTimer tick starts, so Update starts it only once.
	/// CountDownTimer plays only while this stays true.
	/// </summary>
	public bool isTimerSound;
	/// <summary>
	/// Per-level music holders. Their audioSource01 plays the level's audioClipBG at volume 0.2
	/// during play, and the pause paths stop it.
	/// </summary>
	public SoundLevel01 soundLevel01;
	public SoundLevel02 soundLevel02;
	public SoundLevel03 soundLevel03;
	public SoundLevel04 soundLevel04;
	public AudioClip audioClipBG;
	/// <summary>
	/// Menu music source. It plays at volume 0.5 on the menus and pause screen, and at 0.3 on the
	/// result screens.
	/// </summary>
	public AudioSource audioSource01;
	public AudioSource audioSource02;
	public AudioSource audioSource03;
	public AudioSource audioSource06;
	public AudioSource audioSource07;
	public GameObject gameTitle;
	public Material matEnglish;
	public Material matSpanish;
	public Material matArabic;
	public Material matChinese;
	public Material matJapanese;
	public Material matRussian;
	public Material matKorean;
	public Material matDutch;
	public Material matHindi;
	public Material matGerman;
	public Material matFrench;
	
	public GameObject lock02;
	public GameObject lock03;
	public GameObject lock04;
	public GameObject lockFullPurchase;
	public GameObject lockRemoveAds;
	
	public GameObject buttonLogout;
	public GameObject AISMoreBtn;
	public GameObject purchasedText02;
	public GameObject purchasedText03;
	public GameObject purchasedText04;
	public GameObject purchasedText05;
	public GameObject purchasedText06;
	public GameObject price02;
	public GameObject price03;
	public GameObject price04;
	public GameObject price05;
	public GameObject price06;
	
	/// <summary>
	/// Indexed by Detector02Controller.randomNum when pausing, so that value has to stay inside
	/// this array's range.
	/// </summary>
	public Transform[] appreciationText;
	/// <summary>
	/// Stamp shown on the result screens. Its texture follows the language, and the level loaders
	/// and level selection reset it to scale 20 and hide it.
	/// </summary>
	public Transform newHighestScore;
	
	/// <summary>
	/// Needs at least ten entries: LanguageSelection uses indices 0 to 8 for the nine named
	/// languages and index 9 for every other language.
	/// </summary>
	public Texture2D[] stampTextures;
	static public int giveHint = 0;
	public static AllButtonController instance;

	/// <summary>
	/// Target for stage 1 and also the amount ManageTargetScore adds at each new stage. With 150,
	/// the targets run 150, 300, 450 and so on.
	/// </summary>
	public int targetScoreIncrement = 150; //Set To 150
	
	/// <summary>
	/// Click latch. Each guarded action clears it, and the coroutine that finishes the transition
	/// sets it again, so a second press during the delay does nothing.
	/// </summary>
	public bool onlyOneClick = true;
	
	private void OnInitComplete() {
		// Shows the logout button only while FB.IsLoggedIn is true.
		buttonLogout.SetActive(FB.IsLoggedIn);
	}
	private void ShowHomeAlert() 
	{
		// Reached through the delayed Invoke in OnEnable, when the bug screen closes, and from
		// Load_main_screen.
		AISPromotionV2.Instance.ShowHomeAlert();
	}
	private void Action_AISMore()
    {
		if(sound == 1)
			{
				SoundPlayer.Play2DSound(playButtonSound, 0.5f);
			}
		AISPromotionV2.Instance.MoreAction();
    }

	

	void LanguageSelection()
	{
		// The selected language's name is compared with nine fixed names. The title material and
		// the stamp texture are always set as a pair.
		string sysLanguage = AISLocalizationController.GetSelectedLanguage.ToString();
		
		if(sysLanguage == "German")
		{
			gameTitle.renderer.material = matGerman;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[0];
		}
		else if(sysLanguage == "Spanish")
		{
			gameTitle.renderer.material = matSpanish;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[1];
		}
		else if(sysLanguage == "Arabic")
		{
			gameTitle.renderer.material = matArabic;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[2];
		}
		else if(sysLanguage == "Chinese")
		{
			gameTitle.renderer.material = matChinese;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[3];
		}
		else if(sysLanguage == "Japanese")
		{
			gameTitle.renderer.material = matJapanese;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[4];
		}
		else if(sysLanguage == "Russian")
		{
			gameTitle.renderer.material = matRussian;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[5];
		}
		else if(sysLanguage == "Korean")
		{
			gameTitle.renderer.material = matKorean;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[6];
		}
		else if(sysLanguage == "Dutch")
		{
			gameTitle.renderer.material = matDutch;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[7];
		}
		else if(sysLanguage == "French")
		{
			gameTitle.renderer.material = matFrench;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[8];
		}
		else
		{
			// English and any language not named above fall through to matEnglish and
			// stampTextures[9].
			gameTitle.renderer.material = matEnglish;
			newHighestScore.gameObject.renderer.material.mainTexture = stampTextures[9];
		}
	}

	void Awake()
	{
		// Set before anything else, so other code can reach this component through instance from
		// the first frame.
		instance = this;
		AISAdManager.ShowAds(true);
		// Subscribing here makes later language switches restyle the title and stamp. The direct
		// call below applies the language that is already selected.
		AISLocalizationController.Instance.languageChanged += ()=>
		{
			LanguageSelection();
			Debug.Log("Call");
		};
		LanguageSelection();
	
	}
	
	void OnEnable()
	{
		// Delays the home alert by 0.2 seconds. A StopInvoke before then cancels it, because
		// CancelInvoke removes every pending Invoke on this component.
		Invoke("ShowHomeAlert",0.2f);
	}
	void Start()
	{
		// Button sounds follow the current static sound value before the saved setting is checked
		// below.
		if (sound == 1)
		{
			AISExtraBtns.isBtnSoundOn = true;
			AISExtraBtns.SetBtnAudioClip(playButtonSound);
		}
		else if (sound == 0)
		{
			AISExtraBtns.isBtnSoundOn = false;
		}
		StartCoroutine(Game_Title_animation());
		// When a Sound key is saved, the current sound value chooses between music with the volume
		// button shown, or silence with the mute button shown. Music starts half a second late.
		if (PlayerPrefs.HasKey("Sound"))
		{
			if (sound == 1)
			{
				AISExtraBtns.isBtnSoundOn = true;
				audioSource01.clip = audioClipBG;
				audioSource01.volume = 0.5f;
				audioSource01.PlayDelayed(0.5f);
				buttonVolume.gameObject.SetActive(true);
				buttonMute.gameObject.SetActive(false);
			}
			else if (sound == 0)
			{
				AISExtraBtns.isBtnSoundOn = false;
				audioSource01.Stop();
				buttonVolume.gameObject.SetActive(false);
				buttonMute.gameObject.SetActive(true);
			}
		}
		// No Sound key is treated as a first run: sound is forced on, menu music starts at once,
		// and the choice is stored so the key exists next time.
		if (!PlayerPrefs.HasKey("Sound"))
		{
			sound = 1;
			AISExtraBtns.isBtnSoundOn = true;
			AISExtraBtns.SetBtnAudioClip(playButtonSound);
			audioSource01.clip = audioClipBG;
			audioSource01.volume = 0.5f;
			audioSource01.Play();
			buttonVolume.gameObject.SetActive(true);
			buttonMute.gameObject.SetActive(false);
			GameManager.StoreAllData();
		}
		// Without an AISPromotionV2 instance, the scene at build index 0 is loaded.
		if(!AISPromotionV2.Instance)
		{
			Application.LoadLevel(0);
		}
		AISPromotionV2.SetMoreBtn(AISMoreBtn);
		// Only single touches are read from here on.
		Input.multiTouchEnabled = false;
		AISFBShare.Instance.Init(this);
		// Start leaves the controller in the main-screen state.
		universal_Level_Nos = 0;
		escValueIs = 0;
	}

	//This Method Calls When Bug Button Has Pressed In The Ongame Screen.
	void Action_ButtonBug()
	{
		// Input is disabled first and enabled again only if the bug screen was actually hidden
		// before and has now been opened.
		InputX.enabled = false;
		if(sound == 1)
		{
			SoundPlayer.Play2DSound(playButtonSound,0.5f);
		}
		if (!bugScreen.activeInHierarchy)
		{
			bugScreen.SetActive(true);
			InputX.enabled = true;
		}	
	}
	//This Method Calls When Close Button Has Pressed In The Ongame Screen.
	void Action_ButtonClose()
	{
		// Input comes back only if the bug screen was showing. Closing it also shows the home
		// alert again.
		InputX.enabled = false;
		if(sound == 1)
		{
			SoundPlayer.Play2DSound(playButtonSound,0.5f);
		}
		if (bugScreen.activeInHierarchy)
		{
			bugScreen.SetActive(false);
			InputX.enabled = true;
			ShowHomeAlert();
		}
	}

	void StartTimer()
	{
		// Starts a stage's bookkeeping without starting the clock, which the callers do through
		// isTimeRunning. The score recorded here is the baseline that GameResult uses for the coin
		// bonus.
		isTimerSound = false;
		scoreDifference = 0;
		GameManager.bonusCoins = 0;
		previousScore = PlayerController.score;
				
		// Stage 1 resets the target to targetScoreIncrement and gets maxTime seconds. Later stages
		// keep the target raised by ManageTargetScore and get minTime. With the defaults, stage 1
		// has 30 s and a target of 150, and stage 2 has 25 s.
		if(PlayerController.stage == 1)
		{
			PlayerController.targetScore = targetScoreIncrement;
			timerValue = maxTime;
		}
		else
		{
			timerValue = minTime;
		}
		
		GameManager.bonusCoins = 0;
	}

	//This Method Calls When Facebook Button Has Pressed.
	private string link_share()
    {
        // Fixed link passed to FB.Feed by both share paths.
        return "https://play.google.com/store/apps/details?id=com.bralator.android.ArcadeBasketballTournament"; //Setup
    }
	void Action_ButtonFacebook()
	{
		print(AISLocalizationExtended.TranslateIfAvailable("Lets play with Basketball"));
		if(sound == 1)
		{
			SoundPlayer.Play2DSound(playButtonSound,0.5f);
		}
		// When logged in, FB.Feed gets the link and three translated texts: the second is the
		// translated score label, a space and PlayerController.score. The result goes to posted.
		if (FB.IsLoggedIn)
        {
			string linkToShare = link_share();
            FB.Feed(
                    string.Empty,
                    linkToShare,
					AISLocalizationExtended.TranslateIfAvailable("Arcade Basketball Tournament"), //Setup
                    AISLocalizationExtended.TranslateIfAvailable("My Score") + " " + PlayerController.score,
					AISLocalizationExtended.TranslateIfAvailable("Lets play with Basketball"), //Setup
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    null,
                    posted);
        }
        else
        {
			// Otherwise FB.Login is called with the publish_actions permission, and loginCallback
			// makes the same feed call once the login succeeds.
			FB.Login("publish_actions", loginCallback);
        }
		print("Before feed:" + FB.IsLoggedIn);
	}
	void loginCallback(FBResult result)
    {
		// The logout button is refreshed before the result is checked, so it matches the login
		// state even when the login failed.
		buttonLogout.SetActive(FB.IsLoggedIn);
		if (FB.IsLoggedIn)
        {
			string linkToShare = link_share();
            // Same feed call as in Action_ButtonFacebook, reached after a successful login.
            FB.Feed(
                    string.Empty,
                    linkToShare,
					AISLocalizationExtended.TranslateIfAvailable("Arcade Basketball Tournament"), //Setup
                    AISLocalizationExtended.TranslateIfAvailable("My Score") + " " + PlayerController.score,
					AISLocalizationExtended.TranslateIfAvailable("Lets play with Basketball"), //Setup
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    null,
                    posted);
        }
        else
			AISHud.Instance.HideProcessingWithError("Failed");
    }
		
	void Action_ButtonLogout()
	{
		if(sound == 1)
		{
			SoundPlayer.Play2DSound(playButtonSound,0.5f);
		}
		// The logout button is hidden straight after FB.Logout, without waiting for any result.
		FB.Logout();
		buttonLogout.SetActive(false);
	}
	
	/// <summary>
	/// Success is judged by an answer with no error whose text contains "id". A text containing
	/// "cancelled" in any case counts as a user cancel. With null Text the HUD is left untouched.
	/// </summary>
	void posted(FBResult result)
    {
        // Error and Text are both logged before the outcome is judged.
        if (result.Error != null)
        {
            Debug.Log(result.Error);
        }
        if (result.Text != null)
        {
            Debug.Log(result.Text);
        }
			
        if (result.Text != null)
        {
            if (result.Error == null && result.Text.Contains("id"))
            {
                AISHud.Instance.HideProcessingWithSuccess("Done");
				buttonLogout.SetActive(FB.IsLoggedIn);
            }
            else if (result.Text.ToLower().Contains("cancelled"))
            {
                AISHud.Instance.HideProcessingWithError("Cancelled");
				buttonLogout.SetActive(FB.IsLoggedIn);
            }
            else
            {
                AISHud.Instance.HideProcessingWithError("Failed");
				buttonLogout.SetActive(FB.IsLoggedIn);
            }
        }
    }

	//This Method Calls For Countdown Timer Sound.
	void CountDownTimer()
	{
		// Runs once a second through InvokeRepeating from Update or Resume_level. It plays the
		// tick only while isTimerSound holds.
		if(isTimerSound)
		{
			audioSource03.Play();
		}
	}
	//This Method Calls When TImeover Or 'ESC' Has Pressed.
	public void StopInvoke()
	{
		// CancelInvoke stops every Invoke and InvokeRepeating on this component at once: the
		// countdown tick, the hand hints and any pending ShowHomeAlert.
		CancelInvoke();
	}
	
	
	#region update
	
	void Update()
	{
		// Escape is routed by escValueIs before button input and the clock are processed for the
		// frame.
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			// On level selection (-1), Escape goes back to the main screen the same way as the
			// scroll-view back button, including stopping the hand hint.
			if(escValueIs == -1)
			{
				InputX.enabled = false;
				if(onlyOneClick)
				{
					onlyOneClick = false;
					if(sound == 1)
					{
						SoundPlayer.Play2DSound(playButtonSound,0.5f);
					}

					Animation2D.StopAndRemoveAllAnimations(hint);
					
					if (!mainScreen.activeInHierarchy)
					{
						mainScreen.SetActive(true);
					}
					
					StartCoroutine(Load_main_screen());
				}
			}
			else if(escValueIs == 1 || escValueIs == 2 || escValueIs == 3 || escValueIs == 4)
			{
				InputX.enabled = false;
				// In the last five seconds the countdown tick is cancelled even when the click
				// latch is closed.
				if(timerValue <= 5 && timerValue > 0)
				{
					StopInvoke();
				}
				if(onlyOneClick)
				{
					onlyOneClick = false;
					StopInvoke();
					audioSource06.Stop();
					// The praise text chosen by Detector02Controller.randomNum is hidden, its
					// animations removed and its position reset to (0,0,1).
					appreciationText[Detector02Controller.randomNum].gameObject.SetActive(false);
					Animation2D.StopAndRemoveAllAnimations(appreciationText[Detector02Controller.randomNum]);
					appreciationText[Detector02Controller.randomNum].localPosition = new Vector3(0,0,1);
					audioSource02.Stop();
					if(sound == 1)
					{
						SoundPlayer.Play2DSound(playButtonSound,0.5f);
					}
					
					GameManager.StoreAllData();
					
					if (!pauseScreen.activeInHierarchy)
					{
						pauseScreen.SetActive(true);
					}
					
					StartCoroutine(Load_pause_screen());
				}
			}
			else if(escValueIs == 5)
			{
				InputX.enabled = false;
				if(onlyOneClick)
				{
					onlyOneClick = false;
					if(sound == 1)
					{
						SoundPlayer.Play2DSound(playButtonSound,0.5f);
					}
					
					switch (universal_Level_Nos)
					{
						case 1:
							if (!level01.activeInHierarchy || !gameplayUI.activeInHierarchy)
							{
								level01.SetActive(true);
								gameplayUI.SetActive(true);
							}
							if(!PlayerPrefs.HasKey("GiveHint"))
							{
								InvokeRepeating("HandAnimationLevel01",0,1f);
							}
							break;
						case 2:
							if (!level02.activeInHierarchy || !gameplayUI.activeInHierarchy)
							{
								level02.SetActive(true);
								gameplayUI.SetActive(true);
							}
							if(!PlayerPrefs.HasKey("GiveHint"))
							{
								InvokeRepeating("HandAnimationLevel02",0,1f);
							}
							break;
						case 3:
							if (!level03.activeInHierarchy || !gameplayUI.activeInHierarchy)
							{
								level03.SetActive(true);
								gameplayUI.SetActive(true);
							}
							if(!PlayerPrefs.HasKey("GiveHint"))
							{
								InvokeRepeating("HandAnimationLevel03",0,1f);
							}
							break;
						case 4:
							if (!level04.activeInHierarchy || !gameplayUI.activeInHierarchy)
							{
								level04.SetActive(true);
								gameplayUI.SetActive(true);
							}
							if(!PlayerPrefs.HasKey("GiveHint"))
							{
								InvokeRepeating("HandAnimationLevel04",0,1f);
							}
							break;
					}
					
					StartCoroutine(Resume_level());
				}
			}
			else if(escValueIs == 6 || escValueIs == 7)
			{
				InputX.enabled = false;
				if(onlyOneClick)
				{
					onlyOneClick = false;
					GameManager.StoreAllData();
					if(buttonVolume.gameObject.activeInHierarchy)
					{
						SoundPlayer.Play2DSound(playButtonSound,0.5f);
					}
				
					if (!levelSelectionScreen.activeInHierarchy)
					{
						levelSelectionScreen.SetActive(true);
					}
					
					StartCoroutine(Load_level_selection_screen());
				}
			}
			else if(escValueIs == 0)
			{
				AISExitPopUp.Instance.ShowExitDialog(true);
				ExitPopup_Object.SetActive(true);
			}
		}

		ButtonXExtension.ProcessInput(this,orthoCamera);
		
		// The text is written before this frame's decrement and truncated toward zero, so 4.9
		// seconds shows as 4.
		timerTextMesh.text = string.Empty+(int)timerValue;
		if(isTimeRunning)
		{
			timerValue -= Time.deltaTime;
		}
		// Inside the window (0, 5] the text turns red, and the two flags make the tick and the
		// pulse start only once. For example, at 5.02 s nothing happens, and a frame later at 4.99
		// s both start; the tick starts only when sound is 1.
		if(timerValue <= 5 && timerValue > 0)
		{
			if(sound == 1 && !isTimerSound)
			{
				isTimerSound = true;
				InvokeRepeating("CountDownTimer",0f,1f);
			}
			
			timerTextMesh.color = Color.red;
			if(!isCriticalTime)
			{
				isCriticalTime = true;
				CriticalTimeEffect();
			}
		}
		// Time-out runs only while the clock is running; because it clears isTimeRunning, it fires
		// once. It cancels invokes, resets the pulse, stops the menu music, pins timerValue at 0
		// and raises isTimeOver.
		if(timerValue <= 0 && isTimeRunning)
		{
			StopInvoke();
			isTimerSound = false;
			isTimeRunning = false;
			isTimeOver = true;
			InputX.enabled = false;
			Animation2D.StopAndRemoveAllAnimations(criticalTime);
			criticalTime.localScale = new Vector3(0.02f,0.02f,1);
			isCriticalTime = false;
			timerTextMesh.color = Color.red;
			audioSource01.Stop();
			timerValue = 0;
		}
		// Consumed in the same frame, so GameResult starts once for each time-out.
		if(isTimeOver)
		{
			isTimeOver = false;
			StartCoroutine(GameResult());
		}
	}
	
	void CriticalTimeEffect()
	{
		// Starts a Pulse animation on criticalTime toward scale (0.03, 0.03, 1). It is removed by
		// StopAndRemoveAllAnimations at time-out and whenever a level loads or is replayed.
		Animation2D.DoAnimate(criticalTime,
				new Vector3(0.03f,0.03f,1),
				Animation2D.AnimationMode.Pulse,
				true,
				0,
				animCurve,
				0.2f,
				Vector3.one);

	}
	/// <summary>
	/// isWon and isLose are set and cleared only inside GameResult.
	/// </summary>
	public bool isWon;
	public bool isLose;
	public bool isTimeOver;
	
	
	IEnumerator GameResult()
	{
		// Waits 1.5 s before judging the stage, so the last shots can still add to the score.
		yield return new WaitForSeconds(1.5f);
		// Points earned in this stage are the score minus previousScore, and the bonus is that
		// divided by 10 with integer division. For example, previousScore 150, score 327 and
		// target 300 give a difference of 177 and a bonus of 17.
		scoreDifference = PlayerController.score - previousScore;//AIS
		if(PlayerController.score >= PlayerController.targetScore)
		{
			// Reaching the target adds a flat 5 coins plus the bonus, 22 in the example, and then
			// saves and reloads the data before opening the completed screen.
			GameManager.coins += 5;
			GameManager.bonusCoins = scoreDifference/10;
			GameManager.coins += GameManager.bonusCoins;//AIS End
			GameManager.StoreAllData();
			GameManager.LoadAllData();
			isWon = true;
			isLose = false;
			if(isWon && !isLose)
			{
				isWon = isLose = false;
				StageCompleted();
				
			}

		}
		else if(PlayerController.score < PlayerController.targetScore)
		{
			// Falling short still pays the bonus, with no flat reward, and then opens the failed
			// screen.
			GameManager.bonusCoins = scoreDifference/10;//AIS
			GameManager.coins += GameManager.bonusCoins;//AIS End
			GameManager.StoreAllData();
			GameManager.LoadAllData();
			isWon = false;
			isLose = true;
			if(!isWon && isLose)
			{
				isWon = isLose = false;
				StageFailed();
			}
		}
	}
	
	void StageCompleted()
	{
		
		if (!stageCompletedScreen.activeInHierarchy)
		{
			stageCompletedScreen.SetActive(true);
		}
		
		StartCoroutine(Load_stage_completed_screen());
	}
	
	IEnumerator Load_stage_completed_screen()
	{
		// After half a second the camera moves to the completed screen and escValueIs becomes 6,
		// so Escape leads to level selection.
		yield return new WaitForSeconds(0.5f);
	
		orthoCamera.transform.position = new Vector3(-70,30,-10);
		timerTextMesh.color = Color.white;

		InputX.enabled = true;
		escValueIs = 6;
		audioSource02.Stop();
		//SongsAudio Start	
		if(sound == 1)
		{
			audioSource01.clip = audioClipBG;
			audioSource01.volume = 0.3f;
			audioSource01.PlayDelayed(0.5f);
		}
		//SongsAudio End
		if(GameManager.isNewHighestScore)
		{
			newHighestScore.gameObject.SetActive(true);
			newHighestScore.transform.localPosition = new Vector3(-71.5f,30.5f,-12);
			Animation2D.DoAnimate(newHighestScore,
				new Vector3(-71.5f,30.5f,-4),
				Animation2D.AnimationMode.MoveFromTopToBottom,
				false,
				0.5f,
				animCurve,
				0.2f,
				Vector3.one);
			Animation2D.DoAnimate(newHighestScore,
				new Vector3(1.2f,1.2f,1),
				Animation2D.AnimationMode.Pulse,
				false,
				0.5f,
				animCurve,
				0.2f,
				Vector3.one);
			if(sound == 1)
			{
				audioSource07.PlayDelayed(0.5f);
			}
			GameManager.isNewHighestScore = false;
		}
		if(sound == 1)
		{
			stageCompletedScreen.GetComponent<AudioSource>().PlayDelayed(0.7f);
		}
		// Level objects and gameplayUI are hidden last, after the result screen is already in
		// view.
		if(level01.activeInHierarchy || level02.activeInHierarchy || level03.activeInHierarchy || level04.activeInHierarchy || gameplayUI.activeInHierarchy)
		{
			level01.SetActive(false);
			level02.SetActive(false);
			level03.SetActive(false);
			level04.SetActive(false);
			gameplayUI.SetActive(false);
		}
	}
		
	void StageFailed()
	{
		if (!stageFailedScreen.activeInHierarchy)
		{
			stageFailedScreen.SetActive(true);
		}
		
		StartCoroutine(Load_level_failed_screen());
	}
	
	IEnumerator Load_level_failed_screen()
	{
		// Same sequence as the completed screen, but at camera (-40, 30), with escValueIs 7 and
		// the stamp placed relative to that position.
		yield return new WaitForSeconds(0.5f);

		orthoCamera.transform.position = new Vector3(-40,30,-10);
		timerTextMesh.color = Color.white;
		
		InputX.enabled = true;
		audioSource02.Stop();
		escValueIs = 7;
		
		//SongsAudio Start
		if(sound == 1)
		{
			audioSource01.clip = audioClipBG;
			audioSource01.volume = 0.3f;
			audioSource01.PlayDelayed(0.5f);
		}
		//SongsAudio End
		if(GameManager.isNewHighestScore)
		{
			newHighestScore.gameObject.SetActive(true);
			newHighestScore.transform.localPosition = new Vector3(-41.5f,30.5f,-12);
			
			Animation2D.DoAnimate(newHighestScore,
				new Vector3(-41.5f,30.5f,-4),
				Animation2D.AnimationMode.MoveFromTopToBottom,
				false,
				0.5f,
				animCurve,
				0.2f,
				Vector3.one);
			Animation2D.DoAnimate(newHighestScore,
				new Vector3(1.2f,1.2f,1),
				Animation2D.AnimationMode.Pulse,
				false,
				0.5f,
				animCurve,
				0.2f,
				Vector3.one);
			if(sound == 1)
			{
				audioSource07.PlayDelayed(0.5f);
			}
			GameManager.isNewHighestScore = false;
		}
		if(sound == 1)
		{
			stageFailedScreen.GetComponent<AudioSource>().PlayDelayed(0.7f);
		}
		if(level01.activeInHierarchy || level02.activeInHierarchy || level03.activeInHierarchy || level04.activeInHierarchy || gameplayUI.activeInHierarchy)
		{
			level01.SetActive(false);
			level02.SetActive(false);
			level03.SetActive(false);
			level04.SetActive(false);
			gameplayUI.SetActive(false);
		}
	}
	
	void Action_ButtonPlay() //Play button is changed to Start Button
	{
		// Opens level selection from the main screen. Data is saved before the transition, and the
		// click sound depends on the volume button being visible.
		InputX.enabled = false;
		if(onlyOneClick)
		{
			onlyOneClick = false;
			AISAdManager.LoadGoogleInterstisialDelay();
			GameManager.StoreAllData();
			if(buttonVolume.gameObject.activeInHierarchy)
			{
				SoundPlayer.Play2DSound(playButtonSound,0.5f);
			}
			
			if (!levelSelectionScreen.activeInHierarchy)
			{
				levelSelectionScreen.SetActive(true);
			}
			
			StartCoroutine(Load_level_selection_screen());
		}
	}
	
	void Action_ButtonShare()
	{
		// Opens the share screen behind the click latch. Load_share_screen finishes the switch
		// after 0.5 s.
		InputX.enabled = false;
		if(onlyOneClick)
		{
			onlyOneClick = false;
			if(sound == 1)
			{
				SoundPlayer.Play2DSound(playButtonSound,0.5f);
			}
			
			if (!shareScreen.activeInHierarchy)
			{
				shareScreen.SetActive(true);
			}
			
			StartCoroutine(Load_share_screen());
		}
	}
	
	IEnumerator Load_share_screen()
	{
		yield return new WaitForSeconds(0.5f);
	
		orthoCamera.transform.position = new Vector3(-10,10,-10);
		// -2 makes Escape ignore this screen, and it tells Load_main_screen to skip the home alert
		// on the way back.
		escValueIs = -2;
		if(mainScreen.activeInHierarchy)
		{
			mainScreen.SetActive(false);
		}
		onlyOneClick = true;
		InputX.enabled = true;
	}
	void Action_ButtonBackShareScreen()
	{
		// Goes back to the main screen from the share screen through Load_main_screen.
		InputX.enabled = false;
		if(onlyOneClick)
		{
			onlyOneClick = false;
			if(sound == 1)
			{
				SoundPlayer.Play2DSound(playButtonSound,0.5f);
			}
			
			if (!mainScreen.activeInHierarchy)
			{
				mainScreen.SetActive(true);
			}
			
			StartCoroutine(Load_main_screen());
		}
	}
	
	void Action_ButtonVolume()
	{
		// The volume button is visible while sound is on. Pressing it turns sound off, shows the
		// mute button, stops the menu music and saves.
		sound = 0;
		AISExtraBtns.isBtnSoundOn = false;
		buttonVolume.gameObject.SetActive(false);
		buttonMute.gameObject.SetActive(true);
		audioSource01.Stop();
		GameManager.StoreAllData();
	}
	
	void Action_ButtonMute()
	{
		// Reverse of Action_ButtonVolume: sound turns on, the click plays, menu music restarts at
		// volume 0.5 and the setting is saved. It also sets timerValue to 0.
		sound = 1;
		timerValue = 0;//AIS
		if(sound == 1)
		{
			SoundPlayer.Play2DSound(playButtonSound,0.5f);
		}
		AISExtraBtns.isBtnSoundOn = true;
		buttonVolume.gameObject.SetActive(true);
		buttonMute.gameObject.SetActive(false);
		audioSource01.clip = audioClipBG;
		audioSource01.volume = 0.5f;
		audioSource01.Play();
		GameManager.StoreAllData();
	}
	
	IEnumerator Load_level_selection_screen()
	{
		// WaitForSeconds(0) still defers the rest to a later frame.
		yield return new WaitForSeconds(0);

		audioSource01.volume = 0.5f;//AIS
		AISAdManager.LoadGoogleInterstisialDelay();
		AISMoreBtn.transform.position = new Vector3(-67.6f,14.4f,-4);
		orthoCamera.transform.position = new Vector3(-70,10,-10);
		// Resets the stamp, moves the More button and the camera to the selection screen, and sets
		// universal_Level_Nos and escValueIs to -1.
		newHighestScore.localScale = new Vector3(20,20,1);
		newHighestScore.gameObject.SetActive(false);
		universal_Level_Nos = -1;
		escValueIs = -1;
		// Every screen and level that can lead here is hidden, so main, pause, result and Escape
		// paths can all share this coroutine.
		if (mainScreen.activeInHierarchy)
		{
			mainScreen.SetActive(false);
		}
		
		if (pauseScreen.activeInHierarchy)
		{
			pauseScreen.SetActive(false);
		}
		
		if (stageFailedScreen.activeInHierarchy)
		{
			stageFailedScreen.SetActive(false);
		}
		
		if (stageCompletedScreen.activeInHierarchy)
		{
			stageCompletedScreen.SetActive(false);
		}
		
		if (shopScreen.activeInHierarchy)
		{
			shopScreen.SetActive(false);
		}

		if (level01.activeInHierarchy)
		{
			level01.SetActive(false);
		}
		if (level02.activeInHierarchy)
		{
			level02.SetActive(false);
		}
		if (level03.activeInHierarchy)
		{
			level03.SetActive(false);
		}
		if (level04.activeInHierarchy)
		{
			level04.SetActive(false);
		}
		
		InputX.enabled = true;
		onlyOneClick = true;
	}
	void Action_ButtonMultiLanguage()
	{
		if(sound == 1)
		{
			SoundPlayer.Play2DSound(playButtonSound,0.5f);
		}
		AISMultiLanguageMenu.Instance.Show(); 
		// -2 makes Escape ignore the language menu and makes a later Load_main_screen skip the
		// home alert.
		escValueIs = -2;
	}
	void Action_ButtonBackScrollView()
	{
		// Back button of the level scroll view. It also removes any running hand-hint animation
		// before returning to the main screen.
		InputX.enabled = false;
		if(onlyOneClick)
		{
			onlyOneClick = false;
			if(sound == 1)
			{
				SoundPlayer.Play2DSound(playButtonSound,0.5f);
			}

			Animation2D.StopAndRemoveAllAnimations(hint);
			
			if (!mainScreen.activeInHierarchy)
			{
				mainScreen.SetActive(true);
			}
			
			StartCoroutine(Load_main_screen());
		}
	}
	IEnumerator Load_main_screen()
	{
		yield return new WaitForSeconds(0);

        // escValueIs is read before it is reset to 0: the home alert is skipped when returning
        // from the share screen or the language menu (-2).
        if (escValueIs != -2)
        {
		    ShowHomeAlert();
        }
		AISMoreBtn.transform.position = new Vector3(-98f,14.2f,-2f);
		orthoCamera.transform.position = new Vector3(-100,10,-10);
		
		universal_Level_Nos = 0;
		escValueIs = 0;
		// The title is moved to x -8 so that Game_Title_animation can slide it back to x 0.
		gameTitle.transform.localPosition = new Vector3(-8,0.8f,-2);
		StartCoroutine(Game_Title_animation());
		
		if (levelSelectionScreen.activeInHierarchy)
		{
			levelSelectionScreen.SetActive(false);
		}
		if (shopScreen.activeInHierarchy)
		{
			shopScreen.SetActive(false);
		}
		if (shareScreen.activeInHierarchy)
		{
			shareScreen.SetActive(false);
		}
		
		onlyOneClick = true;
		InputX.enabled = true;
	}
	
	IEnumerator Game_Title_animation()
	{
		// Starts the title's move to (0, 0.8, -2) and then waits one second. Nothing runs after
		// the wait.
		Animation2D.DoAnimate(gameTitle.transform,
				new Vector3(0,0.8f,-2),
				Animation2D.AnimationMode.MoveFromTopToBottom,
				false,
				0,
				animCurve,
				0.5f,
				Vector3.one);
		
		float fadeTime = 1;
		yield return new WaitForSeconds(fadeTime);
	}
	
	public void ShowPauseScreen()
	{
		// Pauses at once, with no click latch and no delay. The clock stops, the pause camera is
		// used and escValueIs becomes 5.
		audioSource02.Stop();
		pauseScreen.SetActive(true);
		if(isTimeRunning)
		{
			isTimeRunning = false;
		}
		orthoCamera.transform.position = new Vector3(-100,30,-10);
		escValueIs = 5;
		if(sound == 1)
		{
			// Only the first level track found playing is stopped, and then the menu music starts
			// at 0.5.
			if(soundLevel01.audioSource01.isPlaying)
			{
				soundLevel01.audioSource01.Stop();
			}
			else if(soundLevel02.audioSource01.isPlaying)
			{
				soundLevel02.audioSource01.Stop();
			}
			else if(soundLevel03.audioSource01.isPlaying)
			{
				soundLevel03.audioSource01.Stop();
			}
			else if(soundLevel04.audioSource01.isPlaying)
			{
				soundLevel04.audioSource01.Stop();
			}
			audioSource01.clip = audioClipBG;
			audioSource01.volume = 0.5f;
			audioSource01.Play();
		}
		// The else-if chain deactivates only the first active object among the four levels and
		// gameplayUI.
		if(level01.activeInHierarchy)
		{
			level01.SetActive(false);
		}
		else if(level02.activeInHierarchy)
		{
			level02.SetActive(false);
		}
		else if(level03.activeInHierarchy)
		{
			level03.SetActive(false);
		}
		else if(level04.activeInHierarchy)
		{
			level04.SetActive(false);
		}
		else if(gameplayUI.activeInHierarchy)
		{
			gameplayUI.SetActive(false);
		}
	}
	public void Action_ButtonEsc()
	{
		// Pause button during play; the Escape branch for states 1 to 4 repeats these steps. The
		// countdown tick is cancelled in the last five seconds whether or not the latch is open.
		InputX.enabled = false;
		if(timerValue <= 5 && timerValue > 0)
		{
			StopInvoke();
		}
		if(onlyOneClick)
		{
			onlyOneClick = false;
			StopInvoke();
			audioSource06.Stop();
			appreciationText[Detector02Controller.randomNum].gameObject.SetActive(false);
			Animation2D.StopAndRemoveAllAnimations(appreciationText[Detector02Controller.randomNum]);
			appreciationText[Detector02Controller.randomNum].localPosition = new Vector3(0,0,1);
			audioSource02.Stop();
			if(sound == 1)
			{
				SoundPlayer.Play2DSound(playButtonSound,0.5f);
			}
			
			// Data is saved before the pause screen opens, and Load_pause_screen finishes the
			// switch half a second later.
			GameManager.StoreAllData();	
			
			if (!pauseScreen.activeInHierarchy)
			{
				pauseScreen.SetActive(true);
			}
			
			StartCoroutine(Load_pause_screen());
		}
	}
	
	IEnumerator Load_pause_screen()
	{
		// Unlike ShowPauseScreen, this coroutine leaves the level objects active. Stopping the
		// clock keeps timerValue for Resume_level.
		yield return new WaitForSeconds(0.5f);
		if(isTimeRunning)
		{
			isTimeRunning = false;
		}
		orthoCamera.transform.position = new Vector3(-100,30,-10);
		escValueIs = 5;
		if(sound == 1)
		{
			if(soundLevel01.audioSource01.isPlaying)
			{
				soundLevel01.audioSource01.Stop();
			}
			else if(soundLevel02.audioSource01.isPlaying)
			{
				soundLevel02.audioSource01.Stop();
			}
			else if(soundLevel03.audioSource01.isPlaying)
			{
				soundLevel03.audioSource01.Stop();
			}
			else if(soundLevel04.audioSource01.isPlaying)
			{
				soundLevel04.audioSource01.Stop();
			}
			audioSource01.clip = audioClipBG;
			audioSource01.volume = 0.5f;
			audioSource01.Play();
		}
		onlyOneClick = true;
		InputX.enabled = true;
	}
	void Action_ButtonMenu()
	{
		// Goes to level selection from the pause or result screens. It does not check
		// onlyOneClick, but Load_level_selection_screen opens the latch again.
		InputX.enabled = false;
		GameManager.StoreAllData();
	
		if(sound == 1)
		{
			SoundPlayer.Play2DSound(playButtonSound,0.5f);
		}
	
		if (!levelSelectionScreen.activeInHierarchy)
		{
			levelSelectionScreen.SetActive(true);
		}
	
		StartCoroutine(Load_level_selection_screen());
	}
	
	void Action_ButtonReplay()
	{
		// Only opens the ad dialog; the replay itself runs from OnOKClicked.
		AISAdsScreen.Instance.ShowDialog(true);
	}
	void Game_Replay()
	{
		InputX.enabled = false;
		if(onlyOneClick)
		{
			onlyOneClick = false;
			// A replay always restarts the chosen level from stage 1 with score 0 and target
			// targetScoreIncrement, and shows both values.
			PlayerController.score = 0;
			PlayerController.targetScore = targetScoreIncrement;
			PlayerController.stage = 1;
			
			if(sound == 1)
			{
				SoundPlayer.Play2DSound(playButtonSound,0.5f);
			}
			
			switch (universal_Level_Nos)
			{
				case 1:
					level01.SetActive(true);
					gameplayUI.SetActive(true);
					scoreTextMesh.text = string.Empty+PlayerController.score;
					targetTextMesh.text = string.Empty+PlayerController.targetScore;
					if(!PlayerPrefs.HasKey("GiveHint"))
					{
						// When GiveHint is not saved, the hand hint starts after one second and
						// repeats every second.
						InvokeRepeating("HandAnimationLevel01",1f,1f);
					}
					break;
				case 2:
					level02.SetActive(true);
					gameplayUI.SetActive(true);
					scoreTextMesh.text = string.Empty+PlayerController.score;
					targetTextMesh.text = string.Empty+PlayerController.targetScore;
					if(!PlayerPrefs.HasKey("GiveHint"))
					{
						InvokeRepeating("HandAnimationLevel02",1,1);
					}
					break;
				case 3:
					level03.SetActive(true);
					gameplayUI.SetActive(true);
					scoreTextMesh.text = string.Empty+PlayerController.score;
					targetTextMesh.text = string.Empty+PlayerController.targetScore;
					if(!PlayerPrefs.HasKey("GiveHint"))
					{
						InvokeRepeating("HandAnimationLevel03",1,1);
					}
					break;
				case 4:
					level04.SetActive(true);
					gameplayUI.SetActive(true);
					scoreTextMesh.text = string.Empty+PlayerController.score;
					targetTextMesh.text = string.Empty+PlayerController.targetScore;
					if(!PlayerPrefs.HasKey("GiveHint"))
					{
						InvokeRepeating("HandAnimationLevel04",1,1);
					}
					break;
			}
			// Camera, basket, balls and clock are reset half a second later by Replay_level.
			StartCoroutine(Replay_level());
		}
	}

	IEnumerator Replay_level()
	{
		yield return new WaitForSeconds(0.5f);

		// The active level is found in the order 3, 2, 1, 4. Each branch sets both cameras, puts
		// the basket back, sets escValueIs, hides the stamp, and restarts that level's music after
		// 0.5 s.
		if(level03.activeInHierarchy)
		{
			orthoCamera.transform.position = new Vector3(0,10,-10);
			camera.position = new Vector3(0,9,-10);
			camera.rotation = Quaternion.Euler(18,0,0);			
			basket03.localPosition = new Vector3(0,-9.483881f,-2.166376f);
			escValueIs = 3;
			newHighestScore.localScale = new Vector3(20,20,1);
			newHighestScore.gameObject.SetActive(false);
			//SongsAudio Start
			if(sound == 1)
			{
				soundLevel03.audioSource01.clip = soundLevel03.audioClipBG;
				soundLevel03.audioSource01.volume = 0.2f;
				soundLevel03.audioSource01.PlayDelayed(0.5f);
			}
			//SongsAudio End
			Transform[] children = level03.GetComponentsInChildren<Transform>();
			foreach(Transform childs in children)
			{
				// Children tagged Ball01 to Ball03 are put back at their start points, 1.5 units
				// apart in x around the level's centre for levels 1 and 4.
				switch(childs.tag)
				{
					case "Ball01":
					childs.transform.position = new Vector3(-1.404503f,5,-1.862826f);
					break;
				case "Ball02":
					childs.transform.position = new Vector3(0,5,-1.862826f);
					break;
				case "Ball03":
					childs.transform.position = new Vector3(1.477297f,5,-1.862826f);
					break;
				}
			}
		}
		else if(level02.activeInHierarchy)
		{
			orthoCamera.transform.position = new Vector3(60,10,-10);
			camera.position = new Vector3(60,9.5f,-14);
			camera.rotation = Quaternion.Euler(9,0,0);
			basket02.localPosition = new Vector3(0,-11.85553f,-1.329592f);
			escValueIs = 2;
			newHighestScore.localScale = new Vector3(20,20,1);
			newHighestScore.gameObject.SetActive(false);
			//SongsAudio Start
			if(sound == 1)
			{
				soundLevel02.audioSource01.clip = soundLevel02.audioClipBG;
				soundLevel02.audioSource01.volume = 0.2f;
				soundLevel02.audioSource01.PlayDelayed(0.5f);
			}
			//SongsAudio End
			Transform[] children = level02.GetComponentsInChildren<Transform>();
			foreach(Transform childs in children)
			{
				switch(childs.tag)
				{
					case "Ball01":
					childs.transform.position = new Vector3(58.47791f,5.644862f,-3.355137f);
					break;
				case "Ball02":
					childs.transform.position = new Vector3(59.97791f,5.644862f,-3.355137f);
					break;
				case "Ball03":
					childs.transform.position = new Vector3(61.47791f,5.644862f,-3.355137f);
					break;
				}
			}
		}
		else if(level01.activeInHierarchy)
		{
			orthoCamera.transform.position = new Vector3(120,10,-10);
			camera.position = new Vector3(120,10,-14);
			camera.rotation = Quaternion.Euler(12,0,0);
			basket01.localPosition = new Vector3(0,-8.493572f,-2.314066f);
			escValueIs = 1;
			newHighestScore.localScale = new Vector3(20,20,1);
			newHighestScore.gameObject.SetActive(false);
			//SongsAudio Start
			if(sound == 1)
			{
				soundLevel01.audioSource01.clip = soundLevel01.audioClipBG;
				soundLevel01.audioSource01.volume = 0.2f;
				soundLevel01.audioSource01.PlayDelayed(0.5f);
			}
			//SongsAudio End
			Transform[] children = level01.GetComponentsInChildren<Transform>();
			foreach(Transform childs in children)
			{
				switch(childs.tag)
				{
					case "Ball01":
					childs.transform.position = new Vector3(118.5f,6,-1.934387f);
					break;
				case "Ball02":
					childs.transform.position = new Vector3(120,6,-1.934387f);
					break;
				case "Ball03":
					childs.transform.position = new Vector3(121.5f,6,-1.934387f);
					break;
				}
			}
		}
		else if(level04.activeInHierarchy)
		{
			orthoCamera.transform.position = new Vector3(180,10,-10);
			camera.position = new Vector3(180,10,-12.7f);
			camera.rotation = Quaternion.Euler(7,0,0);
			basket04.localPosition = new Vector3(0,-7.697781f,-2.049951f);
			escValueIs = 4;
			newHighestScore.localScale = new Vector3(20,20,1);
			newHighestScore.gameObject.SetActive(false);
			//SongsAudio Start
			if(sound == 1)
			{
				soundLevel04.audioSource01.clip = soundLevel04.audioClipBG;
				soundLevel04.audioSource01.volume = 0.2f;
				soundLevel04.audioSource01.PlayDelayed(0.5f);
			}
			//SongsAudio End
			Transform[] children = level04.GetComponentsInChildren<Transform>();
			foreach(Transform childs in children)
			{
				switch(childs.tag)
				{
					case "Ball01":
					childs.transform.position = new Vector3(178.5f,5.37227f,-3);
					break;
				case "Ball02":
					childs.transform.position = new Vector3(180,5.37227f,-3);
					break;
				case "Ball03":
					childs.transform.position = new Vector3(181.5f,5.37227f,-3);
					break;
				}
			}
		}
		// Stage is already 1 here, so StartTimer gives maxTime and resets the target again.
		StartTimer();//AIS
		if(!isTimeRunning)
		{
			// The clock restarts from the full time, and the pulse is reset below.
			isTimeRunning = true;
		}
		timerTextMesh.color = Color.white;
		Animation2D.StopAndRemoveAllAnimations(criticalTime);
		criticalTime.localScale = new Vector3(0.02f,0.02f,1);
		isCriticalTime = false;
		
		// Only the first active screen among pause, failed and completed is hidden.
		if(pauseScreen.activeInHierarchy)
		{
			pauseScreen.SetActive(false);
		}
		else if(stageFailedScreen.activeInHierarchy)
		{
			stageFailedScreen.SetActive(false);
		}
		else if(stageCompletedScreen.activeInHierarchy)
		{
			stageCompletedScreen.SetActive(false);
		}
		onlyOneClick = true;
		InputX.enabled = true;
	}
	
	void Action_ButtonResume()
	{
		// Reactivates the chosen level and gameplayUI and restarts the hand hint without delay.
		// Score, target and timerValue are left untouched.
		InputX.enabled = false;
		if(onlyOneClick)
		{
			onlyOneClick = false;
			if(sound == 1)
			{
				SoundPlayer.Play2DSound(playButtonSound,0.5f);
			}
			
			switch (universal_Level_Nos)
			{
				case 1:
					level01.SetActive(true);
					gameplayUI.SetActive(true);
					if(!PlayerPrefs.HasKey("GiveHint"))
					{
						InvokeRepeating("HandAnimationLevel01",0,1f);
					}
					break;
				case 2:
					level02.SetActive(true);
					gameplayUI.SetActive(true);
					if(!PlayerPrefs.HasKey("GiveHint"))
					{
						InvokeRepeating("HandAnimationLevel02",0,1f);
					}
					break;
				case 3:
					level03.SetActive(true);
					gameplayUI.SetActive(true);
					if(!PlayerPrefs.HasKey("GiveHint"))
					{
						InvokeRepeating("HandAnimationLevel03",0,1f);
					}
					break;
				case 4:
					level04.SetActive(true);
					gameplayUI.SetActive(true);
					if(!PlayerPrefs.HasKey("GiveHint"))
					{
						InvokeRepeating("HandAnimationLevel04",0,1f);
					}
					break;
			}
			
			StartCoroutine(Resume_level());
		}
	}

	IEnumerator Resume_level()
	{
		yield return new WaitForSeconds(0);

		// Restores the cameras and escValueIs for whichever level is active, checked in the order
		// 3, 2, 1, 4, and restarts that level's music after 0.5 s. The basket and balls stay where
		// they were.
		if(level03.activeInHierarchy)
		{
			orthoCamera.transform.position = new Vector3(0,10,-10);
			camera.position = new Vector3(0,9,-10);
			camera.rotation = Quaternion.Euler(18,0,0);
			escValueIs = 3;
			//SongsAudio Start
			if(sound == 1)
			{
				soundLevel03.audioSource01.clip = soundLevel03.audioClipBG;
				soundLevel03.audioSource01.volume = 0.2f;
				soundLevel03.audioSource01.PlayDelayed(0.5f);
			}
			//SongsAudio End
		}
		else if(level02.activeInHierarchy)
		{
			orthoCamera.transform.position = new Vector3(60,10,-10);
			camera.position = new Vector3(60,9.5f,-14);
			camera.rotation = Quaternion.Euler(9,0,0);
			escValueIs = 2;
			//SongsAudio Start
			if(sound == 1)
			{
				soundLevel02.audioSource01.clip = soundLevel02.audioClipBG;
				soundLevel02.audioSource01.volume = 0.2f;
				soundLevel02.audioSource01.PlayDelayed(0.5f);
			}
			//SongsAudio End
		}
		else if(level01.activeInHierarchy)
		{
			orthoCamera.transform.position = new Vector3(120,10,-10);
			camera.position = new Vector3(120,10,-14);
			camera.rotation = Quaternion.Euler(12,0,0);
			escValueIs = 1;
			//SongsAudio Start
			if(sound == 1)
			{
				soundLevel01.audioSource01.clip = soundLevel01.audioClipBG;
				soundLevel01.audioSource01.volume = 0.2f;
				soundLevel01.audioSource01.PlayDelayed(0.5f);
			}
			//SongsAudio End
		}
		else if(level04.activeInHierarchy)
		{
			orthoCamera.transform.position = new Vector3(180,10,-10);
			camera.position = new Vector3(180,10,-12.7f);
			camera.rotation = Quaternion.Euler(7,0,0);
			escValueIs = 4;
			//SongsAudio Start
			if(sound == 1)
			{
				soundLevel04.audioSource01.clip = soundLevel04.audioClipBG;
				soundLevel04.audioSource01.volume = 0.2f;
				soundLevel04.audioSource01.PlayDelayed(0.5f);
			}
			//SongsAudio End
		}
		// The clock continues from the paused timerValue.
		if(!isTimeRunning)
		{
			isTimeRunning = true;
		}
		// The pause path cancelled the tick with StopInvoke but left isTimerSound true, so Update
		// will not restart it; this call does, when sound is on and five or fewer seconds remain.
		if(sound == 1)
		{
			if(timerValue <= 5 && timerValue > 0)
			{
				InvokeRepeating("CountDownTimer",0f,1f);
			}
		}
		if(pauseScreen.activeInHierarchy)
		{
			pauseScreen.SetActive(false);
		}

		onlyOneClick = true;
		InputX.enabled = true;
	}
	
	void ManageTargetScore()
	{
		// Raises the target by targetScoreIncrement and shows it. With 150, a target of 300
		// becomes 450.
		PlayerController.targetScore = PlayerController.targetScore + targetScoreIncrement;
		targetTextMesh.text = string.Empty+PlayerController.targetScore;
	}
	
	IEnumerator StageIncrement()
	{
		// Adds one to PlayerController.stage after half a second.
		yield return new WaitForSeconds(0.5f);
		PlayerController.stage++;
	}
	
	void Action_ButtonNextStage()
	{
		// Moves to the next stage of the same level. The score is not reset, so it carries over
		// against the raised target.
		InputX.enabled = true;
		if(onlyOneClick)
		{
			onlyOneClick = false;
			if(sound == 1)
			{
				SoundPlayer.Play2DSound(playButtonSound,0.5f);
			}

			// Stage and target change at once; the level loader runs 0.5 s later and calls
			// StartTimer, which keeps this raised target because stage is above 1.
			PlayerController.stage++;
			ManageTargetScore();
			// The loader overrides this for stage 2 with 0.5. From stage 3 on, the increments add
			// up: 0.7 at stage 3 and 0.9 at stage 4.
			BasketMovement.basketSpeed = BasketMovement.basketSpeed + 0.2f;
			print("1: "+PlayerController.targetScore+"  "+PlayerController.stage);
			switch (universal_Level_Nos)
			{
				case 1:
					if (!level01.activeInHierarchy || !gameplayUI.activeInHierarchy)
					{
						level01.SetActive(true);
						gameplayUI.SetActive(true);
					}
					
					// escValueIs is set right away rather than in the loader.
					escValueIs = 1;
					StartCoroutine(Load_level01());
					break;
				case 2:
					if (!level02.activeInHierarchy || !gameplayUI.activeInHierarchy)
					{
						level02.SetActive(true);
						gameplayUI.SetActive(true);
					}
					
					escValueIs = 2;
					StartCoroutine(Load_level02());
					break;
				case 3:
					if (!level03.activeInHierarchy || !gameplayUI.activeInHierarchy)
					{
						level03.SetActive(true);
						gameplayUI.SetActive(true);
					}
					
					escValueIs = 3;
					StartCoroutine(Load_level03());
					break;
				case 4:
					if (!level04.activeInHierarchy || !gameplayUI.activeInHierarchy)
					{
						level04.SetActive(true);
						gameplayUI.SetActive(true);
					}
					
					escValueIs = 4;
					StartCoroutine(Load_level04());
					break;
			}
		}
	}
	void HandAnimationLevel01()
	{
		// Called once a second through InvokeRepeating. It snaps the hint to (121, 8, -7) and
		// starts a Rotate animation toward (121, 11, -7), so the hint restarts each second.
		hint.position = new Vector3(121,8,-7);
		Animation2D.DoAnimate(hint,
				new Vector3(121,11,-7),
				Animation2D.AnimationMode.Rotate,
				false,
				0,
				animCurve,
				0.7f,
				Vector3.one);
	}
	void HandAnimationLevel02()
	{
		// Level 2 version around x 61, moving from y 7 to y 11.
		hint.position = new Vector3(61,7,-7);
		Animation2D.DoAnimate(hint,
				new Vector3(61,11,-7),
				Animation2D.AnimationMode.Rotate,
				false,
				0,
				animCurve,
				0.7f,
				Vector3.one);
	}
	void HandAnimationLevel03()
	{
		// Level 3 version around x 1, moving from y 7 to y 11.
		hint.position = new Vector3(1,7,-7);
		Animation2D.DoAnimate(hint,
				new Vector3(1,11,-7),
				Animation2D.AnimationMode.Rotate,
				false,
				0,
				animCurve,
				0.7f,
				Vector3.one);
	}
	void HandAnimationLevel04()
	{
		// Level 4 version around x 181, moving from y 7 to y 11.
		hint.position = new Vector3(181,7,-7);
		Animation2D.DoAnimate(hint,
				new Vector3(181,11,-7),
				Animation2D.AnimationMode.Rotate,
				false,
				0,
				animCurve,
				0.7f,
				Vector3.one);
	}
	void Action_LevelScreen01()
	{
		// Acts only when the collider last hit through ScrollView.orthoCameraHit is named
		// LevelScreen01.
		if(ScrollView.orthoCameraHit.collider.name == "LevelScreen01")
		{
			InputX.enabled = false;
			if(onlyOneClick)
			{
				onlyOneClick = false;
				// Menu music stops before the level loads. Score, target and stage are reset, and
				// the level is shown at once, before the camera moves half a second later.
				audioSource01.Stop();
				if(sound == 1)
				{
					SoundPlayer.Play2DSound(playButtonSound,0.5f);
				}
				if(!PlayerPrefs.HasKey("GiveHint"))
				{
					InvokeRepeating("HandAnimationLevel01",1f,1f);
				}

				PlayerController.score = 0;
				PlayerController.targetScore = targetScoreIncrement;
				PlayerController.stage = 1;
				if (!level01.activeInHierarchy || !gameplayUI.activeInHierarchy)
				{
					level01.SetActive(true);
					gameplayUI.SetActive(true);
					scoreTextMesh.text = string.Empty+PlayerController.score;
					targetTextMesh.text = string.Empty+PlayerController.targetScore;
				}
				
				StartCoroutine(Load_level01());
				
				// Set after the coroutine has started; Load_level01 reads neither value.
				universal_Level_Nos = 1;
				escValueIs = 1;
			}
		}
	}
	IEnumerator Load_level01()
	{
		yield return new WaitForSeconds(0.5f);
	
		// Sets both cameras to level 1 and places gameplayUI 19.8 left of the camera x (120
		// becomes 100.2). The other three loaders keep the same offset.
		orthoCamera.transform.position = new Vector3(120,10,-10);
		camera.position = new Vector3(120,10,-14);
		camera.rotation = Quaternion.Euler(12,0,0);
		gameplayUI.transform.position = new Vector3(100.2f,10.4f,-5);
		basket01.localPosition = new Vector3(0,-8.493572f,-2.314066f);
		Animation2D.StopAndRemoveAllAnimations(criticalTime);
		criticalTime.localScale = new Vector3(0.02f,0.02f,1);
		isCriticalTime = false;
		
		newHighestScore.localScale = new Vector3(20,20,1);
		newHighestScore.gameObject.SetActive(false);
		
		//FrameIsThat
		if(PlayerController.stage == 1)
		{
			BasketMovement.basketSpeed = 0;
		}
		else if(PlayerController.stage == 2)
		{
			BasketMovement.basketSpeed = 0.5f;
		}

		// The flag is set and StartTimer runs in the same coroutine step, so Update never counts
		// down with the previous timerValue.
		if(!isTimeRunning)
		{
			isTimeRunning = true;
		}
		StartTimer();
		timerTextMesh.color = Color.white;
		
		print("2: "+PlayerController.targetScore+"  "+PlayerController.stage);
		//SongsAudio Start
		if(sound == 1)
		{
			// Level music starts after one second. The tagged balls are then placed at their start
			// points, and the other levels and screens are hidden.
			soundLevel01.audioSource01.clip = soundLevel01.audioClipBG;
			soundLevel01.audioSource01.volume = 0.2f;
			soundLevel01.audioSource01.PlayDelayed(1);
		}
			Transform[] children = level01.GetComponentsInChildren<Transform>();
			foreach(Transform childs in children)
			{
				switch(childs.tag)
				{
					case "Ball01":
					childs.transform.position = new Vector3(118.5f,6,-1.934387f);
					break;
				case "Ball02":
					childs.transform.position = new Vector3(120,6,-1.934387f);
					break;
				case "Ball03":
					childs.transform.position = new Vector3(121.5f,6,-1.934387f);
					break;
				}
			}
		//SongsAudio End

		if(level03.activeInHierarchy)
		{
			level03.SetActive(false);
		}
		if(level02.activeInHierarchy)
		{
			level02.SetActive(false);
		}
		if(level04.activeInHierarchy)
		{
			level04.SetActive(false);
		}
		if(levelSelectionScreen.activeInHierarchy)
		{
			levelSelectionScreen.SetActive(false);
		}
		if(stageCompletedScreen.activeInHierarchy)
		{
			stageCompletedScreen.SetActive(false);
		}
		onlyOneClick = true;
		InputX.enabled = true;
	}
	void Action_LevelScreen02()
	{
		// Level 2 version of Action_LevelScreen01, matching the collider's GameObject name
		// LevelScreen02.
		if(ScrollView.orthoCameraHit.collider.gameObject.name == "LevelScreen02")
		{
			InputX.enabled = false;
			if(onlyOneClick)
			{
				onlyOneClick = false;
				audioSource01.Stop();
				if(sound == 1)
				{
					SoundPlayer.Play2DSound(playButtonSound,0.5f);
				}
				if(!PlayerPrefs.HasKey("GiveHint"))
				{
					InvokeRepeating("HandAnimationLevel02",1f,1f);
				}
				PlayerController.score = 0;
				PlayerController.targetScore = targetScoreIncrement;
				PlayerController.stage = 1;
				if (!level02.activeInHierarchy || !gameplayUI.activeInHierarchy)
				{
					level02.SetActive(true);
					gameplayUI.SetActive(true);
					scoreTextMesh.text = string.Empty+PlayerController.score;
					targetTextMesh.text = string.Empty+PlayerController.targetScore;
				}
				
				StartCoroutine(Load_level02());
				
				universal_Level_Nos = 2;
				escValueIs = 2;
			}
		}
	}
	IEnumerator Load_level02()
	{
		yield return new WaitForSeconds(0.5f);
	
		// Level 2 setup with the camera at x 60 and gameplayUI at 40.2; otherwise the same steps
		// as Load_level01.
		orthoCamera.transform.position = new Vector3(60,10,-10);
		camera.position = new Vector3(60,9.5f,-14);
		camera.rotation = Quaternion.Euler(9,0,0);
		gameplayUI.transform.position = new Vector3(40.2f,10.4f,-5);
		basket02.localPosition = new Vector3(0,-11.85553f,-1.329592f);
		Animation2D.StopAndRemoveAllAnimations(criticalTime);
		criticalTime.localScale = new Vector3(0.02f,0.02f,1);
		isCriticalTime = false;
		newHighestScore.localScale = new Vector3(20,20,1);
		newHighestScore.gameObject.SetActive(false);

		//FrameIsThat
		if(PlayerController.stage == 1)
		{
			BasketMovement.basketSpeed = 0;
		}
		else if(PlayerController.stage == 2)
		{
			BasketMovement.basketSpeed = 0.5f;
		}
		if(!isTimeRunning)
		{
			isTimeRunning = true;
		}
		StartTimer();
		timerTextMesh.color = Color.white;
		
		//SongsAudio Start
		if(sound == 1)
		{
			soundLevel02.audioSource01.clip = soundLevel02.audioClipBG;
			soundLevel02.audioSource01.volume = 0.2f;
			soundLevel02.audioSource01.PlayDelayed(1);
		}
			Transform[] children = level02.GetComponentsInChildren<Transform>();
			foreach(Transform childs in children)
			{
				switch(childs.tag)
				{
					case "Ball01":
					childs.transform.position = new Vector3(58.47791f,5.644862f,-3.355137f);
					break;
				case "Ball02":
					childs.transform.position = new Vector3(59.97791f,5.644862f,-3.355137f);
					break;
				case "Ball03":
					childs.transform.position = new Vector3(61.47791f,5.644862f,-3.355137f);
					break;
				}
			}
		//SongsAudio End
		
		if(level01.activeInHierarchy)
		{
			level01.SetActive(false);
		}
		if(level03.activeInHierarchy)
		{
			level03.SetActive(false);
		}
		if(level04.activeInHierarchy)
		{
			level04.SetActive(false);
		}
		if(levelSelectionScreen.activeInHierarchy)
		{
			levelSelectionScreen.SetActive(false);
		}
		if(stageCompletedScreen.activeInHierarchy)
		{
			stageCompletedScreen.SetActive(false);
		}
		onlyOneClick = true;
		InputX.enabled = true;
	}
	void Action_LevelScreen03()
	{
		// Level 3 version of Action_LevelScreen01, matching LevelScreen03.
		if(ScrollView.orthoCameraHit.collider.gameObject.name == "LevelScreen03")
		{
			InputX.enabled = false;
			if(onlyOneClick)
			{
				onlyOneClick = false;
				audioSource01.Stop();
				if(sound == 1)
				{
					SoundPlayer.Play2DSound(playButtonSound,0.5f);
				}
				
				if(!PlayerPrefs.HasKey("GiveHint"))
				{
					InvokeRepeating("HandAnimationLevel03",1f,1f);
				}
				PlayerController.score = 0;
				PlayerController.targetScore = targetScoreIncrement;
				PlayerController.stage = 1;
				if (!level03.activeInHierarchy || !gameplayUI.activeInHierarchy)
				{
					level03.SetActive(true);
					gameplayUI.SetActive(true);
					scoreTextMesh.text = string.Empty+PlayerController.score;
					targetTextMesh.text = string.Empty+PlayerController.targetScore;
				}
				
				StartCoroutine(Load_level03());
				
				universal_Level_Nos = 3;
				escValueIs = 3;
			}
		}
	}
	IEnumerator Load_level03()
	{
		yield return new WaitForSeconds(0.5f);
	
		// Level 3 setup with the camera at x 0 and gameplayUI at -19.8, with the camera tilted 18
		// degrees.
		orthoCamera.transform.position = new Vector3(0,10,-10);
		camera.position = new Vector3(0,9,-10);
		camera.rotation = Quaternion.Euler(18,0,0);
		gameplayUI.transform.position = new Vector3(-19.8f,10.4f,-5);
		basket03.localPosition = new Vector3(0,-9.483881f,-2.166376f);
		Animation2D.StopAndRemoveAllAnimations(criticalTime);
		criticalTime.localScale = new Vector3(0.02f,0.02f,1);
		isCriticalTime = false;
		newHighestScore.localScale = new Vector3(20,20,1);
		newHighestScore.gameObject.SetActive(false);

		if(PlayerController.stage == 1)
		{
			BasketMovement.basketSpeed = 0;
		}
		else if(PlayerController.stage == 2)
		{
			BasketMovement.basketSpeed = 0.5f;
		}
		if(!isTimeRunning)
		{
			isTimeRunning = true;
		}
		StartTimer();
		timerTextMesh.color = Color.white;
		
		//SongsAudio Start
		if(sound == 1)
		{
			soundLevel03.audioSource01.clip = soundLevel03.audioClipBG;
			soundLevel03.audioSource01.volume = 0.2f;
			soundLevel03.audioSource01.PlayDelayed(1);
		}
			Transform[] children = level03.GetComponentsInChildren<Transform>();
			foreach(Transform childs in children)
			{
				switch(childs.tag)
				{
					case "Ball01":
					childs.transform.position = new Vector3(-1.404503f,5,-1.862826f);
					break;
				case "Ball02":
					childs.transform.position = new Vector3(0,5,-1.862826f);
					break;
				case "Ball03":
					childs.transform.position = new Vector3(1.477297f,5,-1.862826f);
					break;
				}
			}
		//SongsAudio End
		
		if(level01.activeInHierarchy)
		{
			level01.SetActive(false);
		}
		if(level02.activeInHierarchy)
		{
			level02.SetActive(false);
		}
		if(level04.activeInHierarchy)
		{
			level04.SetActive(false);
		}
		if(levelSelectionScreen.activeInHierarchy)
		{
			levelSelectionScreen.SetActive(false);
		}
		if(stageCompletedScreen.activeInHierarchy)
		{
			stageCompletedScreen.SetActive(false);
		}
		onlyOneClick = true;
		InputX.enabled = true;
	}
	void Action_LevelScreen04()
	{
		// Level 4 version of Action_LevelScreen01, matching LevelScreen04.
		if(ScrollView.orthoCameraHit.collider.gameObject.name == "LevelScreen04")
		{
			InputX.enabled = false;
			if(onlyOneClick)
			{
				onlyOneClick = false;
				audioSource01.Stop();
				if(sound == 1)
				{
					SoundPlayer.Play2DSound(playButtonSound,0.5f);
				}
				
				if(!PlayerPrefs.HasKey("GiveHint"))
				{
					InvokeRepeating("HandAnimationLevel04",1f,1f);
				}
				PlayerController.score = 0;
				PlayerController.targetScore = targetScoreIncrement;
				PlayerController.stage = 1;
				if (!level04.activeInHierarchy || !gameplayUI.activeInHierarchy)
				{
					level04.SetActive(true);
					gameplayUI.SetActive(true);
					scoreTextMesh.text = string.Empty+PlayerController.score;
					targetTextMesh.text = string.Empty+PlayerController.targetScore;
				}
				
				StartCoroutine(Load_level04());
				
				universal_Level_Nos = 4;
				escValueIs = 4;
			}
		}
	}
	IEnumerator Load_level04()
	{
		yield return new WaitForSeconds(0.5f);
	
		// Level 4 setup with the camera at x 180 and gameplayUI at 160.2.
		orthoCamera.transform.position = new Vector3(180,10,-10);
		camera.position = new Vector3(180,10,-12.7f);
		camera.rotation = Quaternion.Euler(7,0,0);
		gameplayUI.transform.position = new Vector3(160.2f,10.4f,-5);
		basket04.localPosition = new Vector3(0,-7.697781f,-2.049951f);
		Animation2D.StopAndRemoveAllAnimations(criticalTime);
		criticalTime.localScale = new Vector3(0.02f,0.02f,1);
		isCriticalTime = false;
		newHighestScore.localScale = new Vector3(20,20,1);
		newHighestScore.gameObject.SetActive(false);

		//FrameIsThat
		if(PlayerController.stage == 1)
		{
			BasketMovement.basketSpeed = 0;
		}
		else if(PlayerController.stage == 2)
		{
			BasketMovement.basketSpeed = 0.5f;
		}
		if(!isTimeRunning)
		{
			isTimeRunning = true;
		}
		StartTimer();
		timerTextMesh.color = Color.white;
	
		//SongsAudio Start
		if(sound == 1)
		{
			soundLevel04.audioSource01.clip = soundLevel04.audioClipBG;
			soundLevel04.audioSource01.volume = 0.2f;
			soundLevel04.audioSource01.PlayDelayed(1);
		}
			Transform[] children = level04.GetComponentsInChildren<Transform>();
			foreach(Transform childs in children)
			{
				switch(childs.tag)
				{
					case "Ball01":
					childs.transform.position = new Vector3(178.5f,5.37227f,-3);
					break;
				case "Ball02":
					childs.transform.position = new Vector3(180,5.37227f,-3);
					break;
				case "Ball03":
					childs.transform.position = new Vector3(181.5f,5.37227f,-3);
					break;
				}
			}
		//SongsAudio End
		
		if(level01.activeInHierarchy)
		{
			level01.SetActive(false);
		}
		if(level02.activeInHierarchy)
		{
			level02.SetActive(false);
		}
		if(level03.activeInHierarchy)
		{
			level03.SetActive(false);
		}
		if(levelSelectionScreen.activeInHierarchy)
		{
			levelSelectionScreen.SetActive(false);
		}
		if(stageCompletedScreen.activeInHierarchy)
		{
			stageCompletedScreen.SetActive(false);
		}
		onlyOneClick = true;
		InputX.enabled = true;
	}
	void OnOKClicked()
	{
		// Accepting the replay dialog hides it and the rectangle ads, then replays. Game_Replay
		// still checks onlyOneClick.
		AdScreen_Object.SetActive(false);
		AISAndroidNativeBridge.Instance.HideRectAds(true);
		Game_Replay(); //Replay Ads Controls
	}
	void OnCancelClicked()
	{
		// Declining hides the dialog and the rectangle ads and only turns input back on, leaving
		// the current screen as it was.
		AdScreen_Object.SetActive(false);
		AISAndroidNativeBridge.Instance.HideRectAds(true);
		InputX.enabled = true;   
	}
	#endregion
}
