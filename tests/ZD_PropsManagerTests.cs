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
        ZD_PropData crates = Host.Active<ZD_PropsManager>()[0].props[0];
        ZD_PropsManager props = new GameObject("Props").AddComponent<ZD_PropsManager>();
        // A prop without a trigger collider comes first: it neither clips nor stops the others.
        ZD_PropData bare = new ZD_PropData { prop = Host.Prefab("Rock").AddComponent<ZD_Prop>(), amount = 1 };
        props.props = new[] { bare, crates };
        props.spawnableAreas = new[] { new GameObject("Area").AddComponent<BoxCollider>() };
        Host.Frame(0.02f);
        Assert.Equal(1 + crates.amount, props.spawnedProps.Count);
        Assert.True(props.spawnedProps[0].gameObject.activeSelf);
        Assert.True(props.spawnedProps[1].gameObject.activeSelf);
        for (int i = 2; i < props.spawnedProps.Count; i++)
            Assert.False(props.spawnedProps[i].gameObject.activeSelf);
    }
}
