/*
 * Modal help screen with six pages, indexed 0 to 5, covering control tips, energy screens and
 * achievements. While it is open, FixedUpdate pauses the game, hides the pause button and top bar,
 * and turns on the current page's elements every step. Next and Back change the index with
 * wrap-around. A stored ShowHint preference closes the screen at once, and NeverShow stores that
 * preference. AskToClose swaps the pages for the exit text, and Close restores the pause button,
 * top bar and game. Start must run first to hide the pages and attach the panel to the GUI camera.
 */
using UnityEngine;
using System.Collections;

public class HUD_Help : MonoBehaviour
{
    int index = 0;
    int lastIndex;

    public tk2dAnimatedSprite controlsAnimation;

    public tk2dTextMesh RotationText;
    public tk2dTextMesh SpeedText;
    public tk2dTextMesh SlowText;
    public tk2dTextMesh EnergyBarScreen;
    public tk2dTextMesh EnergyUnits;
    public tk2dTextMesh Acheivments;
    public tk2dTextMesh txt_Exit;

    bool exiting;

    public tk2dButton exit;
    tk2dCameraAnchor anchor;
    Camera cam2d;
    // Use this for initialization
    void Start()
    {
        // Every page starts hidden, and the FixedUpdate branches then turn them on one at a time.
        controlsAnimation.gameObject.SetActiveRecursively(false);
        EnergyBarScreen.gameObject.SetActiveRecursively(false);
        EnergyUnits.gameObject.SetActiveRecursively(false);
        Acheivments.gameObject.SetActiveRecursively(false);
        txt_Exit.gameObject.SetActiveRecursively(false);



        anchor = gameObject.GetComponent<tk2dCameraAnchor>();
        // The panel is anchored to, and parented under, the camera tagged GUICam, so that camera
        // must exist when this starts.
        cam2d = GameObject.FindGameObjectWithTag("GUICam").camera;
        anchor.tk2dCamera = cam2d.GetComponent<tk2dCamera>();
        anchor.mainCamera = cam2d;
        transform.parent = cam2d.transform;

        index = 0;
        // lastIndex is the page Back wraps to from page 0.
        lastIndex = 5;
    }





