using UnityEngine;
using System.Collections;

/// <summary>
/// UI button extension class that passes its GameObject to a UIInputEx handler once the press is complete
/// </summary>
public class UIButtonExt2 : UIButtonExt {

    /// <summary>
    /// Reference to the script object whose OnInputEx(GameObject) is invoked
    /// </summary>
    public UIInputEx scriptToInvokeEx;

    bool m_isTouched = false;

    /// <summary>
    /// Handles pointer input. When the configured event occurs, the handler is invoked
    /// after a short delay and once the scale animation has finished.
    /// </summary>
    public override void OnInput(ref POINTER_INFO ptr)
    {
        // Disabled or hidden buttons still get base handling but never invoke the handler.
        if (!m_controlIsEnabled || base.IsHidden())
        {
            base.OnInput(ref ptr);
            return;
        }

        base.OnInput(ref ptr);

        if (ptr.evt == whenToInvoke && scriptToInvokeEx != null && null != this && m_isTouched == false)
        {
            StartCoroutine (OnTouched());
        }
    }   

    IEnumerator OnTouched ()
    {
        // Set before the first yield, so presses during the wait fail the OnInput check and start
        // no second coroutine.
        m_isTouched = true;

        try {
            yield return new WaitForSeconds (0.15f);

            // Checks once per frame until the base scale transition is cleared.
            while (null != base._transitScale) {
                yield return null;
            }

            scriptToInvokeEx.OnInputEx (gameObject);
        } finally {
            m_isTouched = false;
        }
    }

    protected override void OnDisable ()
    {
        base.OnDisable ();

        // Coroutines stop when the object is deactivated, so clear the pending press.
        m_isTouched = false;
    }
}
