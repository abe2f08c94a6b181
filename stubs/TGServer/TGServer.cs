// Stand-in for the program's remote SOAP server (not the real service): answers the operations of
// 020's proxies TGAccess_S and TGAccess4RemoteDownload on 127.0.0.1, in the shapes those proxies
// read, by serialising 020's own wire types with the proxies' own method signatures.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using TM.Server;
using TM.Server.WebService4;

namespace TM.Stubs
{
	/// <summary>
	/// The server stand-in: sessions, the companies and users it holds, a store of the records the
	/// program sends (TGStore), and the remote-download queue. Start it with new TGServer() on a free
	/// port (or a given one); Url is what the program's web-service URL setting should hold.
	/// </summary>
	public partial class TGServer : IDisposable
	{
		public const string Ns = "http://tempuri.org/";
		public const string CompanyCode = "ACME", UserLogin = "admin", UserPassword = "admin-password";
		/// <summary>
		/// The company's SOAP login is its user's: the first-run setup keeps the login it verified as the
		/// company's SOAP user and password. The password keys the session id's TripleDES (16 bytes); one
		/// of 8 bytes or fewer leaves a weak key, which the encryption refuses.
		/// </summary>
		public const string SoapUser = UserLogin, SoapPassword = UserPassword;

		public class Company { public string Code, Name, SoapUser, SoapPassword; }
		public class User { public string Login, Password, Domain, CompanyCode, FirstName, Surname; public int MemberCode; }

		public readonly List<Company> Companies = new List<Company>();
		public readonly List<User> Users = new List<User>();
		/// <summary>The clients given an id by GetClientId, each of its session's company.</summary>
		public readonly List<TGClient> Clients = new List<TGClient>();
		public readonly TGStore Store = new TGStore(typeof(TGAccess_S));
		/// <summary>Each operation called, in order, as "name".</summary>
		public readonly List<string> Calls = new List<string>();
		public readonly string Url;
		/// <summary>The client versions the server asks for (GetRequired/Minimum/LatestTMClientVersion); none when empty.</summary>
		public string RequiredVersion = "", MinimumVersion = "", LatestVersion = "";

		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<ulong, Company> sessions = new Dictionary<ulong, Company>();
		readonly Dictionary<string, Operation> operations = new Dictionary<string, Operation>();
		ulong lastSession = (ulong)new Random().Next(1000, 1000000) * 1000;
		int lastClientId;

		class Operation { public MethodInfo Method; public XmlSerializer Request, Response; }

		public TGServer() : this(0) { }