    void FixedUpdate()
    {

        // This is checked every step, so once ShowHint is stored the screen closes as soon as it
        // runs.
        if (PlayerPrefs.HasKey("ShowHint"))
        {
            Close();
            return;
        }

        // After AskToClose the page logic stops, leaving the exit text shown. PauseGame keeps the
        // value set in earlier steps until Close.
        if (exiting)
            return;

        if (Hide_PauseButton.Active == true)
            Hide_PauseButton.Active = false;

        if (HideUpBar.Active == true)
            HideUpBar.Active = false;

        // Set every step, so the game stays paused while the help screen shows.
        GameMind.PauseGame = true;

        // Each page shows its own elements and hides those of the pages one step before and after
        // it, because Next and Back move the index by one.
        switch (index)
        {
            case -1:

                break;

            case 0:
                if (SlowText.gameObject.active == true)
                    SlowText.gameObject.active = false;
                if (Acheivments.gameObject.active == true)
                    Acheivments.gameObject.SetActiveRecursively(false);
                if (controlsAnimation.gameObject.active == false)
                    controlsAnimation.gameObject.active = true;
                if (RotationText.gameObject.active == false)
                    RotationText.gameObject.active = true;
                if (txt_Exit.gameObject.active == true)
                    txt_Exit.gameObject.active = false;

                // Playing only when the clip isn't already running stops it restarting every step.
                // Next and Back stop the clip so the new page's clip can start.
                if (!controlsAnimation.isPlaying())
                    controlsAnimation.Play(0);

                // A new reveal coroutine starts every fixed step, so the text grows by about one
                // character per step after a 0.1 s delay.
                StartCoroutine(DisplayText(RotationText));

                break;

            case 1:
                if (controlsAnimation.gameObject.active == false)
                    controlsAnimation.gameObject.active = true;
                if (SpeedText.gameObject.active == true)
                    SpeedText.gameObject.active = false;
                if (RotationText.gameObject.active == true)
                    RotationText.gameObject.active = false;
                if (SlowText.gameObject.active == false)
                    SlowText.gameObject.active = true;
                if (!controlsAnimation.isPlaying())
                    controlsAnimation.Play(1);
                if (txt_Exit.gameObject.active == true)
                    txt_Exit.gameObject.active = false;
                StartCoroutine(DisplayText(SlowText));

                break;

            case 2:
                if (controlsAnimation.gameObject.active == false)
                    controlsAnimation.gameObject.active = true;

                if (EnergyBarScreen.gameObject.active == true)
                    EnergyBarScreen.gameObject.SetActiveRecursively(false);

                if (SlowText.gameObject.active == true)
                    SlowText.gameObject.active = false;
                if (SpeedText.gameObject.active == false)
                    SpeedText.gameObject.active = true;
                if (!controlsAnimation.isPlaying())
                    controlsAnimation.Play(2);
                if (txt_Exit.gameObject.active == true)
                    txt_Exit.gameObject.active = false;

                StartCoroutine(DisplayText(SpeedText));

                break;
            case 3:

                if (EnergyUnits.gameObject.active == true)
                    EnergyUnits.gameObject.SetActiveRecursively(false);

                if (SpeedText.gameObject.active == true)
                    SpeedText.gameObject.active = false;

                // SetActiveRecursively hides the animation's children together with it.
                if (controlsAnimation.gameObject.active == true)
                    controlsAnimation.gameObject.SetActiveRecursively(false);

                if (EnergyBarScreen.gameObject.active == false)
                    EnergyBarScreen.gameObject.SetActiveRecursively(true);
                if (txt_Exit.gameObject.active == true)
                    txt_Exit.gameObject.active = false;

                StartCoroutine(DisplayText(EnergyBarScreen));


                break;
            case 4:
                if (Acheivments.gameObject.active == true)
                    Acheivments.gameObject.SetActiveRecursively(false);

                if (EnergyBarScreen.gameObject.active == true)
                    EnergyBarScreen.gameObject.SetActiveRecursively(false);

                if (EnergyUnits.gameObject.active == false)
                    EnergyUnits.gameObject.SetActiveRecursively(true);
                if (txt_Exit.gameObject.active == true)
                    txt_Exit.gameObject.active = false;

                StartCoroutine(DisplayText(EnergyUnits));

                break;

            case 5:
                if (controlsAnimation.gameObject.active == true)
                    controlsAnimation.gameObject.SetActiveRecursively(false);

                if (EnergyUnits.gameObject.active == true)
                    EnergyUnits.gameObject.SetActiveRecursively(false);

                if (Acheivments.gameObject.active == false)
                    Acheivments.gameObject.SetActiveRecursively(true);

                if (txt_Exit.gameObject.active == true)
                    txt_Exit.gameObject.active = false;
                StartCoroutine(DisplayText(Acheivments));

                break;
        }
    }

    /// <summary>
    /// Adds at most one character. The length check runs after the wait, which stops overlapping
    /// coroutines from passing the text length.
    /// </summary>
    IEnumerator DisplayText(tk2dTextMesh txt)
    {
        yield return new WaitForSeconds(0.1f);

        if (txt.maxChars < txt.text.Length)
        {
            txt.maxChars++;
            txt.Commit();
        }
        
    }

    void Next()
    {

        index += 1;
        // Wraps forward from 5 to 0. Stopping the animation lets the next page's branch start its
        // own clip.
        if (index > 5)
            index = 0;
        if (controlsAnimation.isPlaying())
            controlsAnimation.Stop();
    }

    void Back()
    {

        index -= 1;
        // Wraps back from 0 to lastIndex, which is 5.
        if (index < 0)
            index = lastIndex;
        if (controlsAnimation.isPlaying())
            controlsAnimation.Stop();
    }

    void Update()
    {
        // Eases the anchor offset toward zero every frame, sliding the panel into place.
        anchor.offset = Vector2.Lerp(anchor.offset, Vector2.zero, Time.smoothDeltaTime * 5f);
    }

    void NeverShow()
    {
        // FixedUpdate only checks that the key exists, not its value.
        PlayerPrefs.SetInt("ShowHint", 1);
        Debug.Log(string.Empty);
        Close();
    }

    void Close()
    {
        // Deactivating the object stops FixedUpdate, so the game is no longer forced to pause.
        gameObject.SetActiveRecursively(false);
        GameMind.PauseGame = false;

        Hide_PauseButton.Active = true;

        HideUpBar.Active = true;
    }

    void AskToClose()
    {
        // Nothing in this class resets exiting, so page switching stays stopped after this.
        exiting = true;
        controlsAnimation.gameObject.SetActiveRecursively(false);
        EnergyBarScreen.gameObject.SetActiveRecursively(false);
        EnergyUnits.gameObject.SetActiveRecursively(false);
        Acheivments.gameObject.SetActiveRecursively(false);

        txt_Exit.gameObject.SetActiveRecursively(true);
    }
}
