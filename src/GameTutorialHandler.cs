/*
 * Runs a scripted, step-by-step tutorial as a state machine over TutorialStates. Public
 * Set_Message_* methods are called from elsewhere in the game. Each one usually hides the message
 * boxes, shows the next prompt pinned to a world target through TutorialMessageZoomHandler, opens
 * or closes barriers and tower bases, and stores the new state in _States. String-named coroutines
 * chain the timed steps, and several of them check _States after their delay so that a step the
 * player has already left is not shown again. FixedUpdate polls the states that wait on a live
 * creep or a timeout. timeScaleDownToZero records when the tutorial froze time, so
 * ResumeButtonPressed can freeze it again after a pause.
 */
using UnityEngine;
using System.Collections;

public class GameTutorialHandler : MonoBehaviour
{
    // for rig move tutorial
    public enum TutorialStates{
        /// <summary>
        /// The trailing numbers are the underlying int values in declaration order. Unity
        /// serializes the public _States field by that int, so inserting or reordering members
        /// shifts every later value and changes what saved scenes hold.
        /// </summary>
        Initial, //0
        InitialToMessage_01, //1
        Message_01, //2
        Message_02, //3
        Message_03,  //4
        Message_04, //5
        Message_05,  //6
        Message_05_1, //7 
        Message_06, //8
        Message_06_01,  //9
        Message_06_02, //10
        Message_06_03,  //11
        Message_06_03_01, //12
        Message_07,  //13
        Message_08,  //14
        Message_09,  //15
        __NitrusCollected,  //16
        _timegateAttackDone,   //17
        Message_10,  //18
        Message_11,  //19
        Message_12,  //20
        Message_13,  //21
        Message_14,  //22
        Message_CO_Deployed, //23
        Message_15, //24
        Message_16,  //25
        DONE,   //26
    }
    
    
    /// <summary>
    /// All barriers are enabled in Start, opened and closed piece by piece as the steps advance,
    /// and all disabled by Set_Message_017 when the tutorial reaches DONE.
    /// </summary>
    public BarrierHandler BARRIER;   
       
    // ==============================================================//    
    public GameObject TutorialParent;
    /// <summary>
    /// Both parents are activated in Start, hidden by PauseButtonPresses and shown again by
    /// ResumeButtonPressed unless the state is DONE.
    /// </summary>
    public GameObject TutorialParent2;
    /// <summary>
    /// Decides which tower bases accept placement at each step, through SetEnableOnlyThisBase,
    /// SetEnableAllOtherBases and SetDisableAllOtherBases.
    /// </summary>
    public TutorialTowerBaseHandler _TowerBases;
    
    // MESSAGE BOXES
    public GameObject IntroMessage;
    /// <summary>
    /// True while the tutorial holds Time.timeScale at 0. Every method here that sets the time
    /// scale also sets this flag, and ResumeButtonPressed reads it to freeze time again after
    /// resuming.
    /// </summary>
    private bool timeScaleDownToZero = false;
    
    public GameObject RIG_ThisIs;
    
    public GameObject Message_002;
    
    public GameObject Message_003_TT;
    public GameObject Message_003_TXT;
    
    public GameObject Message_004;
    public GameObject Message_004_Info;
    
    public GameObject Message_004_01;
    public GameObject Message_004_01_Info;
    
    public GameObject Message_004_02;
    public GameObject Message_004_02_Info;
    
    public GameObject Message_004_03;
    public GameObject Message_004_03_01;
    public GameObject Message_004_03_02;
    
    public GameObject Message_005;
    
    public GameObject Message_006_TT;
    public GameObject Message_006_TXT;

    public GameObject Message_007;

    public GameObject Message_008;
    public GameObject Message_008_arrow;

    public GameObject Message_009;

    public GameObject Message_010;

    public GameObject Message_011_TT;
    public GameObject Message_011_TXT;

    public GameObject Message_012;
    public GameObject Message_012_arrow;

    public GameObject COAttack_01_GO;
    public GameObject CCAttack_01_GO;
    public GameObject CCAttack_02_GO;

    public GameObject Message_GOODLUCK;

    public GameObject NitrusCollectMessage;

    // TOWER BASES
    public TowerBase2D base_CommandCenter_Build;
    public TowerBase2D base_FirstTower;
    public TowerBase2D base_SecondTower;
    public TowerBase2D base_ThirdTower;
    public TowerBase2D base_FourthTower;
    public TowerBase2D base_FifithTower;
    public TowerBase2D base_SixthTower;

    // GAME ARENA DIMENTIONS
    public UIAnchor bottomRightAnchor;
    public UIAnchor topLeftAnchor;

    // WORLD TO CAMERA SIZE CONVERTER
    private Vector3 rigInitialPosition;
    /// <summary>
    /// UI units per screen pixel on each axis, filled by CalculateWorldToCameraRatio. It is passed
    /// to every InformInitialPosition call and used by SetPositionOfGameObject, so it must be
    /// computed before any prompt is placed.
    /// </summary>
    private Vector3 worldToCameraRatio;

