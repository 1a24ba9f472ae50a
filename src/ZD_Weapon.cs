using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZD_Weapon : MonoBehaviour {

    ZD_PlayerManager player;    // Getting player manager.
    ZD_Weapons weapons; // Getting weapons manager.

    /// <summary>
    /// Vehicle name + "_" + weapon data name, set by ZD_Weapons; Damage matches on this exact
    /// string.
    /// </summary>
    internal string weaponName; // Weapon name key. Used on PlayerPrefs.

    internal float hp = 100;
    internal float durability = 100;

    internal float attack = 10; // Attack damage of the weapon.

    /// <summary>
    /// Attacks are skipped while player speed is below 10; particles show only above 20.
    /// </summary>
    internal bool attackOnMove = true; // Damages enemies only while player vehicle is moving.

    public ParticleSystem particles;

    bool damaging;

    void Start () {

        player = GetComponentInParent<ZD_PlayerManager>(); // Getting player manager from parent.
        weapons = GetComponentInParent<ZD_Weapons>(); // Getting weapons manager from parent.

        // Assigning weapon layer to weapon's gameobject.
        gameObject.layer = LayerMask.NameToLayer(ZD_Settings.Instance.weaponLayer);
        foreach (Transform weaponElement in transform)
            weaponElement.gameObject.layer = LayerMask.NameToLayer(ZD_Settings.Instance.weaponLayer);

    }

    void Update () {

        if (!player)
            return;

        if (particles) {

            if (player.speed > 20)
            {

                var emission = particles.emission;
                emission.enabled = true;

            }
            else
            {

                var emission = particles.emission;
                emission.enabled = false;

            }

        }
		
	}

    void OnEnable()
    {

        // Deactivating stops the Damage coroutine before its wait ends, so its flag is cleared here.
        damaging = false;

    }

    void OnTriggerStay(Collider col)
    {

        // Continuous contact deals damage at most once per second through the damaging flag.
        ZD_Enemy enemy = col.GetComponentInParent<ZD_Enemy>();

        if (!enemy)
            return;

        // Assumes the player was found in Start; a weapon with no ZD_PlayerManager parent throws
        // here.
        if (attackOnMove && player.speed < 10)
            return;

        if (!damaging)
            StartCoroutine(Damage(enemy));

    }

    void OnCollisionEnter(Collision col)
    {

        ZD_Enemy enemy = col.collider.gameObject.GetComponentInParent<ZD_Enemy>();

        if (!enemy)
            return;

        if (attackOnMove && player.speed < 10)
            return;

        DamageInstant(enemy);

    }

    IEnumerator Damage(ZD_Enemy enemy)
    {

        damaging = true;

        enemy.Damage(attack);   // Damaging enemy.

        // Wear per hit is 10 / durability; with durability 10 each hit adds 1 damage, so a weapon
        // with 100 max HP breaks after 100 hits.
        weapons.Damage(this, 10/durability);    // Damaging weapon itself.

        yield return new WaitForSeconds(1);

        damaging = false;

    }

    void DamageInstant(ZD_Enemy enemy)
    {

        bool waiting = damaging; // Keeping the trigger path's once-per-second wait.
        damaging = true;

        enemy.Damage(attack);   // Damaging enemy.

        // Collision hits are not rate-limited, unlike the trigger path.
        weapons.Damage(this, 10/durability);    // Damaging weapon itself.

        damaging = waiting;

    }
}
