/*
 * Moves the object back and forth within ±fMaxPosX and ±fMaxPosY, reversing each axis's direction
 * when it reaches a bound.
 */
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
        // The negated tests also trigger beyond a bound: with fSpeedX 1 and fMaxPosX 2 the object
        // moves right at 1 unit/s until x reaches 2, then left until x reaches -2.
        if (!(this.transform.position.x < this.fMaxPosX))
            this.fMoveSpeedX = -this.fSpeedX;
        else if (!(this.transform.position.x > -this.fMaxPosX))
            this.fMoveSpeedX = this.fSpeedX;
        if (!(this.transform.position.y < this.fMaxPosY))
            this.fMoveSpeedY = -this.fSpeedY;
        else if (!(this.transform.position.y > -this.fMaxPosY))
            this.fMoveSpeedY = this.fSpeedY;
        // Translate moves along the object's local axes by default.
        this.transform.Translate(this.fMoveSpeedX * Time.deltaTime, this.fMoveSpeedY * Time.deltaTime, 0.0f);
    }
   }