    // CREEP FINDER
    public FindCreepsTutorial CreepFinder;

    // ---------------DRAG TUTORIAL---------------//
    public GameObject DragRig;
    public Transform rigPosition;
    public Transform rigEndPosition;

    public GameObject CO_EffectsHUD;

    /// <summary>
    /// The pooled drag-hint instance from StartDragTutorial; it is returned to the pool in
    /// Set_Message_003.
    /// </summary>
    private RigMovementTutorial _RigMovementTutorial;
	// ==============================================================//
	
	// ==============================================================//
	private CreepAI2DBase tempCreep;
    /// <summary>
    /// Set by IncomingWaveNumber once the wave number reaches 2; until then the __NitrusCollected
    /// branch of FixedUpdate does nothing.
    /// </summary>
    private bool wave3Skipped = false;
    private int waveNumber = 0;

    private float fastforwardactiveTime = 10f;
	// ==============================================================//
	
	// ==============================================================//
    public TutorialStates _States = TutorialStates.Initial;
    public Transform teamInitialPosition;
    public GameObject DontLetGO;

    public Transform exitPosition;

    public GameObject teamInitialPositionGO;
	// ==============================================================//
    private float oneSec_01 = 1.0f;
    /// <summary>
    /// Seconds of fixed time that the good-luck message stays up in Message_16 before
    /// Set_Message_017 ends the tutorial.
    /// </summary>
    private float goodLuckTime = 10;

	// =============================================================//
	private void Start ()
	{   
        // Reset order matters: barriers go up, the UI ratio is computed, every box is hidden and
        // bases are locked before the intro is scheduled 0.5 s later.
        if(TutorialParent != null) NGUITools.SetActive(TutorialParent, true);
        if(TutorialParent2 != null) NGUITools.SetActive(TutorialParent2, true);
        
        _States = TutorialStates.Initial;
        
        BARRIER.EnableAllBarriers();
        
        CalculateWorldToCameraRatio();
        SetAllMessageBox_Disabled();
        
        waveNumber = 0;
        fastforwardactiveTime = 10f;
        
        COAttack_01_GO.SetActive(false);
        NitrusCollectMessage.SetActive(false);

        timeScaleDownToZero = false;
        
        _TowerBases.SetDisableAllOtherBases();
        
        // String-based StartCoroutine looks the method up by name at runtime, so renaming a
        // coroutine without changing its string makes the call fail only when it runs.
        StartCoroutine("ShowingFirstMessage");
    }
    
    private IEnumerator ShowingFirstMessage()
    {
        // WaitForSeconds uses scaled time, so this and every other delay here stalls while
        // Time.timeScale is 0. The intro is shown only if nothing has moved the state off Initial
        // during the wait.
        yield return new WaitForSeconds(0.5f);
        COAttack_01_GO.SetActive(false);


        if(_States == TutorialStates.Initial)
        {
            AudioManager.current.AU_PopUpNotification();
            
            Vector3 _position = Vector3.zero;
            NGUITools.SetActive(IntroMessage, true);
        }
    } 
	  
