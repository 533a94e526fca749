using UnityEngine;

/// <summary>
/// The one-time offer's store on the main menu and campaign map; it buys like the store screen.
/// </summary>
public class StoreGUIPromotion : StoreGUI
{
}
