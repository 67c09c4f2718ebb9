/*
 * xUnit tests drive the whole game through the stub host one frame at a time, checking scenes,
 * texts, colours, volumes and enemy counts. The host's state is static, so parallel runs are
 * switched off. Each test goes through GameTest's constructor, which resets the host, saves a
 * volume of 0.7 and waits five frames in the main menu. Helpers send a message or a key and then
 * step one frame, as the console program does. KeepAlive and PlaceEnemy stage the level so that
 * counts and hits are predictable.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's state is static: each test starts the game afresh, with a volume saved before.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        // The volume is saved before any behaviour starts. LoadMainMenu's own frame builds the
        // menu only at its end, so Start first runs in the first of Wait's five frames.
        PlayerPrefs.SetFloat("Volume", 0.7f);
        LoadMainMenu();
        Wait(0.1f);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");

    protected static T Get<T>(string name)
    {
        // Find gives the first live object with that name. If there is none, GetComponent is
        // called on null and the test fails with a NullReferenceException.
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static void Send(string name, string message, object value = null)
    {
        // The message reaches every behaviour at once. The frame after it lets a requested scene
        // load happen, so Scene already reads the new name.
        GameObject.Find(name).SendMessage(message, value);
        Host.Step(frameTime);
    }

    protected static void Key(KeyCode key)
    {
        Host.Press(key);
        Host.Step(frameTime);
    }

    protected static void StartLevel()
    {
        // One frame for the click plus 155 frames of waiting makes 3.12 s in all.
        // LevelIntroShowsTheLevelAndItsMusicThenLoadsLevel1 shows that this is enough to reach
        // Level1.
        Send("Start", "OnMouseUp");
        Wait(3.1f);
    }

    // Clears the enemies every half second, as a player would, and counts those that came.
    protected static int KeepAlive(float seconds)
    {
        int made = 0;
        // Each half is 24 frames of waiting plus the Space frame, which is 25 frames or 0.5 s. So
        // 5 s gives 10 halves, and 45.5 s gives 91.
        for (int halves = (int)Math.Round(seconds * 2); halves > 0; halves--)
        {
            Wait(0.48f);
            // Enemies are counted before Space clears them. Each is counted only once if Space
            // clears them all, as SpaceClearsEveryEnemyAndEscapeQuits checks.
            made += Enemies.Length;
            Key(KeyCode.Space);
        }
        return made;
    }

    protected static Enemy PlaceEnemy(float x, float y, float size)
    {
        GameObject enemy = UnityEngine.Object.Instantiate(Get<SpawnEnemies>("EnemySpawner").enemyPrefab);
        enemy.transform.position = new Vector3(x, y, 10);
        // The x scale sets the collider's radius to half the size, so size 0.8 gives radius 0.4.
        enemy.transform.localScale = new Vector3(size, size, 0.1f);
        // The prefab never gets a tag and Instantiate copies the prefab's tag, so the tag is set
        // here for Enemies to see the clone.
        enemy.tag = "Enemy";
        Host.Step(frameTime);
        return enemy.GetComponent<Enemy>();
    }
}

public class PlayTests : GameTest
{
    [Fact]
    public void StartMakesTheManagersOnceAndPlaysTheMenuMusicAtTheSavedVolume()
    {
        Send("Music", "OnMouseUp");
        Wait(0.1f);
        Send("MainMenu", "OnMouseUp");
        Wait(0.1f);
        foreach (string name in new[] { "Timer(Clone)", "SceneManager(Clone)", "MusicManagement(Clone)", "Let'sRock(Clone)" })
        {
            Assert.Single(Host.objects, o => o.name == name);
        }
        Assert.Equal(0.7f, Get<AudioSource>("Let'sRock(Clone)").volume);
    }

    [Fact]
    public void MenuButtonsLightUpAndLoadTheirScenesOrQuit()
    {
        Send("Start", "OnMouseEnter");
        Assert.Equal(Color.yellow, Get<Image>("Start").color);
        Send("Start", "OnMouseExit");
        Assert.Equal(Color.white, Get<Image>("Start").color);
        Send("Music", "OnMouseUp");
        Assert.Equal("MusicOptions", Scene);
        Wait(0.1f);
        Send("MainMenu", "OnMouseUp");
        Assert.Equal("MainMenu", Scene);
        Wait(0.1f);
        Send("Quit", "OnMouseUp");
        Assert.True(Host.hasQuit);
        Send("Start", "OnMouseUp");
        Assert.Equal("FadeIn", Scene);
    }

    [Fact]
    public void MusicOptionsStartAtTheSavedVolumeSetItAndSaveIt()
    {
        Send("Music", "OnMouseUp");
        Wait(0.1f);
        Assert.Equal(0.7f, Get<Slider>("Slider").value);
        Send("ControlVolume", "SetVolume", 0.3f);
        Assert.Equal(0.3f, Get<AudioSource>("Let'sRock(Clone)").volume);
        Send("MainMenu", "OnMouseUp");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume", 0));
    }

    [Fact]
    public void LevelIntroShowsTheLevelAndItsMusicThenLoadsLevel1()
    {
        Send("Start", "OnMouseUp");
        Wait(0.1f);
        Assert.Equal("1", Get<Text>("LevelNumber").text);
        // In FadeIn, the menu's music clone is expected to be gone, and the scene's own Let'sRock
        // is expected to have the saved volume.
        Assert.Null(GameObject.Find("Let'sRock(Clone)"));
        Assert.Equal(0.7f, Get<AudioSource>("Let'sRock").volume);
        // After 1 + 5 + 140 frames, or 2.92 s, the intro still runs; 10 frames later, at 3.12 s,
        // Level1 is active.
        Wait(2.8f);
        Assert.Equal("FadeIn", Scene);
        Wait(0.2f);
        Assert.Equal("Level1", Scene);
        Assert.Equal(0.7f, Get<AudioSource>("Let'sRock").volume);
    }

    [Fact]
    public void EnemiesComeEverySecondFromTheEdgesTowardsThePlayer()
    {
        StartLevel();
        Enemy enemy = Assert.Single(Enemies).GetComponent<Enemy>();
        Vector3 start = enemy.transform.position;
        // The camera's view edges are at x ±8.89 (0.5 × 10 × 16 / 9) and y ±5. The enemy must
        // therefore start on an axis outside the view.
        Assert.True(start.x == 0 ? Math.Abs(start.y) > 5 : start.y == 0 && Math.Abs(start.x) > 8.89f);
        Wait(0.5f);
        Vector3 now = enemy.transform.position;
        // The enemy moves along one axis, so the summed offsets equal the distance: speed × 25
        // frames × 0.02 s.
        Assert.Equal(enemy.speed * 0.5f, Math.Abs(start.x - now.x) + Math.Abs(start.y - now.y), 2);
        Key(KeyCode.Space);
        Assert.InRange(KeepAlive(5), 4, 6);
    }

    [Fact]
    public void AShotHurtsTheFirstEnemyOnItsWayAndSlaysItAtNoLife()
    {
        StartLevel();
        Key(KeyCode.Space);
        Enemy first = PlaceEnemy(-3, 0, 0.4f);
        Enemy behind = PlaceEnemy(-6, 0, 0.4f);
        Key(KeyCode.LeftArrow);
        Assert.Equal(Color.red, first.GetComponent<SpriteRenderer>().color);
        Assert.Equal(0.2f, first.transform.localScale.x, 3);
        // In these tests life follows 5 × size, so the untouched 0.4 enemy behind keeps a life of
        // 2.
        Assert.Equal(2, behind.life, 3);
        Assert.Equal("000", Get<Text>("AmountSlain").text);
        Key(KeyCode.A);
        Wait(0.04f);
        Assert.Equal("001", Get<Text>("AmountSlain").text);
        Assert.DoesNotContain(first.gameObject, Host.objects);
    }

    [Fact]
    public void SpaceClearsEveryEnemyAndEscapeQuits()
    {
        StartLevel();
        PlaceEnemy(3, 0, 0.8f);
        Assert.Equal(2, Enemies.Length);
        Key(KeyCode.Space);
        Assert.Empty(Enemies);
        Key(KeyCode.Escape);
        Assert.True(Host.hasQuit);
    }

    [Fact]
    public void LevelTimeCountsUpTo90()
    {
        StartLevel();
        KeepAlive(45);
        // 90 halves of 25 frames are 2250 frames, or 45 s. The text is padded to three characters.
        Assert.Equal(" 45", Get<Text>("Time").text);
        KeepAlive(45.5f);
        Assert.Equal(" 90", Get<Text>("Time").text);
    }

    [Fact]
    public void AnEnemyReachingThePlayerEndsTheGameWithTheSlainCount()
    {
        StartLevel();
        Key(KeyCode.Space);
        PlaceEnemy(-2, 0, 0.2f);
        Key(KeyCode.LeftArrow);
        PlaceEnemy(0, 2, 0.2f);
        Wait(0.4f);
        Assert.Equal("GameOver", Scene);
        Assert.Equal("001", Get<Text>("NumberEnemies").text);
    }

    [Fact]
    public void SurvivingTheLevelWinsAndTheMenuPlaysItsMusicAgain()
    {
        StartLevel();
        KeepAlive(89.5f);
        // After 179 halves, 89.5 s into the level, the player is expected to be fading.
        Assert.InRange(Get<SpriteRenderer>("Player").color.a, 0, 0.9f);
        Assert.Equal(0.7f, Get<AudioSource>("Let'sRock").volume);
        KeepAlive(1);
        Assert.InRange(Get<AudioSource>("Let'sRock").volume, 0, 0.6f);
        Wait(0.5f);
        Assert.Equal("YouWon", Scene);
        Assert.Equal("000", Get<Text>("NumberEnemies").text);
        Assert.Equal(0.7f, Get<AudioSource>("DreamsofGlory").volume);
        Send("MainMenu", "OnMouseUp");
        Wait(0.1f);
        Assert.Equal(0.7f, Get<AudioSource>("Let'sRock(Clone)").volume);
        Assert.Single(Host.objects, o => o.name == "SceneManager(Clone)");
    }

    [Fact]
    public void TheSecondWavePausesFrom39To59AndRunsOnceAgainAfter()
    {
        StartLevel();
        KeepAlive(40);
        Assert.InRange(KeepAlive(18), 17, 19);
        KeepAlive(2);
        Assert.InRange(KeepAlive(28), 40, 44);
    }
}

public class RuleTests : GameTest
{
    [Fact]
    public void WhileMutedTheVolumeSetWaitsForUnmute()
    {
        Send("Music", "OnMouseUp");
        Wait(0.1f);
        // MuteMusic takes a bool and SetVolume takes a float, each sent boxed as the message
        // value.
        Send("ControlVolume", "MuteMusic", true);
        Assert.Equal(0f, Get<AudioSource>("Let'sRock(Clone)").volume);
        Send("ControlVolume", "SetVolume", 0.2f);
        Assert.Equal(0f, Get<AudioSource>("Let'sRock(Clone)").volume);
        Send("ControlVolume", "MuteMusic", false);
        Assert.Equal(0.2f, Get<AudioSource>("Let'sRock(Clone)").volume);
    }

    [Fact]
    public void AnEnemysLifeAndSpeedFollowItsSizeAndAHitShrinksIt()
    {
        StartLevel();
        Key(KeyCode.Space);
        Enemy enemy = PlaceEnemy(3, 0, 0.8f);
        Assert.Equal(4, enemy.life, 3);
        Assert.Equal(1.6f, enemy.speed, 3);
        Key(KeyCode.RightArrow);
        Assert.Equal(3, enemy.life, 3);
        Assert.Equal(0.6f, enemy.transform.localScale.x, 3);
        Wait(0.1f);
        Assert.Equal(Color.white, enemy.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void ARayUpOrDownMissesAnEnemyBeyond5Point5()
    {
        StartLevel();
        Key(KeyCode.Space);
        // Radius 0.4 puts the enemy's near edge at y 5.8, past the 5.5 in the test's name.
        Enemy enemy = PlaceEnemy(0, 6.2f, 0.8f);
        Key(KeyCode.UpArrow);
        Assert.Equal(4, enemy.life, 3);
    }

    [Fact]
    public void IntroTextsFadeInFor1Point5SecondsThenOut()
    {
        Send("Start", "OnMouseUp");
        Wait(0.74f);
        float rising = Get<Text>("Level1").color.a;
        Wait(0.74f);
        float top = Get<Text>("WASDAndArrow").color.a;
        Wait(1.4f);
        float falling = Get<Text>("Level1").color.a;
        Assert.InRange(rising, 0.6f, 0.8f);
        // The stub's Color is not clamped, so alpha may go past 1, as this range expects.
        Assert.InRange(top, 1.4f, 1.5f);
        Assert.InRange(falling, 0, 0.2f);
    }
}
