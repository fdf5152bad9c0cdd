/*
 * Builds a display name, so an enemy named Cat gives "Big Cat from Space", with "Miaoutastic "
 * prepended when it is legendary.
 */
using UnityEngine;

public static class NameGenerator
{
    public static string CreateName(BaseEnemyScript enemy)
    {
        string name = (enemy.isLegendary) ? "Miaoutastic " : "";
        name += "Big " + enemy.name + " from Space";

        return name;
    }
}
