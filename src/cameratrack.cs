using UnityEngine;

public class cameratrack : MonoBehaviour
{
    // Start is called before the first frame update
    
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Follows the player's cached pos_x/pos_y, which playerMovement refreshes in FixedUpdate,
        // and keeps the camera's own z.
        GameObject player =GameObject.Find("player");
        playerMovement player_script =player.GetComponent<playerMovement>();
        float x=(float)player_script.pos_x;
        float y=(float)player_script.pos_y;
        Vector3 current =transform.position;
        current.x=x;
        current.y=y;
        transform.position=current;
    }
}
