/*
 * Wraps an HttpWebRequest so the body the caller writes is gathered in memory and sent
 * gzip-compressed, and hands the reply back through a wrapper that decompresses it when its
 * Content-Encoding names gzip. Most settings pass straight through to the inner request. The
 * caller must write the body through GetRequestStream before GetResponse, which compresses, sends
 * and waits for the reply in one step.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;

namespace TM.Server {
    /// <summary>
    /// The gzip wrapper that the proxies' GetWebRequest hands back when TMProxy.IctCompression is
    /// on: the SOAP request body is gzip-compressed on its way out, and a gzip reply is
    /// decompressed through HttpWebResponseDecompressed.
    /// </summary>
    public class HttpWebRequestCompressed : WebRequest {
        private HttpWebRequest request;
        private MemoryStream body;

        public HttpWebRequestCompressed(HttpWebRequest request) {
            this.request = request;
        }

        public override string Method { get { return request.Method; } set { request.Method = value; } }
        public override Uri RequestUri { get { return request.RequestUri; } }
        public override WebHeaderCollection Headers { get { return request.Headers; } set { request.Headers = value; } }
        public override string ContentType { get { return request.ContentType; } set { request.ContentType = value; } }
        /// <summary>
        /// Reports the uncompressed length written so far; sets are ignored because GetResponse
        /// gives the inner request the compressed length.
        /// </summary>
        public override long ContentLength { get { return body == null ? 0 : body.Length; } set { } }
        public override ICredentials Credentials { get { return request.Credentials; } set { request.Credentials = value; } }
        public override bool UseDefaultCredentials { get { return request.UseDefaultCredentials; } set { request.UseDefaultCredentials = value; } }
        public override bool PreAuthenticate { get { return request.PreAuthenticate; } set { request.PreAuthenticate = value; } }
        public override IWebProxy Proxy { get { return request.Proxy; } set { request.Proxy = value; } }
        public override int Timeout { get { return request.Timeout; } set { request.Timeout = value; } }
        public override string ConnectionGroupName { get { return request.ConnectionGroupName; } set { request.ConnectionGroupName = value; } }

        public override Stream GetRequestStream() {
            // Each call starts a fresh buffer, so only the last stream's content is sent.
            body = new MemoryStream();
            return body;
        }

        public override WebResponse GetResponse() {
            // ToArray still works after the caller closes the stream; with no body at all an empty
            // payload is compressed.
            byte[] data = body == null ? new byte[0] : body.ToArray();
            MemoryStream zipped = new MemoryStream();
            // Disposing the gzip stream writes its trailer, and leaveOpen keeps zipped usable for
            // the length and copy that follow.
            using (GZipStream gz = new GZipStream(zipped, CompressionMode.Compress, true))
                gz.Write(data, 0, data.Length);
            request.ContentLength = zipped.Length;
            // Keeps the inner response raw, so HttpWebResponseDecompressed alone decides on
            // decompression from Content-Encoding.
            request.AutomaticDecompression = DecompressionMethods.None;
            using (Stream s = request.GetRequestStream())
                zipped.WriteTo(s);
            return new HttpWebResponseDecompressed((HttpWebResponse)request.GetResponse());
        }

        public override void Abort() {
            request.Abort();
        }
    }

    /// <summary>The reply of an HttpWebRequestCompressed, decompressed when the server sent it gzipped.</summary>
    public class HttpWebResponseDecompressed : WebResponse {
        private HttpWebResponse response;

        public HttpWebResponseDecompressed(HttpWebResponse response) {
            this.response = response;
        }

        public HttpStatusCode StatusCode { get { return response.StatusCode; } }
        public override string ContentType { get { return response.ContentType; } set { } }
        /// <summary>
        /// The length is the server's, so it is that of the compressed data when the reply is
        /// gzipped; sets are ignored.
        /// </summary>
        public override long ContentLength { get { return response.ContentLength; } set { } }
        public override WebHeaderCollection Headers { get { return response.Headers; } }
        public override Uri ResponseUri { get { return response.ResponseUri; } }

        public override Stream GetResponseStream() {
            Stream s = response.GetResponseStream();
            // Concatenating with an empty string turns a missing encoding into an empty one, and
            // ToLower makes the check case-insensitive.
            if (("" + response.ContentEncoding).ToLower().Contains("gzip"))
                return new GZipStream(s, CompressionMode.Decompress);
            return s;
        }

        public override void Close() {
            response.Close();
        }
    }
}
