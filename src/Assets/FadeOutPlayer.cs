/*
 * Lowers the alpha of this object's SpriteRenderer by the given step on each call, starting from
 * fully opaque; Start must run before FadeOut.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeOutPlayer : MonoBehaviour
{

   private float transparency = 1;

   private SpriteRenderer spriteRenderer;

    void Start() 
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        
    }

    public void FadeOut(float deltaTime)
    {
        transparency -= deltaTime;
        spriteRenderer.color = new Color(1, 1, 1, transparency);
    }
}
