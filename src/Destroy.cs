/*
 * Counts time down each frame and destroys its own GameObject once it reaches zero.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

    public float time;
    
    void Update()
    {
        if(time > 0)
        {
            time -= Time.deltaTime;
        }

        if(time <= 0)
        {
            Destroy(gameObject);
        }
    }
}
