using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LoadingGivesWayToTheMenuAfterItsRealTimeWaitAndKeepsOneMusicObject()
    {
        Load("loading");
        var music = Find("music");
        var drum = Find("trongdong").transform;
        Time.timeScale = 0;
        Engine.Step(Seconds(7.2f));
        Assert.Equal("loading", Scene);
        Assert.NotEqual(Quaternion.identity.w, drum.rotation.w);
        Engine.Step(1);
        Assert.Equal("select", Scene);
        Assert.Same(music, Find("music"));

        Load("loading");
        Engine.Step(1);
        Assert.Single(Object.FindObjectsOfType<BGLoadingMusicManager>());
    }
}
