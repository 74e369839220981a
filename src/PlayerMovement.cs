using UnityEngine;

/// <summary>
/// Moves the player with its own four keys while enabled; one class serves both players.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public float speed = 5f;

    public KeyCode up = KeyCode.W;
    public KeyCode left = KeyCode.A;
    public KeyCode down = KeyCode.S;
    public KeyCode right = KeyCode.D;

    // Update is called once per frame
    void Update()
    {
        Vector3 direction = new Vector3(0f, 0f);
        if (Input.GetKey(up))
        {
            direction.y += 1f;
        }
        if (Input.GetKey(down))
        {
            direction.y -= 1f;
        }
        if (Input.GetKey(left))
        {
            direction.x -= 1f;
        }
        if (Input.GetKey(right))
        {
            direction.x += 1f;
        }
        transform.position += direction * speed * Time.deltaTime;
    }
}
