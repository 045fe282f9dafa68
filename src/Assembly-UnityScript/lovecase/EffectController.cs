/*
 * Base component for effect prefabs. AppStatus fills these fields on each new instance.
 */
using System;
using UnityEngine;
[Serializable]
public class EffectController : MonoBehaviour
{
	public Transform firstTouch;

	public Transform secondTouch;

	public float loveResult;
}
