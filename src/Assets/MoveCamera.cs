using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class MoveCamera : MonoBehaviour
{
    public float fMaxPosY;
    public float fMaxPosX;
    private float fMoveSpeedX;
    public float fSpeedX;
    private float fMoveSpeedY;
    public float fSpeedY;

    public virtual void Start()
    {
        this.fMoveSpeedX = this.fSpeedX;
        this.fMoveSpeedY = this.fSpeedY;
    }

    public virtual void Update()
    {
        if (!((double) this.transform.position.x < (double) this.fMaxPosX))
            this.fMoveSpeedX = -this.fSpeedX;
        else if (!((double) this.transform.position.x > -(double) this.fMaxPosX))
            this.fMoveSpeedX = this.fSpeedX;
        if (!((double) this.transform.position.y < (double) this.fMaxPosY))
            this.fMoveSpeedY = -this.fSpeedY;
        else if (!((double) this.transform.position.y > -(double) this.fMaxPosY))
            this.fMoveSpeedY = this.fSpeedY;
        this.transform.Translate((float) ((double) this.fMoveSpeedX * (double) Time.deltaTime), (float) ((double) this.fMoveSpeedY * (double) Time.deltaTime), 0.0f);
    }
   }
