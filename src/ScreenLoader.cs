using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Persists across scene loads so the fade animator and the completion callback survive the scene
/// switch.
/// </summary>
public class ScreenLoader : MonoBehaviour
{
    public GameObject eventObj;

    public Button button1, button2, button3, button4, button5;
    public Button button6, button7, button8, button9, button10;

    public Animator animator;

    // The loader kept from the last time this screen was shown, and whether a load has begun.
    private static ScreenLoader kept;
    private bool loading;

    void Start()
    {
        // Coming back to this screen brings a new loader and event object; the kept pair has done
        // its work and goes, so only one of each lives on.
        if (kept != null)
        {
            Destroy(kept.eventObj);
            Destroy(kept.gameObject);
        }
        kept = this;
        // Without this the coroutine would die with the menu scene and the fade-out callback would
        // never run.
        DontDestroyOnLoad(this.gameObject);
        // The event object is kept alive alongside so UI input keeps working after the menu scene
        // unloads.
        DontDestroyOnLoad(eventObj);

        button1.onClick.AddListener(LoadScene1);
        button2.onClick.AddListener(LoadScene2);
        button3.onClick.AddListener(LoadScene3);
        button4.onClick.AddListener(LoadScene4);
        button5.onClick.AddListener(LoadScene5);
        button6.onClick.AddListener(LoadScene6);
        button7.onClick.AddListener(LoadScene7);
        button8.onClick.AddListener(LoadScene8);
        button9.onClick.AddListener(LoadScene9);
        button10.onClick.AddListener(LoadScene10);
    }

    /// <summary>
    /// Button N loads build index N+3, e.g. button1 loads scene 4 and button10 loads scene 13.
    /// </summary>
    private void LoadScene1() => StartCoroutine(LoadScene(4));
    private void LoadScene2() => StartCoroutine(LoadScene(5));
    private void LoadScene3() => StartCoroutine(LoadScene(6));
    private void LoadScene4() => StartCoroutine(LoadScene(7));
    private void LoadScene5() => StartCoroutine(LoadScene(8));
    private void LoadScene6() => StartCoroutine(LoadScene(9));
    private void LoadScene7() => StartCoroutine(LoadScene(10));
    private void LoadScene8() => StartCoroutine(LoadScene(11));
    private void LoadScene9() => StartCoroutine(LoadScene(12));
    private void LoadScene10() => StartCoroutine(LoadScene(13));

    private IEnumerator LoadScene(int index)
    {
        // A second click during the fade starts no second load.
        if (loading) yield break;
        loading = true;
        animator.SetBool("FadeIn", true);
        animator.SetBool("FadeOut", false);

        // The one-second wait gives the fade-in time to cover the screen before the scene swap
        // starts.
        yield return new WaitForSeconds(1);
        SceneManager.LoadSceneAsync(index).completed += OnLoadedScene;
    }

    void OnLoadedScene(AsyncOperation obj)
    {
        // Runs only once the async load completes, so the fade-out reveals the new scene rather
        // than the old one.
        animator.SetBool("FadeIn", false);
        animator.SetBool("FadeOut", true);
    }
}
