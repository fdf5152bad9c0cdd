using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Moves the UI selection from input, but only while menuIsOpen is true. Each move goes to the
/// neighbour that Unity UI navigation reports for the current Selectable.
/// </summary>
public class MenuGamepadNavigation : AbstractMonobehaviour
{
    //Booléen indiquant si on a le menu ouverte
	public bool menuIsOpen;
	
	//Sons de navigation dans le menu
	public AudioClip navigateSound;
	public AudioClip cancelSound;
	public AudioClip validateSound;
	public AudioClip forbiddenSound;
	
	// Update is called once per frame
	public virtual void Update () 
	{
        //Force manette ou clavier
        inputs.AssociateActions();

        //Si le menu est ouvert
        if(menuIsOpen)
        {
            //Gestion de la manette
            if(InputManager.instance.useGamePad)
            {
                // InputManager.instance.useGamePad is read every frame, so switching device takes
                // effect on the next frame.
                GamepadNavigation();
            }
            else //ou du clavier
            {
                // The keyboard path also accepts Tab for down, Enter to validate and Escape to
                // cancel.
                MenuKeyboardNavigation();
            }
        }
	}


    //Navigation via le clavier
    public void MenuKeyboardNavigation()
    {
        //En haut
        if(inputs.controls.Xbox.UP.triggered) //Haut
		{
			NavigateUp ();
		}
		
        //En bas
        if(inputs.controls.Xbox.DOWN.triggered || inputs.keyboard.tabKey.wasPressedThisFrame) //Bas
		{
			// Tab behaves exactly like the down action.
			NavigateDown ();
		}

        //A gauche
        if(inputs.controls.Xbox.LEFT.triggered) //Gauche
		{
            NavigateLeft();
		}
		
        //A droite
        if(inputs.controls.Xbox.RIGHT.triggered) //Droite
		{
            NavigateRight();
		}

        //On valide une action
        if(inputs.controls.Xbox.A.triggered || inputs.keyboard.enterKey.wasPressedThisFrame )
        {
            Validate();
        }

        //On revient au menu
        if(inputs.controls.Xbox.B.triggered || inputs.keyboard.escapeKey.wasPressedThisFrame)
		{
			Revoke();
        }
    }

    //Navigation via la manette
    public void GamepadNavigation()
    {
        //En haut
        if(inputs.controls.Xbox.UP.triggered) //Haut
		{
			NavigateUp ();
		}
		
        //En bas
        if(inputs.controls.Xbox.DOWN.triggered) //Bas
		{
			NavigateDown ();
		}

        //A gauche
        if(inputs.controls.Xbox.LEFT.triggered) //Gauche
		{
            NavigateLeft();
		}
		
        //A droite
        if(inputs.controls.Xbox.RIGHT.triggered) //Droite
		{
            NavigateRight();
		}

        //On valide une action
        if(inputs.controls.Xbox.A.triggered)
        {
            Validate();
        }

        //On revient au menu
        if(inputs.controls.Xbox.B.triggered)
		{
			Revoke();
        }
    }

    /// <summary>
    /// Naviguer vers le haut
    /// </summary>
    public void NavigateUp()
    {
        // This is cleared before the checks below, so it is false even when nothing is selected
        // and no move happens.
        inputs.analogueIsAvaible = false;

        GameObject currentButton = EventSystem.current.currentSelectedGameObject;

        //On vérifie qu'un bouton est sélectionner sinon on override le code
        if(currentButton == null)
            return;
        
        // Without a Selectable on the selected object there are no navigation neighbours to ask
        // for.
        if(currentButton.GetComponent<Selectable>() == null)
            return;

        // This is null at the edge of the menu; then the selection stays put and no sound plays.
        Selectable nextButton = currentButton.GetComponent<Selectable>().FindSelectableOnUp();


        //On vérifie qu'on est pas au bout de la liste
        //Si le bouton suivant n'est PAS null
        if(nextButton != null)
        { 
            //On va à la case suivante
            nextButton.Select();
            Effectmanager.instance.RandomizeSfx(navigateSound);
        }

    }

