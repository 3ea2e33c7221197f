/*
 * Plays a fade before loading a level by build index. Each LoadSceneN method starts the LoadScene
 * coroutine with index N plus 3, so LoadScene1 loads build index 4 and LoadScene10 loads 13.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Change : MonoBehaviour
{
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void LoadScene1()
    {
        StartCoroutine(LoadScene(4));
    }
    void LoadScene2()
    {
        StartCoroutine(LoadScene(5));
    }
    void LoadScene3()
    {
        StartCoroutine(LoadScene(6));
    }
    void LoadScene4()
    {
        StartCoroutine(LoadScene(7));
    }
    void LoadScene5()
    {
        StartCoroutine(LoadScene(8));
    }
    void LoadScene6()
    {
        StartCoroutine(LoadScene(9));
    }
    void LoadScene7()
    {
        StartCoroutine(LoadScene(10));
    }
    void LoadScene8()
    {
        StartCoroutine(LoadScene(11));
    }
    void LoadScene9()
    {
        StartCoroutine(LoadScene(12));
    }
    void LoadScene10()
    {
        StartCoroutine(LoadScene(13));
    }

    /// <summary>
    /// Sets the animator to fade in, waits one second of scaled time, then loads asynchronously,
    /// and the completed callback flips both bools back to fade out.
    /// </summary>
    IEnumerator LoadScene(int index)
    {
        animator.SetBool("FadeIn", true);
        animator.SetBool("FadeOut", false);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadSceneAsync(index).completed += OnLoadedScene;
    }

    private void OnLoadedScene(AsyncOperation obj)
    {
        animator.SetBool("FadeIn", false);
        animator.SetBool("FadeOut", true);
    }
    }