		/// <summary>Listens on http://127.0.0.1:port/ (a free port when 0) with one company and one user.</summary>
		public TGServer(int port)
		{
			if (port == 0)
			{
				var l = new TcpListener(IPAddress.Loopback, 0);
				l.Start();
				port = ((IPEndPoint)l.LocalEndpoint).Port;
				l.Stop();
			}
			foreach (Type proxy in new[] { typeof(TGAccess_S), typeof(TGAccess4RemoteDownload) })
				foreach (MethodInfo m in proxy.GetMethods())
					if (m.IsDefined(typeof(SoapDocumentMethodAttribute), false) && !operations.ContainsKey(m.Name))
						operations[m.Name] = new Operation { Method = m };
			Companies.Add(new Company { Code = CompanyCode, Name = "Acme Haulage", SoapUser = SoapUser, SoapPassword = SoapPassword });
			Store.Keep(new WMCompany { comp_code = CompanyCode, name = Companies[0].Name });
			Users.Add(new User { Login = UserLogin, Password = UserPassword, Domain = CompanyCode, CompanyCode = CompanyCode, FirstName = "Ada", Surname = "Admin", MemberCode = 1 });
			Url = "http://127.0.0.1:" + port;
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Dispose() { listener.Close(); }

		/// <summary>A test's own call: the company becomes a paying member (SelectSubscription answers "live").</summary>
		public void SetMember(string compCode, string membershipStatus = "live")
		{
			Store.Keep(new WMSubscription { comp_code = compCode, membership_status = membershipStatus, service_code = "TM", membership_from = DateTime.Today, membership_to = DateTime.Today.AddYears(1) });
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); } catch { return; }
				ThreadPool.QueueUserWorkItem(_ => Answer(c));
			}
		}

		void Answer(HttpListenerContext c)
		{
			string xml;
			int status = 200;
			try
			{
				xml = c.Request.HttpMethod == "POST" ? Invoke(c.Request) : "";
			}
			catch (Exception x)
			{
				status = 500;
				xml = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(x.Message) + "</faultstring></soap:Fault>";
			}
			byte[] b = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" + xml + "</soap:Body></soap:Envelope>");
			try
			{
				c.Response.StatusCode = status;
				c.Response.ContentType = "text/xml; charset=utf-8";
				c.Response.OutputStream.Write(b, 0, b.Length);
				c.Response.Close();
			}
			catch (Exception) { }
		}

		/// <summary>Reads the request with the proxy method's own parameters, answers, and writes the result as the proxy reads it.</summary>
		string Invoke(HttpListenerRequest request)
		{
			string name = (request.Headers["SOAPAction"] ?? "").Trim('"');
			name = name.Substring(name.LastIndexOf('/') + 1);
			Operation op;
			if (!operations.TryGetValue(name, out op))
				throw new Exception("Unknown operation " + name);
			lock (op)
				if (op.Request == null)
				{
					ParameterInfo[] ps = op.Method.GetParameters();
					var ins = new XmlReflectionMember[ps.Length];
					for (int i = 0; i < ps.Length; i++)
						ins[i] = new XmlReflectionMember { MemberName = ps[i].Name, MemberType = ps[i].ParameterType, XmlAttributes = new XmlAttributes(ps[i]) };
					var outs = op.Method.ReturnType == typeof(void) ? new XmlReflectionMember[0] : new[] { new XmlReflectionMember { MemberName = name + "Result", MemberType = op.Method.ReturnType, XmlAttributes = new XmlAttributes(op.Method.ReturnTypeCustomAttributes) } };
					op.Request = XmlSerializer.FromMappings(new XmlMapping[] { new XmlReflectionImporter().ImportMembersMapping(name, Ns, ins, true) })[0];
					op.Response = XmlSerializer.FromMappings(new XmlMapping[] { new XmlReflectionImporter().ImportMembersMapping(name + "Response", Ns, outs, true) })[0];
				}
			Stream body = request.InputStream;
			if ((request.Headers["Content-Encoding"] ?? "").Contains("gzip"))
				body = new GZipStream(body, CompressionMode.Decompress);
			XmlReader r = XmlReader.Create(body);
			r.ReadToFollowing(name, Ns);
			object[] args = (object[])op.Request.Deserialize(r);
			lock (Calls) Calls.Add(name);
			object result = Answer(op.Method, args);
			var w = new StringWriter();
			using (XmlWriter xw = XmlWriter.Create(w, new XmlWriterSettings { OmitXmlDeclaration = true }))
				op.Response.Serialize(xw, op.Method.ReturnType == typeof(void) ? new object[0] : new[] { result });
			return w.ToString();
		}

		Company SessionCompany(object sid)
		{
			lock (sessions)
				return sessions[(ulong)sid];
		}

		object Answer(MethodInfo m, object[] a)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length > 0 && ps[0].Name == "sid")
				lock (sessions)
					if (!sessions.ContainsKey((ulong)a[0]))
						throw new Exception("One or more errors were found: session " + a[0] + " is not registered");
			switch (m.Name)
			{
				case "SessionRegister":
				case "SessionRegisterDetail":
					Company comp = Companies.Find(co => co.SoapUser == (string)a[0]);
					if (comp == null)
						throw new Exception("Unknown user " + a[0]);
					lock (sessions)
					{
						sessions[++lastSession] = comp;
						return wsEncryption.encrypt(lastSession.ToString(), comp.SoapPassword);
					}
				case "GetUserFullName":
					User held = Users.Find(us => us.Login == (string)a[1]);
					return held == null ? "" : held.FirstName + " " + held.Surname;
				case "GetClientId":
					// The client as its session detail describes it, created in the session that registers it.
					TSessionDetail d = (TSessionDetail)a[1];
					lock (Clients)
					{
						Clients.Add(new TGClient { clientId = ++lastClientId, compCode = SessionCompany(a[0]).Code, created = DateTime.Now, lastSession = DateTime.Now, clientVersion = d.clientVersion, osName = d.os_name, osVersion = d.os_version, ipAddress = d.ip_address, pcName = d.pc_name, descript = d.descript });
						return lastClientId;
					}
				case "SelectTGClientList":
					string clientsOf = SessionCompany(a[0]).Code;
					lock (Clients)
						return Clients.FindAll(cl => cl.compCode == clientsOf).ToArray();
				case "UserLogin":
					User u = Users.Find(us => us.Login == (string)a[0] && us.Password == (string)a[1] && (string.IsNullOrEmpty((string)a[3]) || us.CompanyCode == (string)a[3]));
					return u == null
						? new TMClientLoginResponse { Authorised = false, RejectCode = "login", RejectReason = "Unknown login or wrong password" }
						: new TMClientLoginResponse { Authorised = true, Username = u.Login, Domain = u.Domain, FirstName = u.FirstName, Surname = u.Surname, MemberCode = u.MemberCode, CompanyCode = u.CompanyCode };
				case "GetServerStatus":
					return new ServerStatus { serverUp = true };
				case "IsAcceptingData":
					return true;
				case "GetWebServerTimeUTC":
					return DateTime.UtcNow;
				case "GetRequiredTMClientVersion":
					return RequiredVersion;
				case "GetMinimumTMClientVersion":
					return MinimumVersion;
				case "GetLatestTMClientVersion":
					return LatestVersion;
				case "GetWebServerName":
					return "127.0.0.1";
				case "SelectSubscription":
					// Unpaid: a company is no member unless a test's own SetMember call stored its subscription.
					return Store.Answer(m, a) ?? new WMSubscription { comp_code = (string)a[1], membership_status = "non_member", service_code = (string)a[2], service_type = (string)a[2] };
				case "SelectRegistry":
					return Store.Answer(m, a) ?? new WMRegistry { keyName = (string)a[1], serverName = (string)a[2], regValue = "" };
				case "CreateUser":
					// An office user: the member gets the next member code, its login that code as its PIN.
					WMUser nu = (WMUser)a[1];
					foreach (object o in new object[] { nu.member, nu.memberType, nu.workerOpts })
						Store.Keep(o);
					nu.login.mem_code = nu.memberType.mem_code = nu.member.mem_code;
					nu.login.login_code = nu.member.mem_code.ToString();
					Store.Keep(nu.login);
					return nu;
			}
			object result;
			return RemoteDownload(m.Name, a, out result) ? result : Store.Answer(m, a);
		}
	}

	static class Program
	{
		/// <summary>TGServer.exe port [download.xml]: serves until stopped; the file queues a remote-download request.</summary>
		static void Main(string[] args)
		{
			var server = new TGServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
			if (args.Length > 1)
				server.QueueDownloadRequest(args[1]);
			Console.WriteLine("TGServer stand-in listening on " + server.Url + " (company " + TGServer.CompanyCode + ", user " + TGServer.UserLogin + ")");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
