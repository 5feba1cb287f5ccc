/*
 * Blinks the attached GUIText while GameController's static flags show an idle title screen, and
 * hides it in every other state.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class FlashText : MonoBehaviour
{
    public bool bTextActive = true;

    public virtual void TextFlasher()
    {
        if (!GameController.bGameIsInPlay && !GameController.bGameIsOver && (GameController.bIntroIsFinished && !GameController.bAwaitingInput) && (!GameController.bQuitScreenActive && !GameController.bHowToPlayScreen))
        {
            if (this.bTextActive)
            {
                this.guiText.enabled = false;
                this.bTextActive = false;
            }
            else
            {
                this.guiText.enabled = true;
                this.bTextActive = true;
            }
        }
        else
            this.guiText.enabled = false;
    }

    public virtual void Main()
    {
        // Runs TextFlasher at once and then every second; each call flips visibility, so the text
        // is on for one second and off for the next.
        this.InvokeRepeating("TextFlasher", 0.0f, 1f);
    }
}
