/*
 * Drives each screen script through its buttons, messages and frames, then checks which scene is
 * active, by name through ActiveScene or by build index. Each test creates only the objects a
 * script needs and assigns its public fields by hand. Where a button's listener matters, the test
 * also adds that listener by hand. A frame runs before the first click, and a load is only looked
 * for after a later frame has run. The fade tests read the animator's FadeIn and FadeOut booleans
 * through AssertFade.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Menus, story pictures, level select, fades and volume.</summary>
public class ScreenTests : Scene
{
    [Fact]
    public void MenuStartsTheGameShowsTheIntroductionAndQuits()
    {
        Menu menu = Scenes.BuildMenu();
        // One frame runs before any click, and the introduction panel must already be hidden once
        // it has run.
        Engine.RunFrame(0.25f);
        Assert.False(menu.Introdution.gameObject.activeSelf);

        menu.introductionButton.onClick.Invoke();
        Assert.True(menu.Introdution.gameObject.activeSelf);
        menu.returnButton.onClick.Invoke();
        Assert.False(menu.Introdution.gameObject.activeSelf);

        bool quit = false;
        Action onQuit = () => quit = true;
        // The quit is observed through Application.quitting. The handler is removed right after
        // the click so it cannot fire during later tests, which share the same static world.
        Application.quitting += onQuit;
        menu.exitButton.onClick.Invoke();
        Application.quitting -= onQuit;
        Assert.True(quit);

        // Start's load only shows after a frame has run, which is why the frame comes before the
        // check for the Game scene.
        menu.startButton.onClick.Invoke();
        Engine.RunFrame(0.25f);
        Assert.Equal("Game", ActiveScene);
    }

    [Fact]
    public void PicturesShowOneByOneAndTheFifthClickLoadsTheSelectScreen()
    {
        // The pictures, both buttons and both listeners are wired here, so the test also fixes
        // which method each button calls.
        Pictures pictures = Add<Pictures>("Pictures");
        Image[] images = Enumerable.Range(1, 5).Select(i => Add<Image>("Picture" + i)).ToArray();
        (pictures.firstPicture, pictures.secondPicture, pictures.thirdPicture, pictures.fourthPicture, pictures.fifthPicture) =
            (images[0], images[1], images[2], images[3], images[4]);
        Button bg = Add<Button>("bg");
        pictures.nextButton = Add<Button>("nextButton");
        bg.onClick.AddListener(pictures.bgOnClick);
        pictures.nextButton.onClick.AddListener(pictures.nextButtonOnClick);
        // After the first frame, all five pictures and the next button are hidden.
        Engine.RunFrame(0.25f);
        Assert.All(images, image => Assert.False(image.gameObject.activeSelf));
        Assert.False(pictures.nextButton.gameObject.activeSelf);

        // The background click shows the first picture and reveals the next button.
        bg.onClick.Invoke();
        Assert.True(images[0].gameObject.activeSelf);
        Assert.True(pictures.nextButton.gameObject.activeSelf);
        // Next clicks one to four each show the picture at that index and load nothing, so the
        // active scene stays Level1, the scene this test started in.
        for (int click = 1; click <= 4; click++)
        {
            Assert.False(images[click].gameObject.activeSelf);
            pictures.nextButton.onClick.Invoke();
            Assert.True(images[click].gameObject.activeSelf);
            Engine.RunFrame(0.25f);
            Assert.Equal("Level1", ActiveScene);
        }
        // Only the fifth next click loads 02-Select.
        pictures.nextButton.onClick.Invoke();
        Engine.RunFrame(0.25f);
        Assert.Equal("02-Select", ActiveScene);
    }

    [Fact]
    public void LevelSelectButtonsLoadTheirLevelsAndHelpOpensAndCloses()
    {
        // Each level gets a freshly built select screen, because the previous click loaded another
        // scene.
        for (int level = 1; level <= 10; level++)
        {
            Buttons select = BuildSelectScreen();
            Assert.False(select.Help.gameObject.activeSelf);
            select.Pausle.onClick.Invoke();
            Assert.True(select.Help.gameObject.activeSelf);
            select.continueButton.onClick.Invoke();
            Assert.False(select.Help.gameObject.activeSelf);

            // The level buttons are found by name, since the test never assigns them to fields of
            // Buttons.
            GameObject.Find("Button" + level).GetComponent<Button>().onClick.Invoke();
            Engine.RunFrame(0.25f);
            Assert.Equal("Level" + level, ActiveScene);
        }
        // returnButton goes back to 01-Menu.
        BuildSelectScreen().returnButton.onClick.Invoke();
        Engine.RunFrame(0.25f);
        Assert.Equal("01-Menu", ActiveScene);
    }

    /// <summary>
    /// Resets to build index 2 and creates Button1 to Button10 and Pausle by name only. Pausle is
    /// never assigned by the test and is read from select only after the closing frame.
    /// </summary>
    static Buttons BuildSelectScreen()
    {
        Engine.Reset(Scenes.BuildOrder, 2);
        foreach (string name in Enumerable.Range(1, 10).Select(i => "Button" + i).Append("Pausle")) Add<Button>(name);
        Buttons select = Add<Buttons>("Buttons");
        select.Help = Add<Image>("Help");
        select.continueButton = Add<Button>("continueButton");
        select.returnButton = Add<Button>("returnButton");
        Engine.RunFrame(0.25f);
        return select;
    }

    [Fact]
    public void FadeLoaderLoadsBuildIndexNPlusThreeAfterOneSecondAndOutlivesTheScene()
    {
        // Each of the ten buttons is checked in turn, starting from build index 3.
        for (int n = 1; n <= 10; n++)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(3);
            Engine.RunFrame(0.25f);
            // The loader, the EventSystem object and the buttons are created after index 3 has
            // loaded, so they belong to that scene.
            ScreenLoader loader = Add<ScreenLoader>("ScreenLoader");
            Animator animator = loader.animator = loader.gameObject.AddComponent<Animator>();
            loader.eventObj = new GameObject("EventSystem");
            Button[] buttons = Enumerable.Range(1, 10).Select(i => Add<Button>("Button" + i)).ToArray();
            (loader.button1, loader.button2, loader.button3, loader.button4, loader.button5) = (buttons[0], buttons[1], buttons[2], buttons[3], buttons[4]);
            (loader.button6, loader.button7, loader.button8, loader.button9, loader.button10) = (buttons[5], buttons[6], buttons[7], buttons[8], buttons[9]);
            Engine.RunFrame(0.25f);
            Assert.Same(loader, UnityEngine.Object.FindObjectOfType<ScreenLoader>());
            Assert.Same(loader.eventObj, GameObject.Find("EventSystem"));

            // The click sets FadeIn at once. At 0.5 s the scene is still index 3, and only after
            // the second half second, 1 s in all, is index n + 3 active: Button1 gives 4 and
            // Button10 gives 13.
            buttons[n - 1].onClick.Invoke();
            AssertFade(animator, fadingIn: true);
            Engine.RunFrame(0.5f);
            Assert.Equal(3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
            Engine.RunFrame(0.5f);
            Assert.Equal(n + 3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
            AssertFade(animator, fadingIn: false);
            // The loader and its eventObj survive the load, while buttons[0] is destroyed along
            // with index 3. Unity's bool conversion returns false for a destroyed object.
            Assert.True(loader && loader.eventObj);
            Assert.False(buttons[0]);
        }
    }

    [Fact]
    public void ChangeMessagesLoadBuildIndexesFourToThirteenWithAFade()
    {
        for (int n = 1; n <= 10; n++)
        {
            // The world is reset to index 3 for each n. The message name, LoadScene1 to
            // LoadScene10, picks the target index n + 3.
            Engine.Reset(Scenes.BuildOrder, 3);
            Change change = Add<Change>("Change");
            Animator animator = change.animator = change.gameObject.AddComponent<Animator>();
            Engine.RunFrame(0.25f);

            change.gameObject.SendMessage("LoadScene" + n);
            AssertFade(animator, fadingIn: true);
            Engine.RunFrame(0.5f);
            Engine.RunFrame(0.5f);
            Assert.Equal(n + 3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
            AssertFade(animator, fadingIn: false);
        }
    }

    /// <summary>
    /// FadeIn and FadeOut are checked as opposites, so a state with both set or both clear fails
    /// either way.
    /// </summary>
    static void AssertFade(Animator animator, bool fadingIn)
    {
        Assert.Equal(fadingIn, animator.GetBool("FadeIn"));
        Assert.Equal(!fadingIn, animator.GetBool("FadeOut"));
    }

    [Fact]
    public void ReturnButtonLoadsTheMenu()
    {
        // Unlike in the pictures test, no listener is added here, so the click relies on Return's
        // own wiring.
        Return back = Add<Return>("Return");
        back.returnButton1 = Add<Button>("returnButton1");
        Engine.RunFrame(0.25f);
        back.returnButton1.onClick.Invoke();
        Engine.RunFrame(0.25f);
        Assert.Equal("01-Menu", ActiveScene);
    }

    [Fact]
    public void VolumeSliderStartsAtTheSourceVolumeAndSetsIt()
    {
        // The source starts at 0.25, and the slider takes that value after the first frame.
        // Setting the slider to 0.75 then changes the source volume at once, without another
        // frame.
        VolumeSliderController controller = Add<VolumeSliderController>("Volume");
        controller.audioSource = Add<AudioSource>("Music");
        controller.audioSource.volume = 0.25f;
        controller.volumeSlider = Add<Slider>("Slider");
        Engine.RunFrame(0.25f);
        Assert.Equal(0.25f, controller.volumeSlider.value);

        controller.volumeSlider.value = 0.75f;
        Assert.Equal(0.75f, controller.audioSource.volume);
    }

    [Fact]
    public void VolumeSliderWithAMissingReferenceLogsAnError()
    {
        // Only the slider is assigned; audioSource stays unset, and that is what produces the
        // error.
        Add<VolumeSliderController>("Volume").volumeSlider = Add<Slider>("Slider");
        TextWriter standardError = Console.Error;
        StringWriter log = new StringWriter();
        // The error is written to Console.Error, so a StringWriter replaces it while the frame
        // runs.
        Console.SetError(log);
        try
        {
            Engine.RunFrame(0.25f);
        }
        finally
        {
            // Restoring in finally stops later tests from writing into this log, even if the frame
            // throws.
            Console.SetError(standardError);
        }
        Assert.Contains("Missing references", log.ToString());
    }
}
