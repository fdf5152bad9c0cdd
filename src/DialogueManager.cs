/*
 * Runs a dialogue sequence inside one instantiated box. A dialogueLaunch event calls
 * StartDialogue, which creates the box under the tagged canvas and shows the first Dialogue.
 * DisplayDialogue loads that speaker's translated sentences into the queue, and each A press calls
 * DisplayNextSentence to show the next one. When the queue runs dry, EndDialogue moves to the next
 * Dialogue or closes the box. The queue, the counters and dialogueInstance are shared by these
 * methods, so only one box is tracked at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class DialogueManager : AbstractMonobehaviour
{
    public Queue<string> sentences;
    public AudioClip validateSound;

    private Dialogue[] dialogues;
    private DialogueBox dialogueBox;
    private Canvas dialogueCanvas;
    private DialogueBox dialogueInstance;
    private int initDialogueCount;
    private int dialogueCount;
    private Animator dialogueAnimator;
    private Button buttonToFocusAfterDialogue;

    public void Awake()
    {
        sentences = new Queue<string>();
        dialogueBox = Resources.Load<DialogueBox>("Prefabs/DialogueBox");
        SpacePiouPiouEvents.dialogueLaunch.AddListener(StartDialogue);
        // The base class's Start runs here in Awake, before this class's own Start override looks
        // up the canvas.
        base.Start();
    }

    public override void Start()
    {
        dialogueCanvas = GameObject.FindWithTag("dialogue.canvas").GetComponent<Canvas>();
    }

    public void StartDialogue(DialogueEventData data)
    {
        Debug.Log("Start dialogue on " + ToString());
        dialogueInstance = Instantiate(dialogueBox);
        dialogueInstance.transform.SetParent(dialogueCanvas.transform, false);

        dialogueAnimator = dialogueInstance.GetComponent<Animator>();

        // initDialogueCount counts the dialogues shown so far and doubles as the index of the next
        // one; each launch starts it again.
        initDialogueCount = 0;
        dialogueCount = data.dialogues.Length;

        dialogues = data.dialogues;

        // Example with two dialogues: the first is shown and the counter becomes 1. When its queue
        // empties, EndDialogue sees 1 ≠ 2 and shows dialogues[1]. The counter becomes 2, so the
        // next empty queue closes the box.
        DisplayDialogue(dialogues[0]);
    }

    public void DisplayDialogue(Dialogue dialogue)
    {
        Debug.Log("Start dialogue on " + ToString());

        // Only the speaker named "PiouPiou" gets the non-enemy layout; every other name sets
        // isEnemyDialogue.
        if (dialogue.name == "PiouPiou")
        {
            dialogueAnimator.SetBool("isEnemyDialogue", false);
        }
        else
        {
            dialogueAnimator.SetBool("isEnemyDialogue", true);
        }

        sentences.Clear();
        initDialogueCount++;
        dialogueInstance.speaker.text = dialogue.name;

        // Sentences are stored as translation keys and are translated when queued.
        foreach (string sentence in dialogue.sentencesDictionnaryKey)
        {
            sentences.Enqueue(OptionManager.instance.Translation(sentence));
        }

        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        dialogueInstance.button.GetComponentInChildren<TMPro.TMP_Text>().text = OptionManager.instance.Translation("global.next");

        // This check runs before the dequeue, so the sentence about to be shown is the last one
        // overall and the button reads "end" while it is on screen.
        if (initDialogueCount == dialogueCount && sentences.Count == 1)
        {
            dialogueInstance.button.GetComponentInChildren<TMPro.TMP_Text>().text = OptionManager.instance.Translation("global.end");
        }

        // A Dialogue with no sentences lands here at once and passes straight to the next one.
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }

        string sentence = sentences.Dequeue();

        dialogueInstance.dialogue.text = sentence;
    }

    public void EndDialogue()
    {
        if (initDialogueCount == dialogueCount)
        {
            DestroyDialogueBox();
            return;
        }

        DisplayDialogue(dialogues[initDialogueCount]);
    }

    public void DestroyDialogueBox()
    {
        dialogueAnimator.SetBool("closeDialogue", true);
        EventSystem.current.SetSelectedGameObject(GameObject.FindWithTag("button.main.autofocus"));
        // Destruction waits the current state's length so the close animation can play.
        Destroy(dialogueInstance.gameObject, dialogueAnimator.GetCurrentAnimatorStateInfo(0).length);
    }

    /// <summary>
    /// Removes the listener added in Awake, so the event no longer calls a destroyed manager.
    /// </summary>
    public void OnDestroy()
    {
        SpacePiouPiouEvents.dialogueLaunch.RemoveListener(StartDialogue);
    }

    public void Update()
    {
        if (inputs.controls.Xbox.A.triggered && dialogueInstance != null)
        {
            DisplayNextSentence();
        }

        return;
    }
}
