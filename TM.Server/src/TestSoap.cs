/*
 * A Windows Forms diagnostic window that posts hand-built SOAP 1.2 envelopes to the configured web
 * service and shows what happened in three read-only text boxes. A button handler sets the wait
 * cursor and calls a Test method, which writes an envelope into a MemoryStream and passes it to
 * DoSOAPCall. DoSOAPCall sends it, then fills ResultString with the request headers and envelope,
 * OutputTextBox with the response headers, and ResultDetail with the response body or error text.
 * The two log handlers read those boxes back into a support report, which goes either to a mailto
 * link or to a text file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Xml;

namespace TM.Server
{
	/// <summary>
	/// Zusammenfassung für SoapTest.
	/// </summary>
	public class TestSoap : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the response body line by line, or the error text when a call fails.
		/// </summary>
		private System.Windows.Forms.TextBox ResultDetail;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonTestGet;
		private System.Windows.Forms.Button buttonTestPost;
		private System.Windows.Forms.TextBox InputAction;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonTestGetHeader;
		private System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.Panel Panel2;
		private System.Windows.Forms.Panel Panel3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Shows the response headers of the last call.
		/// </summary>
		private System.Windows.Forms.TextBox OutputTextBox;
		/// <summary>
		/// Shows the request headers set before sending, followed by the posted envelope.
		/// </summary>
		private System.Windows.Forms.TextBox ResultString;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Button btn_LogToHttpWebResponse;
		private System.Windows.Forms.Panel RequestHeadersHeader;
		private System.Windows.Forms.Button btn_LogToFile;
		private System.ComponentModel.Container components;

		public TestSoap()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Bereinigen, alle verwendeten Ressourcen freigeben.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The null check matters because InitializeComponent never assigns components.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.ResultDetail = new System.Windows.Forms.TextBox();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.ResultString = new System.Windows.Forms.TextBox();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.buttonTestGet = new System.Windows.Forms.Button();
            this.buttonTestPost = new System.Windows.Forms.Button();
            this.buttonTestGetHeader = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.InputAction = new System.Windows.Forms.TextBox();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.label4 = new System.Windows.Forms.Label();
            this.RequestHeadersHeader = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.label6 = new System.Windows.Forms.Label();
            this.OutputTextBox = new System.Windows.Forms.TextBox();
            this.btn_LogToFile = new System.Windows.Forms.Button();
            this.btn_LogToHttpWebResponse = new System.Windows.Forms.Button();
            this.Panel2.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.RequestHeadersHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // ResultDetail
            // 
            this.ResultDetail.AcceptsReturn = true;
            this.ResultDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultDetail.Location = new System.Drawing.Point(16, 24);
            this.ResultDetail.Multiline = true;
            this.ResultDetail.Name = "ResultDetail";
            this.ResultDetail.ReadOnly = true;
            this.ResultDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ResultDetail.Size = new System.Drawing.Size(632, 128);
            this.ResultDetail.TabIndex = 0;
            this.ResultDetail.Text = "";
            // 
            // Panel2
            // 
            this.Panel2.Controls.Add(this.label2);
            this.Panel2.Controls.Add(this.ResultDetail);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 360);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(664, 164);
            this.Panel2.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(168, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "RESULT - detail";
            // 
            // ResultString
            // 
            this.ResultString.AcceptsReturn = true;
            this.ResultString.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultString.Location = new System.Drawing.Point(16, 48);
            this.ResultString.Multiline = true;
            this.ResultString.Name = "ResultString";
            this.ResultString.ReadOnly = true;
            this.ResultString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ResultString.Size = new System.Drawing.Size(632, 136);
            this.ResultString.TabIndex = 1;
            this.ResultString.Text = "";
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.btn_LogToHttpWebResponse);
            this.Panel1.Controls.Add(this.btn_LogToFile);
            this.Panel1.Controls.Add(this.buttonTestGet);
            this.Panel1.Controls.Add(this.buttonTestPost);
            this.Panel1.Controls.Add(this.buttonTestGetHeader);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(664, 40);
            this.Panel1.TabIndex = 3;
            // 
            // buttonTestGet
            // 
            this.buttonTestGet.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTestGet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTestGet.ForeColor = System.Drawing.SystemColors.WindowText;
            this.buttonTestGet.Location = new System.Drawing.Point(152, 8);
            this.buttonTestGet.Name = "buttonTestGet";
            this.buttonTestGet.Size = new System.Drawing.Size(128, 23);
            this.buttonTestGet.TabIndex = 4;
            this.buttonTestGet.Text = "Test GET";
            this.buttonTestGet.Click += new System.EventHandler(this.testbutton2_Click);
            // 
            // buttonTestPost
            // 
            this.buttonTestPost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTestPost.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTestPost.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTestPost.ForeColor = System.Drawing.SystemColors.WindowText;
            this.buttonTestPost.Location = new System.Drawing.Point(576, 8);
            this.buttonTestPost.Name = "buttonTestPost";
            this.buttonTestPost.TabIndex = 1;
            this.buttonTestPost.Text = "Test POST";
            this.buttonTestPost.Click += new System.EventHandler(this.CloseEvent);
            // 
            // buttonTestGetHeader
            // 
            this.buttonTestGetHeader.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTestGetHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonTestGetHeader.ForeColor = System.Drawing.SystemColors.WindowText;
            this.buttonTestGetHeader.Location = new System.Drawing.Point(24, 8);
            this.buttonTestGetHeader.Name = "buttonTestGetHeader";
            this.buttonTestGetHeader.Size = new System.Drawing.Size(128, 23);
            this.buttonTestGetHeader.TabIndex = 0;
            this.buttonTestGetHeader.Text = "GET with Header";
            this.buttonTestGetHeader.Click += new System.EventHandler(this.testbutton1_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Action:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InputAction
            // 
            this.InputAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InputAction.Location = new System.Drawing.Point(64, 8);
            this.InputAction.Name = "InputAction";
            this.InputAction.ReadOnly = true;
            this.InputAction.Size = new System.Drawing.Size(584, 21);
            this.InputAction.TabIndex = 2;
            this.InputAction.Text = "";
            // 
            // Panel3
            // 
            this.Panel3.Controls.Add(this.splitter2);
            this.Panel3.Controls.Add(this.label4);
            this.Panel3.Controls.Add(this.ResultString);
            this.Panel3.Controls.Add(this.InputAction);
            this.Panel3.Controls.Add(this.label3);
            this.Panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel3.Location = new System.Drawing.Point(0, 40);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(664, 192);
            this.Panel3.TabIndex = 4;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 189);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(664, 3);
            this.splitter2.TabIndex = 4;
            this.splitter2.TabStop = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(168, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "RESULT - short";
            // 
            // RequestHeadersHeader
            // 
            this.RequestHeadersHeader.Controls.Add(this.splitter1);
            this.RequestHeadersHeader.Controls.Add(this.label6);
            this.RequestHeadersHeader.Controls.Add(this.OutputTextBox);
            this.RequestHeadersHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.RequestHeadersHeader.Location = new System.Drawing.Point(0, 232);
            this.RequestHeadersHeader.Name = "RequestHeadersHeader";
            this.RequestHeadersHeader.Size = new System.Drawing.Size(664, 128);
            this.RequestHeadersHeader.TabIndex = 5;
            // 
            // OutputTextBox
            // 
            this.OutputTextBox.AcceptsReturn = true;
            this.OutputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OutputTextBox.Location = new System.Drawing.Point(16, 24);
            this.OutputTextBox.Multiline = true;
            this.OutputTextBox.Name = "ResultString";
            this.OutputTextBox.ReadOnly = true;
            this.OutputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.OutputTextBox.Size = new System.Drawing.Size(632, 96);
            this.OutputTextBox.TabIndex = 1;
            this.OutputTextBox.Text = "";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 125);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(664, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(168, 16);
            this.label6.TabIndex = 2;
            this.label6.Text = "Debugging information";
            // 
            // btn_LogToFile
            // 
            this.btn_LogToFile.BackColor = System.Drawing.SystemColors.Control;
            this.btn_LogToFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_LogToFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_LogToFile.Location = new System.Drawing.Point(296, 8);
            this.btn_LogToFile.Name = "button3";
            this.btn_LogToFile.Size = new System.Drawing.Size(128, 23);
            this.btn_LogToFile.TabIndex = 5;
            this.btn_LogToFile.Text = "Log To Support";
            this.btn_LogToFile.Click += new System.EventHandler(this.Btn_LogToFileClick);
            // 
            // btn_LogToHttpWebResponse
            // 
            this.btn_LogToHttpWebResponse.BackColor = System.Drawing.SystemColors.Control;
            this.btn_LogToHttpWebResponse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_LogToHttpWebResponse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_LogToHttpWebResponse.Location = new System.Drawing.Point(424, 8);
            this.btn_LogToHttpWebResponse.Name = "button1";
            this.btn_LogToHttpWebResponse.Size = new System.Drawing.Size(128, 23);
            this.btn_LogToHttpWebResponse.TabIndex = 6;
            this.btn_LogToHttpWebResponse.Text = "Test JSON Post";
            this.btn_LogToHttpWebResponse.Click += new System.EventHandler(this.Btn_LogToHttpWebResponseClick);
            // 
            // TestSoap
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(664, 524);
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.RequestHeadersHeader);
            this.Controls.Add(this.Panel3);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.Name = "TestSoap";
            this.Text = "TestSoap";
            this.Load += new System.EventHandler(this.TestSoapLoad);
            this.Panel2.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.Panel3.ResumeLayout(false);
            this.RequestHeadersHeader.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds a GetSystemTime envelope whose header carries only the WS-Addressing Action, with
		/// no session data, and posts it to the "/taco/systemtime" path.
		/// </summary>
		private void TestGetSystemTime()
		{
			string SERVER_ACTION = TM.Settings.tmSettings.Tacho_WebService_URL + "/taco/systemtime";
			string SOAP_ACTION = "GetSystemTime";
			
			// The envelope is buffered in memory so DoSOAPCall can rewind it, read it once and use
			// the text both for display and for the request body.
			MemoryStream postStream = new MemoryStream();

			StreamWriter postStreamWriter = new StreamWriter(postStream);
			
			postStreamWriter.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>");		
			postStreamWriter.Write("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\">");
			postStreamWriter.Write("  <soap:Header>" +
				"    <wsa:Action xmlns:wsa=\"http://www.w3.org/2005/08/addressing\">http://www.selsavo.at/TM_Webservice/GetSystemTime</wsa:Action>" +
				"  </soap:Header>" +
				"  <soap:Body>" +
				"    <GetSystemTime xmlns=\"http://www.selsavo.at/TM_Webservice/\" />");
			postStreamWriter.Write("  </soap:Body>");
			postStreamWriter.Write("</soap:Envelope>");	

			// StreamWriter buffers its output, so without this Flush the MemoryStream could still
			// be empty or cut short when DoSOAPCall reads it.
			postStreamWriter.Flush();		
			
			DoSOAPCall(SERVER_ACTION, SOAP_ACTION, postStream);

			// These closes come after DoSOAPCall because the buffered envelope must stay readable
			// until it has been copied into the request.
			postStreamWriter.Close();
			postStream.Close();
		}

		private void TestGetCompany()
		{
			string SERVER_ACTION = TM.Settings.tmSettings.Tacho_WebService_URL + "/taco/getcompany";
			string SOAP_ACTION = "GetCompany";

			// This date is written as the DateTimeMsg header value, serialized in XML Schema
			// dateTime form using the UTC serialization mode.
			System.DateTime MinDateTimeMsg = new System.DateTime(1, 1, 1);
			MemoryStream postStream = new MemoryStream();
			StreamWriter postStreamWriter = new StreamWriter(postStream);
			
			postStreamWriter.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>");		
			postStreamWriter.Write("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\">");
			postStreamWriter.Write("  <soap:Header>" +
				"    <wsa:Action xmlns:wsa=\"http://www.w3.org/2005/08/addressing\">http://www.selsavo.at/TM_Webservice/GetCompany</wsa:Action>");
			// The session id, hash and date are written inside the open soap:Header next to the
			// Action, so the header is closed only after all three are added.
			postStreamWriter.Write("    <SessionID xmlns=\"http://www.selsavo.at/TM_Webservice/\">" + ws.Main.SessionId.ToString() + "</SessionID>");
			postStreamWriter.Write("    <HashMsg xmlns=\"http://www.selsavo.at/TM_Webservice/\">" + ws.Main.Hash + "</HashMsg>");
			postStreamWriter.Write("    <DateTimeMsg xmlns=\"http://www.selsavo.at/TM_Webservice/\">" + System.Xml.XmlConvert.ToString(MinDateTimeMsg, System.Xml.XmlDateTimeSerializationMode.Utc) + "</DateTimeMsg>");
			postStreamWriter.Write("  </soap:Header>" +
				"  <soap:Body>" +
				"    <GetCompany xmlns=\"http://www.selsavo.at/TM_Webservice/\" />");
			postStreamWriter.Write("  </soap:Body>");
			postStreamWriter.Write("</soap:Envelope>");	

			postStreamWriter.Flush();		
			
			DoSOAPCall(SERVER_ACTION, SOAP_ACTION, postStream);

			postStreamWriter.Close();
			postStream.Close();
		}

		/// <summary>
		/// Issues a request with the WebRequest default method, through the configured proxy, to
		/// the given URL and shows the response headers and body. It leaves ResultString untouched.
		/// </summary>
		private void SOAPCall(string SERVER_ACTION)
		{			
			try
			{
				this.InputAction.Text = SERVER_ACTION;
				this.OutputTextBox.Text = string.Empty;
				this.ResultDetail.Text = string.Empty;

				WebRequest webRequest = WebRequest.Create(SERVER_ACTION);	
				webRequest.Proxy = TM.Settings.TMProxy.Proxy;
				if (TM.Settings.TMProxy.IctProxyNTLM)
				{
					webRequest.UseDefaultCredentials = true;
				}

				// A non-success HTTP status makes GetResponse throw a WebException, so the catch
				// replaces the body box with the exception message.
				WebResponse webResponse = webRequest.GetResponse();
				ResultDetail.Text = "";
				ResultString.Text = "";
				OutputTextBox.Text = "";

				OutputTextBox.Text = webResponse.Headers.ToString();
				
				StreamReader streamReader = new StreamReader(webResponse.GetResponseStream());

				string line = null;

				// ReadLine strips line endings, so each line gets Environment.NewLine appended
				// again; LF and CRLF responses both display the same way.
				while((line = streamReader.ReadLine()) != null)
				{
					ResultDetail.Text += line;
					ResultDetail.Text += Environment.NewLine;
				}				
			}
			catch(Exception ex)
			{
				ResultDetail.Text = ex.Message;			
			}
		}

		/// <summary>
		/// Posts the buffered envelope with a SOAPAction header made of the service namespace plus
		/// SOAP_ACTION; for example "GetCompany" gives the namespace URL ending in "GetCompany".
		/// postStream must be seekable, because its position is reset to 0.
		/// </summary>
		private void DoSOAPCall(string SERVER_ACTION, string SOAP_ACTION, Stream postStream)
		{
			try
			{
				string SOAPActionHeader = "http://www.selsavo.at/TM_Webservice/" + SOAP_ACTION;

				this.InputAction.Text = SERVER_ACTION;
				this.ResultString.Text = string.Empty;
				this.OutputTextBox.Text = string.Empty;
				this.ResultDetail.Text = string.Empty;

				HttpWebRequest HttpWebRequest = (HttpWebRequest) WebRequest.Create(SERVER_ACTION);			
                HttpWebRequest.Proxy = TM.Settings.TMProxy.Proxy;
				HttpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10; 
				if (TM.Settings.TMProxy.IctProxyNTLM)
				{
					HttpWebRequest.UseDefaultCredentials = true;
					// With NTLM and default credentials, this lets authenticated connections be
					// reused across requests.
					HttpWebRequest.UnsafeAuthenticatedConnectionSharing = true;
				}

				HttpWebRequest.Headers.Add("SOAPAction", SOAPActionHeader);
				// This media type belongs to SOAP 1.2 and matches the 2003/05 envelope namespace
				// used by both builders.
				HttpWebRequest.ContentType = "application/soap+xml; charset=UTF-8";
				HttpWebRequest.Method = "POST";
     
				Stream requestStream = HttpWebRequest.GetRequestStream();
				StreamWriter inputStreamWriter = new StreamWriter(requestStream);     

				// Only the headers set so far are captured here, such as SOAPAction and
				// Content-Type.
				ResultString.Text = HttpWebRequest.Headers.ToString();

				// The builder leaves the position at the end, so without this rewind ReadToEnd
				// would return an empty string and an empty body would be sent.
				postStream.Position = 0;
				StreamReader streamReader = new StreamReader(postStream);
				string line = streamReader.ReadToEnd();

				if (line != null)
				{
					ResultString.Text += Environment.NewLine;
					ResultString.Text += line;
					// The request stream is closed below, before GetResponse, so the request body
					// is complete when the response is requested.
					inputStreamWriter.WriteLine(line);
				}

				// Closing the reader also closes postStream underneath it.
				streamReader.Close();
				inputStreamWriter.Close();
				requestStream.Close();

				// Error statuses such as 500 make GetResponse throw a WebException, so fault
				// responses are handled in the catch block below.
				HttpWebResponse webResponse = (HttpWebResponse) HttpWebRequest.GetResponse();
				ResultDetail.Text = "";
				OutputTextBox.Text = "";

				OutputTextBox.Text = webResponse.Headers.ToString();
								
				streamReader = new StreamReader(webResponse.GetResponseStream());

				while((line = streamReader.ReadLine()) != null)
				{
					ResultDetail.Text += line;
					ResultDetail.Text += Environment.NewLine;
				}
			}
			catch(Exception ex)
			{
				// An HTTP error response adds the product name and the status description ahead of
				// the exception message. Other failures, such as a name that does not resolve,
				// show only ex.Message.
				if(ex is WebException)
				{
					WebException Ex = (WebException) ex; 
					if(Ex.Response is HttpWebResponse)
					{
						HttpWebResponse WebResponse = (HttpWebResponse) Ex.Response;
						
                        this.ResultDetail.Text = TM.Settings.tmSettings.ServiceProductName;
						this.ResultDetail.Text += System.Environment.NewLine;
						this.ResultDetail.Text += System.Environment.NewLine;
						this.ResultDetail.Text += "SOAP ERROR: " + WebResponse.StatusDescription;					
						this.ResultDetail.Text += System.Environment.NewLine;
						this.ResultDetail.Text += System.Environment.NewLine;
					}
                }
				this.ResultDetail.Text += ex.Message;					
			}
		}

		private void TestSoapLoad(object sender, System.EventArgs e)
		{
		
		}

		private void CloseEvent(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The call runs synchronously on the UI thread, so the wait cursor stays until DoSOAPCall
		/// returns. DoSOAPCall catches its own exceptions, so a failed request still reaches the
		/// reset.
		/// </summary>
		private void testbutton1_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			TestGetSystemTime();

			this.Cursor = Cursors.Default;

		}

		private void testbutton2_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			TestGetCompany();
		
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Builds the support report from the client id, the company code when it is non-empty, and
		/// the three text boxes, then opens it as a mailto link.
		/// </summary>
		private void Btn_LogToHttpWebResponseClick(object sender, System.EventArgs e)
		{
			try
			{
				string Message = string.Empty;
				Message += "*** Debug Information for Support ***";
				Message += System.Environment.NewLine;

                if (TM.Settings.tmSettings.ClientID != 0)
                {
                    Message += "ClientID = " + TM.Settings.tmSettings.ClientID.ToString();
                    Message += System.Environment.NewLine;
                }

                // fetch the registraion code ....
                string msgRegCode = TM.Settings.tmCompany.GetRegCompanyCode();

                // as registration is allowed to be empty return
                // only if the variable contains something
                if (msgRegCode != string.Empty)
                {
                    Message += "CompanyCode = " + msgRegCode;
                    Message += System.Environment.NewLine;
                }

                Message += System.Environment.NewLine;

				Message += "RESULT - short";
				Message += System.Environment.NewLine;
				Message += this.ResultString.Text;
				Message += System.Environment.NewLine;
				Message += "Debugging information";
				Message += System.Environment.NewLine;
				Message += this.OutputTextBox.Text;
				Message += System.Environment.NewLine;
				Message += "RESULT - detail";
				Message += System.Environment.NewLine;
				Message += this.ResultDetail.Text;

				// Line breaks become "%0D%0A" so the mail body keeps them, and each '?' becomes
				// "@ag@" so the only '?' left in the URI is the one that starts the header fields.
				Message = Message.Replace(System.Environment.NewLine, "%0D%0A");
				Message = Message.Replace("?", "@ag@");

                // The cc field is left empty, and the subject and body follow the support address
                // as mailto header fields.
                string URI = "mailto:" + TM.Settings.tmSettings.SupportEmail +  "?Subject=Error Interface TachoServer"+ "&cc=" +  "&body=" + Message;

				// Starting a process with a mailto URI hands it to the shell, which opens the
				// default mail client.
				System.Diagnostics.Process.Start(URI); 							

			}
			catch(Exception ex)
			{
                // Failures are shown in the shared error dialog together with the client id and
                // are also written to the console.
                VelvoVex.Controls.MessageBox.rrErrorBox.Show("Error", "TestSoap", ex, TM.Settings.tmSettings.ClientID);
                Console.WriteLine("Exception (None critical): " + ex.Message);
			}
		}

		/// <summary>
		/// Writes the same support report as the mail button, as plain text without URI encoding,
		/// to a file the user chooses. Cancelling the dialog returns before anything is built.
		/// </summary>
		private void Btn_LogToFileClick(object sender, System.EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.FileName = "SupportLog.txt";

				if (saveFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				string Message = string.Empty;
				Message += "*** Debug Information for Support ***";
				Message += System.Environment.NewLine;

                if (TM.Settings.tmSettings.ClientID != 0)
                {
                    Message += "ClientID = " + TM.Settings.tmSettings.ClientID.ToString();
                    Message += System.Environment.NewLine;
                }

                // the registration code may be empty, it is only written when present
                string regCode = TM.Settings.tmCompany.GetRegCompanyCode();
                if (regCode != string.Empty)
                {
                    Message += "CompanyCode = " + regCode;
                    Message += System.Environment.NewLine;
                }

                Message += System.Environment.NewLine;

				Message += "RESULT - short";
				Message += System.Environment.NewLine;
				Message += this.ResultString.Text;
				Message += System.Environment.NewLine;
				Message += "Debugging information";
				Message += System.Environment.NewLine;
				Message += this.OutputTextBox.Text;
				Message += System.Environment.NewLine;
				Message += "RESULT - detail";
				Message += System.Environment.NewLine;
				Message += this.ResultDetail.Text;

				// Passing false makes the writer overwrite an existing file rather than append to
				// it.
				StreamWriter logWriter = new StreamWriter(saveFileDialog.FileName, false);
				logWriter.Write(Message);
				logWriter.Close();
			}
			catch(Exception ex)
			{
                VelvoVex.Controls.MessageBox.rrErrorBox.Show("Error", "TestSoap", ex, TM.Settings.tmSettings.ClientID);
                Console.WriteLine("Exception (None critical): " + ex.Message);
			}
		}
	}
}
