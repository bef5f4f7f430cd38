/*
 * Runs one timed level whose goal is a set of per-type counts. Start reads the level index from
 * MadLevel.arguments, picks that level's material, spawn point and target texts, and may show a
 * rating prompt. Each frame, Update refreshes the score and the countdown. It ends the level once,
 * through the resultStarted latch, on time-out, on an outside fail request or when the counts
 * reach that level's targets. Wait_Success and Wait_Fail both freeze the player through
 * Func_Control, wait three seconds and enable a result canvas, which makes Update ask Allads for
 * an ad once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using MadLevelManager;

public class PopupWindow : MonoBehaviour {

    /// <summary>
    /// Set only by MarkLevelCompleted; WaitForAnimation reads it to choose between moving on and
    /// returning to level select.
    /// </summary>
    bool completed;

    /// <summary>
    /// Countdown in seconds, starting at 300. Only convertToHHMMSS lowers it, and Update calls that
    /// only while the value is positive and timeStop is false, so freezing the player or pausing
    /// with timeScale 0 also stops the clock.
    /// </summary>
    float interval = 300f;

    [Header ("Canvas Success")]
    public Canvas canvasSuccess;
    /// <summary>
    /// Cached copy of the saved PlayerScore; Update and the result coroutines reload it from
    /// PlayerPrefs before showing it.
    /// </summary>
    public int inputTotalScore;
    public Text inputTextScore = null;

    [Header ("Canvas Fail")]
    public Canvas canvasFail;
    public Text inputFailScore = null;

    [Header ("Canvas Pause")]
    public Canvas canvasPause;
    public Text inputPauseScore = null;


    [Header ("Enemy Count")]
    public GameObject inputDragSnake = null;

    /// <summary>
    /// Per-type counts that Update compares against each level's targets. This class only reads
    /// them and never resets them, so they start from their serialized values on each scene load.
    /// </summary>
    public int Count_Cat;
    public int Count_Chick;
    public int Count_Cow;
    public int Count_Calf;
    public int Count_Goat;
    public int Count_Hen;
    public int Count_Horse;
    public int Count_Pig;
    public int Count_PigBaby;
    public int Count_Rooster;
    public int Count_Sheep;
    public int Count_Male;
    public int Count_Female;
    public int Count_Dog;
    public int Count_Spider;
    public int Count_Mouse;

    public int inputPlayer;
    /// <summary>
    /// 0 while the level is in play, 1 once a success or fail coroutine has started; nothing here
    /// sets it back, so a scene load yields at most one result.
    /// </summary>
    int resultStarted;
    float sec, min;
    public GameObject cfpp;


    [Header("Total Levels")]
    public SkinnedMeshRenderer Animal;
    public Material[] PlayerMaterials = null;

    public AudioClip Sound_Touch;

    public Text inputMenuScore = null;

    /// <summary>
    /// Set by Func_Control; it stops Update from refreshing the clock text and, through that, from
    /// counting down.
    /// </summary>
    bool timeStop;
    public Text inputTime = null;

    /// <summary>
    /// Zero-based index parsed from MadLevel.arguments ("0" is the first level). It indexes
    /// PlayerMaterials, inputDragLevels and DogPositions, so each array needs at least currentLevel
    /// + 1 entries.
    /// </summary>
    public int currentLevel;
    public GameObject[] inputDragLevels = null;
    public GameObject[] DogPositions = null;
    public AnimationClip Panel_Pause;
    public GameObject PanelPause_1;
    public GameObject Panel_Quest;
    public GameObject Rate_Canvas;

    /// <summary>
    /// Cached ValueRate preference; 0 means the rating prompt has not been answered, and Rate_OK,
    /// Rate_Later and Rate each store 1.
    /// </summary>
    public int inputRateValue;

    [Header("Level 1")]
    public Text Cat_Level_1;
    public GameObject L1_T1;

    //LEVEL 2
    [Header("Level 2")]
    public GameObject L2_T1;
    public GameObject L2_T2;
    public Text Cow_Level_2;
    public Text Goat_Level_2;

    //LEVEL 3
    [Header("Level 3")]
    public GameObject L3_T1;
    public GameObject L3_T2;
    public GameObject L3_T3;
    public Text Goat_Level_3;
    public Text Pig_Level_3;
    public Text Sheep_Level_3;

     //LEVEL 4
    [Header("Level 4")]
    public GameObject L4_T1;
    public GameObject L4_T2;
    public GameObject L4_T3;
    public Text Horse_Level_4;
    public Text Dog_Level_4;
    public Text Cat_Level_4;


    //LEVEL 5
     [Header("Level 5")]
    public GameObject L5_T1;
    public GameObject L5_T2;
    public GameObject L5_T3;
    public Text Calf_Level_5;
    public Text Man_Level_5;
    public Text Female_Level_5;


     //LEVEL 6
     [Header("Level 6")]
    public GameObject L6_T1;
    public GameObject L6_T2;
    public GameObject L6_T3;
    public Text Mouse_Level_6;
    public Text PigBaby_Level_6;
    public Text Rooster_Level_6;

    //LEVEL 7
     [Header("Level 7")]
    public GameObject L7_T1;
    public GameObject L7_T2;
    public GameObject L7_T3;
    public Text Spider_Level_7;
    public Text Chick_Level_7;
    public Text Hen_Level_7;


    //LEVEL 8
     [Header("Level 8")]
    public GameObject L8_T1;
    public GameObject L8_T2;
    public GameObject L8_T3;
    public Text Cow_Level_8;
    public Text Dog_Level_8;
    public Text Horse_Level_8;

     //LEVEL 9
     [Header("Level 9")]
    public GameObject L9_T1;
    public GameObject L9_T2;
    public GameObject L9_T3;
    public Text Mouse_Level_9;
    public Text Goat_Level_9;
    public Text Female_Level_9;


    //LEVEL 10
     [Header("Level 10")]
    public GameObject L10_T1;
    public GameObject L10_T2;
    public GameObject L10_T3;
    public Text Horse_Level_10;
    public Text Man_Level_10;
    public Text Cat_Level_10;


    //LEVEL 11
    [Header("Level 11")]
    public GameObject L11_T1;
    public GameObject L11_T2;
    public GameObject L11_T3;
    public Text Cow_Level_11;
    public Text Goat_Level_11;
    public Text Dog_Level_11;

    public Allads AlladsObj;

    /// <summary>
    /// Latches the result ad so that Update calls unityWithAdmob at most once per scene load, even
    /// though the result canvas stays enabled on every later frame.
    /// </summary>
    public bool AdsTrig;

    // Use this for initialization
    void Start() {
        // The lookup result is used at once without a null check, so the loaded scene must contain
        // an Allads.
        AlladsObj = FindObjectOfType(typeof(Allads)) as Allads;
        AlladsObj.ChartBoostInt();

        // Time.timeScale survives scene loads and Pause leaves it at 0, so a restart from the
        // pause menu relies on this reset; the result and pause canvases then start hidden.
        Time.timeScale = 1;
        canvasSuccess = canvasSuccess.GetComponent<Canvas>();
        canvasSuccess.enabled = false;

        canvasFail = canvasFail.GetComponent<Canvas>();
        canvasFail.enabled = false;

        canvasPause = canvasPause.GetComponent<Canvas>();
        canvasPause.enabled = false;




        // int.Parse throws if the argument is not a plain integer, which stops Start before any
        // level objects are shown.
        currentLevel = int.Parse(MadLevel.arguments);
        Animal.material = PlayerMaterials [currentLevel];
        inputDragLevels [currentLevel].SetActive (true);
        inputDragSnake.transform.position = DogPositions [currentLevel].transform.position;
        // GetInt returns 0 when ValueRate was never saved, so a fresh install counts as
        // unanswered.
        inputRateValue = PlayerPrefs.GetInt ("ValueRate");
        print (inputRateValue);

        // Each argument string enables that level's target markers: one for the first level, two
        // for the second and three from the third on. Arguments "4", "7" and "10" also decide the
        // rating prompt.
        if (MadLevel.arguments == "0") {
            L1_T1.SetActive (true);
        }

        if (MadLevel.arguments == "1") {
            L2_T1.SetActive (true);
            L2_T2.SetActive (true);
        }

        if (MadLevel.arguments == "2") {
            L3_T1.SetActive (true);
            L3_T2.SetActive (true);
            L3_T3.SetActive (true);
        }

        if (MadLevel.arguments == "3") {
            L4_T1.SetActive (true);
            L4_T2.SetActive (true);
            L4_T3.SetActive (true);
        }

        if (MadLevel.arguments == "4") {
            // At 0 the prompt is shown and cfpp hidden until Rate_OK or Rate_Later swaps them
            // back; a positive value keeps the prompt hidden, and a negative one leaves both
            // objects unchanged.
            if (inputRateValue == 0) {
                Rate_Canvas.SetActive (true);
                cfpp.SetActive(false);
            }
            if (inputRateValue > 0) {
                Rate_Canvas.SetActive (false);
                cfpp.SetActive (true);
                
            }

            L5_T1.SetActive (true);
            L5_T2.SetActive (true);
            L5_T3.SetActive (true);
        }

        if (MadLevel.arguments == "5") {
            L6_T1.SetActive (true);
            L6_T2.SetActive (true);
            L6_T3.SetActive (true);
        }

        if (MadLevel.arguments == "6") {
            L7_T1.SetActive (true);
            L7_T2.SetActive (true);
            L7_T3.SetActive (true);
        }

        if (MadLevel.arguments == "7") {
             if (inputRateValue == 0) {
                Rate_Canvas.SetActive (true);
                cfpp.SetActive(false);
            }
            if (inputRateValue > 0) {
                Rate_Canvas.SetActive (false);
                cfpp.SetActive (true);
                
            }
            L8_T1.SetActive (true);
            L8_T2.SetActive (true);
            L8_T3.SetActive (true);
        }

        if (MadLevel.arguments == "8") {
            L9_T1.SetActive (true);
            L9_T2.SetActive (true);
            L9_T3.SetActive (true);
        }

        if (MadLevel.arguments == "9") {
            L10_T1.SetActive (true);
            L10_T2.SetActive (true);
            L10_T3.SetActive (true);
        }
        if (MadLevel.arguments == "10") {
             if (inputRateValue == 0) {
                Rate_Canvas.SetActive (true);
                cfpp.SetActive(false);
            }
            if (inputRateValue > 0) {
                Rate_Canvas.SetActive (false);
                cfpp.SetActive (true);
                
            }
            L11_T1.SetActive (true);
            L11_T2.SetActive (true);
            L11_T3.SetActive (true);
        }
    }

    /// <summary>
    /// Formats seconds as minutes plus two-digit seconds, e.g. 125.7 gives min 2 and sec 5.7, shown
    /// as "2 : 05"; whole hours are dropped by the modulo. It also lowers the countdown by this
    /// frame's scaled deltaTime, but the text comes from the argument passed in before that tick.
    /// </summary>
    public string convertToHHMMSS(float seconds) {
        interval -= Time.deltaTime;
        sec = seconds % 60f;
        min = Mathf.Floor((seconds % 3600f) / 60f);
        string MM = "" + min;
        // The uint cast truncates fractions, so 59.9 shows as 59; exactly 0 takes the literal " :
        // 00" branch.
        string SS = sec > 0 ? " : " + doubleDigitFormat((uint)sec) : " : 00";
        return MM + SS;
    }

    string doubleDigitFormat(uint value) {
        // Pads single digits with a leading zero: 7 becomes "07", while 12 stays "12".
        return (value <= 9 ? "0" : "") + value;
    }

    /// <summary>
    /// Storing 1 keeps Start from showing the prompt on any later level.
    /// </summary>
    public void Rate_OK() {
        PlayerPrefs.SetInt ("ValueRate", 1);
        inputRateValue = PlayerPrefs.GetInt ("ValueRate");
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ralvalio.anacondasnake");
        Rate_Canvas.SetActive (false);
        cfpp.SetActive(true);
    }

    public void Rate_Later() {
        Rate_Canvas.SetActive (false);
        PlayerPrefs.SetInt ("ValueRate", 1);
        cfpp.SetActive(true);
    }

    // Update is called once per frame
    void Update() {

        // A result coroutine enables one of these canvases after its wait; the first frame that
        // sees it requests an ad, and the shared AdsTrig stops either check from repeating it.
        if (canvasSuccess.enabled && !AdsTrig) {
            AlladsObj.unityWithAdmob();
            print("failed");
            AdsTrig = true;
        }
        if (canvasFail.enabled && !AdsTrig) {
            AlladsObj.unityWithAdmob();
            AdsTrig = true;
        }

        // Read every frame so the pause, success and menu texts follow the stored score, including
        // the 250 that Wait_Success adds.
        inputTotalScore=PlayerPrefs.GetInt ("PlayerScore");
        inputPauseScore.text = inputTotalScore.ToString ();
        inputTextScore.text = inputTotalScore.ToString ();
        inputMenuScore.text = inputTotalScore.ToString ();

        // On Android the back button arrives as KeyCode.Escape. GetKeyDown is true only on the
        // frame the key goes down, so each press calls Pause once.
        if (Input.GetKeyDown (KeyCode.Escape)) {
            Pause ();
        }

        // Only this call advances the countdown, so the clock stops once timeStop is set or
        // interval runs out.
        if (interval > 0 && !timeStop) {
            inputTime.text = convertToHHMMSS (interval);
        }


        // The time-out fires once. Setting resultStarted to 1 latches the level, so neither this
        // branch nor any success branch can start a second result coroutine.
        if (interval < 0 && resultStarted == 0) {
            // Clamped to 0 so the branch above no longer runs; the text is set directly because
            // convertToHHMMSS is no longer called.
            interval = 0;
            resultStarted = 1;
            inputTime.text = "00:00";
           
           
			StartCoroutine (Wait_Fail ());
           
        }

        // Any other script can ask for a fail by setting inputPlayer to 1. Like the time-out, the
        // request starts Wait_Fail only while no result has been latched, and latches the level.
        if (inputPlayer == 1 && resultStarted == 0) {
            inputPlayer = 0;
            resultStarted = 1;

            StartCoroutine (Wait_Fail ());

            
        }

        // Each level shows its current counts and wins when every tracked type reaches its target,
        // from one cat in the first level up to four per type later. The fail checks above run
        // first, so a time-out and a win on the same frame latch the fail.
        if (MadLevel.arguments == "0") {
            Cat_Level_1.color = Color.blue;

            Cat_Level_1.text = Count_Cat.ToString ();
            if (Count_Cat>= 1 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;

            }
        }

        if (MadLevel.arguments == "1") {
            Goat_Level_2.text = Count_Goat.ToString ();
            Cow_Level_2.text = Count_Cow.ToString ();

            // For example, 2 goats and 1 cow keeps waiting; the second cow triggers the win.
            if (Count_Goat >= 2 && Count_Cow >= 2 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;


            }
        }


        if (MadLevel.arguments == "2") {
            Goat_Level_3.text = Count_Goat.ToString ();
            Pig_Level_3.text = Count_Pig.ToString ();
            Sheep_Level_3.text = Count_Sheep.ToString ();

            if (Count_Goat >= 2 && Count_Pig >= 2 && Count_Sheep >= 2 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;

            }
        }
        if (MadLevel.arguments == "3") {
            Horse_Level_4.text = Count_Horse.ToString ();
            Dog_Level_4.text = Count_Dog.ToString ();
            Cat_Level_4.text = Count_Cat.ToString ();

            if (Count_Horse >= 3 && Count_Dog >= 3 && Count_Cat >= 3 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;

            }
        }

        if (MadLevel.arguments == "4") {
            Female_Level_5.text = Count_Female.ToString ();
            Calf_Level_5.text = Count_Calf.ToString ();
            Man_Level_5.text = Count_Male.ToString ();

            if (Count_Female >= 3 && Count_Calf >= 3 && Count_Male >= 3 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;

            }
        }

        if (MadLevel.arguments == "5") {
            Mouse_Level_6.text = Count_Mouse.ToString ();
            Rooster_Level_6.text = Count_Rooster.ToString ();
            PigBaby_Level_6.text = Count_PigBaby.ToString ();

            if (Count_Mouse >= 4 && Count_Rooster >= 4 && Count_PigBaby >= 4 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;

            }
        }

        if (MadLevel.arguments == "6") {
            Spider_Level_7.text = Count_Spider.ToString ();
            Chick_Level_7.text = Count_Chick.ToString ();
            Hen_Level_7.text = Count_Hen.ToString ();

            if (Count_Spider >= 4 && Count_Chick >= 4 && Count_Hen >= 4 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;

            }
        }

        if (MadLevel.arguments == "7") {
            Cow_Level_8.text = Count_Cow.ToString ();
            Dog_Level_8.text = Count_Dog.ToString ();
            Horse_Level_8.text = Count_Horse.ToString ();

            if (Count_Cow >= 4 && Count_Dog >= 4 && Count_Horse >= 4 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;

            }
        }

        if (MadLevel.arguments == "8") {
            Goat_Level_9.text = Count_Goat.ToString ();
            Mouse_Level_9.text = Count_Mouse.ToString ();
            Female_Level_9.text = Count_Female.ToString ();

            // Here the female target is 3, while goats and mice need 4.
            if (Count_Goat >= 4 && Count_Mouse >= 4 && Count_Female >= 3 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;

            }
        }



        if (MadLevel.arguments == "9") {
            Man_Level_10.text = Count_Male.ToString ();
            Horse_Level_10.text = Count_Horse.ToString ();
            Cat_Level_10.text = Count_Cat.ToString ();

            if (Count_Male >= 4 && Count_Horse >= 4 && Count_Cat >= 4 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;

            }
        }

        if (MadLevel.arguments == "10") {
            Goat_Level_11.text = Count_Goat.ToString ();
            Dog_Level_11.text = Count_Dog.ToString ();
            Cow_Level_11.text = Count_Cow.ToString ();

            if (Count_Goat >= 4 && Count_Dog >= 4 && Count_Cow >= 4 && resultStarted == 0) {

                StartCoroutine (Wait_Success ());
                resultStarted = 1;
            }
        }
    }
		
		
	/// <summary>
	/// Freezes the player at once. After three seconds of scaled time it adds 250 to the saved
	/// score (1000 becomes 1250), shows the success canvas and records the level as completed. A
	/// pause with timeScale 0 holds the wait until Resume.
	/// </summary>
	IEnumerator Wait_Success(){
			
			Func_Control ();
			yield return new WaitForSeconds (3.0f);
			inputTotalScore=PlayerPrefs.GetInt ("PlayerScore");
			PlayerPrefs.SetInt("PlayerScore",inputTotalScore+250);
			inputTotalScore=PlayerPrefs.GetInt ("PlayerScore");
			inputTextScore.text = inputTotalScore.ToString ();
			canvasSuccess.enabled = true;
            MarkLevelCompleted();
		}


    /// <summary>
    /// Same freeze and wait as Wait_Success, but the score is only shown, not changed, and
    /// timeScale is set back to 1.
    /// </summary>
    IEnumerator Wait_Fail() {
        Func_Control ();
        yield return new WaitForSeconds (3.0f);
        inputTotalScore=PlayerPrefs.GetInt ("PlayerScore");
        inputFailScore.text = inputTotalScore.ToString ();
        canvasFail.enabled = true;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Ends player control for the rest of the level: timeStop halts the clock, four components on
    /// inputDragSnake are disabled and cfpp is hidden. Nothing in this class turns them back on;
    /// only a scene reload does.
    /// </summary>
    public void Func_Control() {
        timeStop = true;
        inputDragSnake.GetComponent<CharacterMotorC> ().enabled = false;
        inputDragSnake.GetComponent<AttackTriggerC> ().enabled = false;
        inputDragSnake.GetComponent<PlayerInputControllerC> ().enabled = false;
        inputDragSnake.GetComponent<PlayerAnimationC> ().enabled = false;
        cfpp.SetActive (false);
    }

    /// <summary>
    /// Next and Home load scenes by name, so "LevelSelect" and "MainMenu" must be in the build.
    /// </summary>
    public void Next() {
        AudioSource.PlayClipAtPoint(Sound_Touch, Camera.main.transform.position);
        Application.LoadLevel("LevelSelect");
    }

    public void Home() {
        AudioSource.PlayClipAtPoint(Sound_Touch, Camera.main.transform.position);
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Reloads the current scene, whose Start resets timeScale, the canvases and the countdown.
    /// </summary>
    public void Restart() {
        AudioSource.PlayClipAtPoint(Sound_Touch, Camera.main.transform.position);
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Called from the pause menu while timeScale is still 0; the reloaded scene's Start sets it
    /// back to 1.
    /// </summary>
    public void PauseRestart() {
        AlladsObj.unityWithAdmob();
        AudioSource.PlayClipAtPoint(Sound_Touch, Camera.main.transform.position);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Rate() {
        AudioSource.PlayClipAtPoint(Sound_Touch, Camera.main.transform.position);
        PlayerPrefs.SetInt ("ValueRate", 1);
        inputRateValue=PlayerPrefs.GetInt ("ValueRate");
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ralvalio.anacondasnake");
    }

    public void MoreButton() {
        AudioSource.PlayClipAtPoint(Sound_Touch, Camera.main.transform.position);
        Application.OpenURL ("https://play.google.com/store/search?q=ralvalio");  
    }
		
		
		
	/// <summary>
	/// Opens the pause canvas and starts both panel animations. It waits the Panel_Pause clip's
	/// length in scaled time, so the animation can play before time is stopped and cfpp hidden.
	/// </summary>
	IEnumerator Wait_Pause(){
			

			canvasPause.enabled = true;
			Panel_Quest.GetComponent<Animator> ().Play ("Back");
			PanelPause_1.GetComponent<Animator> ().Play ("PauseAnim");
			
			yield return new WaitForSeconds (Panel_Pause.length);
			cfpp.SetActive(false);
			Time.timeScale = 0;
		}

    public void Pause() {
        // Wait_Pause enables the canvas at once, so a repeated press during or after the animation
        // returns here without starting a second coroutine.
        if (canvasPause.enabled) return;
        AudioSource.PlayClipAtPoint(Sound_Touch, Camera.main.transform.position);
        StartCoroutine (Wait_Pause ());
    }


    /// <summary>
    /// Undoes Wait_Pause by restoring timeScale and cfpp, hiding the pause canvas and playing the
    /// quest panel's "Forward" state.
    /// </summary>
    public void Resume() {
        AudioSource.PlayClipAtPoint(Sound_Touch, Camera.main.transform.position);
        Time.timeScale = 1;
        cfpp.SetActive(true);
        canvasPause.enabled = false;
        Panel_Quest.GetComponent<Animator> ().Play ("Forward");
    }
    

    
    /// <summary>
    /// Saves completion under MadLevel.currentLevelName in MadLevelProfile and sets completed for
    /// WaitForAnimation.
    /// </summary>
    void MarkLevelCompleted()
    {
        MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
        completed = true;
    }
    
    /// <summary>
    /// After two seconds, a completed level continues through the extension when it can, else loads
    /// the next Level-type entry in the group, else goes to level select; an uncompleted level goes
    /// straight to level select.
    /// </summary>
    IEnumerator WaitForAnimation()
    {
        yield return new WaitForSeconds(2);

        if (completed)
        {
            if (MadLevel.hasExtension && MadLevel.CanContinue())
            {
                MadLevel.Continue();
            }
            else if (MadLevel.HasNextInGroup(MadLevel.Type.Level))
            {
                MadLevel.LoadNextInGroup(MadLevel.Type.Level);
            }
            else
            {
                LoadLevelSelectScreen();
            }
        }
        else
        {
            LoadLevelSelectScreen();
        }
    }

    /// <summary>
    /// Prefers a level named "MainLevel" anywhere in the active configuration. Failing that, it
    /// loads the lowest-order level of type Other in the current group, and logs an error only when
    /// the group has none.
    /// </summary>
    public void LoadLevelSelectScreen()
    {
        if (MadLevel.activeConfiguration.FindLevelByName("MainLevel") != null)
        {
            MadLevel.LoadLevelByName("MainLevel");
        }
        else
        {
            string currentGroupName = MadLevel.currentGroupName;
            var group = MadLevel.activeConfiguration.FindGroupByName(currentGroupName);
            var levels = MadLevel.activeConfiguration.levels
                .Where(level => level.groupId == group.id && level.type == MadLevel.Type.Other)
                .OrderBy(level => level.order);
            var firstLevel = levels.FirstOrDefault();
            
            if (firstLevel != null)
            {
                MadLevel.LoadLevelByName(firstLevel.name);
            }
            else
            {
                Debug.LogError("Cannot found level to get back to :-(");
            }

        }
    }


}
