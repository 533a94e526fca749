/*
 * Runs a six-button tower build menu, with one button per tower category, each in a Disabled,
 * Normal or Selected state. When the menu opens, SetHUDForBuild reads which towers are allowed and
 * recomputes each cost from a cost table scaled by a factor from GameManager2D. It then shows the
 * idle message, works out each button's state from available coins, the command-center flag and
 * the allow flags, and repaints every button. A first click on a Normal button selects it and
 * shows a demo at the HUD's world position; a second click places the tower, charges gold and
 * closes the menu through ClickOutSide. HandleRealtimeUpdate re-checks only Disabled buttons, so a
 * button can become Normal once enough coins arrive.
 */
using UnityEngine;

/// <summary>
/// Button widgets, state fields, costs, availableCoins, worldPosition and towerBase are not
/// declared here; they come from TowerHUDMain, whose build and placement flow this class extends.
/// </summary>
public class TowerHUDBuild : TowerHUDMain
{
   

    //Allow Towers
    protected bool tower_1_Allowed, tower_2_Allowed, tower_3_Allowed, tower_4_Allowed, tower_5_Allowed,tower_6_Allowed;

    //Tower Sprites Name
    protected string Button_1_Forground_SpriteName = "BTN_Cannons_L1";
    /// <summary>
    /// Unlocked foreground sprites; the SetButton_N methods use these only in the Normal state.
    /// </summary>
    protected string Button_2_Forground_SpriteName = "BTN_Rocket_L1";
    protected string Button_3_Forground_SpriteName = "BTN_Nitrus_L1_Mortar";
    protected string Button_4_Forground_SpriteName = "BTN_WarFactory_L1";
    protected string Button_5_Forground_SpriteName = "BTN_FlyingFortress_L1";
    protected string Button_6_Forground_SpriteName = "BTN_CommandCenter_L1";

    /// <summary>
    /// Locked foreground sprites; the SetButton_N methods show these in both the Disabled and the
    /// Selected state.
    /// </summary>
    protected string Button_1_Lock_Forground_SpriteName = "BTN_Cannons_L1_Locked";
    protected string Button_2_Lock_Forground_SpriteName = "BTN_Rocket_L1_Locked";
    protected string Button_3_Lock_Forground_SpriteName = "BTN_Nitrus_L1_Mortar_Locked";
    protected string Button_4_Lock_Forground_SpriteName = "BTN_WarFactory_L1_Locked";
    protected string Button_5_Lock_Forground_SpriteName = "BTN_FlyingFortress_L1_Locked";
    protected string Button_6_Lock_Forground_SpriteName = "BTN_CommandCenter_L1_Locked";

    /// <summary>
    /// Computes every button cost as a table entry chosen by the tower's current cost level, times
    /// the scale factor. For example, a table entry of 100 with a factor of 0.8 gives Button_1_Cost
    /// 80 and the label "80". It then loads the allow flags.
    /// </summary>
    protected virtual void Start() 
	    {
		// The factor is read only here. CheckAllCons reuses the stored value and does not fetch it
		// again.
		costModificationFactorByRIG = GameManager2D.current.TowerCostModificationFactor();

		Button_1_Cost = TowerData.cost_CANNON[GameManager2D.current.Cannon_Cost] * costModificationFactorByRIG;
		Button_2_Cost = TowerData.cost_ROCKET[GameManager2D.current.Rocket_Cost] * costModificationFactorByRIG;
		Button_3_Cost = TowerData.cost_NITRO[GameManager2D.current.Nitro_Cost] * costModificationFactorByRIG;
		Button_4_Cost = TowerData.cost_FACTORY[GameManager2D.current.Factory_Cost] * costModificationFactorByRIG;
		Button_5_Cost = TowerData.cost_FORTRESS[GameManager2D.current.Fortress_Cost] * costModificationFactorByRIG;
		Button_6_Cost = TowerData.cost_CONTROL[GameManager2D.current.Control_Cost] * costModificationFactorByRIG;
		
		// Format "0" rounds to a whole number. If a scaled cost has a fraction, the label rounds
		// it while ReduceGoldCount's int cast drops it: 82.6 shows as "83" but charges 82.
		Button_1_Cost_Label.text = Button_1_Cost.ToString("0");
		Button_2_Cost_Label.text = Button_2_Cost.ToString("0");
		Button_3_Cost_Label.text = Button_3_Cost.ToString("0");
		Button_4_Cost_Label.text = Button_4_Cost.ToString("0");
		Button_5_Cost_Label.text = Button_5_Cost.ToString("0");
		Button_6_Cost_Label.text = Button_6_Cost.ToString("0");

        // AllowedTowerForBuild only ever sets flags to true, so calling it here and again later
        // never clears a tower that was allowed before.
        AllowedTowerForBuild();
    }

