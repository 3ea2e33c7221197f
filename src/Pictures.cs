/*
 * Steps through a five-image sequence. Start hides every image and the next button, bgOnClick
 * reveals the first image and the button, and each nextButtonOnClick activates the next image
 * without hiding the earlier ones. current holds the index of the last image shown and clickCount
 * counts next clicks, and the fifth click loads 02-Select.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Pictures : MonoBehaviour
{
    public Image firstPicture;
    public Image secondPicture;
    public Image thirdPicture;
    public Image fourthPicture;
    public Image fifthPicture;
    public Image bg;
    private int clickCount = 0;
    private int current = 0;
    public Button nextButton;
    private int totalClicksNeeded = 4; 

    void Start()
    {
        nextButton.gameObject.SetActive(false);
        secondPicture.gameObject.SetActive(false);
        thirdPicture.gameObject.SetActive(false);
        fourthPicture.gameObject.SetActive(false);
        firstPicture.gameObject.SetActive(false);
        fifthPicture.gameObject.SetActive(false);
    }

    public void bgOnClick()
    {
        firstPicture.gameObject.SetActive(true);
        nextButton.gameObject.SetActive(true);
    }
    public void nextButtonOnClick()
    {
        ShowNextPicture();
        // Trace: clicks 1 to 4 show images 1 to 4, then click 5 wraps (4+1)%5 to 0, reactivates
        // firstPicture and makes clickCount 5, which equals totalClicksNeeded+1 and loads the
        // scene.
        if(clickCount==totalClicksNeeded+1)
        {
             SceneManager.LoadScene("02-Select");
        }
    }
    private void ShowNextPicture()
    {
        
       
        clickCount++;
        int nextPicture = (current + 1) % 5;
        ShowPicture(nextPicture);
    }

    private void ShowPicture(int n)
    {
        if (n >= 0 && n <= 4)
        {
            switch (n)
            {
                case 0:
                    firstPicture.gameObject.SetActive(true);
                    break;
                case 1:
                    secondPicture.gameObject.SetActive(true);
                    break;
                case 2:
                    thirdPicture.gameObject.SetActive(true);
                    break;
                case 3:
                    fourthPicture.gameObject.SetActive(true);
                    break;
                case 4:
                    fifthPicture.gameObject.SetActive(true);
                    break;
            }
            current = n;
        }
    }
    void Update()
    {
      
    }
}
