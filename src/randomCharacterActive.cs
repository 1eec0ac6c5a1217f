/*
 * On enable, activates the child at index costumeselection._costume.
 */
using UnityEngine;

public class randomCharacterActive : MonoBehaviour {

    void OnEnable()
    {

        transform.GetChild(costumeselection._costume).gameObject.SetActive(true);
    }

}