    /// <summary>
    /// Repeats the cost and label work from Start with the stored factor. SetHUDForBuild calls it
    /// on every opening, so cost levels changed since Start are picked up before the button states
    /// compare coins against these costs.
    /// </summary>
    protected void CheckAllCons()
    {
		
		Button_1_Cost = TowerData.cost_CANNON[GameManager2D.current.Cannon_Cost] * costModificationFactorByRIG;
		Button_2_Cost = TowerData.cost_ROCKET[GameManager2D.current.Rocket_Cost] * costModificationFactorByRIG;
		Button_3_Cost = TowerData.cost_NITRO[GameManager2D.current.Nitro_Cost] * costModificationFactorByRIG;
		Button_4_Cost = TowerData.cost_FACTORY[GameManager2D.current.Factory_Cost] * costModificationFactorByRIG;
		Button_5_Cost = TowerData.cost_FORTRESS[GameManager2D.current.Fortress_Cost] * costModificationFactorByRIG;
		Button_6_Cost = TowerData.cost_CONTROL[GameManager2D.current.Control_Cost] * costModificationFactorByRIG;
		
		Button_1_Cost_Label.text =Button_1_Cost.ToString("0");
		Button_2_Cost_Label.text = Button_2_Cost.ToString("0");
		Button_3_Cost_Label.text = Button_3_Cost.ToString("0");
		Button_4_Cost_Label.text = Button_4_Cost.ToString("0");
		Button_5_Cost_Label.text = Button_5_Cost.ToString("0");
		Button_6_Cost_Label.text = Button_6_Cost.ToString("0");

        AllowedTowerForBuild();
    }

    /// <summary>
    /// Hides the small-device base indicator first, then lets the base class do its own
    /// outside-click handling. PlaceTheTower also ends here, after a placement.
    /// </summary>
    public override void ClickOutSide()
    {
       
        HideBaseIndicator();
        base.ClickOutSide();
       

    }


