/*
 * Calls FinishGame twice with a win and then with a loss. Only the first call may count: the
 * latest wave stays 1, and 100 coins are paid once and shown as Wave Coins.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The end of a game in ZD_GamePlayManager.
/// </summary>
public class ZD_GamePlayManagerTests
{
    [Fact]
    public void AGameFinishesOnceAndTheLastWaveStaysTheLast()
    {
        Play.Scene(1);
        ZD_API.SetLatestWave(1);
        Play.Press("Start");
        ZD_GamePlayManager.Instance.FinishGame(true);
        ZD_GamePlayManager.Instance.FinishGame(true);
        ZD_GamePlayManager.Instance.FinishGame(false);
        Assert.Equal(1, ZD_API.GetLatestWave());
        Assert.Equal(100, ZD_API.GetCurrency());
        Assert.Equal("100", Play.Text("Wave Coins"));
    }
}
