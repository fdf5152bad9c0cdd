/*
 * Holds the game's text tables. Two tables name the input actions in French and in English, two
 * hold interface, weapon and shot texts keyed by strings, and one static table holds exclamations
 * keyed by small integers. Each language pair carries the same keys, so a key that resolves in one
 * language resolves in the other. Every table is built by a collection initializer when the object
 * is created, and all are public and mutable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// As a MonoBehaviour it is created by Unity when attached to a GameObject, and each instance
/// builds its own copies of the four instance tables; only damages is shared.
/// </summary>
public class Translation : MonoBehaviour
{

    /// <summary>
    /// Maps fourteen ActionsEnum members to French labels. The collection initializer calls Add for
    /// each pair, so a repeated key throws ArgumentException when the component is constructed.
    /// Reading a member absent from the table through the indexer throws KeyNotFoundException,
    /// whereas TryGetValue returns false.
    /// </summary>
    public Dictionary<ActionsEnum, string> ActionsFr = new Dictionary<ActionsEnum, string>
        {
            { ActionsEnum.Analog, "Bouger" },
            { ActionsEnum.Aim, "Viser" },
            { ActionsEnum.Shoot_Basic, "Tir de graines" },
            { ActionsEnum.Equip_Throw_Left_Weapon, "Equiper l'objet à gauche" },
            { ActionsEnum.Equip_Throw_Right_Weapon, "Equiper l'objet à droite" },
            { ActionsEnum.Shoot_Left_Weapon, "Utiliser de l'arme gauche" },
            { ActionsEnum.Shoot_Right_Weapon, "Utiliser de l'arme de droite" },
            { ActionsEnum.Open_Menu, "Ouvrir le menu / Pause" },
            { ActionsEnum.Back_Action, "Bouton Select" },
            { ActionsEnum.Other_Action, "Retour / Spécial" },
            { ActionsEnum.Move_Up, "Flèche mouvement" },
            { ActionsEnum.Move_Down, "Flèche bas" },
            { ActionsEnum.Move_Left, "Flèche gauche" },
            { ActionsEnum.Move_Right, "Flèche droite" },
        };

    /// <summary>
    /// English counterpart of ActionsFr, with the same fourteen keys in the same order; a member
    /// added to one table has to be added to the other, or a lookup by it succeeds in one language
    /// and throws in the other.
    /// </summary>
    public Dictionary<ActionsEnum, string> ActionsEn = new Dictionary<ActionsEnum, string>
        {
            { ActionsEnum.Analog, "Move" },
            { ActionsEnum.Aim, "Aim" },
            { ActionsEnum.Shoot_Basic, "Basic Grain Shot" },
            { ActionsEnum.Equip_Throw_Left_Weapon, "Equip left object" },
            { ActionsEnum.Equip_Throw_Right_Weapon, "Equip right object" },
            { ActionsEnum.Shoot_Left_Weapon, "Use left weapon" },
            { ActionsEnum.Shoot_Right_Weapon, "Use right weapon" },
            { ActionsEnum.Open_Menu, "Open menu / Pause game" },
            { ActionsEnum.Back_Action, "Select button" },
            { ActionsEnum.Other_Action, "Return / Special"},
            { ActionsEnum.Move_Up, "Arrow Move" },
            { ActionsEnum.Move_Down, "Arrow down" },
            { ActionsEnum.Move_Left, "Arrow left" },
            { ActionsEnum.Move_Right, "Arrow right" },
        };

    /// <summary>
    /// French interface texts, keyed by strings that callers pass verbatim; MainMenuOnline asks
    /// OptionManager.instance.Translation for make, points, userNameMismatch and userNameTooShort,
    /// which all appear here. Keys are case-sensitive under the default comparer. Dotted prefixes
    /// group the keys: global for shared menu words, weapon and shot for item descriptions,
    /// main.options for the options screen. The loggedSuccessfully value ends with a space, so text
    /// concatenated after it stays separated.
    /// </summary>
    public Dictionary<string, string> fr = new Dictionary<string, string>
{

    {"loggedIn", "Connecté !"},
    {"userNameMismatch", "Votre nom d'utilisateur ne correspond pas au champ de vérification"},
    {"userNameTooShort", "Le nom d'utilisateur doit avoir plus de 2 caractères"},
    {"highScoreSaved", "Score enregistré avec succès !"},
    {"loggedSuccessfully", "Pioupiou est lié à "},
    {"points", "Points"},
    {"make", "a fait"},
    {"globalRanking", "Vous pouvez voir les scores du Multivers ..." },
    {"global.next", "Suivant" },
    {"global.end", "Fin" },
    {"global.increase_difficulty", "Difficulté + !!" },
    {"global.return", "Retour" },
    {"global.navigate", "Naviguer dans le menu" },
    {"global.resume", "Retour" },

    // Weapon
    {"weapon.unicorn", "Une licorne magique qui vomit des arcs en ciels meurtriers ! PiouPiou active cet arme en grattant sa nuque. Soit prudent, les mirroirs renvoient les lasers !" },
    {"weapon.shotgun", "Un fusil à canon scier simple et puissant ... avec un puissant recule. Un rechargement après chaque tir." },
    {"weapon.mitraillette", "Une mitraillette d'une civilisation qui préfèrait envoyer des êtres vivants dans l'espace avec des armes plutôt que de la bouffe." },
    {"weapon.lasersword", "Un sabre laser court mais puissant. Quoi d'autre ?" },
    {"weapon.rocketlauncher", "Un Lance Rocket à oeuf explosifs, attention aux explosions. 1 tir suivi d'un long rechargement" },
    {"weapon.magnum", "Viser, tirer, recommencer, recharger. 6 coups sans temp mort, suivi d'un long rechargement" },
    {"weapon.dash", "Cette flamme mystique rend chaque pet explosif, et vous rend assez hargneux pour faire fi des dégats un court instant." },
    {"weapon.ora", "La rage d'un guerrier antique qui pouvait matérialiser le pouvoir de son esprit sous la forme d'un Stand. L'utilisation vous immobilise !" },
    {"weapon.basic", "PiouPiou mange ... et tire des graines. Il en a plus dans son estomac que Legolas de flèches dans son carquoi." },

     // Shots
    {"shot.basic", "Une graine simple, détruite après l'impacte. Ses dégats sont proportionnel à sa vitesse !"},
    {"shot.explosif", "EggSpL0ZIONs !!"},
    {"shot.legend_explosif", "Chaque oeuf libère d'autres oeufs explosifs !" },
    {"shot.bouncy", "Une balle rebondissante, sa vitesse peut croitre à chaque rebond !" },
    {"shot.laser", "Inflige des dégats pendant toute la durée du tir. Les reflections vous touchent !" },
    {"shot.legendary_laser", "Un laser arc en ciel rempli de l'énergie de l'amour ! Inarretable, sauf par les bonus" },
    {"shot.ora", "Le poing de la justice repousse les ennemis! Le nombre de points dépend du niveau de l'OraOra" },

    // Main Menu
    {"main.options.description",
        "Attention, sauvegarder coupe la transmission et réinitialise les communications (redémarre le jeu) avec PiouPiou.\n"
        + "La manière dont vous communiquez avec PiouPiou : si aucune manette n'est détectée, le clavier / souris sera selectionné automatiquement.\n"
        + "Activer / Désactiver fitre antiparasitaire : affiche les parasites interdimensionnels entre PiouPiou est vous.\n"
        + "Se souvenir de moi : vous connecte automatiquement si vous avez rentrés votre identifiant et mot de passe, puis sauvegardez ensuite dans les options."
    },



};

    /// <summary>
    /// English table with the same thirty-one keys as fr. Here main.options.description adds
    /// heading lines such as Controller: between the paragraphs, which the French text does not
    /// have. In both tables the pieces are joined with + and \n into one string, so the label shows
    /// them as separate lines.
    /// </summary>
    public Dictionary<string, string> en = new Dictionary<string, string>
{
    {"loggedIn", "Connected !"},
    {"userNameMismatch", "Your username match not with the verification text field"},
    {"userNameTooShort", "UserName must be more than 2 Characters"},
    {"highScoreSaved", "Score saved Successfully"},
    {"loggedSuccessfully", "Pioupiou is linked to "},
    {"points", "Points"},
    {"make", "make"},
    {"globalRanking", "You can see through the MultiNest !"},
    {"global.next", "Next" },
    {"global.end", "End" },
    {"global.increase_difficulty", "Difficulty + !!" },
    {"global.return", "Back" },
    {"global.navigate", "Navigate in the menu" },
    {"global.resume", "Resume" },

    // weapon
    {"weapon.unicorn", "A magic Unicorn who vomit powerfull and deadly rainbow lasers. PiouPiou activate this weapon by scratching his back. Be carefull, mirrors reflect lasers !" },
    {"weapon.shotgun", "A powerfull shotgun, with a powerfull recoil. Check your back before using it !" },
    {"weapon.mitraillette", "A submachine gun of an ancien civilisation. Legends told that they prefered go in space with weapons instead of food ..." },
    {"weapon.lasersword", "A laser sword. Short but usefull. What else ?" },
    {"weapon.rocketlauncher", "A RocketLauncher with explosive egg, beware of explosions !" },
    {"weapon.magnum", "Aim, Shoot, Again, Reload. Who said seeds don't grow in space ? You just need to plant it in the head of your enemies" },
    {"weapon.dash", "This mystical flame transform each fart in explosion, and makes you snappy enough to ignore the damage for a short while."},
    {"weapon.ora", "A mystic rage of an antic warrior who can materialize the power of his spirit under the form of a Stand . You are immobilize while using it."},
    {"weapon.basic", "PiouPiou eats ... and pulls seeds. He has more in his stomach than Legolas of arrows in his quiver." },

    // Shots
    {"shot.basic", "A simple seed, destroy after impact. Damages increase with speed."},
    {"shot.explosif", "EggSpL0ZIONs !!"},
    {"shot.legend_explosif", "Each egg contain other explosive eggs! Piou !!"},
    {"shot.bouncy", "A deadly boucy ball ! Each bounce can increase damages !" },
    {"shot.laser", "Inflict damages while touching the enemy ! Beware of reflection ..." },
    {"shot.legendary_laser", "A rainbow laser full of love <3, without cooldown. But bonuses block the laser" },
    {"shot.ora", "A punch of feather, push back the ennemies ! Number of punch depends of level or Ora" },
    // Main Menu / Options
    {"main.options.description",
        "Watch out, saving reinitialize communication with PiouPiou (It restart the game).\n"
        + "Controller:\n"
        + "The way you communicate with PiouPiou: if no controller is detected, the keyboard / mouse will be selected automatically.\n"
        + "Parasite filter:\n"
        + " Displays interdimensional parasites between PiouPiou and you\n"
        + "Remember me:\n"
        + " Automatically logs you in if you entered your username and password AND then saved in options."
    },

};

    /// <summary>
    /// Static, so every Translation instance shares it and it is read as Translation.damages
    /// without a component. Keys run without gaps from 0 to 6, so Count is 7 and every index from 0
    /// to Count - 1 has a value. Reading 7 or a negative key through the indexer throws
    /// KeyNotFoundException. Unlike the tables above, it has no per-language pair.
    /// </summary>
    public static Dictionary<int, string> damages =
        new Dictionary<int, string>
        {
            
            { 0, "Fichtre"},
            { 1, "Shit" },
            { 2, "Kurwa" },
            { 3, "Scheisse" },
            { 4, "Diantre" },
            { 5, "糞"},
            { 6, "拉屎"},
        };

}