    /// <summary>
    /// Acts only when isSmallDevice is set, and then calls into the inherited towerBase reference.
    /// </summary>
    public void HideBaseIndicator()
    {
        if (isSmallDevice)
        {
            towerBase.HideMobileUI_Indicator();
        }
    }
    /// <summary>
    /// Paints button 1 from Btn_1_state. In Disabled, the price stays visible on black if the tower
    /// is allowed and is hidden if not, so a locked tower shows no price. Normal uses the normal
    /// background, the unlocked sprite and a red price. Selected uses the selected background and a
    /// red price. Every state writes the sprite names, so a repaint fully replaces the previous
    /// look.
    /// </summary>
    protected void SetButton_1()
    {
        if (Btn_1_state == Button_1_State.Disabled)
        {
            if (tower_1_Allowed)
            {
                Button_1_Cost_Background.gameObject.SetActive(true);
                Button_1_Cost_Label.gameObject.SetActive(true);

                Button_1_Cost_Background.color = Color.black;
            }
            else
            {
                Button_1_Cost_Background.gameObject.SetActive(false);
                Button_1_Cost_Label.gameObject.SetActive(false);


            }
            Button_1_Background.spriteName = BackgroundDisabledSpriteName;
            Button_1_Forground.spriteName =  Button_1_Lock_Forground_SpriteName;



        }
        else if (Btn_1_state == Button_1_State.Normal)
        {
            Button_1_Cost_Background.gameObject.SetActive(true);
            Button_1_Cost_Label.gameObject.SetActive(true);

            Button_1_Background.spriteName = BackGroundNormalSpriteName;
            Button_1_Forground.spriteName = Button_1_Forground_SpriteName;

            Button_1_Cost_Background.color = Color.red;
        }
        else if (Btn_1_state == Button_1_State.Selected)
        {
            Button_1_Cost_Background.gameObject.SetActive(true);
            Button_1_Cost_Label.gameObject.SetActive(true);

            Button_1_Background.spriteName = BackGroundSelectedSpriteName;
            Button_1_Forground.spriteName =Button_1_Lock_Forground_SpriteName;

            Button_1_Cost_Background.color = Color.red;
        }
    }
    /// <summary>
    /// Follows the same state-to-visual mapping as SetButton_1. In the Disabled branch, black is
    /// written to the cost background after the allow check, so the colour is set even when the
    /// background has just been hidden.
    /// </summary>
    protected void SetButton_2()
    {
        if (Btn_2_state == Button_2_State.Disabled)
        {
            if (tower_2_Allowed)
            {
                Button_2_Cost_Background.gameObject.SetActive(true);
                Button_2_Cost_Label.gameObject.SetActive(true);

                Button_2_Cost_Background.color = Color.black;
            }
            else
            {
                Button_2_Cost_Background.gameObject.SetActive(false);
                Button_2_Cost_Label.gameObject.SetActive(false);
            }


            Button_2_Background.spriteName = BackgroundDisabledSpriteName;
            Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;


            Button_2_Cost_Background.color = Color.black;
        }
        else if (Btn_2_state == Button_2_State.Normal)
        {
            Button_2_Cost_Background.gameObject.SetActive(true);
            Button_2_Cost_Label.gameObject.SetActive(true);

            Button_2_Background.spriteName = BackGroundNormalSpriteName;
            Button_2_Forground.spriteName = Button_2_Forground_SpriteName;

            Button_2_Cost_Background.color = Color.red;
        }
        else if (Btn_2_state == Button_2_State.Selected)
        {
            Button_2_Cost_Background.gameObject.SetActive(true);
            Button_2_Cost_Label.gameObject.SetActive(true);

            Button_2_Background.spriteName = BackGroundSelectedSpriteName;
            Button_2_Forground.spriteName = Button_2_Lock_Forground_SpriteName;

            Button_2_Cost_Background.color = Color.red;
        }
    }
    /// <summary>
    /// Uses the same Disabled, Normal and Selected mapping for button 3, driven by tower_3_Allowed.
    /// </summary>
    protected void SetButton_3()
    {
        if (Btn_3_state == Button_3_State.Disabled)
        {
            if (tower_3_Allowed)
            {
                Button_3_Cost_Background.gameObject.SetActive(true);
                Button_3_Cost_Label.gameObject.SetActive(true);

                Button_3_Cost_Background.color = Color.black;
            }
            else
            {
                Button_3_Cost_Background.gameObject.SetActive(false);
                Button_3_Cost_Label.gameObject.SetActive(false);
            }

            Button_3_Background.spriteName = BackgroundDisabledSpriteName;
            Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;

            Button_3_Cost_Background.color = Color.black;
        }
        else if (Btn_3_state == Button_3_State.Normal)
        {
            Button_3_Cost_Background.gameObject.SetActive(true);
            Button_3_Cost_Label.gameObject.SetActive(true);

            Button_3_Background.spriteName = BackGroundNormalSpriteName;
            Button_3_Forground.spriteName = Button_3_Forground_SpriteName;

            Button_3_Cost_Background.color = Color.red;
        }
        else if (Btn_3_state == Button_3_State.Selected)
        {
            Button_3_Cost_Background.gameObject.SetActive(true);
            Button_3_Cost_Label.gameObject.SetActive(true);

            Button_3_Background.spriteName = BackGroundSelectedSpriteName;
            Button_3_Forground.spriteName = Button_3_Lock_Forground_SpriteName;

            Button_3_Cost_Background.color = Color.red;
        }
    }
    /// <summary>
    /// Uses the same mapping for button 4, driven by tower_4_Allowed.
    /// </summary>
    protected void SetButton_4()
    {
        if (Btn_4_state == Button_4_State.Disabled)
        {
            if (tower_4_Allowed)
            {
                Button_4_Cost_Background.gameObject.SetActive(true);
                Button_4_Cost_Label.gameObject.SetActive(true);

                Button_4_Cost_Background.color = Color.black;
            }
            else
            {
                Button_4_Cost_Background.gameObject.SetActive(false);
                Button_4_Cost_Label.gameObject.SetActive(false);
            }

            Button_4_Background.spriteName = BackgroundDisabledSpriteName;
            Button_4_Forground.spriteName = Button_4_Lock_Forground_SpriteName;

            Button_4_Cost_Background.color = Color.black;
        }
        else if (Btn_4_state == Button_4_State.Normal)
        {
            Button_4_Cost_Background.gameObject.SetActive(true);
            Button_4_Cost_Label.gameObject.SetActive(true);

            Button_4_Background.spriteName = BackGroundNormalSpriteName;
            Button_4_Forground.spriteName = Button_4_Forground_SpriteName;

            Button_4_Cost_Background.color = Color.red;
        }
        else if (Btn_4_state == Button_4_State.Selected)
        {
            Button_4_Cost_Background.gameObject.SetActive(true);
            Button_4_Cost_Label.gameObject.SetActive(true);

            Button_4_Background.spriteName = BackGroundSelectedSpriteName;
            Button_4_Forground.spriteName = Button_4_Lock_Forground_SpriteName;

            Button_4_Cost_Background.color = Color.red;
        }
    }
    /// <summary>
    /// Uses the same mapping for button 5, driven by tower_5_Allowed.
    /// </summary>
    protected void SetButton_5()
    {
        if (Btn_5_state == Button_5_State.Disabled)
        {
            if (tower_5_Allowed)
            {
                Button_5_Cost_Background.gameObject.SetActive(true);
                Button_5_Cost_Label.gameObject.SetActive(true);

                Button_5_Cost_Background.color = Color.black;
            }
            else
            {
                Button_5_Cost_Background.gameObject.SetActive(false);
                Button_5_Cost_Label.gameObject.SetActive(false);
            }

            Button_5_Background.spriteName = BackgroundDisabledSpriteName;
            Button_5_Forground.spriteName = Button_5_Lock_Forground_SpriteName;

            Button_5_Cost_Background.color = Color.black;
        }
        else if (Btn_5_state == Button_5_State.Normal)
        {
            Button_5_Cost_Background.gameObject.SetActive(true);
            Button_5_Cost_Label.gameObject.SetActive(true);

            Button_5_Background.spriteName = BackGroundNormalSpriteName;
            Button_5_Forground.spriteName = Button_5_Forground_SpriteName;

            Button_5_Cost_Background.color = Color.red;
        }
        else if (Btn_5_state == Button_5_State.Selected)
        {
            Button_5_Cost_Background.gameObject.SetActive(true);
            Button_5_Cost_Label.gameObject.SetActive(true);

            Button_5_Background.spriteName = BackGroundSelectedSpriteName;
            Button_5_Forground.spriteName = Button_5_Lock_Forground_SpriteName;

            Button_5_Cost_Background.color = Color.red;
        }
    }
    /// <summary>
    /// For button 6, the Disabled branch checks GameManager2D's command-center flag, not an allow
    /// flag. The price shows on black while the command center is not available and is hidden once
    /// it is. Being virtual, subclasses can replace this painting.
    /// </summary>
    protected virtual void SetButton_6()
    {
        if (Btn_6_state == Button_6_State.Disabled)
        {
            if (!GameManager2D.current.CommandCenterControlIsAvailable)
            {
                Button_6_Cost_Background.gameObject.SetActive(true);
                Button_6_Cost_Label.gameObject.SetActive(true);
                Button_6_Cost_Background.color = Color.black;
            }
            else
            {
                Button_6_Cost_Background.gameObject.SetActive(false);
                Button_6_Cost_Label.gameObject.SetActive(false);
            }

            Button_6_Background.spriteName = BackgroundDisabledSpriteName;
            Button_6_Forground.spriteName = Button_6_Lock_Forground_SpriteName;
        }
        else if (Btn_6_state == Button_6_State.Normal)
        {
            Button_6_Cost_Background.gameObject.SetActive(true);
            Button_6_Cost_Label.gameObject.SetActive(true);

            Button_6_Background.spriteName = BackGroundNormalSpriteName;
            Button_6_Forground.spriteName = Button_6_Forground_SpriteName;

            Button_6_Cost_Background.color = Color.red;
        }
        else if (Btn_6_state == Button_6_State.Selected)
        {
            Button_6_Cost_Background.gameObject.SetActive(true);
            Button_6_Cost_Label.gameObject.SetActive(true);

            Button_6_Background.spriteName = BackGroundSelectedSpriteName;
            Button_6_Forground.spriteName = Button_6_Lock_Forground_SpriteName;

            Button_6_Cost_Background.color = Color.red;
        }
    }

    
    /// <summary>
    /// The order matters here. The base setup runs first, then the allow flags are loaded, the open
    /// animation restarts and costs are refreshed. After that the idle message is shown, and only
    /// then are states derived, because SetInitialButtonStates compares availableCoins with the
    /// freshly computed costs.
    /// </summary>
    public override void SetHUDForBuild(Vector3 worldPosition,Vector3 offsetPosition,TowerBase2D towerBase)
    {

        base.SetHUDForBuild(worldPosition, offsetPosition, towerBase);

		AllowedTowerForBuild ();
		
		// GetComponent gives null when the object has no TweenScale, and Unity's bool conversion
		// then skips the animation.
		TweenScale scale = gameObject.GetComponent<TweenScale>();
		
		if(scale)
     	{
			// Reset followed by Play(true) restarts the scale tween forward from its start each
			// time the menu opens, not from wherever it last stopped.
			scale.Reset();
			scale.Play(true);
		}
		
		
		
		CheckAllCons();
        // Category IDLE with activation true shows the "TOWER MENU" text with no price.
        MessageBoxHandler(TowerCategory.IDLE, 0, 0, true);
        SetInitialButtonStates();
			
		    	
    }
    /// <summary>
    /// Buttons 1–3 become Normal only when coins cover the cost, the command center is available
    /// and the tower is allowed. Buttons 4 and 5 also need CanBuildUnitsTower. Button 6 uses the
    /// reverse rule: it is Normal only when coins cover its cost and the command center is not yet
    /// available. For example, with 150 coins and a cost of 200, button 1 is Disabled. Because
    /// every state is reassigned, any Selected button drops back to Normal or Disabled.
    /// </summary>
    protected override void  SetInitialButtonStates()
    {
       
		// Tower 1
        if (availableCoins <Button_1_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !tower_1_Allowed)
        {
            Btn_1_state = Button_1_State.Disabled;
        }
        else
        {
            Btn_1_state = Button_1_State.Normal;
        }
       
		//Tower 2
        if (availableCoins < Button_2_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !tower_2_Allowed)
        {
            Btn_2_state = Button_2_State.Disabled;
        }
        else
        {
            Btn_2_state = Button_2_State.Normal;
        }
        
		//Tower 3
        if (availableCoins < Button_3_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !tower_3_Allowed)
        {
            Btn_3_state = Button_3_State.Disabled;
        }
        else
        {
            Btn_3_state = Button_3_State.Normal;
        }

		//Tower 4
        if (availableCoins < Button_4_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !CanBuildUnitsTower || !tower_4_Allowed)
        {
            Btn_4_state = Button_4_State.Disabled;
        }
        else
        {
            Btn_4_state = Button_4_State.Normal;
        }
        
		//Tower 5
        if (availableCoins < Button_5_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !CanBuildUnitsTower || !tower_5_Allowed)
        {
            Btn_5_state = Button_5_State.Disabled;
        }
        else
        {
            Btn_5_state = Button_5_State.Normal;
        }

		//Comand Tower
        if (availableCoins < Button_6_Cost || GameManager2D.current.CommandCenterControlIsAvailable)
        {
            Btn_6_state = Button_6_State.Disabled;
        }

        else if (availableCoins >= Button_6_Cost || !GameManager2D.current.CommandCenterControlIsAvailable)
        {
            Btn_6_state = Button_6_State.Normal;
        }


        // Repaints all six buttons after all states are settled.
        SetButton_1();
        SetButton_2();
        SetButton_3();
        SetButton_4();
        SetButton_5();
        SetButton_6();
    }
    /// <summary>
    /// Handles the three click cases. A click on a Selected button places the tower. A click on a
    /// Disabled button re-derives all states, clearing any other selection, shows the locked
    /// message and removes the demo. A click on a Normal button plays a sound and calls
    /// SetInitialButtonStates first, which deselects every button; only after that is this button
    /// marked Selected, otherwise that call would overwrite the selection.
    /// </summary>
    protected override void Button_1_OnClcik()
    {
        if (Btn_1_state == Button_1_State.Selected)
        {
            
            PlaceTheTower((int)TowerCategory.CANNON);
        }
        else if (Btn_1_state == Button_1_State.Disabled)
        {
            // Re-deriving here also lets a button that has become affordable turn Normal before
            // the locked message is shown.
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.CANNON, 0, 0, false);
            GameManager2D.current.DestroyDemo();
           
        }
        else if (Btn_1_state == Button_1_State.Normal)
        {
            AudioManager.current.AU_TowerHUDButtons();
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.CANNON, 0, 0, true);
            Btn_1_state = Button_1_State.Selected;
            
