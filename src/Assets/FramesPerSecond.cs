/*
 * Shows the average frame rate on the attached GUIText, refreshed every updateInterval seconds;
 * Start disables the script when no GUIText is present.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class FramesPerSecond : MonoBehaviour
{
    public float updateInterval = 0.5f;
    private float accum;
    private int frames;
    private float timeleft;

    public virtual void Start()
    {
        if (!this.guiText)
        {
            MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
            this.enabled = false;
        }
        else
            this.timeleft = this.updateInterval;
    }

    public virtual void Update()
    {
        this.timeleft -= Time.deltaTime;
        // Each frame adds timeScale/deltaTime: at 60 fps and timeScale 1, thirty terms of 60 over
        // 0.5 s average to 1800/30 = 60.00.
        this.accum += Time.timeScale / Time.deltaTime;
        ++this.frames;
        if (this.timeleft > 0.0f)
            return;
        this.guiText.text = (this.accum / this.frames).ToString("f2");
        this.timeleft = this.updateInterval;
        this.accum = 0.0f;
        this.frames = 0;
    }
}
