/*
 * Fills a dialogue box's references from its children in Awake: the speaker text, dialogue text
 * and portrait image are picked by tag, and the button is the first Button found.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DialogueBox : MonoBehaviour
{
    public TMP_Text speaker;
    public TMP_Text dialogue;
    public Image sprite;
    public Button button;

    private void Awake()
    {
        TMP_Text[] TMP_texts = GetComponentsInChildren<TMP_Text>();

        // If several children share a tag, the last one found wins; with no match, the field keeps
        // its Inspector value.
        foreach (TMP_Text TMP_text in TMP_texts)
        {
            if (TMP_text.gameObject.tag == "dialogue.speaker") speaker = TMP_text;
            if (TMP_text.gameObject.tag == "dialogue.dialogue") dialogue = TMP_text;
        }

        Image[] Images = GetComponentsInChildren<Image>();

        foreach (Image image in Images)
        {
            if (image.gameObject.tag == "dialogue.sprite") sprite = image;
        }

        button = GetComponentInChildren<Button>();
    }
}
