using UnityEngine;
using Xunit;

public class StageTests
{
    [Fact]
    public void StageStartsFrozenThenCountsDown()
    {
        Manager m = Game.Load("Main");
        Assert.Equal("04 : 00", m.timer.text);
        Assert.True(m.awal.activeSelf);
        Assert.Equal(0.0001f, Time.timeScale);
        m.AwalPilihan();
        m.AwalPilihan();
        Engine.Run(101);
        Assert.False(m.awal.activeSelf);
        Assert.Equal("03 : 58", m.timer.text);
    }
}
