/*
 * Checks that, with the popup disabled before the level's first frame, AddName alone gives the
 * snake Level 6's material.
 */
using MadLevelManager;
using UnityEngine;
using Xunit;

public class AddNameTests : Game
{
    [Fact]
    public void GivesTheSnakeTheLevelsMaterial()
    {
        MadLevel.LoadLevelByName("Level 6");
        Engine.Frame();
        Find<PopupWindow>().enabled = false;
        Engine.Frame();
        Assert.Equal("Snake 6", Find<SkinnedMeshRenderer>().material.name);
    }
}
