using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Toggles pause on the pauseGame event and freezes time. It fills three panels: index 0 for the
/// basic shot, 1 and 2 for the first two weapons found on the player.
/// </summary>
public class PauseMenuScript : AbstractOnlineMonobehaviour
{

    //Booléen indiquant que le jeu est en pause
    public bool gameIsPaused;

    //Animator du menu en pause
    public  Animator animator;

    //Boutons quitter le jeu
    public  Button quitButton;
    public  Button returnButton;

    //Array containing the weapon description
    public WeaponDescription[] weaponDescriptions;

    //Gamepad Menu Navigation
    public MenuGamepadNavigation menuGamepadNavigation;

    //Armes du joueur
    public WeaponScript[] weapons = new WeaponScript[2];

    // Start is called before the first frame update
    public void Awake()
    {
        SpacePiouPiouEvents.pauseGame.AddListener(Pause);
        weaponDescriptions = new WeaponDescription[3];
        // This replaces the array allocated above. Panels come from the children in hierarchy
        // order, and indices 0 to 2 are used later.
        weaponDescriptions = GetComponentsInChildren<WeaponDescription>();
    }

    public override void Start()
    {
        base.Start();

        //Animator du menu en pause
        animator = GetComponent<Animator>();

        //Evenement lors d'un click sur le bouton quitter le jeu
        quitButton.onClick.AddListener(QuitGame);

        //Evenement lors d'un click sur le bouton retourner au jeu
        returnButton.onClick.AddListener(UnPauseGame);

        // Takes the first MenuGamepadNavigation found in the scene, overriding any reference set
        // in the Inspector.
        menuGamepadNavigation = FindObjectOfType<MenuGamepadNavigation>();
    }


    //Fonction permettant de quitter le jeu
    public void QuitGame()
    {
        GetOnlineManager();

        //Sortie du jeu
        Debug.Log("Quitting game");
        Application.Quit();
    }

    /// <summary>
    /// When already paused, this starts the unpause. gameIsPaused stays true until
    /// WaitBeforeUnpause ends, so the second check is false and the game is not paused again in the
    /// same call.
    /// </summary>
    public void Pause(PauseEventData data)
    {
        //Si le jeu est en pause
        if(gameIsPaused)
        {
            //On retourne au jeu
            UnPauseGame();
        }

        //Si le jeu n'est pas en pause
        if(!gameIsPaused)
        {
            // The flag is set before PauseGame, so a second pause event while the menu is open
            // takes the unpause branch.
            gameIsPaused = true;
            PauseGame(data.player);
        }
    }

    //Fonction permettant de mettre pause au jeu
    public void PauseGame(GameObject player)
    {
        //Indique que le menu gère le gamepad
        menuGamepadNavigation.menuIsOpen = true;

        //Indique que le retour à la partie est le bouton selectionné
        EventSystem.current.SetSelectedGameObject(returnButton.gameObject);

        // The order returned here decides which weapons fill panels 1 and 2. Weapons beyond the
        // second are not shown.
        weapons = player.GetComponentsInChildren<WeaponScript>();

        //Animation d'activation du menu en pause
        animator.SetBool("gameIsPaused",true);

        //Update Weapon description according to our weapon
        weaponDescriptions[0].title.title.text = "Grain Shot";
        weaponDescriptions[0].description.description.text = OptionManager.instance.Translation("weapon.basic");

        // With no weapons, panels 1 and 2 are hidden. With exactly one, panel 2 keeps whatever
        // state it had.
        if(weapons.Length == 0)
        {
            weaponDescriptions[1].gameObject.SetActive(false);
            weaponDescriptions[2].gameObject.SetActive(false);
        }
        else
        {
            //On créé les descriptions des armes
            UpdateWeaponDescription(1, weapons[0]);
            if(weapons.Length > 1)
                UpdateWeaponDescription(2, weapons[1]);
        }
        

        //Figeage de le temps du jeu
        Time.timeScale = 0;
    }


    //Fonction permettant d'enlever la pause au jeu
    public void UnPauseGame()
    {
        //On désactive la gestion du menu via le gamepad
        menuGamepadNavigation.menuIsOpen = false;

        //On retire les boutons selectionné
        EventSystem.current.SetSelectedGameObject(null);

        //On enleve l'animation d'activation du menu
        animator.SetBool("gameIsPaused",false);

        //On attend avant de reset le temps du jeu
        StartCoroutine(WaitBeforeUnpause(animator.GetCurrentAnimatorStateInfo(0).length));
    }

    //coroutine permettant d'attendre la fin de l'animation avant de relancer le jeu
    public IEnumerator WaitBeforeUnpause(float animationDuration)
    {
        // Waits in real time, because timeScale is still 0 and a scaled wait would never finish.
        yield return new WaitForSecondsRealtime(animationDuration);

        // Time resumes first, then the flag clears, so pause events during the wait count as
        // already paused.
        Time.timeScale = 1;
        gameIsPaused = false;
    }


