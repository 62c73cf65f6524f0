/*
 * Loads a named scene after a 0.3-second delay, using a coroutine that waits and then calls
 * Application.LoadLevel.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class SwitchScene : MonoBehaviour
{
    public virtual void LoadLevel(string lname)
    {
        StartCoroutine(WaitTime(0.3f, lname));
    }

    public virtual IEnumerator WaitTime(float time, string lname)
    {
        yield return new WaitForSeconds(time);
        Application.LoadLevel(lname);
    }

    public virtual void Main()
    {
    }
}
