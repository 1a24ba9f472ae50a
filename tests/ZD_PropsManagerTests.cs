using UnityEngine;
using Xunit;

/// <summary>
/// Clipping props of ZD_PropsManager.
/// </summary>
public class ZD_PropsManagerTests
{
    [Fact]
    public void AnOverlappingPropIsSwitchedOff()
    {
        Play.Scene(1);
        ZD_PropData[] crates = Host.Active<ZD_PropsManager>()[0].props;
        ZD_PropsManager props = new GameObject("Props").AddComponent<ZD_PropsManager>();
        props.props = crates;
        props.spawnableAreas = new[] { new GameObject("Area").AddComponent<BoxCollider>() };
        Host.Frame(0.02f);
        Assert.True(props.spawnedProps[0].gameObject.activeSelf);
        for (int i = 1; i < props.spawnedProps.Count; i++)
            Assert.False(props.spawnedProps[i].gameObject.activeSelf);
    }
}
