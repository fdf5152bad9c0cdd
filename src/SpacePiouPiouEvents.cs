using UnityEngine;
using UnityEngine.Events;
using static InputManager;

/*
* Class permettant de gérer les évenements dans le jeu
*/
public static class SpacePiouPiouEvents
{
    /// <summary>
    /// These are static fields, so listeners added to them are not cleared when a scene unloads;
    /// each listener stays until it is removed.
    /// </summary>
    public static EquipEvent weaponChange = new EquipEvent();
    public static PauseEvent pauseGame = new PauseEvent();
    public static DialogueEvent dialogueLaunch = new DialogueEvent();
}

/*
* on étend la classe des UnityEvents afin de personnaliser notre event
*/
public class EquipEvent : UnityEvent<EquipEventData> { }

public class PauseEvent : UnityEvent<PauseEventData> { }

public class DialogueEvent : UnityEvent<DialogueEventData> { }

/*
* Classe permettant de transmettre les changements au HUD
*/
public class EquipEventData
{
    public GameObject weapon;
    public InputLinking input;

    /// <summary>
    /// The HUD reads input.action to decide whether the weapon goes to the left slot or the right
    /// slot.
    /// </summary>
    public EquipEventData(GameObject weapon, InputLinking input)
    {
        this.weapon = weapon;
        this.input = input;
    }
}

public class PauseEventData
{
    public GameObject player;

    public PauseEventData(GameObject player)
    {
        this.player = player;
    }
}

public class DialogueEventData
{
    public Dialogue[] dialogues;

    public DialogueEventData(Dialogue[] dialogues)
    {
        this.dialogues = dialogues;
    }
}
