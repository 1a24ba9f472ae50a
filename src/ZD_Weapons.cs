using UnityEngine;

public class ZD_Weapons : MonoBehaviour {

    public ZD_WeaponData[] weapons; // Main weapon data.

    void Start () {

        Spawn();
        CheckWeapons();

    }

    void OnEnable()
    {
        // OnEnable runs before Start, so the saved damage is loaded before Spawn and CheckWeapons
        // use it.
        LoadStats();

    }

    /// <summary>
    /// Spawns weapons based on visual locations.
    /// </summary>
    public void Spawn()
    {

        // Loop times as amount of weapon.
        for (int weaponIndex = 0; weaponIndex < weapons.Length; weaponIndex++)
        {

            // Loop times as location of the weapon.
            for (int locationIndex = 0; locationIndex < weapons[weaponIndex].weaponLocation.Length; locationIndex++)
            {

                // Spawn and assign parent to the weapon if parent is not null.
                ZD_Weapon tempWeapon;
                // Without a parent, the weapon is attached to the RCC vehicle's chassis; an
                // RCC_CarControllerV3 must exist in the parents, and location must never be null.
                if (weapons[weaponIndex].weaponLocation[locationIndex].parent != null)
                {

                    tempWeapon = Instantiate(weapons[weaponIndex].weaponPrefab,
                                   weapons[weaponIndex].weaponLocation[locationIndex].location.position,
                                   weapons[weaponIndex].weaponLocation[locationIndex].location.rotation,
                                   weapons[weaponIndex].weaponLocation[locationIndex].parent);

                }

                // Spawn and assign parent to the weapon if parent is null.
                else
                {

                    tempWeapon = Instantiate(weapons[weaponIndex].weaponPrefab,
                                  weapons[weaponIndex].weaponLocation[locationIndex].location.position,
                                  weapons[weaponIndex].weaponLocation[locationIndex].location.rotation,
                                  GetComponentInParent<RCC_CarControllerV3>().chassis.transform);

                }

                tempWeapon.transform.localScale = weapons[weaponIndex].weaponLocation[locationIndex].location.localScale;  // Setting local scale of the weapon.

                // Keys are prefixed with this object's name, so the same weapon on differently
                // named vehicles keeps separate selection and wear; renaming the vehicle loses the
                // saved keys.
                tempWeapon.weaponName = name + "_" + weapons[weaponIndex].weaponName;    // Setting weapon name based on weapons data.
                tempWeapon.hp = weapons[weaponIndex].weaponMaxHP;   // Setting HP of the weapon.
                tempWeapon.durability = weapons[weaponIndex].durability;   // Setting durability of the weapon.
                tempWeapon.attack = weapons[weaponIndex].damage;   // Setting damage of the weapon.
                tempWeapon.attackOnMove = weapons[weaponIndex].damageOnMove;   // Setting damage on move.
                weapons[weaponIndex].weaponEnabled = PlayerPrefs.HasKey(tempWeapon.weaponName); // Checking if the weapon is selected in weapon store.
                // Every spawned copy starts inactive; only CheckWeapons turns copies on.
                tempWeapon.gameObject.SetActive(false); // Deactivating the spawned weapon. Check weapons fuction will be active weapons.

                weapons[weaponIndex].spawnedWeapons.Add(tempWeapon); // Cacheing spawned weapons to list on main data.
            }
        }
    }

    /// <summary>
    /// Activates or deactivates spawned weapons by checking their weapon selection and hp.
    /// </summary>
    public void CheckWeapons() {

        // Loop times as amount of weapon.
        for (int weaponIndex = 0; weaponIndex < weapons.Length; weaponIndex++) {

            string weaponName = name + "_" + weapons[weaponIndex].weaponName;   // Assigning weapon name based on weapons data. I deconstructed this weapon name by vehicle name to separate it on different vehicle.
            // Only the existence of the key counts as selected; its stored value is ignored.
            weapons[weaponIndex].weaponEnabled = PlayerPrefs.HasKey(weaponName);    // Checking if the weapon is enabled by using PlayerPrefs.

            // If weapon is enabled, continue checking
            if (weapons[weaponIndex].weaponEnabled) {

                // Loop times as number of spawned weapon.
                // Weapon has single element so this could be a little bit pointless.
                for (int spawnedWeaponIndex = 0; spawnedWeaponIndex < weapons[weaponIndex].spawnedWeapons.Count; spawnedWeaponIndex++) {

                    // If the weapon damage is lower than weapon max HP, activate it.
                    if (weapons[weaponIndex].weaponDamaged < weapons[weaponIndex].weaponMaxHP)
                        weapons[weaponIndex].spawnedWeapons[spawnedWeaponIndex].gameObject.SetActive(true);
                    else
                        weapons[weaponIndex].spawnedWeapons[spawnedWeaponIndex].gameObject.SetActive(false);

                }
            }
            // If the weapon is disabled, deactive them.
            else {

                for (int i = 0; i < weapons[weaponIndex].spawnedWeapons.Count; i++)
                    weapons[weaponIndex].spawnedWeapons[i].gameObject.SetActive(false);

            }
        }
    }