			// Clears any demo left from another button before showing the cannon demo at the HUD's
			// stored world position.
			GameManager2D.current.DestroyDemo();
            GameManager2D.current.ShowDemo(TowerCategory.CANNON, 0, worldPosition);
		    // A repaint is needed because SetInitialButtonStates just painted this button as
		    // Normal.
		    SetButton_1();
            HideBaseIndicator();
        }


    }
    /// <summary>
    /// Handles button 2 with the same three cases as Button_1_OnClcik, for the ROCKET category.
    /// </summary>
    protected override void Button_2_OnClcik()
    {
        if (Btn_2_state == Button_2_State.Selected)
        {
            
            PlaceTheTower((int)TowerCategory.ROCKET);
        }
        else if (Btn_2_state == Button_2_State.Disabled)
        {
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.ROCKET, 0, 0, false);
		    GameManager2D.current.DestroyDemo();
        }
        else if (Btn_2_state == Button_2_State.Normal)
        {
            AudioManager.current.AU_TowerHUDButtons();
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.ROCKET, 0, 0, true);
            Btn_2_state = Button_2_State.Selected;
            
			GameManager2D.current.DestroyDemo();
		    GameManager2D.current.ShowDemo(TowerCategory.ROCKET, 0, worldPosition);
            SetButton_2();
            HideBaseIndicator();
        }


    }
    /// <summary>
    /// Handles button 3 with the same three cases, for the NITRO category.
    /// </summary>
    protected override void Button_3_OnClcik()
    {
        if (Btn_3_state == Button_3_State.Selected)
        {
           
            PlaceTheTower((int)TowerCategory.NITRO);
        }
        else if (Btn_3_state == Button_3_State.Disabled)
        {
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.NITRO, 0, 0, false);
            
		    GameManager2D.current.DestroyDemo();
        }
        else if (Btn_3_state == Button_3_State.Normal)
        {
            AudioManager.current.AU_TowerHUDButtons();
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.NITRO, 0, 0, true);
            Btn_3_state = Button_3_State.Selected;
           
			GameManager2D.current.DestroyDemo();
		    GameManager2D.current.ShowDemo(TowerCategory.NITRO, 0, worldPosition);
            SetButton_3();
            HideBaseIndicator();
        }


    }
    /// <summary>
    /// Follows the same flow as button 1, for FACTORY, except that a placement also calls
    /// UnitsCounting(1) after PlaceTheTower.
    /// </summary>
    protected override void Button_4_OnClcik()
    {
        if (Btn_4_state == Button_4_State.Selected)
        {
  
            PlaceTheTower((int)TowerCategory.FACTORY);
            // This call comes after PlaceTheTower, which has already charged gold and closed the
            // menu through ClickOutSide.
            GameManager2D.current.UnitsCounting(1);
        }
        else if (Btn_4_state == Button_4_State.Disabled)
        {
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.FACTORY, 0, 0, false);
            
		    GameManager2D.current.DestroyDemo();
        }
        else if (Btn_4_state == Button_4_State.Normal)
        {
            AudioManager.current.AU_TowerHUDButtons();
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.FACTORY, 0, 0, true);
            Btn_4_state = Button_4_State.Selected;

			GameManager2D.current.DestroyDemo();
            GameManager2D.current.ShowDemo(TowerCategory.FACTORY, 0, worldPosition);
            SetButton_4();
            HideBaseIndicator();
        }


    }
    /// <summary>
    /// Follows the same flow for FORTRESS, and a placement also calls UnitsCounting(1), as button 4
    /// does.
    /// </summary>
    protected override void Button_5_OnClcik()
    {
        if (Btn_5_state == Button_5_State.Selected)
        {
        
           
            PlaceTheTower((int)TowerCategory.FORTRESS);
            GameManager2D.current.UnitsCounting(1);
        }
        else if (Btn_5_state == Button_5_State.Disabled)
        {
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.FORTRESS, 0, 0, false);
		    GameManager2D.current.DestroyDemo();
        }
        else if (Btn_5_state == Button_5_State.Normal)
        {
            AudioManager.current.AU_TowerHUDButtons();
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.FORTRESS, 0, 0, true);
            Btn_5_state = Button_5_State.Selected;
			GameManager2D.current.DestroyDemo();
            GameManager2D.current.ShowDemo(TowerCategory.FORTRESS, 0, worldPosition);
			SetButton_5();
            HideBaseIndicator();
        }


    }
    /// <summary>
    /// Handles button 6 with the same three cases, for the CONTROL category, and makes no
    /// unit-count call.
    /// </summary>
    protected override void Button_6_OnClcik()
    {
        if (Btn_6_state == Button_6_State.Selected)
        {
           
           
            PlaceTheTower((int)TowerCategory.CONTROL);
          
        }
        else if (Btn_6_state == Button_6_State.Disabled)
        {
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.CONTROL, 0, 0, false);
			GameManager2D.current.DestroyDemo();
		    
        }
        else if (Btn_6_state == Button_6_State.Normal)
        {
            AudioManager.current.AU_TowerHUDButtons();
            SetInitialButtonStates();
            MessageBoxHandler(TowerCategory.CONTROL, 0, 0, true);
            Btn_6_state = Button_6_State.Selected;
			
            GameManager2D.current.DestroyDemo();
            GameManager2D.current.ShowDemo(TowerCategory.CONTROL, 0, worldPosition);
            SetButton_6();
            HideBaseIndicator();
        }


    }




    /// <summary>
    /// Runs the base placement, charges the player, asks GameManager2D to build at the stored
    /// worldPosition on the stored towerBase, and finally closes the menu through ClickOutSide.
    /// </summary>
    public override void PlaceTheTower(int _towerCategory)
    {
        base.PlaceTheTower(_towerCategory);
        ReduceGoldCount(_towerCategory);
        GameManager2D.current.PlacingTower(worldPosition, _towerCategory, towerBase);
        ClickOutSide();
    }

    /// <summary>
    /// Takes the price from the current cost tables and factor, not from the cached Button_N_Cost,
    /// casts it to int and passes it negated to SetLevelCurrency. For example, a cost of 120
    /// becomes -120. A towerNum that matches no category charges nothing.
    /// </summary>
    protected void ReduceGoldCount(int towerNum)
    {
        if (towerNum == TowerCategory.CANNON)
            GameManager2D.current.SetLevelCurrency(-(int)(TowerData.cost_CANNON[GameManager2D.current.Cannon_Cost] * costModificationFactorByRIG));
        if (towerNum == TowerCategory.ROCKET)
            GameManager2D.current.SetLevelCurrency(-(int)(TowerData.cost_ROCKET[GameManager2D.current.Rocket_Cost] * costModificationFactorByRIG));
        if (towerNum == TowerCategory.NITRO)
            GameManager2D.current.SetLevelCurrency(-(int)(TowerData.cost_NITRO[GameManager2D.current.Nitro_Cost] * costModificationFactorByRIG));
        if (towerNum == TowerCategory.FACTORY)
            GameManager2D.current.SetLevelCurrency(-(int)(TowerData.cost_FACTORY[GameManager2D.current.Factory_Cost] * costModificationFactorByRIG));
        if (towerNum == TowerCategory.FORTRESS)
            GameManager2D.current.SetLevelCurrency(-(int)(TowerData.cost_FORTRESS[GameManager2D.current.Fortress_Cost] * costModificationFactorByRIG));

        if (towerNum == TowerCategory.CONTROL)
            GameManager2D.current.SetLevelCurrency(-(int)(TowerData.cost_CONTROL[GameManager2D.current.Control_Cost] * costModificationFactorByRIG));

    }

    /// <summary>
    /// When _isActivate is false, the heading is "LOCKED" and the cost widgets are hidden first;
    /// they are shown again with the price only if that tower is allowed. When it is true, the
    /// category's description and price are shown and the heading becomes "BUILD". The description
    /// is always element 0 of the category's TowerDescriptions2D array.
    /// </summary>
    protected override void MessageBoxHandler(int _towerCategory, int _levelNumber, int _specialUpgradeNumber, bool _isActivate)
    {

        if (!_isActivate)
        {
            // Hiding the cost widgets up front means a category that does not re-enable them
            // below, such as a disallowed tower or CONTROL, ends with no price shown.
            NGUITools.SetActive(MessageCostLabelWithBackground, false);
            NGUITools.SetActive(MessageCostLabel.gameObject, false);

            MessageHeadding.text = "LOCKED";
            switch (_towerCategory)
            {
                case TowerCategory.CANNON:
                    MessageInformation.text = TowerDescriptions2D.CANNON[0];
                    if (tower_1_Allowed)
                    {
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_1_Cost.ToString("0");
                    }
                    break;

                case TowerCategory.ROCKET:
                    MessageInformation.text = TowerDescriptions2D.ROCKET[0];
                    if (tower_2_Allowed)
                    {
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_2_Cost.ToString("0");
                    }
                    break;

                case TowerCategory.NITRO:
                    MessageInformation.text = TowerDescriptions2D.NITRO[0];
                    if (tower_3_Allowed)
                    {
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_3_Cost.ToString("0");
                    }

                    break;

                case TowerCategory.FACTORY:

                    MessageInformation.text = TowerDescriptions2D.FACTORY[0];
                    if (tower_4_Allowed)
                    {
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_4_Cost.ToString("0");
                    }
                    break;

                case TowerCategory.FORTRESS:
                    MessageInformation.text = TowerDescriptions2D.FORTRESS[0];
                    if (tower_5_Allowed)
                    {
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_5_Cost.ToString("0");
                    }
                    break;

                case TowerCategory.CONTROL:
                    MessageInformation.text = TowerDescriptions2D.CONTROL[0];
                    // Replaces the "LOCKED" heading set above, so a locked command tower reads
                    // "ENGAGED" and shows no price.
                    MessageHeadding.text = "ENGAGED";
                    break;
            }
        }
        else
            if (_isActivate)
            {
                switch (_towerCategory)
                {
                    // IDLE is the state when the menu first opens; it shows the menu title and
                    // hides the price, since no tower is chosen yet.
                    case TowerCategory.IDLE:
                        MessageInformation.text = "TOWER MENU";
                        NGUITools.SetActive(MessageCostLabelWithBackground, false);
                        NGUITools.SetActive(MessageCostLabel.gameObject, false);
                        break;
                    case TowerCategory.CANNON:
                        MessageInformation.text = TowerDescriptions2D.CANNON[0];
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_1_Cost.ToString("0");
                        break;

                    case TowerCategory.ROCKET:
                        MessageInformation.text = TowerDescriptions2D.ROCKET[0];
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_2_Cost.ToString("0");
                        break;

                    case TowerCategory.NITRO:
                        MessageInformation.text = TowerDescriptions2D.NITRO[0];
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_3_Cost.ToString("0");
                        break;

                    case TowerCategory.FACTORY:

                        MessageInformation.text = TowerDescriptions2D.FACTORY[0];
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_4_Cost.ToString("0");
                        break;

                    case TowerCategory.FORTRESS:
                        MessageInformation.text = TowerDescriptions2D.FORTRESS[0];
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_5_Cost.ToString("0");
                        break;

                    case TowerCategory.CONTROL:
                        MessageInformation.text = TowerDescriptions2D.CONTROL[0];
                        NGUITools.SetActive(MessageCostLabelWithBackground, true);
                        NGUITools.SetActive(MessageCostLabel.gameObject, true);
                        MessageCostLabel.text = Button_6_Cost.ToString("0");
                        break;
                }
                // This is set after the switch, so every activated category gets the "BUILD"
                // heading, IDLE included.
                MessageHeadding.text = "BUILD";
            }


    }
    /// <summary>
    /// Re-evaluates only buttons that are currently Disabled, using the same rules as
    /// SetInitialButtonStates, and repaints each one it checks. A Normal or Selected button keeps
    /// its state here, so a selection survives this update.
    /// </summary>
    protected override void HandleRealtimeUpdate()
    {
        if (Btn_1_state == Button_1_State.Disabled)
        {
            if (availableCoins < Button_1_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !tower_1_Allowed)
            {
                Btn_1_state = Button_1_State.Disabled;
            }
            else
            {
                Btn_1_state = Button_1_State.Normal;
            }
            SetButton_1();
        }
        if (Btn_2_state == Button_2_State.Disabled)
        {
            if (availableCoins < Button_2_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !tower_2_Allowed)
            {
                Btn_2_state = Button_2_State.Disabled;
            }
            else
            {
                Btn_2_state = Button_2_State.Normal;
            }
            SetButton_2();
        }
        if (Btn_3_state == Button_3_State.Disabled)
        {
            if (availableCoins < Button_3_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !tower_3_Allowed)
            {
                Btn_3_state = Button_3_State.Disabled;
            }
            else
            {
                Btn_3_state = Button_3_State.Normal;
            }
            SetButton_3();
        }
        if (Btn_4_state == Button_4_State.Disabled)
        {
            // Buttons 4 and 5 keep the extra CanBuildUnitsTower condition here as well.
            if (availableCoins < Button_4_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !CanBuildUnitsTower || !tower_4_Allowed)
            {
                Btn_4_state = Button_4_State.Disabled;
            }
            else
            {
                Btn_4_state = Button_4_State.Normal;
            }
            SetButton_4();
        }
        if (Btn_5_state == Button_5_State.Disabled)
        {
            if (availableCoins < Button_5_Cost || !GameManager2D.current.CommandCenterControlIsAvailable || !CanBuildUnitsTower || !tower_5_Allowed)
            {
                Btn_5_state = Button_5_State.Disabled;
            }
            else
            {
                Btn_5_state = Button_5_State.Normal;
            }
            SetButton_5();
        }
        // Button 6 uses the reverse command-center rule here too: it becomes Normal only when
        // coins cover the cost and the flag is false.
        if (Btn_6_state == Button_6_State.Disabled)
        {
            if (availableCoins < Button_6_Cost || GameManager2D.current.CommandCenterControlIsAvailable)
            {
                Btn_6_state = Button_6_State.Disabled;
            }
            else
            {
                Btn_6_state = Button_6_State.Normal;
            }
            SetButton_6();
        }
    }

    /// <summary>
    /// Fills allowedTowersString through GetAllowedTowersString, splits it on ',' into entries and
    /// reads the integer before the first '|' in each. For example, "1,3|2,4" gives entries "1",
    /// "3|2" and "4", which set flags 1, 3 and 4. Numbers outside 1–6 are ignored. An empty string,
    /// or an entry that does not start with an integer, makes int.Parse throw FormatException.
    /// </summary>
    protected override void AllowedTowerForBuild()
    {
        GetAllowedTowersString();

        char[] colonTowers = { ',' };
        char[] eachTower = { '|' };
        string[] towers = allowedTowersString.Split(colonTowers);
        int count_towers = towers.Length;

        // Counts from 1 and indexes with i - 1, so every entry from index 0 to count_towers - 1 is
        // visited.
        for (int i = 1; i <= count_towers; i++)
        {
            string[] individualTower = towers[i - 1].Split(eachTower);

            // Element 0 is the whole entry when it has no '|', so plain numbers such as "4" also
            // parse.
            string towerType = individualTower[0];
            int tower_Num = int.Parse(towerType);
            if (tower_Num == 1)
            {
                tower_1_Allowed = true;
            }
            if (tower_Num == 2)
            {
                tower_2_Allowed = true;
            }
            if (tower_Num == 3)
            {
                tower_3_Allowed = true;
            }
            if (tower_Num == 4)
            {
                tower_4_Allowed = true;
            }
            if (tower_Num == 5)
            {
                tower_5_Allowed = true;
            }
            if (tower_Num == 6)
            {
                tower_6_Allowed = true;
            }
        }

    }
}
