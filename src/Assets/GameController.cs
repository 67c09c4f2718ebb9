using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Casts a ray from the player in the pressed direction and damages the first collider it hits.
/// </summary>
public class GameController : MonoBehaviour
{
    private AmountSlain amountSlain;
    SpawnEnemies spawnScript;

    // Bereich in dem Gegner getroffen werden
    private float xMax = 9.5f;
    /// <summary>
    /// These are ray lengths. Horizontal shots reach 9.5 units and vertical ones 5.5.
    /// </summary>
    private float yMax = 5.5f;

    // Letzter Raycast Hit
    private RaycastHit2D hit;

    void Start()
    {
        spawnScript = GameObject.Find("EnemySpawner").GetComponent<SpawnEnemies>();
        
        amountSlain = GameObject.Find("AmountSlain").GetComponent<AmountSlain>();
    }

    void Update()
    {
        // Richtungen der Ray Casts abhängig von Tasteneingabe
        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
        {
            // The else-if chain fires only one direction per frame, even when several keys are
            // held.
            hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector3.left), xMax);
            EnemyHit(hit);
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector3.up), yMax);
            EnemyHit(hit);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
        {
            hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector3.right), xMax);
            EnemyHit(hit);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector3.down), yMax);
            EnemyHit(hit);
        }
        else if(Input.GetKeyDown(KeyCode.Space))
        {
            // Removes every tagged enemy without adding to the kill count.
            spawnScript.DestroyAllEnemies();
        }

        // Quit the Application
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Application.Quit does nothing inside the editor.
            Application.Quit();
        }
    }

    /// <summary>
    /// Funktion welche das treffen der Gegener ausführt un Ihnen bestimmten Schaden zufügt.
    /// </summary>
    /// <param name="hitTarget"></param>
    private void EnemyHit(RaycastHit2D hitTarget)
    {
        // Überprüfung ob ein Collider getroffen wurde.
        if (hitTarget.collider != null)
        {
            // Demage den der Gegner erhält
            GameObject targetEnemy = hitTarget.collider.gameObject;

            // Any collider along the ray must carry an Enemy component.
            Enemy enemyScript = targetEnemy.GetComponent<Enemy>();

            // Each hit costs one life point.
            enemyScript.life -= 1f;

            if (enemyScript.life > 0)
            {
                // Only surviving enemies flash. At zero life the enemy destroys itself in its own
                // Update.
                StartCoroutine(EnemyHitMaterialChange(targetEnemy));

                // Keeps the scale matched to life, the inverse of Enemy's life = 5 * scale: life 3
                // gives scale 0.6. Speed was fixed in Start and does not change.
                float scaleSize = enemyScript.life * 0.2f;

                // z stays at 0.1, the same as in the spawner.
                targetEnemy.transform.localScale = new Vector3(scaleSize, scaleSize, 0.1f); //LOCALSCALE AENDERN NUR X UND Y
            }
            else if(enemyScript.life <= 0)
            {
                // Only counts the kill. Removing the object is left to Enemy.Update.
                amountSlain.EnemySlain();
            }
        }
    }

    /// <summary>
    /// Coroutine zum durführen des rot Blinken.
    /// </summary>
    /// <param name="targetEnemy"></param>
    /// <returns></returns>
    IEnumerator EnemyHitMaterialChange(GameObject targetEnemy)
    {
        SpriteRenderer enemyRenderer = targetEnemy.GetComponent<SpriteRenderer>();
        enemyRenderer.color = Color.red;
        yield return new WaitForSeconds(0.05f);

        // Unity's null check is true once the enemy was destroyed during the wait, so the stale
        // renderer is not touched.
        if (targetEnemy != null)
        {
            enemyRenderer.color = Color.white;
        }
    }
}