    /// <summary>
    /// description is the panel index, 1 or 2. This also reactivates a panel hidden by an earlier
    /// pause.
    /// </summary>
    private void UpdateWeaponDescription(int description, WeaponScript weapon)
    {

        weaponDescriptions[description].gameObject.SetActive(true);
        weaponDescriptions[description].title.title.text = weapon.weaponName;
        weaponDescriptions[description].description.description.text = OptionManager.instance.Translation(weapon.description) + "\n" + CreateWeaponStatsDescription(weapon);
        weaponDescriptions[description].munition.description.text = CreateMunitionStatsDescription(weapon);
        weaponDescriptions[description].title.image.sprite = weapon.weaponSprite.sprite;
        weaponDescriptions[description].munition.image.sprite = GetShotSprite(weapon);

    }

    /// <summary>
    /// Cases match top to bottom, so MitrailetteGun is caught before the general GunScript case. A
    /// SwordScript returns an empty string.
    /// </summary>
    private string CreateWeaponStatsDescription(WeaponScript weapon)
    {
        string description = "";

        switch(weapon)
        {
            case MitrailetteGun g:

                // For example, 5 shots, 0.02 and a cooldown of 1 give "5 bullets in 0.02 seconds
                // and a cooldown of 1 seconds."
                description = g.numberOfShoots.ToString() + " bullets in " + g.timeBetweenBullets + " seconds and a cooldown of " + weapon.coolDown + " seconds.";
                break;

            case DashMagicScript d:
                description = d.dashTime + " of dash with a speed of " + d.dashSpeed + " meters per seconds";
                break;


            case ReloadingGun r:
                description = r.numberOfShoots.ToString() + " bullets at the rythm of you want, and a reloading time of " + weapon.coolDown +" seconds.";
                break;
            case SwordScript s:
                break;
            case GunScript gun:
                description = gun.spawnPoints.Count.ToString() + " bullets at each shoot, with a cooldown of "+ gun.coolDown +" seconds";
                break;
            default:
                description = "Nothing special ...";
                break;
                
        }

        return description;

    }

    /// <summary>
    /// For guns this describes the shot prefab; a LaserGun reads the LaserShot on its laser end
    /// instead. Other weapons use their own melee stats.
    /// </summary>
    private string CreateMunitionStatsDescription(WeaponScript weapon)
    {
        string description = "";

        switch(weapon)
        {
            case GunScript gun:
                if(weapon is LaserGun)
                {
                    LaserShot laserShot = gun.shot.GetComponent<Laser>().laserEnd.GetComponent<LaserShot>();
                    description = "Speed : unlimited \n damages = " + laserShot.damage + "\nEffect :  " + OptionManager.instance.Translation( laserShot.description);
                }
                else
                {
                    // The first AbstractShot on the prefab or its children selects the case below.
                    AbstractShot shot = gun.shot.GetComponentInChildren<AbstractShot>();
                    switch(shot)
                    {
                        case RocketShot r:
                            description = "Speed : " + r.speed + "\nDamages = " + r.damage + "\nEffect : " + OptionManager.instance.Translation( r.description);
                            break;
                        case PunchScript p:
                            description = "Speed : " + p.speed + "\nDamages = " + p.damage + "\nEffect : " + OptionManager.instance.Translation( p.description);
                            break;
                        case GraineShotScript g:
                            description = "Speed : " + g.speed + "\nDamages = " + g.damage + "\nEffect :  " + OptionManager.instance.Translation( g.description);
                            break;
                        case BouncyShot b:
                            description = "Speed : " + b.speed + "\nDamages = " + b.damage + "\nEffect :  " + OptionManager.instance.Translation( b.description);
                            break;
                        default:
                            description = OptionManager.instance.Translation( shot.description);
                            break;
                    }
                }
                
                break;
            // Every non-null weapon that is not a gun lands here, so the outer default is reached
            // only for null.
            case WeaponScript w:
                switch(w)
                {
                    case SwordScript s:
                        description = "Speed : = "+ s.weaponSpeed + "\nDamages : " + s.damage;
                        break;
                    case DashAttack d:
                        description = "Damages : = "+ d.damage;
                        break;
                    default:
                        description = "Nothing special ...";
                        break;
                }
                break;
            default:
                description = "Nothing special ...";
                break;   
        }

        return description;

    }

    /// <summary>
    /// Permet de récupérer le sprite de la munition
    /// </summary>
    /// <param name="weapon"></param>
    public Sprite GetShotSprite(WeaponScript weapon)
    {
        // Returns the first sprite on the shot, or on the laser end for a LaserGun. Returns null
        // for weapons that are not guns.
        if(weapon is GunScript gun)
        { 
            if(weapon is LaserGun)
            {
               return SpriteHelper.GetAllGameobjectSprites(gun.shot.GetComponent<Laser>().laserEnd.GetComponent<LaserShot>().gameObject)[0].sprite;
            }
            else
            {
                //On récupère le sprite de la munition
                return SpriteHelper.GetAllGameobjectSprites(gun.shot)[0].sprite;
            }

        }
        return null;
    }


    /// <summary>
    /// Empty override, so this menu never shows online response text.
    /// </summary>
    public override void UpdateOnlineResponseText(string text, Color color)
    {
        //We do nothing
    }
}
