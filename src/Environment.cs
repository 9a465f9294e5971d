/*
 * Groups a GameObject with a ground color and material, which Unity can serialize because of the
 * attribute.
 */
using UnityEngine;

[System.Serializable]
public struct Environment {
    
    public GameObject environment;

    public Color groundColor;

    public Material groundMat;
}
