/*
 * Spawns the vehicle with Spawn and checks ChangeHP and ChangeScore directly. Collision damage is
 * checked by driving into BoxCollider walls that Wall builds on a chosen layer.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// HP, armor, score and collision damage of the vehicle.
/// </summary>
public class ZD_PlayerManagerTests
{
    static ZD_PlayerManager Spawn()
    {
        Play.Scene(1);
        Play.Press("Start");
        return Play.Vehicle;
    }

    // A wall ahead of the spawned vehicle.
    static void Wall(float z, string layer)
    {
        GameObject wall = new GameObject("Wall") { layer = LayerMask.NameToLayer(layer) };
        wall.transform.position = new Vector3(0f, 0.75f, z);
        wall.AddComponent<BoxCollider>().size = new Vector3(10f, 3f, 1f);
    }

    [Fact]
    public void HpStaysWithin0And100AndTheVehicleDiesOnce()
    {
        ZD_PlayerManager vehicle = Spawn();
        int finished = 0;
        // OnGameFinished is static, so the counter is removed again before the asserts to keep it
        // out of later tests.
        ZD_GamePlayManager.GameFinished count = (success, playerScore, waveScore) => finished++;
        ZD_GamePlayManager.OnGameFinished += count;
        vehicle.ChangeHP(80f);
        // 50 plus 80 is clamped to 100.
        Assert.Equal(100f, vehicle.hp);
        vehicle.ChangeHP(-150f);
        vehicle.ChangeHP(-10f);
        vehicle.ChangeHP(50f);
        ZD_GamePlayManager.OnGameFinished -= count;
        Assert.Equal(0f, vehicle.hp);
        // Minus 150 takes HP to 0; the later -10 and +50 leave it at 0, and the game must finish
        // only once.
        Assert.Equal(1, finished);
    }

    [Fact]
    public void ArmorTakesAWholeHitBeforeHp()
    {
        ZD_PlayerManager vehicle = Spawn();
        vehicle.armor = 2f;
        Wall(4f, "Default");
        Wall(10f, "Default");
        Host.Hold("Vertical", 1f);
        Host.Play(0.3f);
        Assert.Equal(0f, vehicle.armor);
        // 2 armor absorbs the whole first hit, although the hit is larger, so HP stays at 50.
        Assert.Equal(50f, vehicle.hp);
        Host.Play(0.6f);
        // With the armor gone, the second wall takes 5 from HP, leaving 45.
        Assert.Equal(45f, vehicle.hp);
    }

    [Fact]
    public void HitsFromOtherLayersOrUnderTheThresholdDoNothing()
    {
        ZD_PlayerManager vehicle = Spawn();
        Wall(4f, "Enemy");
        Wall(6f, "Default");
        Host.Hold("Vertical", 1f);
        Host.Play(0.2f);
        Host.Hold("Vertical", 0.3f);
        Host.Play(1f);
        Assert.Equal(50f, vehicle.armor);
        // The Enemy-layer wall is ignored, and at 0.3 throttle the Default wall hit stays under
        // the damage threshold.
        Assert.Equal(50f, vehicle.hp);
    }

    [Fact]
    public void ScoreNeverGoesBelowZero()
    {
        ZD_PlayerManager vehicle = Spawn();
        vehicle.ChangeScore(3);
        vehicle.ChangeScore(-10);
        // 3 minus 10 is clamped to 0.
        Assert.Equal(0f, vehicle.currentScore);
    }
}
