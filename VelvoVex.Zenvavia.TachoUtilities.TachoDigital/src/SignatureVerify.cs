/*
 * Posts a card or VU image to a remote signature verification service as a multipart form upload
 * and returns the service's JSON reply as a SigResponse. The whole body is built in memory first
 * so that its exact length can be set as ContentLength before sending.
 */
using System;
using System.IO;
using System.Net;

using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public class SigResponse
    {
        public string Name { get; set; }
        public long Size { get; set; }
        public bool? Verified { get; set; }
        public string Error { get; set; }
        public string Trep { get; set; }
    };

    public static class SignatureVerify
    {
        public static SigResponse Upload(Stream image)
        {
            string boundary = "-------" + DateTime.Now.Ticks.ToString("x");

            var request = (HttpWebRequest)WebRequest.Create("https://verify-server.example/api/verify");
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.KeepAlive = true;

            MemoryStream memStream = new MemoryStream();
            StreamWriter writer = new StreamWriter(memStream);

            writer.Write("\r\n--" + boundary + "\r\n");
            writer.Write("Content-Disposition: form-data; name=\"file\"; filename=\"image.ddd\"\r\n");
            writer.Write("Content-Transfer-Encoding: application/octet-stream\r\n\r\n");
            // The writer buffers text, so it must be flushed before image bytes go straight into
            // memStream; otherwise the part header would land after the data.
            writer.Flush();

            byte[] buffer = new byte[1024];
            int bytesRead = 0;
            // Copies the image from its current position to its end in 1 KB chunks.
            while ((bytesRead = image.Read(buffer, 0, buffer.Length)) != 0)
            {
                memStream.Write(buffer, 0, bytesRead);
            }

            writer.Write("\r\n--" + boundary + "--\r\n");
            writer.Flush();

            request.ContentLength = memStream.Length;

            using (Stream requestStream = request.GetRequestStream())
            {
                memStream.WriteTo(requestStream);
            }

            memStream.Close();

            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string s = reader.ReadToEnd();
                // Any field missing from the reply stays at its default; for example, Verified
                // stays null.
                var r = JsonConvert.DeserializeObject<SigResponse>(s);

                return r;
            }
        }
    }
}
