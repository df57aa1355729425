/*
 * A MonoBehaviour holding only an empty Main method, so attaching it does nothing.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class Character_BACKUP_17997 : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Main()
    {
    }
}
