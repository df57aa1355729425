/*
 * A MonoBehaviour whose Start, Update and Main hooks are all empty, so attaching it adds no
 * behaviour.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class BarneyFBScript : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Update()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Main()
    {
    }
}
