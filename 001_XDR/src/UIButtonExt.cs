using UnityEngine;

/// <summary>
/// The project's extended button: UIButtonExtLight's button with its highlight scale on press
/// (_transitScale) and SetControlEnable.
/// </summary>
public class UIButtonExt : UIButtonExtLight
{
}
