/*
 * Keeps the rigidbody spinning about z at 5 radians per second by resetting that axis every frame,
 * leaving x and y unchanged.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class RotateCog : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        int spinSpeed = 5;
        Vector3 angularVelocity = this.rigidbody.angularVelocity;
        angularVelocity.z = spinSpeed;
        this.rigidbody.angularVelocity = angularVelocity;
    }
}