    /// <summary>
    /// Started by OK_Intro. It recomputes the ratio before pinning RIG_ThisIs to
    /// teamInitialPositionGO, then chains Show_Click_To_Move. With OK pressed at time t, the rig
    /// note appears at t+0.5 and the steering prompt at t+1.5.
    /// </summary>
    private IEnumerator ShowRigIntroduction() // only start of the tutorial
    {
        yield return new WaitForSeconds(0.5f);

        AudioManager.current.AU_PopUpNotification();
        Vector3 _position = teamInitialPosition.position;
        NGUITools.SetActive(RIG_ThisIs, true);

        CalculateWorldToCameraRatio();
        RIG_ThisIs.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition (teamInitialPositionGO, 7.75f, this.worldToCameraRatio);

        StartCoroutine("Show_Click_To_Move");
    }
    private IEnumerator Show_Click_To_Move() // only start of the tutorial
    {
        yield return new WaitForSeconds(1f);
        AudioManager.current.AU_PopUpNotification();

        // Set_Message_001 forwards to Set_Message_002, which sets the state to Message_02 and
        // starts the drag hint; the intro barrier opens right after.
        Set_Message_001();
        
        BARRIER.DisableIntroBarrier();
    }
    
      
    /// <summary>
    /// Only four states are polled here; every other state makes this method do nothing. Unity does
    /// not call FixedUpdate while Time.timeScale is 0, so none of these branches runs during a
    /// frozen step.
    /// </summary>
    private void FixedUpdate()
    {
        if(_States == TutorialStates.__NitrusCollected)
        {
            // Until IncomingWaveNumber has reported wave 2, the countdown does not advance.
            if (wave3Skipped == false)
                return;

            // With a fixed step of 0.02 s, the counter crosses zero after 50 steps, so the creep
            // check runs about once per second.
            oneSec_01 -= Time.fixedDeltaTime;
              
            if (oneSec_01 < 0)
            {
                // Once an alive creep is found, Set_Message_010 changes the state, so this branch
                // stops firing on the next step.
                if (CreepFinder.LockCreep2D() && CreepFinder.LockCreep2D().IsAlive())
                {
                    Set_Message_010();
                }

                // Reset to a full second only after a check, so any overshoot below zero is
                // dropped and not carried into the next interval.
                oneSec_01 = 1.0f;
            }
        }
        else if (_States == TutorialStates.Message_11) // can increase firePower
        {
            // Keeps the upgrade arrow on a living creep. When the creep dies or is missing, both
            // boxes are hidden and a new creep is locked; the boxes come back on the next fixed
            // step that finds it alive.
            if (tempCreep)
            {
                if (tempCreep.IsAlive())
                {
                    NGUITools.SetActive(Message_008, true);
                    NGUITools.SetActive(Message_008_arrow, true);
                    // Called every fixed step so the arrow follows the moving creep.
                    Message_008_arrow.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition (tempCreep.transform, 7.75f, this.worldToCameraRatio);
                }
                else
                {
                    NGUITools.SetActive(Message_008, false);
                    NGUITools.SetActive(Message_008_arrow, false);
                    tempCreep = CreepFinder.LockCreep2D();
                }
            }
            else
            {
                NGUITools.SetActive(Message_008, false);
                NGUITools.SetActive(Message_008_arrow, false);
                tempCreep = CreepFinder.LockCreep2D();
            }
        }
        else if(_States == TutorialStates.Message_13) // can CO Attack
        {
            // Same tracking as the Message_11 branch, but for the CO attack prompt and its arrow.
            if (tempCreep)
            {
                if (tempCreep.IsAlive())
                {
                    NGUITools.SetActive(Message_012, true);
                    NGUITools.SetActive(Message_012_arrow, true);
                    Message_012_arrow.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition (tempCreep.transform, 7.75f, this.worldToCameraRatio);
                }
                else
                {
                    NGUITools.SetActive(Message_012, false);
                    NGUITools.SetActive(Message_012_arrow, false);
                    tempCreep = CreepFinder.LockCreep2D();
                }
            }
            else
            {
                NGUITools.SetActive(Message_012, false);
                NGUITools.SetActive(Message_012_arrow, false);
                tempCreep = CreepFinder.LockCreep2D();
            }
        }

        else if(_States == TutorialStates.Message_16)
        {
            // Counts the good-luck display down from 10 s; when it goes below zero,
            // Set_Message_017 moves the state to DONE and this branch stops.
            goodLuckTime -= Time.fixedDeltaTime;

            if (goodLuckTime < 0)
            {
                Set_Message_017();

                goodLuckTime = 10;
            }
        }
    }

    /// <summary>
    /// Converts a world point to screen pixels with the main camera, then scales it into the
    /// object's local UI space; z is kept. For example, screen point (100, 200) with ratio (2, 2)
    /// gives local (-200, 400), since x is negated.
    /// </summary>
    private void SetPositionOfGameObject(GameObject _Object, Vector3 _worldPosition)
    {
        Vector3 diffCoord = (Camera.main.WorldToScreenPoint(_worldPosition));
        _Object.transform.localPosition = new Vector3(-1 * diffCoord.x * worldToCameraRatio.x, diffCoord.y * worldToCameraRatio.y, _Object.transform.localPosition.z);
    }
    
    /// <summary>
    /// Divides the arena's UI width and height, taken from the two anchors, by the screen size in
    /// pixels. Anchors at x -640 and 640 on a 1920-pixel-wide screen give 1280/1920 ≈ 0.667. Y
    /// subtracts bottom from top, so the ratio stays positive.
    /// </summary>
    private void CalculateWorldToCameraRatio()
    {
        float diffPixelX = bottomRightAnchor.transform.localPosition.x - topLeftAnchor.transform.localPosition.x;
        float diffPixelY = topLeftAnchor.transform.localPosition.y - bottomRightAnchor.transform.localPosition.y;

        Vector3 _worldToCameraRatio = new Vector3( diffPixelX / Screen.width, diffPixelY / Screen.height, 0.0f); ;
        worldToCameraRatio = _worldToCameraRatio;
    }
    
