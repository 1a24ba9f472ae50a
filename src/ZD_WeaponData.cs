using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Weapon elements.
/// </summary>
[System.Serializable]
public class ZD_WeaponData {

    public string weaponName = "Weapon";
    /// <summary>
    /// Full price is paid only at full damage; repair cost scales linearly with weaponDamaged /
    /// weaponMaxHP.
    /// </summary>
    public int weaponPrice = 1000; // Required currency to repair the weapon to max HP.
    public float weaponMaxHP = 100;
    public float durability = 10;
    public float damage = 10;
    public bool damageOnMove = true;

    public bool weaponEnabled; // Checks if the weapon is enabled.
    public float weaponDamaged; // Value of the current weapon damage.

    public WeaponLocation[] weaponLocation = new WeaponLocation[0]; // Location of the weapons.
    public ZD_Weapon weaponPrefab; // Weapon prefab.


    internal List<ZD_Weapon> spawnedWeapons = new List<ZD_Weapon>(); // Keeping all spawned weapon instances in this list.

    /// <summary>
    /// Repairs the current weapon. Required currency will be based on repaired damage.
    /// </summary>
    public void Repair()
    {

        int playerCurrency = ZD_API.GetCurrency();

        // For example, with price 1000, 30 damage and 100 max HP, the cost is floor(300) = 300;
        // damage above max HP is clamped to the full price by Lerp.
        float currencyAmount = Mathf.Lerp(0, weaponPrice, weaponDamaged / weaponMaxHP);
        currencyAmount = Mathf.FloorToInt(currencyAmount);

        // If the player cannot pay, nothing is charged and the damage stays.
        if (playerCurrency < currencyAmount)
            return;

        ZD_API.ConsumeCurrency((int)currencyAmount);

        weaponDamaged = 0;

    }

    [System.Serializable]
    public class WeaponLocation {

        public Transform parent;    // Parent of the weapon.
        public Transform location;  // Location of the weapon.

    }

}
