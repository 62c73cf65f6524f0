/*
 * Keeps one exit panel alive across scene loads: pressing Escape plays the Animator's "movein"
 * state, QuitPanel plays "moveout", and ExitApp quits the application.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class ExitPanel : MonoBehaviour
{
    public Animator Panel;

    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        GameObject[] g = UnityEngine.GameObject.FindGameObjectsWithTag("Exit");
        // When more than one "Exit"-tagged object exists, this object destroys itself whatever its
        // index, so the copy whose Awake already ran stays.
        if (g.Length > 1)
        {
            for (var h = 0; h < g.Length; h++)
            {
                if (h != 0)
                    UnityEngine.Object.Destroy(gameObject);
            }
        }
    }

    public virtual void ExitApp()
    {
        UnityEngine.Application.Quit();
    }

    public virtual void QuitPanel()
    {
        Panel.Play("moveout");
    }

    public virtual void PanelIn()
    {
        Panel.Play("movein");
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
        {
            PanelIn();
        }
    }

    public virtual void Main()
    {
    }
}
