/*
 * Stores a color number on a target object; it has no behavior.
 */
using UnityEngine;

public class target : MonoBehaviour {
    public int colorNumber;
}