    /// <summary>
    /// Hides only the prompt boxes. The attack buttons, NitrusCollectMessage and CO_EffectsHUD are
    /// not touched and are switched on their own by the steps that need them.
    /// </summary>
    public void SetAllMessageBox_Disabled()
    {
        NGUITools.SetActive(IntroMessage, false);

        NGUITools.SetActive(RIG_ThisIs, false);
        NGUITools.SetActive(Message_002, false);

        NGUITools.SetActive(Message_003_TT, false);
        NGUITools.SetActive(Message_003_TXT, false);
        
        NGUITools.SetActive(Message_004, false);
        NGUITools.SetActive(Message_004_Info, false);
        
        NGUITools.SetActive(Message_004_01, false);
        NGUITools.SetActive(Message_004_01_Info, false);
        
        NGUITools.SetActive(Message_004_02, false);
        NGUITools.SetActive(Message_004_02_Info, false);
        
        NGUITools.SetActive(Message_004_03, false);
        NGUITools.SetActive(Message_004_03_01, false);
        NGUITools.SetActive(Message_004_03_02, false);
        
        NGUITools.SetActive(Message_005, false);
		
		NGUITools.SetActive(DontLetGO, false);
        
        NGUITools.SetActive(Message_006_TT, false);
        NGUITools.SetActive(Message_006_TXT, false);

        NGUITools.SetActive(Message_007, false);

        NGUITools.SetActive(Message_008, false);
        NGUITools.SetActive(Message_008_arrow, false);

        NGUITools.SetActive(Message_009, false);

        NGUITools.SetActive(Message_010, false);

        NGUITools.SetActive(Message_011_TT, false);
        NGUITools.SetActive(Message_011_TXT, false);

        NGUITools.SetActive(Message_012, false);
        NGUITools.SetActive(Message_012_arrow, false);
        
        NGUITools.SetActive(Message_GOODLUCK, false);
    }
    
    // =================================================== //
    public void Set_Message_001() // after Tutorial Intro message
    {
        COAttack_01_GO.SetActive(false);

        Set_Message_002();
    }
    
    /// <summary>
    /// Hides any earlier hint first, then spawns a pooled DragRig at rigPosition that shows a drag
    /// from rigPosition to rigEndPosition. The field then points at the new instance.
    /// </summary>
    public void StartDragTutorial()
    {
        StopDragTutorial();

        // Create Drag Circle
        _RigMovementTutorial = ObjectPoolManager.CreatePooled(DragRig, rigPosition.position , Quaternion.identity).GetComponent<RigMovementTutorial>(); 
        _RigMovementTutorial.ShowDragTutorial(rigPosition.position, rigEndPosition.position);
    }

    public void StopDragTutorial()
    {
        if (_RigMovementTutorial)
        {
            _RigMovementTutorial.HideDragTutorial();
        }
    }
    
    /// <summary>
    /// Pins the steering prompt to rigEndPosition twice, once directly and once through its zoom
    /// handler, then starts the drag hint. The player is expected to drag the rig toward that
    /// point.
    /// </summary>
    public void Set_Message_002()   // Steering time.
    {
        COAttack_01_GO.SetActive(false);
        
        Vector3 _position = rigEndPosition.position;
        NGUITools.SetActive(Message_002, true);
        
        SetPositionOfGameObject(Message_002, _position);
        
        _States = TutorialStates.Message_02;
        
		Message_002.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition
            (rigEndPosition, 
            7.75f, 
            this.worldToCameraRatio);
		
        AudioManager.current.AU_PopUpNotification();
        StartDragTutorial();
    }
    
    public void Set_Message_003() // 02 to 03 
    {
        // The drag hint is hidden and then returned to the pool, so a later StartDragTutorial
        // spawns a fresh one.
        StopDragTutorial();

        // Remove Drag Tutorial
        if (_RigMovementTutorial)
        {
            ObjectPoolManager.DestroyPooled(_RigMovementTutorial.gameObject);
        }
        

        SetAllMessageBox_Disabled();
        // The coroutine yields before it reads the state, so setting Message_03 on the next line
        // still happens before the check 2 s later.
        StartCoroutine("RigMoving");
		
        _States = TutorialStates.Message_03;
    }
    private IEnumerator RigMoving()
    {
        yield return new WaitForSeconds(2f);

        // Advances only if no other step changed the state during the 2 s wait.
        if(_States == TutorialStates.Message_03)
            Set_Message_004();
    }

    public void Set_Message_004()
    {
        Vector3 _position = base_CommandCenter_Build.CenterPosition;
        // Only the command-center base accepts placement here. ResumeButtonPressed also calls this
        // method from Message_05, which rolls the state back to Message_04.
        _TowerBases.SetEnableOnlyThisBase(base_CommandCenter_Build.BaseID);
        
        NGUITools.SetActive(Message_003_TT, true);

		Message_003_TT.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(base_CommandCenter_Build.transform, 7.75f, this.worldToCameraRatio);
        
        Vector3 _position_TXT = Vector3.zero;
        NGUITools.SetActive(Message_003_TXT, true);
        
        _States = TutorialStates.Message_04;

        AudioManager.current.AU_PopUpNotification();
    }
    
    public void Set_Message_005()   // 04 to 05. Close message and start dragging.
    {
        // Closes the prompt and allows tower placement; the state Message_05 marks that the player
        // is now placing.
        SetAllMessageBox_Disabled();
        
        GameManager2D.current.AllowedToPlaceTower = true;
        
        _States = TutorialStates.Message_05;
    }
    
    public void SetDisableCommandCenterAttackButton()
    {
        // Hides both command-center attack buttons; Set_Message_010 and Message_TimeGateDone turn
        // them back on one at a time.
        CCAttack_01_GO.SetActive(false);
        CCAttack_02_GO.SetActive(false);        
    }
    