    /// <summary>
    /// Naviguer vers le bas
    /// </summary>
    public void NavigateDown()
    {
        inputs.analogueIsAvaible = false;

        GameObject currentButton = EventSystem.current.currentSelectedGameObject;

        //On vérifie qu'un bouton est sélectionner sinon on override le code
        if(currentButton == null)
            return;
        
        if(currentButton.GetComponent<Selectable>() == null)
            return;

        // Same rules as NavigateUp: a null neighbour keeps the selection and plays no sound.
        Selectable nextButton = currentButton.GetComponent<Selectable>().FindSelectableOnDown();


        //On vérifie qu'on est pas au bout de la liste
        //Si le bouton suivant n'est PAS null
        if(nextButton != null)
        { 
            //On va à la case suivante
            nextButton.Select();
            Effectmanager.instance.RandomizeSfx(navigateSound);
        }
    }

    /// <summary>
    /// Naviguer vers la gauche
    /// </summary>
    public void NavigateLeft()
    {
        inputs.analogueIsAvaible = false;

        GameObject currentButton = EventSystem.current.currentSelectedGameObject;

        //On vérifie qu'un bouton est sélectionner sinon on override le code
        if(currentButton == null)
            return;
        
        if(currentButton.GetComponent<Selectable>() == null)
            return;

        Selectable nextButton = currentButton.GetComponent<Selectable>().FindSelectableOnLeft();


        //On vérifie qu'on est pas au bout de la liste
        //Si le bouton suivant n'est PAS null
        if(nextButton != null)
        { 
            //On va à la case suivante
            nextButton.Select();
            Effectmanager.instance.RandomizeSfx(navigateSound);
        }
    }

    /// <summary>
    /// Naviguer vers la droite
    /// </summary>
    public void NavigateRight()
    {
        inputs.analogueIsAvaible = false;

        GameObject currentButton = EventSystem.current.currentSelectedGameObject;

        //On vérifie qu'un bouton est sélectionner sinon on override le cod
        if(currentButton == null)
            return;
        
        if(currentButton.GetComponent<Selectable>() == null)
            return;

        Selectable nextButton = currentButton.GetComponent<Selectable>().FindSelectableOnRight();


        //On vérifie qu'on est pas au bout de la liste
        //Si le bouton suivant n'est PAS null
        if(nextButton != null)
        { 
            //On va à la case suivante
            nextButton.Select();
            Effectmanager.instance.RandomizeSfx(navigateSound);
        }
    }

    //On valide une action
    public void Validate()
    {
        //On cherche le bouton selectionné
        GameObject currentButton = EventSystem.current.currentSelectedGameObject;

        //On vérifie qu'un bouton est sélectionner sinon on override le code
        if(currentButton == null)
            return;

        // When the selected object has no Selectable, the selection moves down first. The type
        // checks below are then false for null, so only the validate sound plays.
        Selectable coochedSelectable = currentButton.GetComponent<Selectable>();

        //Si ce n'est ni un bouton ni un toggle, on ne posséde pas les propriétés adéquats
        if(coochedSelectable == null)
        {
            //On va à la case suivante
            NavigateDown();
        }

        //On play le son de selection
        Effectmanager.instance.RandomizeSfx(validateSound);

        //Si c'est un boutton on invoke son event de click
       if(coochedSelectable is Button cochedButton)
       {
           // Calls the click listeners directly, without any pointer event.
           cochedButton.onClick.Invoke();
       }

        //Si c'est un toggle on change la valeur booléene du bouton pour passer de vrai a faux
       if(coochedSelectable is Toggle cochedToggle)
       {
           // Flips isOn. Setting a different value raises the toggle's onValueChanged.
           if (cochedToggle.isOn == true)
           {
               cochedToggle.isOn = false;
           }
         
           else
           {
               cochedToggle.isOn = true;
           }
       }
    }

    //On revient au menu
	public void Revoke()
    {
        //On play un son
        Effectmanager.instance.RandomizeSfx(cancelSound);
    }
}
