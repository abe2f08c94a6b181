using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;
using Xunit;

namespace TM.Tests
{
	/// <summary>A tiny SOAP responder on 127.0.0.1: answers each operation from a table, or with a fault.</summary>
	public sealed class SoapResponder : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
		public readonly List<string> Calls = new List<string>();
		public readonly string Url;

		public SoapResponder()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			Url = "http://127.0.0.1:" + port;
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); } catch { return; }
				string op = c.Request.Headers["SOAPAction"].Trim('"').Replace("http://tempuri.org/", "");
				string body = new StreamReader(c.Request.InputStream).ReadToEnd();
				lock (Calls) Calls.Add(op + " " + body);
				string answer;
				Answers.TryGetValue(op, out answer);
				string xml = answer != null && answer.StartsWith("FAULT:")
					? "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + answer.Substring(6) + "</faultstring></soap:Fault>"
					: "<" + op + "Response xmlns=\"http://tempuri.org/\">" + (answer == null ? "" : "<" + op + "Result>" + answer + "</" + op + "Result>") + "</" + op + "Response>";
				byte[] b = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + xml + "</soap:Body></soap:Envelope>");
				c.Response.StatusCode = answer != null && answer.StartsWith("FAULT:") ? 500 : 200;
				c.Response.ContentType = "text/xml; charset=utf-8";
				c.Response.OutputStream.Write(b, 0, b.Length);
				c.Response.Close();
			}
		}

		public void Dispose() { listener.Close(); }
	}

	[Collection("TM.Settings statics")]
	public class ServerTests : IDisposable
	{
		readonly SoapResponder server = new SoapResponder();

		public ServerTests()
		{
			tmSettings.Tacho_WebService_URL = server.Url;
			tmSettings.ClientID = 7;
			tmCompany.CompanyCode = tmCompany.SoapUser = "ACME";
			tmCompany.SoapPassword = "soap-password-16";
			TMProxy.IctNoProxy = true;
			server.Answers["GetWebServerTimeUTC"] = DateTime.UtcNow.ToString("s");
			server.Answers["SessionRegisterDetail"] = wsEncryption.encrypt("123456", "soap-password-16");
			ws.ResetSessions();
		}

		public void Dispose() { server.Dispose(); }

		[Fact]
		public void SessionRegistersAndProxyCallCarriesItsId()
		{
			ulong sid = ws.Main.SessionId;
			new TGAccess_S().SelectLogin(sid, "jo", "dom");

			Assert.Equal(123456UL, sid);
			Assert.Contains(server.Calls, c => c.StartsWith("SelectLogin ") && c.Contains("<sid>123456</sid>"));
		}

		[Fact]
		public void FailedCallIsHandledByResettingTheSession()
		{
			server.Answers["SelectLogin"] = "FAULT:One or more errors were found";
			Exception fault = Record.Exception(() => new TGAccess_S().SelectLogin(ws.Main.SessionId, "jo", "dom"));
			string message;
			bool tryAgain;

			Assert.IsAssignableFrom<SoapException>(fault);
			Assert.True(ws.Main.HandleException(fault, true, out message, out tryAgain));
			Assert.Equal("Automatically reconnected to server", message);
			Assert.NotEqual(0UL, ws.Main.SessionId);
			Assert.Equal(2, server.Calls.FindAll(c => c.StartsWith("SessionRegisterDetail ")).Count);
		}

		[Fact]
		public void VersionChecksCompareTheServersVersionsWithTheApp()
		{
			VelvoVex.ClientSettings.AppVersion = new Version(2, 3);
			server.Answers["GetMinimumTMClientVersion"] = "2.4.0";
			server.Answers["GetRequiredTMClientVersion"] = "2.3";

			Assert.True(WebServerInfo.IsOlderThanMinimumVersion());
			Assert.False(WebServerInfo.IsOlderThanRequiredVersion());
		}
	}
}
