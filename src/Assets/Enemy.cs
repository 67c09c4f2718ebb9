/*
 * Moves an enemy toward the point (0,0,10) and sets its speed and life from its starting scale. It
 * destroys the enemy once life is spent and loads game over on any 2D collision.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float life;
    public float speed;

    private Vector3 playerPosition;

    void Start()
    {
        playerPosition = new Vector3(0, 0, 10);

        // Smaller enemies move faster: scale 0.2 gives speed 6.4, while 0.8 gives 1.6.
        speed = 8 * (1 - transform.localScale.x);

        life = 5 * transform.localScale.x;
    }
    
    void Update()
    {
        if (life <= 0)
        {
            Destroy(gameObject);
        }

        transform.position = Vector3.MoveTowards(transform.position, playerPosition, speed * Time.deltaTime);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        GameObject.Find("SceneManager(Clone)").GetComponent<ManageScenes>().LoadSceneGameOver();
    }
}
