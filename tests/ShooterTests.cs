/*
 * xUnit tests that drive the shooter mini-game scenes through the GameTest base. Each test loads a
 * scene, steps the engine, sends input with Host.Run, and asserts on scene objects, toggles,
 * Time.timeScale and the current Scene. MiniGame must run first in every test, because Hit and the
 * position changes use the hero transform that it caches. Bullets counts the viendan objects in
 * the scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShooterTests : GameTest
{
    Transform hero;

    void MiniGame(string scene)
    {
        Load(scene);
        Engine.Step(1);
        // Caches the hero for this test; Hit spawns shots at its position.
        hero = Find("nhanvat").transform;
    }

    static int Bullets => Object.FindObjectsOfType<viendan>().Length;

    /// <summary>An enemy shot that lands on the hero this frame.</summary>
    void Hit()
    {
        // Reads the bullet prefab from the prefab that spawner1 spawns, so no live enemy has to
        // exist.
        var shot = Find<random>("spawner1").objectToSpawn.GetComponent<dich>().bulletPrefab;
        Object.Instantiate(shot, hero.position, Quaternion.identity);
        // Two frames let the spawned shot register its hit on the hero.
        Engine.Step(2);
    }

    [Fact]
    public void AShotKillsAnEnemyThatDropsAnItemAndTheLastKillWins()
    {
        MiniGame("man2");
        // The static count starts at 1, so this one kill brings it to 0 and the win panel shows.
        dichuyen2.ke_dich = 1;
        Engine.Step(Seconds(4));
        var enemy = Object.FindObjectsOfType<dich>().First();
        // Putting the hero at x = -6 on the enemy's row lets a rightward shot reach it.
        hero.position = new Vector3(-6, enemy.transform.position.y, 0);
        Host.Run("Space 1");
        Assert.Equal(1, Bullets);
        Assert.Same(Find<dichuyen2>("nhanvat").shoot, hero.GetComponent<AudioSource>().played.Single());
        Engine.Step(Seconds(1.6f));
        Assert.Equal(0, dichuyen2.ke_dich);
        Assert.Equal(0, Bullets);
        Assert.True(enemy.isDie);
        Assert.True(enemy.animator.GetBool("dichchet"));
        var item = Object.FindObjectsOfType<vatpham>().Single();
        Assert.True(Find("win").activeSelf);
        // Unity's overloaded == reports a destroyed object as null, so this checks that the enemy
        // was removed a second after dying.
        Engine.Step(Seconds(1));
        Assert.True(enemy == null);

        // One unit left of the item, so walking right for 15 frames picks it up.
        hero.position = item.transform.position - new Vector3(1, 0, 0);
        Host.Run("Right 15");
        Engine.Step(Seconds(0.5f));
        Assert.True(item == null);
        Host.Run("click loadMap1");
        Assert.Equal("man1", Scene);
    }

    [Fact]
    public void NoShotWhileFacingLeftOrBeforeTheCooldown()
    {
        MiniGame("man2");
        Host.Run("Left 1");
        Host.Run("Space 1");
        Assert.Equal(0, Bullets);
        Host.Run("Right 1");
        Host.Run("Space 1");
        // The second press falls inside the cooldown, so the count stays at 1.
        Host.Run("Space 1");
        Assert.Equal(1, Bullets);
        // After 0.75 s the cooldown has passed and another shot fires.
        Engine.Step(Seconds(0.75f));
        Host.Run("Space 1");
        Assert.Equal(2, Bullets);
    }

    [Fact]
    public void EachSpawnerMakesEnyPlusOneEnemiesOneEveryCountMaxSeconds()
    {
        MiniGame("man2");
        hero.position = new Vector3(-6, 5, 0);
        // Nothing has spawned three frames before the 4 s mark. Within the next three frames each
        // of the two spawners makes one enemy.
        Engine.Step(Seconds(4) - 3);
        Assert.Empty(Object.FindObjectsOfType<dich>());
        Engine.Step(3);
        Assert.Equal(2, Object.FindObjectsOfType<dich>().Length);
        Engine.Step(Seconds(20) + 10);
        Assert.Equal(12, Object.FindObjectsOfType<dich>().Length);
        Engine.Step(Seconds(4));
        // The count stays at 12 after a further 4 s, so spawning has stopped.
        Assert.Equal(12, Object.FindObjectsOfType<dich>().Length);
    }

    [Fact]
    public void EnemyShotsCostLivesAndTheRightAnswerRevivesOnce()
    {
        MiniGame("man2");
        Hit();
        // Lives are marked by toggles from tg3 down to tg1.
        Assert.True(Find<Toggle>("tg3").isOn);
        Hit();
        Assert.True(Find<Toggle>("tg2").isOn);
        Hit();
        Assert.True(Find<Toggle>("tg1").isOn);
        Assert.True(Find("question").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Host.Run("click dung");
        Assert.Null(Find("question"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Find<Toggle>("tg1").isOn);
        // The revive already happened, so this hit ends the game.
        Hit();
        Assert.True(Find("lose").activeSelf);
        Engine.Step(Seconds(0.1f));
        Assert.Null(Find("nhanvat"));
        Host.Run("click choilai");
        Assert.Equal("man1", Scene);
    }

    [Theory]
    [InlineData("man2")]
    [InlineData("man3")]
    public void AWrongAnswerGoesBackToTheMapWithTimeRunning(string scene)
    {
        MiniGame(scene);
        Hit();
        Hit();
        Hit();
        Host.Run("click sai");
        Assert.Equal("man1", Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheThirdLevelMovesOnlyUpAndDownAndFiresWhateverItsFacing()
    {
        MiniGame("man3");
        Assert.Null(Find("choilaiman2"));
        Assert.Null(Find("panal3"));
        // In this level, 30 frames of Right+Up leave x at -6 and bring y to 2.5, checked to 3
        // decimal places.
        Host.Run("Right+Up 30");
        Assert.Equal(-6f, hero.position.x);
        Assert.Equal(2.5f, hero.position.y, 3);
        hero.GetComponent<dichuyen3>().isRight = false;
        Host.Run("Space 1");
        Assert.Equal(1, Bullets);

        Find("linh1").transform.position = new Vector3(1, -4, 0);
        Engine.Step(30);
        Assert.True(Find("choilaiman2").activeSelf);
        Host.Run("click choilaiman2");
        Assert.Equal("man2", Scene);
    }

    [Fact]
    public void TheThirdLevelsSecondDeathGoesBackToTheMap()
    {
        MiniGame("man3");
        Hit();
        Hit();
        Hit();
        Host.Run("click dung");
        // The right answer keeps the level running, but the next death goes straight to man1.
        Assert.Equal("man3", Scene);
        Hit();
        Assert.Equal("man1", Scene);
    }
}
