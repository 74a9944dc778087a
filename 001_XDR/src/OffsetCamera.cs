/*
 * Moves the camera object between a fixed ready position and offsets from it using iTween.
 * SetReadyPosition places it absolutely, while the fight and hooking moves call iTween.MoveBy,
 * which adds firghtPositionOffset to wherever the object currently is, each with its own duration
 * and easing. SetHookingPosition waits about seven seconds before moving. It moves only if the GUI
 * is still in the casting state and StopHookingPosition has not run. StopHookingPosition cancels
 * the wait and any tween and snaps back to the ready position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OffsetCamera : MonoBehaviour
{
    /// <summary>
    /// Cleared when a hooking move starts and set by StopHookingPosition; the delayed move runs
    /// only while it is still false.
    /// </summary>
    public bool isHookingCameraMoveStop = false;

    public Vector3 readyPosition = new Vector3(0, 0, 0);

    public Vector3 firghtPositionOffset = new Vector3(0, 0, 0);
    public float moveSpeed = 0.3f;
    public float hookingMoveSpeed = 3;
    public float hookingMoveSpeedFast = 0.3f;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void SetReadyPosition()
    {
        transform.localPosition = readyPosition;
    }

    public void SetFightPosition()
    {
        Hashtable args = new Hashtable();

        args["time"] = moveSpeed;
        args["easetype"] = "easeOutQuad";
        args["x"] = firghtPositionOffset.x;
        args["y"] = firghtPositionOffset.y;
        args["z"] = firghtPositionOffset.z;

        iTween.MoveBy(gameObject, args);
    }

    public void SetHookingPosition()
    {
        // Started by its string name so StopCoroutine("_setHookingPosition") can stop it; the fast
        // variant below is started from an IEnumerator, and that string call does not stop it.
        StartCoroutine("_setHookingPosition");
    }

    private IEnumerator _setHookingPosition()
    {
        isHookingCameraMoveStop = false;
        yield return null;
        yield return new WaitForSeconds(7f);

        if (isHookingCameraMoveStop == false && GUIManager.GetInstance().GetState() == eGUIState.eCasting)
        {
            Hashtable args = new Hashtable();

            args["time"] = hookingMoveSpeed;
            args["easetype"] = "easeInOutQuad";
            args["x"] = firghtPositionOffset.x;
            args["y"] = firghtPositionOffset.y;
            args["z"] = firghtPositionOffset.z;

            iTween.MoveBy(gameObject, args);
        }
        yield return null;
    }

    public void StopHookingPosition()
    {
        isHookingCameraMoveStop = true;
        StopCoroutine("_setHookingPosition");

        // Stops running tweens before snapping back, so an unfinished MoveBy cannot keep moving
        // the camera away from readyPosition.
        iTween.Stop(gameObject);
        SetReadyPosition();
    }

    public void SetHookingPositionFast()
    {
        StartCoroutine(_setHookingPositionFast());
    }

    private IEnumerator _setHookingPositionFast()
    {
        yield return null;

        Hashtable args = new Hashtable();

        args["time"] = hookingMoveSpeedFast;
        args["easetype"] = "easeInOutQuad";
        args["x"] = firghtPositionOffset.x;
        args["y"] = firghtPositionOffset.y;
        args["z"] = firghtPositionOffset.z;

        iTween.MoveBy(gameObject, args);

        yield return null;
    }
}
