/*
 * Spawns enemies just outside the screen edges on a fixed 90-second schedule. A one-second loop
 * starts in Start. Update then starts a second, two-second loop at 11 s, stops it at 39 s,
 * restarts it at 59 s, and at 89 s stops every loop and removes all enemies. Each spawn tick
 * creates as many enemies as the stored level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnEnemies : MonoBehaviour
{
    public int level;

    /// <summary>
    /// Stage counter for the schedule in Update: it is 2 after Start and 6 once spawning has ended.
    /// </summary>
    private int numberOfCoroutines = 1;

    private Coroutine enemySpawner2;

    public GameObject enemyPrefab;

    // Da der Timer keinen Accuracy hat verwende ich einen eigenen
    private float timePassed;

    void Start()
    {

        // If no Level is stored, level is 0 and every spawn tick creates nothing.
        level = PlayerPrefs.GetInt("Level", 0); 
        StartCoroutine(EnemySpawner());
        numberOfCoroutines++;
    }

    void Update()
    {
        // Each branch advances numberOfCoroutines, so every stage fires once and in order.
        if(timePassed >= 11 && numberOfCoroutines == 2)
        {
            StartCoroutine(EnemySpawner2());
            numberOfCoroutines++;
        }
        else if(timePassed >= 39 && numberOfCoroutines == 3)
        {
            // enemySpawner2 holds the handle last started inside EnemySpawner2, which is the link
            // that is currently waiting.
            StopCoroutine(enemySpawner2);
            numberOfCoroutines++;
        }
        else if(timePassed >= 59 && numberOfCoroutines == 4)
        {
            StartCoroutine(EnemySpawner2());
            numberOfCoroutines++;
        }
        else if(timePassed >= 89 && numberOfCoroutines == 5)
        {
            StopAllCoroutines();
            numberOfCoroutines++;
            DestroyAllEnemies();
        }


        timePassed += Time.deltaTime;
    }

    IEnumerator EnemySpawner()
    {
        InstantiateEnemy();
        yield return new WaitForSeconds(1f);
        // Each pass starts a fresh copy of itself after the wait, so spawning repeats every second
        // until stopped.
        StartCoroutine(EnemySpawner());
    }

    IEnumerator EnemySpawner2()
    {
        InstantiateEnemy();
        yield return new WaitForSeconds(2f);
        enemySpawner2 = StartCoroutine(EnemySpawner2());
    }

    /// <summary>
    /// Funktion welche einen Gegner erstellt mit zufälliger Größe und Position an den Ecken des Bildschirmes.
    /// </summary>
    private void InstantiateEnemy()
    {

        for(int i = 0; i < level; i++)
        {
            GameObject enemy = Instantiate(enemyPrefab);

            Vector3 enemyPos;

            // The integer Range excludes its upper bound, so enemySize is 1 to 4, giving a scale
            // of 0.2 to 0.8.
            float enemySize = Random.Range(1, 5);

            enemy.transform.localScale = new Vector3(0.2f * enemySize, 0.2f * enemySize, 0.1f);

            // Viewport coordinates outside 0–1 place the enemy just past the left, right, top or
            // bottom edge, centred on that side.
            switch (Random.Range(0, 4))
            {

                case 0:
                    enemyPos = Camera.main.ViewportToWorldPoint(new Vector3(-0.1f, 0.5f, 30));
                    // Setting z to 10 matches the point that enemies move toward.
                    enemyPos.z = 10f;

                    enemy.transform.position = enemyPos;
                    break;

                case 1:
                    enemyPos = Camera.main.ViewportToWorldPoint(new Vector3(1.1f, 0.5f, 30));
                    enemyPos.z = 10f;

                    enemy.transform.position = enemyPos;
                    break;

                case 2:
                    enemyPos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1.1f, 30));
                    enemyPos.z = 10f;

                    enemy.transform.position = enemyPos;
                    break;

                case 3:
                    enemyPos = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, -0.1f, 30));
                    enemyPos.z = 10f;

                    enemy.transform.position = enemyPos;
                    break;
            }

            // The tag lets DestroyAllEnemies find every spawned enemy.
            enemy.tag = "Enemy";
        }
    }

    /// <summary>
    /// Funktion um am ende die Gegner zu zerstören.
    /// </summary>
    public void DestroyAllEnemies()
    {
        foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            Destroy(enemy);
        }
    }
}
