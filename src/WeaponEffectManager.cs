/*
 * Effectmanager subclass that declares no members of its own, so it behaves as its base.
 */
using UnityEngine;

public class WeaponEffectManager : Effectmanager
{

}