    // after first base attack. 
    public void Set_Message_006()
    {   
        // Set_Message_006, 006_01 and 006_02 share one pattern: allow placement on a single base,
        // pin its prompt there and set the matching state. ResumeButtonPressed calls the one that
        // matches the current state to bring the prompt back after a pause.
        _TowerBases.SetEnableOnlyThisBase(base_FirstTower.BaseID);
        SetDisableCommandCenterAttackButton();
        GameManager2D.current.AllowedToPlaceTower = true;
        
        Vector3 _position = base_FirstTower.CenterPosition;
        SetAllMessageBox_Disabled();
        
        NGUITools.SetActive(Message_004, true);
        NGUITools.SetActive(Message_004_Info, true);
        
        Message_004.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(base_FirstTower.transform, 7.75f, this.worldToCameraRatio);
        
        _States = TutorialStates.Message_06;

        AudioManager.current.AU_PopUpNotification();
    }
    
    public void Set_Message_006_01()
    {
        _TowerBases.SetEnableOnlyThisBase(base_SecondTower.BaseID);
        
        Vector3 _position = base_SecondTower.CenterPosition;
        SetAllMessageBox_Disabled();
        
        NGUITools.SetActive(Message_004_01, true);
        NGUITools.SetActive(Message_004_01_Info, true);
        
        Message_004_01.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(base_SecondTower.transform, 7.75f, this.worldToCameraRatio);
        
        _States = TutorialStates.Message_06_01;
        
        AudioManager.current.AU_PopUpNotification();
    }   
        
    public void Set_Message_006_02()
    {
        _TowerBases.SetEnableOnlyThisBase(base_ThirdTower.BaseID);
        
        Vector3 _position = base_ThirdTower.CenterPosition;
        SetAllMessageBox_Disabled();
        
        NGUITools.SetActive(Message_004_02, true);
        NGUITools.SetActive(Message_004_02_Info, true);
        
        Message_004_02.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(base_ThirdTower.transform, 7.75f, this.worldToCameraRatio);
        
        _States = TutorialStates.Message_06_02;

        AudioManager.current.AU_PopUpNotification();
    }
    
    public void Set_Message_006_03()
    {
        SetAllMessageBox_Disabled();
        
        // Opens all bases, then shows three prompts in a staggered chain. For a call at time t:
        // the fourth base's prompt appears at t, the fifth at t+0.25, the sixth at t+0.5 (state
        // Message_06_03), Set_Message_007 runs at t+3 and the three prompts auto-hide at t+4.5.
        _TowerBases.SetEnableAllOtherBases();
        
        Vector3 _position = base_FourthTower.CenterPosition;
        
        NGUITools.SetActive(Message_004_03, true);
        
        Message_004_03.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(base_FourthTower.transform, 7.75f, this.worldToCameraRatio);
        
        AudioManager.current.AU_PopUpNotification();
        
        _States = TutorialStates.Message_06_03_01;

        // Both coroutines run side by side, so Set_Message_007 does not wait for the prompt chain.
        StartCoroutine("Set_Message_006_03_01");
        StartCoroutine("Set_Message_007_Enable");
    }

    private IEnumerator Set_Message_006_03_01()
    {
        yield return new WaitForSeconds(0.25f);

        Vector3 _position = base_FifithTower.CenterPosition;
        NGUITools.SetActive(Message_004_03_01, true);
        Message_004_03_01.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(base_FifithTower.transform, 7.75f, this.worldToCameraRatio);
        AudioManager.current.AU_PopUpNotification();

        StartCoroutine("Set_Message_006_03_02");
    }

    private IEnumerator Set_Message_006_03_02()
    {
        yield return new WaitForSeconds(0.25f);

        Vector3 _position = base_SixthTower.CenterPosition;
        NGUITools.SetActive(Message_004_03_02, true);
        Message_004_03_02.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(base_SixthTower.transform, 7.75f, this.worldToCameraRatio);

         AudioManager.current.AU_PopUpNotification();

        _States = TutorialStates.Message_06_03;
        
        StartCoroutine("Set_Message_006_03_Hide_Automaticly");
    }

    private IEnumerator Set_Message_006_03_Hide_Automaticly()
    {
        // Four seconds after the sixth prompt appears, the three base prompts are hidden whatever
        // the state is.
        yield return new WaitForSeconds(4);

        Set_Message_006_03_Hide();
    }

    private void Set_Message_006_03_Hide_ByClick()
    {
        // The click-driven hide acts only in Message_06_03 or Message_07, and also plays the
        // button sound.
        if(_States == TutorialStates.Message_06_03 || _States == TutorialStates.Message_07)
        {
            NGUITools.SetActive(Message_004_03, false);
            NGUITools.SetActive(Message_004_03_01, false);
            NGUITools.SetActive(Message_004_03_02, false);
    
            AudioManager.current.AU_ToolTipButtons();
        }
    }