    /// <summary>
    /// Detaches a weapon by removing its selection key.
    /// After that, this function fires CheckWeapons to deactivate the weapon.
    /// </summary>
    public void DetachWeapon(string weaponName) {

        // Expects the data weapon name without the vehicle prefix; the prefix is added here.
        PlayerPrefs.DeleteKey(name + "_" + weaponName);
        CheckWeapons();

    }

    /// <summary>
    /// Attaches a weapon by setting its selection key.
    /// After that, this function fires CheckWeapons to activate the weapon.
    /// </summary>
    public void AttachWeapon(string weaponName) {

        PlayerPrefs.SetInt(name + "_" + weaponName, 1);
        CheckWeapons();

    }

    /// <summary>
    /// Damages the weapon itself.
    /// </summary>
    public void Damage(ZD_Weapon weapon, float damage) {

        // Loop times as amount of weapon.
        for (int weaponIndex = 0; weaponIndex < weapons.Length; weaponIndex++) {

            string weaponName = name + "_" + weapons[weaponIndex].weaponName;   // Assigning weapon name based on weapons data. I deconstructed this weapon name by vehicle name to separate it on different vehicle.

            // Cheking if the weapon includes 'ZD_Weapon' script damaging.
            if (weapon.weaponName == weaponName) {

                // Accumulating damage to the weapon's damaged value.
                weapons[weaponIndex].weaponDamaged += damage;

                // If weapon's damaged value is higher than weapon's max hp, deactivate weapon.
                if (weapons[weaponIndex].weaponDamaged >= weapons[weaponIndex].weaponMaxHP) {

                    // Loop times as number of spawned weapon.
                    // Weapon has single element so this could be a little bit pointless.
                    for (int spawnedWeaponIndex = 0; spawnedWeaponIndex < weapons[weaponIndex].spawnedWeapons.Count; spawnedWeaponIndex++) 
                        weapons[weaponIndex].spawnedWeapons[spawnedWeaponIndex].gameObject.SetActive(false);
                    
                }

            }

        }

    }

    /// <summary>
    /// Loads weapon stats from PlayerPrefs.
    /// </summary>
    public void LoadStats() {

        // Loop times as amount of weapon.
        for (int weaponIndex = 0; weaponIndex < weapons.Length; weaponIndex++) {

            // Getting weapon damaged value by using its key.
            float loadedWeaponDamage = PlayerPrefs.GetFloat(name + "_" + weapons[weaponIndex].weaponName + "_Damage", 0f);  

            // The damage key is missing the first time, so it defaults to 0.
            weapons[weaponIndex].weaponDamaged = loadedWeaponDamage;    // Assigning loaded damage as current damage.

            // If weapon's damaged value is higher than weapon's max hp, deactivate weapon.
            if (weapons[weaponIndex].weaponDamaged > weapons[weaponIndex].weaponMaxHP) {

                // Loop times as number of spawned weapon.
                // Weapon has single element so this could be a little bit pointless.
                for (int spawnedWeaponIndex = 0; spawnedWeaponIndex < weapons[weaponIndex].spawnedWeapons.Count; spawnedWeaponIndex++)
                    weapons[weaponIndex].spawnedWeapons[spawnedWeaponIndex].gameObject.SetActive(false);

            }

        }

    }

    /// <summary>
    /// Saves weapon stats into PlayerPrefs.
    /// </summary>
    public void SaveStats() {

        // Loop times as amount of weapon.
        for (int weaponIndex = 0; weaponIndex < weapons.Length; weaponIndex++)
            PlayerPrefs.SetFloat(name + "_" + weapons[weaponIndex].weaponName + "_Damage", weapons[weaponIndex].weaponDamaged); // Saving using weapon damage by its key.

    }

    /// <summary>
    /// Saves wear whenever the object is disabled or destroyed, including scene changes.
    /// </summary>
    public void OnDisable() {

        SaveStats();

    }

    /// <summary>
    /// Automatically arranging weapon locations.
    /// </summary>
    public void Reset () {

        // Checking if there is a empty gameobject named 'Weapon Locations'.
        // If there is not any child named 'Weapon Locations', create one and add it as child in current gameobject.
        if (!transform.Find("Weapon Locations")) {

            GameObject locationsObject = new GameObject("Weapon Locations");
            locationsObject.transform.SetParent(transform, false);
            locationsObject.transform.rotation = transform.rotation;
            locationsObject.transform.localPosition = Vector3.zero;

        }

    }
}
