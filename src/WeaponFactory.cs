/*
 * Turns a pickup into a random weapon of random rarity. The first contact or trigger from a Player
 * or FriendShot object calls InstantiateWeapon once, guarded by isUsed. That call spawns a random
 * prefab from weapons, grades it in LootLuck, spawns the explosion prefab and plays a one-second
 * dissolve on the factory before destroying it. LootLuck picks a tier from the player's luck plus
 * a roll and passes the weapon to the matching stat method, which edits and returns the same
 * WeaponScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
* Class permettant de gérer la factory d'arme crée par le discord
*/
public class WeaponFactory : MonoBehaviour
{
    public GameObject[] weapons;
    public GameObject[] shots;
    public GameObject explosion;
    [Header("De 0 à 50 c'est une arme normale")]
    public int normalChance = 50;
    [Header("De 51 à 75 c'est une arme rare")]
    public int rareChance = 75;
    [Header("De 76 à 95 c'est une arme ultra")]
    public int ultraChance = 95;
    [Header("De 96 à 100 c'est une putain d'arme !")]
    public int fuckingChance = 100;
    public Shader disolve;
    [ColorUsage(true, true)]
    public Color32 normalColor;
    [ColorUsage(true, true)]
    public Color32 rareColor;
    [ColorUsage(true, true)]
    public Color32 ultraColor;
    [ColorUsage(true, true)]
    public Color32 fuckingColor;
    public AudioClip fuckingSound;
    public float outlineThickness;
    public bool isUsed;

    void Start()
    {
    }

    private void InstantiateWeapon()
    {
        GameObject weaponInstance = Instantiate(weapons[Random.Range(0, weapons.Length)], transform.position, transform.rotation);
        LootLuck(weaponInstance);
        InstantiateExplosion();
        StartCoroutine(DisolveEffect());
    }

    public void LootLuck(GameObject weapon)
    {
        // Needs an object tagged Player that carries a PlayerStatistic. The roll adds 0 to 99 and
        // the sum is capped at 100, so luck 10 and a roll of 60 give 70, a rare weapon.
        int value = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerStatistic>().luck;
        value += Random.Range(0, 100);

        if (value > 100)
            value = 100;

        //on récupere le material du sprite de l'arme
        Material material = weapon.GetComponentInChildren<SpriteRenderer>().material;
        WeaponScript weaponScript = weapon.GetComponentInChildren<WeaponScript>();

        // A value of normalChance or less matches no tier, so the weapon keeps its prefab stats
        // and outline.
        if (value > normalChance && value <= rareChance)
        {
            ChangeWeaponAspect(material, rareColor);
            weaponScript = WeaponIsRare(weaponScript);
        }

        else if (value > rareChance && value <= ultraChance)
        {
            ChangeWeaponAspect(material, ultraColor);
            weaponScript = WeaponIsUltra(weaponScript);
        }

        else if (value > ultraChance && value <= fuckingChance)
        {
            ChangeWeaponAspect(material, fuckingColor);
            weaponScript = WeaponIsFuckingAwesome(weaponScript);
            // The check looks at the WeaponScript's object, but the GunScript is fetched from the
            // root. A null there falls into the null case and changes nothing.
            if (weaponScript.GetComponent<GunScript>())
            {
                GunScript gunScript = weapon.GetComponent<GunScript>();
                gunScript = WeaponIsLegendaryGun(gunScript);
            }
        }
    }

    /// <summary>
    /// permet de changer la couleur de l'outline du sprite
    /// </summary>
    public Material ChangeWeaponAspect(Material material, Color32 color)
    {
        // Writes into the material the caller passes, here the weapon sprite's own instance, so
        // only that weapon's outline changes.
        material.SetColor("_OutlineColor", color);
        material.SetFloat("_OutlineThickness", outlineThickness);
        return material;
    }

    /// <summary>
    /// change les stats de l'arme lorsque le drop est une arme de rareté inferieur
    /// </summary>
    public WeaponScript WeaponIsRare(WeaponScript weapon)
    {
        // Each tier sets rank outright, adds to the prefab's stats and prefixes the name. Rare
        // gives rank 3 and 2 more damage.
        weapon.rank = 3;
        weapon.damage += 2;
        weapon.weaponName = "Joli " + weapon.weaponName;
        return weapon;
    }

    public WeaponScript WeaponIsUltra(WeaponScript weapon)
    {
        weapon.rank = 7;
        weapon.damage += 5;
        weapon.weaponSpeed += 25f;
        weapon.weaponName = "Super " + weapon.weaponName;
        return weapon;
    }

    /// <summary>
    /// on modifie les stats lorsque l'arme est une arme legendaire
    /// </summary>
    public WeaponScript WeaponIsFuckingAwesome(WeaponScript weapon)
    {
        weapon.rank = 10;
        weapon.damage += 10;
        weapon.weaponSpeed += 50f;
        weapon.weaponName = "Putain de " + weapon.weaponName;
        return weapon;
    }

    /// <summary>
    /// on modifie certaines stats personaliser en fonction de l'arme
    /// </summary>
    public GunScript WeaponIsLegendaryGun(GunScript gun)
    {
        // The first matching case wins. A LaserGun's cooldown is halved, so 4 becomes 2, and an
        // OraOraOraScript gains canAim. Every other gun gets a random prefab from shots, which
        // then needs at least one entry.
        switch (gun)
        {
            case null:
                break;

            case LaserGun laserGun:
                laserGun.coolDown -= laserGun.coolDown / 2;
                break;

            case OraOraOraScript oraOraOraScript:
                oraOraOraScript.canAim = true;
                break;

            case MitrailetteGun mitrailleGun:
                gun.shot = shots[Random.Range(0, shots.Length)];
                break;

            case ReloadingGun reloadingGun:
                gun.shot = shots[Random.Range(0, shots.Length)];
                break;

            default:
                gun.shot = shots[Random.Range(0, shots.Length)];
                break;
        }

        return gun;
    }

    /// <summary>
    /// méthode permettant d'instancier une explosion
    /// </summary>
    public void InstantiateExplosion()
    {
        Instantiate(explosion, transform.position, transform.rotation);
    }

    /// <summary>
    /// on teste si le vaisseau entre en contact avec l'arme afin d'instancier des armes en fonction du contexte
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collision)
    {
        // Contact and trigger both check isUsed, so a factory yields only one weapon even if both
        // events fire.
        if (collision.transform.tag == "FriendShot" || collision.transform.tag == "Player")
        {
            if (!isUsed)
            {
                InstantiateWeapon();
                isUsed = true;
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "FriendShot" || other.tag == "Player")
        {
            if (!isUsed)
            {
                InstantiateWeapon();
                isUsed = true;
            }
        }
    }

    /// <summary>
    /// coroutine permettant d'effectuer l'effet de changement d'outline a la fin de sa vie
    /// </summary>
    public IEnumerator DisolveEffect()
    {
        // Swaps the factory's own sprite shader for the dissolve one and lowers _Fade from 1 to 0
        // over about a second of scaled time. The factory is destroyed once _Fade reaches 0.
        Material material = GetComponent<SpriteRenderer>().material;
        material.shader = disolve;

        float timer = 1.0f;

        while (timer > 0.0f)
        {
            timer -= Time.deltaTime;

            material.SetFloat("_Fade", timer);

            if (timer <= 0f)
            {
                Destroy(gameObject);
            }
            yield return new WaitForEndOfFrame();
        }
    }
}
