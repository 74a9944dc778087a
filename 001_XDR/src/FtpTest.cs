/*
 * Sets the static FTP connection fields at Start and, on the Send button, uploads a fixed test
 * string as a text file into a named remote folder.
 */
using UnityEngine;

public class FTPTest : MonoBehaviour
{
    void Start()
    {
        CFtp.m_address = "203.0.113.10";
        CFtp.m_port = 21.ToString();
        CFtp.m_id = "anonymous";
        CFtp.m_pwd = "<ftp-password>";
    }

	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnGUI()
    {
        float offsetX = 10;
        float offsetY = 10;
        float stepX = 130;
        float stepY = 30;
        
        // Buttons sit on a grid: column and row index times stepX and stepY, plus a 10-pixel
        // margin; this one is column 0, row 0.
        if (GUI.Button(new Rect(offsetX + 0.0f * stepX, offsetY + 0.0f * stepY, 120.0f, 24.0f), "Send"))
        {
            string content = "fuckfuckfuckfuck 1828";

            CFtp.Upload("sFishing_Log", "fuck2.txt", content);
        }


    }
}
