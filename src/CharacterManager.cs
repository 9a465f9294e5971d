/*
 * Holds the selectable character objects and the chosen index; Awake publishes the instance as
 * Instance.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
    public static CharacterManager Instance;

    public GameObject[] characters;

    public int CurrentCharacterIndex { get; set; }

    private void Awake()
    {
        Instance = this;
    }
}
