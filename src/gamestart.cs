/*
 * Sets the shared static flag that lets player input move the character.
 */
using UnityEngine;

[System.Serializable]
public class gamestart : MonoBehaviour{
    public virtual void Main() {
        playerControls.cancontrol = true;
    }
}
