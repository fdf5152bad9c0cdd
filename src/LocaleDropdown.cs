/*
 * Fills the dropdown with the Lang enum names Fr and En, in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LocaleDropdown : MonoBehaviour
{
    public Dropdown dropdown;

    // Use this for initialization
    public void Start()
    {

        var options = new List<Dropdown.OptionData>();

        var langCorrectVal = 1;

        options.Add(new Dropdown.OptionData(Lang.Fr.ToString()));
        options.Add(new Dropdown.OptionData(Lang.En.ToString()));

        dropdown.options = options;

        // Index 1 selects En, the second option added.
        dropdown.value = langCorrectVal;

    }
}
