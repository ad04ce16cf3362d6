/*
 * Base component for windows: an overridable init hook, and a destroy that removes its own
 * GameObject.
 */
using UnityEngine;
using System;


public class GameWindow : MonoBehaviour
{
    public virtual void init()
    {
    }
    public void destroy()
    {
        if (gameObject != null)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
