/*
 * Checks that CLProgress.updateLevel saves the given level plus one under the key. It also checks
 * that the SavedQuest key only ever rises, and that ResetData puts it back to zero.
 */
using UnityEngine;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void UpdateLevelStoresTheNextLevelAndSavedQuestOnlyRises()
    {
        Engine.Reset();
        CLProgress progress = new GameObject("GM").AddComponent<CLProgress>();
        progress.gameObject.AddComponent<GameManager>();
        progress.updateLevel("Quest", 2);
        Assert.Equal(3, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(3, PlayerPrefs.GetInt("SavedQuest"));
        progress.updateLevel("Quest", 0);
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(3, PlayerPrefs.GetInt("SavedQuest"));
        progress.ResetData();
        Assert.Equal(0, PlayerPrefs.GetInt("SavedQuest"));
    }
}
