// Stand-in for 2D Toolkit's tk2dButton: a click on the object's collider (OnMouseUp after OnMouseDown)
// sends messageName, with messageValue for the handlers that take one, to targetObject, but only while
// the button is enabled.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";
    public int messageValue;

    void OnMouseUp()
    {
        if (enabled && targetObject != null)
        {
            targetObject.SendMessage(messageName, messageValue);
        }
    }
}
