/*
 * On an NGUI click, forwards this button's id to a ButtonClick method on target, and does nothing
 * when target is unset.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour
{
    public int id;
    public Transform target = null;

    void OnClick()
    {
        if (target == null)
            return;

        target.SendMessage("ButtonClick",id,SendMessageOptions.DontRequireReceiver);
    }
}
