/*
 * Static helpers over iTween's camera fade. SetTexture builds the overlay texture, and each fade
 * adds that texture and runs the fade with the given options. When the fade ends, the named method
 * is called on target.
 */
using System.Collections;

class CFade
{
    static UnityEngine.Texture2D m_texture;

    public static void SetTexture(UnityEngine.Color color)
    {
        m_texture = iTween.CameraTexture(color);
    }

    public static void FadeTo(float amount, float time, float delay, UnityEngine.GameObject target, string complete)
    {
        Hashtable table = new Hashtable();
        table.Add("amount", amount);
        table.Add("time", time);
        table.Add("delay", delay);
        table.Add("looptype", iTween.LoopType.none);
        table.Add("oncompletetarget", target);
        table.Add("oncomplete", complete);

        // Uses the texture from the last SetTexture call; the 1 is iTween's depth argument for the
        // overlay.
        iTween.CameraFadeAdd(m_texture, 1);
        iTween.CameraFadeTo(table);
    }

    public static void FadeFrom(float amount, float time, float delay, UnityEngine.GameObject target, string complete)
    {
        Hashtable table = new Hashtable();
        table.Add("amount", amount);
	    table.Add("time",time);
	    table.Add("delay",delay);
	    table.Add("looptype",iTween.LoopType.none);
	    table.Add("oncompletetarget",target);
	    table.Add("oncomplete",complete);
	
	    iTween.CameraFadeAdd(m_texture, 1);
        iTween.CameraFadeFrom(table);
    }
}
