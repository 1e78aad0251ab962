/*
 * Spins an object each physics step, but only while it is within 15 units of the object named
 * "Player", either about its own axes or about world axes.
 */
using UnityEngine;

public class RotateSphere : MonoBehaviour
{
    public float speedX;
    public float speedY;
    public float speedZ;
    public bool world_rotation;
    /// <summary>
    /// Multiplier on the per-second speeds: speedY 2 with a 0.02 s fixed step gives 2 × 0.02 × 50 =
    /// 2 degrees per step.
    /// </summary>
    float cof = 50;

    Transform player;
    // Start is called before the first frame update
    void Start()
    {
        // The object must be named exactly "Player" and exist at Start, otherwise player stays
        // null.
        player = GameObject.Find("Player").transform;
    }

    void FixedUpdate()
    {
        if (Vector3.Distance(transform.position, player.position)<15)
        {
            if (!world_rotation)
                transform.Rotate(new Vector3(speedX * Time.deltaTime*cof, speedY * Time.deltaTime * cof, speedZ * Time.deltaTime * cof));
            else
                transform.Rotate(new Vector3(speedX * Time.deltaTime * cof, speedY * Time.deltaTime * cof, speedZ * Time.deltaTime * cof), Space.World);
        }
    }
}
