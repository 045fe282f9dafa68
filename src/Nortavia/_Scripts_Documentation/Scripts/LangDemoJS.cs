/*
 * Empty component: its constructor and Main method contain no code.
 */
using System;

using UnityEngine;



[System.Serializable]
public class LangDemoJS : MonoBehaviour {
    public LangDemoJS() {
    }

    public virtual void Main() {
    }
}
