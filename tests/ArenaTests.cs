/*
 * Plays the arena and the story levels through command strings given to Run, then checks the live
 * scene objects, the game controller and saved preferences. The checks cover wave timing,
 * difficulty scaling of enemy health, wave wrap-around, level unlocking and the reload after the
 * player dies. Every arena test first passes through Arena(), which fails at once if the game
 * never reaches InGame.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArenaTests : GameTest
{
    /// <summary>
    /// Every enemy gets the same eight hits of 20, one per listed part and each from Player/Head. A
    /// change to per-part damage or to enemy health can leave the enemy alive and break the kill
    /// assertions.
    /// </summary>
    private void KillEnemy(string enemy)
    {
        foreach (string part in new[] { "Head", "Spine_Upper", "Spine_Lower", "LeftHand/LeftHandUpper", "LeftHand/LeftHandLower",
            "RightHand/RightHandUpper", "RightHand/RightHandLower", "LeftLeg/LeftLegUpper" })
            Run("hit " + enemy + "/" + part + " Player/Head 20");
    }

    private void Arena()
    {
        Run("call MainMenu MainMenu.LoadArena", "wait 1.3", "key Return", "wait 4");
        Assert.Equal(GameController.GameState.InGame, GameController.instance.currentState);
    }

    [Fact]
    public void WaveSpawnsByTimerAndAKillBringsTheNext()
    {
        Arena();
        // The two waits bracket the first wave: there is no AI 29 s after arrival, and there is
        // one 30.1 s after it.
        Run("wait 29");
        Assert.Null(GameObject.FindGameObjectWithTag("AI"));
        Run("wait 1.1");
        GameObject enemy = GameObject.FindGameObjectWithTag("AI");
        Assert.Equal(200, enemy.GetComponent<CharacterParams>().health);
        Assert.NotNull(enemy.transform.GetComponentInChildren<Automatic>());
        Assert.Equal(1, ((Arena)GameController.instance).currentWave);
        // The enemy is renamed so the hit commands and Get can address it by a known path.
        enemy.name = "Target";
        KillEnemy("Target");
        Assert.Equal("Untagged", enemy.tag);
        Assert.Equal(Color.red, Get<SpriteRenderer>("Target/Health").color);
        Assert.Equal("1", Get<Text>("KillsLabel").text);
        Assert.Equal(1, Get<Arena>("GameController").killedEnemys);
        // After the kill, a new AI and a Bullet clone must exist, so a kill brings the next wave
        // without waiting for the timer.
        Assert.NotNull(GameObject.FindGameObjectWithTag("AI"));
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        Run("call GameController ArenaUI.GoMainMenu", "wait 1.3");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void DifficultyHalvesOrDoublesEnemyHealth()
    {
        Run("call GameSettings GameSettings.OnDifficult 0");
        Arena();
        Run("call GameController Arena.NextWave", "wait 0.1");
        Assert.Equal(50, GameObject.FindGameObjectWithTag("AI").GetComponent<CharacterParams>().health);
        Assert.Equal(3f, GameObject.FindGameObjectWithTag("AI").GetComponent<CharacterParams>().handLength);
        Run("call GameSettings GameSettings.OnDifficult 2", "call GameController Arena.NextWave", "wait 0.1");
        Arena arena = (Arena)GameController.instance;
        // Index 1 is the enemy from the second NextWave, because the first spawned enemy is still
        // alive.
        Assert.Equal(arena.waves[arena.currentWave].health * 2, GameObject.FindGameObjectsWithTag("AI")[1].GetComponent<CharacterParams>().health);
    }

    [Fact]
    public void WavesWrapAroundToAKnownWave()
    {
        Arena();
        // Six calls walk past the end of the wave list several times, and each one must land on
        // wave 0 or 1.
        for (int i = 0; i < 6; i++)
        {
            Run("call GameController Arena.NextWave");
            Assert.InRange(((Arena)GameController.instance).currentWave, 0, 1);
        }
    }

    [Fact]
    public void LastEnemyKilledOpensTheNextLevel()
    {
        Run("call GameController GameController.LoadFirstLevel Level3", "wait 1.5");
        KillEnemy("Enemy1");
        Assert.Equal("Level3", Scene);
        KillEnemy("Enemy2");
        // Before the switch to Level4, OpenedLevels must already read 3.
        Run("wait 6.1");
        Assert.Equal(3, Pref("OpenedLevels"));
        Run("wait 1.3");
        Assert.Equal("Level4", Scene);

        // Setting the private endGame flag makes the last kills lead to MainMenu and leaves
        // OpenedLevels at 3.
        typeof(MainGame).GetField("endGame", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(GameController.instance, true);
        KillEnemy("Enemy1");
        KillEnemy("Enemy2");
        Run("wait 1.3");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(3, Pref("OpenedLevels"));
    }

    [Fact]
    public void PlayerKilledReloadsTheLevel()
    {
        Run("call GameController GameController.LoadFirstLevel Level1", "wait 1.5");
        // Four hits of 20 bring the player's health to 0, and after 4.5 s the same level must be
        // loaded with the tag restored.
        foreach (string part in new[] { "Head", "Spine_Upper", "Spine_Lower", "LeftLeg/LeftLegUpper" })
            Run("hit Player/" + part + " Enemy1/Head 20");
        Assert.Equal(0, Get<CharacterParams>("Player").health);
        Assert.Equal("Untagged", Obj("Player").tag);
        Run("wait 4.5");
        Assert.Equal("Level1", Scene);
        Assert.Equal("Player", Obj("Player").tag);
    }
}
