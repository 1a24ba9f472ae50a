using UnityEngine;
using Xunit;

/// <summary>
/// The soundtrack through scene loads.
/// </summary>
public class ZD_SoundtrackManagerTests
{
    [Fact]
    public void OneSoundtrackGoesThroughSceneLoadsWithoutRestartingTheSameClip()
    {
        Play.Scene(0);
        Play.Load(1);
        Assert.Single(Host.Active<ZD_SoundtrackManager>());
        AudioSource source = Host.Active<ZD_SoundtrackManager>()[0].GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        // Setting the clip stops it; a restart would play it again.
        source.clip = source.clip;
        Play.Load(1);
        Assert.False(source.isPlaying);
        Assert.Equal("Wave 1 Theme", Play.Music);
    }
}
