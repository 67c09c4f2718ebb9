/*
 * Builds the whole game in code: five prefabs kept out of the live objects, and six scene builders
 * that Host runs each time their scene loads, after removing every object not kept. The builders
 * close over the prefab objects, so every load makes fresh scene objects that point at the same
 * prefabs. LoadMainMenu must run once, after Host.Reset and before any frame. Wait then moves the
 * game on in fixed frames.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the game: the five prefabs and the six scenes, built in code.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each frame stands for 0.02 s, so 50 frames make a second; Wait, the console commands and the
    /// tests all step by this.
    /// </summary>
    public const float frameTime = 0.02f;

    public static void LoadMainMenu()
    {
        GameObject timer = Host.Prefab("Timer");
        timer.AddComponent<Timer>();
        timer.AddComponent<DontDestroy>();

        GameObject sceneManager = Host.Prefab("SceneManager");
        sceneManager.AddComponent<ManageScenes>();
        sceneManager.AddComponent<DontDestroy>();

        GameObject letsRock = Host.Prefab("Let'sRock");
        letsRock.AddComponent<AudioSource>();
        letsRock.AddComponent<DontDestroy>();

        GameObject musicManagement = Host.Prefab("MusicManagement");
        // This is set on the prefab's component, and Object.Instantiate copies fields member by
        // member. A clone of MusicManagement therefore still refers to this Let'sRock prefab, not
        // to a clone of it.
        musicManagement.AddComponent<StartStopMusic>().letsRock = letsRock;
        musicManagement.AddComponent<DontDestroy>();

        GameObject enemy = Host.Prefab("Enemy");
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Collider2D>();
        enemy.AddComponent<Enemy>();

        Host.AddScene("MainMenu", () =>
        {
            InstantiateGameObject managers = new GameObject("InstantiateGameObject").AddComponent<InstantiateGameObject>();
            managers.timer = timer;
            managers.sceneManager = sceneManager;
            managers.musicManagement = musicManagement;
            Button("Start").isStart = true;
            Button("Music").isMusic = true;
            Button("Quit").isQuit = true;
        });

        Host.AddScene("MusicOptions", () =>
        {
            new GameObject("ControlVolume").AddComponent<ControlVolume>();
            GameObject slider = new GameObject("Slider");
            slider.AddComponent<Slider>();
            slider.AddComponent<SliderStartValue>();
            Button("MainMenu").isMainMenu = true;
        });

        Host.AddScene("FadeIn", () =>
        {
            Text level1 = Text("Level1");
            level1.gameObject.AddComponent<FadeInAndOut>().textScript = level1;
            Text wasdAndArrow = Text("WASDAndArrow");
            wasdAndArrow.gameObject.AddComponent<FadeInAndOut>().textScript = wasdAndArrow;
            Text levelNumber = Text("LevelNumber");
            levelNumber.gameObject.AddComponent<LevelNumber>().textScript = levelNumber;
            // The level music is this scene's own object, found by this name and not as a clone.
            GameObject levelMusic = new GameObject("Let'sRock");
            levelMusic.AddComponent<AudioSource>();
            levelMusic.AddComponent<DontDestroy>();
        });

        Host.AddScene("Level1", () =>
        {
            GameObject player = new GameObject("Player");
            // Collider overlap and raycasts use only x and y, so z 10 has no effect on hits.
            player.transform.position = new Vector3(0, 0, 10);
            player.AddComponent<SpriteRenderer>();
            player.AddComponent<FadeOutPlayer>();
            player.AddComponent<Collider2D>();
            player.AddComponent<Rigidbody2D>();
            new GameObject("GameController").AddComponent<GameController>().transform.position = new Vector3(0, 0, 10);
            new GameObject("EnemySpawner").AddComponent<SpawnEnemies>().enemyPrefab = enemy;
            Text amountSlain = Text("AmountSlain");
            amountSlain.text = "000";
            amountSlain.gameObject.AddComponent<AmountSlain>().textScript = amountSlain;
            Text time = Text("Time");
            time.gameObject.AddComponent<TimeToText>().textScript = time;
        });

        Host.AddScene("GameOver", () =>
        {
            NumberEnemies();
            Button("MainMenu").isMainMenu = true;
            Button("Quit").isQuit = true;
        });

        Host.AddScene("YouWon", () =>
        {
            new GameObject("DreamsofGlory").AddComponent<AudioSource>();
            NumberEnemies();
            Button("MainMenu").isMainMenu = true;
            Button("Quit").isQuit = true;
        });

        // LoadScene only records the name, and the Step that follows builds the menu at its very
        // end. The menu's behaviours therefore first Start on the next frame.
        SceneManager.LoadScene("MainMenu");
        Host.Step(frameTime);
    }

    public static void Wait(float seconds)
    {
        // Rounds to whole frames: 0.1 s gives 5 and 3.1 s gives 155. 0.01 s gives 0.5, which
        // Math.Round takes to the even 0, so no frame runs; a negative time also runs none.
        for (int frames = (int)Math.Round(seconds / frameTime); frames > 0; frames--)
        {
            Host.Step(frameTime);
        }
    }

    /// <summary>
    /// Each button gets an Image, whose colour the hover tests and the console's show command read.
    /// </summary>
    private static MouseHoverButton Button(string name)
    {
        GameObject button = new GameObject(name);
        button.AddComponent<Image>();
        return button.AddComponent<MouseHoverButton>();
    }

    private static Text Text(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    private static void NumberEnemies()
    {
        Text numberEnemies = Text("NumberEnemies");
        numberEnemies.gameObject.AddComponent<NumberEnemies>().textScript = numberEnemies;
    }
}