    public void Set_Message_006_03_Hide()
    {
        NGUITools.SetActive(Message_004_03, false);
        NGUITools.SetActive(Message_004_03_01, false);
        NGUITools.SetActive(Message_004_03_02, false);
    }
    
    private IEnumerator Set_Message_007_Enable()
    {
        yield return new WaitForSeconds(3);

        Set_Message_007();
    }
    
    // after last base attack
    public void Set_Message_007()
    {   
        // No boxes are hidden here, so the base prompts from Set_Message_006_03 can still be
        // visible until their timed hide. The exit pointer is pinned to exitPosition, nitrus
        // spawning is stopped and the play barrier is opened.
        NGUITools.SetActive(Message_005, true);
        NGUITools.SetActive(DontLetGO, true);
        DontLetGO.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(this.exitPosition.transform, 7.75f, this.worldToCameraRatio);

        _States = TutorialStates.Message_07;
        GameManager2D.current.CanSpawnNitrus = false;

        BARRIER.DisablePlayBarrier();

        AudioManager.current.AU_PopUpNotification();
    }
    
    public void Set_Message_008()
    {   
        // Closes the play barrier again. Nitrus text appears 3 s later and the nitrus itself is
        // shown 4 s after that, so about 7 s after this call.
        BARRIER.EnablePlayBarrier();
        SetAllMessageBox_Disabled();
        StartCoroutine("NitrusMessage");
        
        _States = TutorialStates.Message_08;
    }
    
    private IEnumerator NitrusMessage()
    {
        yield return new WaitForSeconds(3f);
        
        NGUITools.SetActive(Message_006_TXT, true);
        
        BARRIER.EnablePlayBarrier();
        
        StartCoroutine("GetNitrusIntoGame");

        AudioManager.current.AU_PopUpNotification();
    }
    
    private IEnumerator GetNitrusIntoGame()
    {
        yield return new WaitForSeconds(4f);
        
        GameManager2D.current.ShowNitrusByInterruption();
    }
    
    public void Set_Message_009(Towercontrol2D commandCenter)
    {
		NGUITools.SetActive(Message_006_TT, true);
        // The tooltip is pinned to the command center's nitrus spawn transform, which the caller
        // supplies.
        Message_006_TT.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(commandCenter.GetNitrusSpawningTransform, 7.75f, this.worldToCameraRatio);
        
        _States = TutorialStates.Message_09;
    }

    public void NitrusCollected()
    {
        // Enters the polling state that FixedUpdate handles once wave 2 has been reported.
        _States = TutorialStates.__NitrusCollected;
        SetAllMessageBox_Disabled();
        SetDisableCommandCenterAttackButton();
    }

    public void Set_Message_010()
    {
        // Turns on the second command-center attack button, hides the CO HUD and opens that
        // button's barrier, then freezes time. Time stays frozen until a later step sets it back
        // to 1.
        CCAttack_02_GO.SetActive(true);
        
        if(CO_EffectsHUD)
            CO_EffectsHUD.SetActive(false);

        _States = TutorialStates.Message_10;

        SetAllMessageBox_Disabled();
        
        NGUITools.SetActive(Message_007, true);
        
        BARRIER.DisableCCEffectBarrier_02();

        Time.timeScale = 0;
        timeScaleDownToZero = true;

        AudioManager.current.AU_PopUpNotification();
    }
    
    public void Set_Message_011()
    {
        // Time is unfrozen first so a creep can be locked. It is frozen again only if a creep was
        // found; otherwise play continues and FixedUpdate keeps looking for one.
        Time.timeScale = 1;
        timeScaleDownToZero = false;
        
        SetAllMessageBox_Disabled();
        tempCreep = CreepFinder.LockCreep2D();

        _States = TutorialStates.Message_11;

        if (tempCreep)
        {
            Time.timeScale = 0;
            timeScaleDownToZero = true;
            
            NGUITools.SetActive(Message_008, true);
            NGUITools.SetActive(Message_008_arrow, true);
            
            Message_008_arrow.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(tempCreep.transform, 7.75f, this.worldToCameraRatio);
             
            AudioManager.current.AU_PopUpNotification();
        }
    }

    public void Message_TimeGateDone()
    {
        // Unfreezes time and turns the first attack button and the CO HUD back on.
        // IncomingWaveNumber moves on to Set_Message_012 once wave 3 arrives in this state.
        Time.timeScale = 1;
        timeScaleDownToZero = false;
        
        SetAllMessageBox_Disabled();
        CCAttack_01_GO.SetActive(true);
        if(CO_EffectsHUD)
            CO_EffectsHUD.SetActive(true);
        
        this._States = TutorialStates._timegateAttackDone;

        AudioManager.current.AU_PopUpNotification();
    }

