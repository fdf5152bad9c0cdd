/*
 * Labels a UI button for one action. The first TMP_Text and Image found under it are filled with
 * the action's text from OptionManager and its icon from the inherited inputs.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ShowSpecificButton : AbstractMonobehaviour
{
    public TMP_Text text;

    public string overridingText;
    public Image button;
    public ActionsEnum action;
    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
        text = GetComponentInChildren<TMP_Text>();
        button = GetComponentInChildren<Image>();
        text.text = OptionManager.instance.actionsText[action];
        // A non-empty overridingText replaces the action label with its translation.
        if (overridingText.Length > 0 )
            text.text = OptionManager.instance.Translation(overridingText);
        button.sprite = inputs.actionButtons[action];
    }
}
