/*
 * Fades a UI text in when any collider enters this trigger and out when one leaves, and
 * isTextVisible stops either fade from being restarted. The string itself is set only once the
 * fade-in reaches full alpha, and hiding never clears it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TextRevealTrigger : MonoBehaviour
{
    public Text displayText;
    public float revealSpeed = 1f;
    public string signText;

    private bool isTextVisible = false;

    void Start()
    {
        // Mặc định ẩn text
        if (displayText != null)
        {
            displayText.color = new Color(displayText.color.r, displayText.color.g, displayText.color.b, 0f);
            displayText.text = "";
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!isTextVisible)
        {
            // A hide still running stops, so only the reveal writes alpha.
            StopAllCoroutines();
            StartCoroutine(RevealText());
            isTextVisible = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (isTextVisible)
        {
            // A reveal still running stops, so it neither raises alpha again nor sets the text.
            StopAllCoroutines();
            StartCoroutine(HideText());
            isTextVisible = false;
        }
    }

    IEnumerator RevealText()
    {
        // Starts at 0 even if a hide stopped part way, so re-entering mid-fade makes the text jump
        // to transparent before fading in.
        float alpha = 0f;
        Color textColor = displayText.color;

        while (alpha < 1f)
        {
            // At revealSpeed 2, alpha gains 2 per second, so a full fade takes about 0.5 s.
            alpha += Time.deltaTime * revealSpeed;
            alpha = Mathf.Clamp01(alpha);
            displayText.color = new Color(textColor.r, textColor.g, textColor.b, alpha);
            yield return null;
        }
        displayText.text = signText;
    }

    IEnumerator HideText()
    {
        // Starts from the current alpha, so an interrupted reveal fades down from where it
        // stopped.
        float alpha = displayText.color.a;

        while (alpha > 0f)
        {
            alpha -= Time.deltaTime * revealSpeed;
            alpha = Mathf.Clamp01(alpha);
            displayText.color = new Color(displayText.color.r, displayText.color.g, displayText.color.b, alpha);
            yield return null;
        }
    }
}
