/*
 * Drives the main menu. Awake finds the start, introduction and exit buttons by name, and Start
 * hides the Introdution image and attaches listeners that load Game, quit, or show and hide
 * Introdution.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Menu : MonoBehaviour
{
    public Button startButton;
    public Button introductionButton;
    public Button exitButton;
    /// <summary>
    /// returnButton and Introdution are not found in Awake, so they need references before Start
    /// runs.
    /// </summary>
    public Button returnButton;
    public Image Introdution;
    // Start is called before the first frame update
    void Start()
    {
        Introdution.gameObject.SetActive(false);
        startButton.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Game");
        });
        exitButton.onClick.AddListener(()=>
        {
            // Application.Quit has no effect in the Unity editor and only closes a built player.
            Application.Quit();
        
        });
        introductionButton.onClick.AddListener(() =>
        {
            Introdution.gameObject.SetActive(true);
        });
        returnButton.onClick.AddListener(()=>
        {
            Introdution.gameObject.SetActive(false);
        });
    }
    private void Awake()
    {
        startButton = GameObject.Find("StartButton").GetComponent<Button>();
        introductionButton = GameObject.Find("IntroductionButton").GetComponent<Button>();
        exitButton = GameObject.Find("ExitButton").GetComponent<Button>();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
