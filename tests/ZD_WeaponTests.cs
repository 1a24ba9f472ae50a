/*
 * Arm holds a kinematic vehicle with the blade attached in front of a new enemy at z 3.5, the
 * blade's offset. The enemy gets 100 HP and a stand-up time of 100, so it stays put; the throttle
 * only sets the speed the weapon reads.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Hits and wear of ZD_Weapon and ZD_Weapons.
/// </summary>
public class ZD_WeaponTests
{
    // The vehicle held in place with its blade on a standing zombie; the axis still sets its speed.
    static ZD_Enemy Arm()
    {
        Play.Scene(1);
        PlayerPrefs.SetInt("Vehicle(Clone)_Blade", 1);
        Play.Press("Start");
        Play.Vehicle.GetComponent<Rigidbody>().isKinematic = true;
        ZD_Enemy enemy = Object.Instantiate(ZD_Waves.Instance.wave[0].waveUnit[0].enemy, new Vector3(0f, 0f, 3.5f), Quaternion.identity).GetComponent<ZD_Enemy>();
        enemy.hp = 100f;
        enemy.standUpTime = 100f;
        return enemy;
    }

    [Fact]
    public void NoHitUnder10KmH()
    {
        ZD_Enemy enemy = Arm();
        Host.Hold("Vertical", 0.25f);
        Host.Play(1.5f);
        // At 0.25 throttle the vehicle stays under 10 km/h, so the blade deals no damage.
        Assert.Equal(100f, enemy.hp);
    }

    [Fact]
    public void ATriggerHitsOnceASecondAndWearsTheWeapon()
    {
        ZD_Enemy enemy = Arm();
        Host.Hold("Vertical", 1f);
        Host.Play(2.5f);
        // Three hits in 2.5 seconds take 10 HP and add 1 wear each, so HP goes from 100 to 70 and
        // wear to 3.
        Assert.Equal(70f, enemy.hp);
        Assert.Equal(3f, Play.Blade.weaponDamaged);
    }

    [Fact]
    public void AWornOutWeaponSwitchesOff()
    {
        Arm();
        Host.Frame(0.02f);
        Play.Blade.weaponDamaged = 99.5f;
        Host.Hold("Vertical", 1f);
        // One hit adds 1 wear to 99.5, which passes 100 and deactivates the weapon.
        Host.Play(0.1f);
        Assert.Empty(Host.Active<ZD_Weapon>());
    }

    [Fact]
    public void WearIsKeptPerVehicleName()
    {
        Play.Scene(0);
        Play.Blade.weaponDamaged = 25f;
        Play.Vehicle.name = "Truck";
        Play.Vehicle.gameObject.SetActive(false);
        Assert.Equal(25f, PlayerPrefs.GetFloat("Truck_Blade_Damage"));
        // Deactivating the vehicle saves its wear under its current name, and nothing is written
        // under the clone's name.
        Assert.False(PlayerPrefs.HasKey("Vehicle(Clone)_Blade_Damage"));
    }
}
