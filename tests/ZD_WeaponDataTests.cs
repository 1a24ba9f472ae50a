/*
 * The repair cost is the wear times 10, floored: 33.35 gives about 333.5, floored to 333. With 332
 * coins Repair changes nothing; with 333 it takes every coin and clears the wear.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The repair cost of ZD_WeaponData.
/// </summary>
public class ZD_WeaponDataTests
{
    [Fact]
    public void RepairTakesTheFlooredCostOrNothingWhenCurrencyIsShort()
    {
        Play.Scene(0);
        ZD_WeaponData blade = new ZD_WeaponData { weaponDamaged = 33.35f };
        ZD_API.AddCurrency(332);
        blade.Repair();
        Assert.Equal(332, ZD_API.GetCurrency());
        Assert.Equal(33.35f, blade.weaponDamaged);
        ZD_API.AddCurrency(1);
        blade.Repair();
        Assert.Equal(0, ZD_API.GetCurrency());
        Assert.Equal(0f, blade.weaponDamaged);
    }
}
