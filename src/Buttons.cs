/*
 * Wires a level-select screen. Awake looks up ten level buttons and Pausle by GameObject name,
 * then Start hides the Help image and calls OnClick to attach every listener. Button1 to Button10
 * load the scenes Level1 to Level10, Pausle shows Help, continueButton hides it again and
 * returnButton loads 01-Menu. Awake must run before Start, because OnClick reads the fields that
 * Awake fills.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Buttons : MonoBehaviour
{
    public Button Button1;
    public Button Button2;
    public Button Button3;
    public Button Button4;
    public Button Button5;
    public Button Button6;
    public Button Button7;
    public Button Button8;
    public Button Button9;
    public Button Button10;
    public Button Pausle;
    /// <summary>
    /// Help, continueButton and returnButton are never looked up in Awake, so they need references
    /// before Start runs, or Start throws at their first use.
    /// </summary>
    public Image Help;
    public Button continueButton;
    public Button returnButton;
    void Start()
    {
        Help.gameObject.SetActive(false);
        OnClick();
    }
    /// <summary>
    /// Each call adds one more listener to every button and removes none, so calling this twice
    /// would run each handler twice per click.
    /// </summary>
    public void OnClick()
    {
        
        Pausle.onClick.AddListener(() =>
        {
            Help.gameObject.SetActive(true);
        });
       

        Button1.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level1");
        });
        Button2.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level2");
        });
        Button3.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level3");
        });
        Button4.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level4");
        });
        Button5.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level5");
        });
        Button6.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level6");
        });
        Button7.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level7");
        });
        Button8.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level8");
        });
        Button9.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level9");
        });
        Button10.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("Level10");
        });
        continueButton.onClick.AddListener(() =>
        {
            Help.gameObject.SetActive(false);
        });
        returnButton.onClick.AddListener(() =>
        {
            SceneManager.LoadScene("01-Menu");
        });
    }
    private void Awake()
    {                
        // GameObject.Find returns null when no active object has this exact name, and GetComponent
        // then throws, so each name must match an active object in the scene.
        Button1 = GameObject.Find("Button1").GetComponent<Button>();
        Button2 = GameObject.Find("Button2").GetComponent<Button>();
        Button3 = GameObject.Find("Button3").GetComponent<Button>();
        Button4 = GameObject.Find("Button4").GetComponent<Button>();
        Button5 = GameObject.Find("Button5").GetComponent<Button>();
        Button6 = GameObject.Find("Button6").GetComponent<Button>();
        Button7 = GameObject.Find("Button7").GetComponent<Button>();
        Button8 = GameObject.Find("Button8").GetComponent<Button>();
        Button9 = GameObject.Find("Button9").GetComponent<Button>();
        Button10 = GameObject.Find("Button10").GetComponent<Button>();
        Pausle = GameObject.Find("Pausle").GetComponent<Button>();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
