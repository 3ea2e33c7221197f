/*
 * Loads the menu scene whenever the assigned button is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Return : MonoBehaviour
{
    public Button returnButton1;


    private void Start()
    {
        // The listener is registered once in Start, so returnButton1 must already be assigned.
        returnButton1.onClick.AddListener(delegate
        {
            SceneManager.LoadScene("01-Menu");
        });
    }

    private void Update()
    {
        
    }
}
