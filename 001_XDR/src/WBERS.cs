/*
 * Posts a log message with project, version, OS and model fields to the Bug entry of the
 * controller's address, port and path tables. The request starts when the WWW is constructed and
 * is not waited on. Because of the Conditional attribute, calls are compiled away unless the WBERS
 * symbol is defined.
 */
using System.Diagnostics;
using UnityEngine;

public class WBERS
{
	[Conditional("WBERS")]
	public static void Log( string message ) {
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddField("project", Caramel.instance.controller._bugReports[0]);
		wwwForm.AddField("subject", "Log");
		wwwForm.AddField("version", Caramel.instance.controller._clientVersion);
		wwwForm.AddField("os_version", Caramel.instance.controller._bugReports[2]);
		wwwForm.AddField("model_name", Caramel.instance.controller._bugReports[3]);
		wwwForm.AddField("message", message);
		WWW www = new WWW("http://" + Caramel.instance.controller.addresses[CaramelController.Address.Bug] + ":" + Caramel.instance.controller.ports[CaramelController.Address.Bug] + Caramel.instance.controller.uris[CaramelController.Address.Bug], wwwForm);
	}
}
