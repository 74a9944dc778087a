using System;
using System.Text;

/// <summary>
/// The debug log: SceneUtility's resource listings add lines to it, ExceptionTest uploads it whole
/// (GetLog), and the debug console's commands clear it or switch the time stamp ("clear",
/// "time on", "time off", "reset indent"). The console hands each typed line to the keyboard
/// handler (SceneUtility.OnKeyboard).
/// </summary>
public static class CLog
{
	public delegate void KeyboardHandler(string input);

	private static StringBuilder	m_log		= new StringBuilder();
	private static bool				m_time		= false;
	private static int				m_indent	= 0;
	private static KeyboardHandler	m_keyboardHandler;

	public static void SetKeyboardHandler(KeyboardHandler handler)
	{
		m_keyboardHandler = handler;
	}

	public static void Add(string text)
	{
		if (m_time)
		{
			m_log.Append(DateTime.Now.ToString("HH:mm:ss.fff")).Append(' ');
		}
		m_log.Append(' ', m_indent * 2);
		m_log.Append(text).Append('\n');
	}

	public static void Clear()
	{
		m_log.Length = 0;
	}

	public static string GetLog()
	{
		return m_log.ToString();
	}

	public static void TimeOn()
	{
		m_time = true;
	}

	public static void TimeOff()
	{
		m_time = false;
	}

	public static void ResetIndent()
	{
		m_indent = 0;
	}
}
