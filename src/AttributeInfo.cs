/*
 * Drives one attribute row of the UI, made of a category label, an animated amount and two bars:
 * InformInitialValues sets the starting state, InformUpgrades animates a change, and
 * InformUnAvailability hides the amount and marks both bars unavailable.
 */
using UnityEngine;

public class AttributeInfo : MonoBehaviour
{
    public AttributeBar CurrentStatusBar;
    public AttributeBar MaximumLevelBar;
    public UILabel category;
    public AttributeValueAnim amount;

    public AttributeInfo()
    {
    }

    public void InformInitialValues(string categoryName, float amountValue, float currentValue, float maxValue)
    {
        MaximumLevelBar.InformMaximumValue(maxValue);
        // Both bars are set through the same maximum call, so the current bar takes currentValue
        // as its value.
        CurrentStatusBar.InformMaximumValue(currentValue);
        // Shows the amount again, since InformUnAvailability hides it.
        amount.gameObject.SetActive(true);
        category.gameObject.SetActive(true);
        category.text = categoryName;
        // Sets the number without animation; InformUpgrades uses the animated version instead.
        amount.ChangeValueOnly(amountValue);
    }

    public void InformUpgrades(float currentValue, float nextValue, float amountValue)
    {
        CurrentStatusBar.InformToProgress(currentValue, nextValue);
        amount.ChangeValueAndPlayAnimation(amountValue);
    }

    public void InformUnAvailability(string categoryName)
    {
        amount.gameObject.SetActive(false);
        category.gameObject.SetActive(true);
        category.text = categoryName;
        MaximumLevelBar.InformUnAvailability();
        CurrentStatusBar.InformUnAvailability();
    }

    private void OnDestroy()
    {
        CurrentStatusBar = null;
        MaximumLevelBar = null;
        category = null;
        amount = null;
    }

}
