/*
 * Each frame, and once in Start, this reads the width and height of this object's sprite bounds
 * and copies them onto the playerMovement component of the object named "player", so the player's
 * size values follow the current sprite.
 */
using UnityEngine;

public class anim_ozellikleri : MonoBehaviour
{
    public float width;
    public float height;
    private SpriteRenderer myRenderer; 

    void Start()
    {
        myRenderer = gameObject.GetComponent<SpriteRenderer>();
        width=myRenderer.bounds.size.x;
        height=myRenderer.bounds.size.y;
        GameObject player =GameObject.Find("player");
        playerMovement player_script =player.GetComponent<playerMovement>();
        player_script.width=width;
        player_script.height=height;
    }

    // Update is called once per frame
    void Update()
    {
        // Bounds are read again every frame, so a change in sprite size reaches the player within
        // the same frame.
        myRenderer = gameObject.GetComponent<SpriteRenderer>();
        width=myRenderer.bounds.size.x;
        height=myRenderer.bounds.size.y;
        GameObject player =GameObject.Find("player");
        playerMovement player_script =player.GetComponent<playerMovement>();
        player_script.width=width;
        player_script.height=height;
    }
}
