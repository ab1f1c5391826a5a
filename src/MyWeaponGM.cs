/*
 * The weapon screen: gives access to its UI manager.
 */
using UnityEngine;

public class MyWeaponGM : MonoBehaviour
{
    public static MyWeaponGM _instance;
    public WeaponUiManager weaponuiManager;

    void Awake()
    {
        _instance = this;
    }
}
