/*
 * Holds two process-wide static flags that start off, with no logic of their own.
 */
using UnityEngine;
using SOLVEZO;

public class DevOption{

    public static bool m_showFPS = false;
    public static bool m_buddyMode = false;

    public DevOption()
    {
    }
}