    public void Set_Message_012()
    {
        COAttack_01_GO.SetActive(true);
        // The first attack button is turned on if needed, since this step assumes it is visible.
        if (!CCAttack_01_GO.activeSelf)
        {
            CCAttack_01_GO.SetActive(true);
        }
            
        SetAllMessageBox_Disabled();
        
        NGUITools.SetActive(Message_011_TXT, true);
        NGUITools.SetActive(Message_011_TT, true);
        // Places the text at the screen projection of the world origin through the camera ratio.
        SetPositionOfGameObject(Message_011_TXT, Vector3.zero);

        BARRIER.DisableCOEffectBarrier_02();
        
        _States = TutorialStates.Message_12;

        Time.timeScale = 0;
        timeScaleDownToZero = true;

        AudioManager.current.AU_PopUpNotification();
    }

    /// <summary>
    /// Works like Set_Message_011, but for the CO attack: time resumes, a creep is locked, and time
    /// is frozen again with the arrow shown only if a creep exists.
    /// </summary>
    public void Set_Message_013()
    {
        Time.timeScale = 1;
        timeScaleDownToZero = false;

        SetAllMessageBox_Disabled();
        tempCreep = CreepFinder.LockCreep2D();
        
        _States = TutorialStates.Message_13;
        
        if (tempCreep)
        {
            Time.timeScale = 0;
            timeScaleDownToZero = true;
            
            NGUITools.SetActive(Message_012, true);
            NGUITools.SetActive(Message_012_arrow, true);
            
            Message_012_arrow.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(tempCreep.transform, 7.75f, this.worldToCameraRatio);
            
            AudioManager.current.AU_PopUpNotification();
        }
    }

    public void Set_Message_CO_Deployes()
    {
        // Resumes time and clears prompts. From this state IncomingWaveNumber can move on to
        // Set_Message_014 at wave 4 or later.
        Time.timeScale = 1;
        timeScaleDownToZero = false;

        SetAllMessageBox_Disabled();
        _States = TutorialStates.Message_CO_Deployed;
    }
    
    // after 2 screens finish. CO will re spawn.
    public void Set_Message_014()
    {
        // Reached from IncomingWaveNumber at wave 4 or later. Time is resumed and the gold note is
        // shown for 4 s.
        Time.timeScale = 1;
        timeScaleDownToZero = false;
        
        SetAllMessageBox_Disabled();

        NGUITools.SetActive(Message_009, true);
        _States = TutorialStates.Message_14;
        
        StartCoroutine("HideGoldMessage");
        
        AudioManager.current.AU_PopUpNotification();
    }
    
    private IEnumerator HideGoldMessage()
    {
        yield return new WaitForSeconds(4f);
        
        Message_009.SetActive(false);
    }
    
    private void GoldMessage_StopShowing()
    {
        Message_009.SetActive(false);
    }
    
    
    public void Set_Message_015()
    {
        // Opens the play barrier. If no other step changes the state within 10 s, the final
        // message is shown automatically.
        NGUITools.SetActive(Message_010, true);
        
        BARRIER.DisablePlayBarrier();
        
        _States = TutorialStates.Message_15;
        
        StartCoroutine("Show_Good_Luck_Message_On_Delay");
    }

    private IEnumerator Show_Good_Luck_Message_On_Delay()
    {
        yield return new WaitForSeconds(10);

        // The state check stops a late timer from repeating the final message once Set_Message_016
        // has already shown it and set Message_16.
        if (_States == TutorialStates.Message_15)
        {
            SetAllMessageBox_Disabled();
            FinalMessage();
        }
    }

    public void Set_Message_016()  // from Pressing GRF
    {  
        // Hides the boxes now and shows the final message 3 s later, with no state check.
        SetAllMessageBox_Disabled();
        
        StartCoroutine("GoodLuckMessage");
    }
    
    private IEnumerator GoodLuckMessage()
    {
        yield return new WaitForSeconds(3f);
        
        FinalMessage();
    }
    private void FinalMessage()
    {
        SetAllMessageBox_Disabled();
        NGUITools.SetActive(Message_GOODLUCK, true); // showing final message
        // Setting Message_16 starts the 10-second countdown in FixedUpdate that ends the tutorial.
        _States = TutorialStates.Message_16;

        AudioManager.current.AU_PopUpNotification();
    }

    
    public void Set_Message_017()
    {   
        SetAllMessageBox_Disabled();
        // DONE stops ResumeButtonPressed from showing the tutorial parents again.
        BARRIER.DisableAllBarriers();
        
        _States = TutorialStates.DONE;
        
        AudioManager.current.AU_ToolTipButtons();
    }
    // ------------------------------------------------------//
    
    
    private CreepAI2DBase OnBoardCreep
    {
        get
        {
            // Returns GameManager2D's current creep only when it exists and is alive; otherwise it
            // returns null.
            CreepAI2DBase creep = GameManager2D.current.GetCreep();
            if (creep && creep.IsAlive())
            {
                return creep;
            }
            else return null;
        }
    }

    // tutorial features
    public void PauseButtonPresses()
    {
        // Hides both tutorial parents without changing the state or the time scale;
        // ResumeButtonPressed restores them.
        if (TutorialParent != null)
        {
            TutorialParent.SetActive(false);
        }

        if (TutorialParent2 != null)
        {
            TutorialParent2.SetActive(false);
        }
    }

