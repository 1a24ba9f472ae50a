/*
 * For quality levels 3 to 5 the pause menu must colour Low, Medium and High green in turn and the
 * other two grey; level minus 3 picks the green name, so level 4 gives Medium.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The quality colours of ZD_Options.
/// </summary>
public class ZD_OptionsTests
{
    [Fact]
    public void QualityLevels3To5ShowAsLowMediumAndHigh()
    {
        Play.Scene(1);
        Play.Press("Start");
        string[] names = { "Low", "Medium", "High" };
        for (int level = 3; level <= 5; level++)
        {
            QualitySettings.SetQualityLevel(level);
            Play.Press("Pause");
            foreach (string name in names)
                Assert.Equal(name == names[level - 3] ? Color.green : Color.grey, Play.Find<UnityEngine.UI.Image>(name).color);
            Play.Press("Pause");
        }
    }
}
