using UnityEngine;

/// <summary>
/// Destroys its own object once activeTime, in seconds, falls below zero.
/// </summary>
public class bubble : MonoBehaviour
{
    public float activeTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        activeTime -= Time.deltaTime;
        if(activeTime < 0.0f)
        {
            Destroy(gameObject);
        }
    }
}