    public void ResumeButtonPressed()
    {
        // only activate it of in tutorial
        if (_States != TutorialStates.DONE)
        {

            if (TutorialParent != null)
            {
                TutorialParent.SetActive(true);
            }

            if (TutorialParent2 != null)
            {
                TutorialParent2.SetActive(true);
            }
        }

        // Only the single-base placement states are replayed, so their prompt and base lock are
        // shown again.
        if (_States == TutorialStates.Message_06_02)
        {
            Set_Message_006_02();
        }
        else if (_States == TutorialStates.Message_06_01)
        {
            Set_Message_006_01();
        }
        else if (_States == TutorialStates.Message_06)
        {
            Set_Message_006();
        }

        // A pause during placement sends the player back to the command-center prompt with
        // placement blocked, so Set_Message_005 must run again.
        if (_States == TutorialStates.Message_05)
        {
            Set_Message_004();

            GameManager2D.current.AllowedToPlaceTower = false;
        }

        // Freezes time again so a frozen tutorial step stays frozen after resuming.
        if (timeScaleDownToZero)
        {
            Time.timeScale = 0;
        }
    }
    
    /// <summary>
    /// The parameter hides the field, which is stored only at the end. The checks run in order and
    /// can move at most one step per call. For example, wave 3 in _timegateAttackDone leads to
    /// Set_Message_012, and the wave-4 check then fails because the state is now Message_12.
    /// </summary>
    public void IncomingWaveNumber(int waveNumber)
    {
        if (waveNumber>=2)
        {
            wave3Skipped = true;
        }
        
        if (waveNumber >= 3 && _States == TutorialStates._timegateAttackDone)
        {
            Set_Message_012();
        }
            
        if (waveNumber >= 4)
        {
            if (_States == TutorialStates.Message_13 || _States == TutorialStates.Message_CO_Deployed)
            {
                Set_Message_014();
            }
        }
        
        this.waveNumber = waveNumber;
    }

	public void Set_Nitrus_Message(Towercontrol2D commandCenter)
	{
		// This note is not one of the boxes that SetAllMessageBox_Disabled hides; only
		// NitrusCollectMessageDisable turns it off.
		NitrusCollectMessage.SetActive(true);
        NitrusCollectMessage.GetComponent<TutorialMessageZoomHandler>().InformInitialPosition(commandCenter.GetNitrusSpawningTransform, 7.75f, this.worldToCameraRatio);
	}

    public void NitrusCollectMessageDisable()
    {
        if (NitrusCollectMessage.activeSelf)
        {
            NitrusCollectMessage.SetActive(false);
        }
    }
    
    private void OK_Intro()
    {
        // Closes the intro box and starts the rig introduction, which leads into the steering
        // step.
        SetAllMessageBox_Disabled();
        StartCoroutine("ShowRigIntroduction");
        AudioManager.current.AU_ToolTipButtons();
    }

    private void OnDestroy()
    {
        // Drops the serialized and cached references. Unity stops this object's coroutines and
        // update calls once it is destroyed, so no later tutorial step runs.
        BARRIER = null;

        TutorialParent = null;
        TutorialParent2 = null;
        _TowerBases = null;

        // MESSAGE BOXES
        IntroMessage = null;
        RIG_ThisIs = null;
        Message_002 = null;

        Message_003_TT = null;
        Message_003_TXT = null;

        Message_004 = null;
        Message_004_Info = null;

        Message_004_01 = null;
        Message_004_01_Info = null;

        Message_004_02 = null;
        Message_004_02_Info = null;

        Message_004_03 = null;
        Message_004_03_01 = null;
        Message_004_03_02 = null;

        Message_005 = null;

        Message_006_TT = null;
        Message_006_TXT = null;

        Message_007 = null;

        Message_008 = null;
        Message_008_arrow = null;

        Message_009 = null;

        Message_010 = null;

        Message_011_TT = null;
        Message_011_TXT = null;

        Message_012 = null;
        Message_012_arrow = null;

        COAttack_01_GO = null;
        CCAttack_01_GO = null;
        CCAttack_02_GO = null;

        Message_GOODLUCK = null;

        NitrusCollectMessage = null;

        // TOWER BASES
        base_CommandCenter_Build = null;
        base_FirstTower = null;
        base_SecondTower = null;
        base_ThirdTower = null;
        base_FourthTower = null;

        // GAME ARENA DIMENTIONS
        bottomRightAnchor = null;
        topLeftAnchor = null;

        // CREEP FINDER
        CreepFinder = null;

        // ---------------DRAG TUTORIAL---------------//
        DragRig = null;
        rigPosition = null;
        rigEndPosition = null;

        CO_EffectsHUD = null;

        _RigMovementTutorial = null;
        // ==============================================================//


        // ==============================================================//
        tempCreep = null;
        // ==============================================================//


        // NEW
        exitPosition = null;
        DontLetGO = null;
    }
}
