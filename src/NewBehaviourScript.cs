using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public GameObject aaa;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Only activates aaa; nothing here hides it again.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            aaa.SetActive(true);
        }
    }

}
