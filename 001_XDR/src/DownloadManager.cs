/*
 * State shared across scenes: the target scenes for success and failure, the live DownloadScript,
 * and a one-shot completion callback.
 */
using System;

public static class DownloadManager
{
	public static string strSucNextSceneName = string.Empty;	
	public static string strFailNextSceneName= string.Empty;
	public static DownloadScript dwScript =null;
	public static bool _debugExecuted = false;
	public static Action _debugComplete = null;
}
