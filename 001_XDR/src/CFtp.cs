/*
 * Uploads a string as a file over FTP, using the static server, port and login fields, which must
 * be set before Upload is called. It builds the ftp URI and writes the bytes in one passive,
 * binary request without reading the response.
 */
using System.IO;
using System.Net;
using System.Text;

public class CFtp
{
    public static string m_address;
    public static string m_port;
    public static string m_id;
    public static string m_pwd;

    public static void Upload(string path, string file, string content)
    {
        // Any exception is caught and discarded, so the caller gets no sign of failure.
        try
        {
            //create client
            FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create("ftp://" + m_address + ":" + m_port + "/" + path + "/" + file);
            request.Credentials = new NetworkCredential(m_id, m_pwd);
            request.KeepAlive = false;
            request.UseBinary = true;
            request.UsePassive = true;
            request.Method = WebRequestMethods.Ftp.UploadFile;

            //assign content
            byte[] bytes = Encoding.Default.GetBytes(content.ToCharArray());

            Stream request_stream = request.GetRequestStream();
            request_stream.Write(bytes, 0, bytes.Length);
            request_stream.Close();
            request.Abort();
        }
        catch(System.Exception)
        {
            //ignore
        }
    }    
}
