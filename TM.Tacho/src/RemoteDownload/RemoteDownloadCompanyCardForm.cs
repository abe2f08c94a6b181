/*
 * Hosts a Windows Forms window that watches a smart card reader through CardListener events and
 * moves each event onto the UI thread with Invoke. When a card is inserted, it reads the card's
 * header files and checks the card type. For a company card it then reads and logs the
 * identification and activity data. All output goes through the WriteLine and AddText overloads,
 * which hand small nested output objects to Invoke; the text and exception overloads also write to
 * RemoteDownloadLog. The listener is started in OnLoad, stopped while a card is being read,
 * restarted in finally blocks, and closed in OnClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using TM.Server;
using TM.Settings;
using TM.Tacho.Card;
using TM.Tacho.Driver;

namespace TM.Tacho.RemoteDownload
{
	public partial class RemoteDownloadCompanyCardForm : Form
	{
		
		#region Declarations
		
		/// <summary>
		/// Passed to each TachoSmartCard and CompanySmartCard the form creates.
		/// </summary>
		private Linkage L = null;
		private TachoSmartCard TSC = null;
		/// <summary>
		/// Replaced on every ReadRemoteDownloadCompanyCard call; ReadIdBtn_Click, CommandToCard and
		/// GetAtr use whatever instance the last read left here, so a company card read must have
		/// run first.
		/// </summary>
		private CompanySmartCard csc = null;
		private TM.Synchroniser.SynchroniserStatus _syncstate;
		/// <summary>
		/// Its four events are wired in the constructor, but it only begins listening when OnLoad
		/// calls Start.
		/// </summary>
		private CardListener CL = null;
		/// <summary>
		/// Used only by SendError to submit a request error to the server.
		/// </summary>
		private TGAccess4RemoteDownload _acc = null;
		private global::System.ComponentModel.IContainer components;
		private Label label2;
		private Label label3;
		private Label label1;
		private Label label4;
		private Panel panel1;
		private TextBox txtOut;
		private Button btnOk;
		private Button btnRead;
		private Button button1;
		
		#endregion
		
		/// <summary>
		/// Private, so instances come from LoadReader; attaching the handlers here does not start
		/// the listener.
		/// </summary>
		private RemoteDownloadCompanyCardForm(Linkage L, TM.Synchroniser.SynchroniserStatus syncstate)
		{
			this.L = L;
			this._syncstate = syncstate;
			this.TSC = new TachoSmartCard(this.L);
			this._acc = new TGAccess4RemoteDownload();
			this.InitializeComponent();
			
			if (ClientSettings.AppIcon != null)
			{
				this.Icon = ClientSettings.AppIcon;
			}
			
			bool DEBUG = TM.Settings.tmSettings.CardReaderDebug;
			this.CL = new CardListener();
			this.CL.CardInserted += new EventHandler(this.CL_CardInserted);
			this.CL.CardRemoved += new EventHandler(this.CL_CardRemoved);
			this.CL.ReaderAttached += new EventHandler(this.CL_ReaderAttached);
			this.CL.ReaderRemoved += new EventHandler(this.CL_ReaderRemoved);
		}
		
		#region Public Methods
		
		/// <summary>
		/// Does nothing when CheckMembershipReadOnly returns true. With a parent, an existing
		/// instance among its MDI children is selected and returned instead of opening a second
		/// one; otherwise a new form is shown, maximised inside the parent, or as a top-level
		/// window when parent is null.
		/// </summary>
		public static void LoadReader(Linkage L, TM.Synchroniser.SynchroniserStatus syncstate, Form parent)
		{
			if (!tmFunctions.CheckMembershipReadOnly())
			{
				RemoteDownloadCompanyCardForm frm = null;
				
				if (parent != null)
				{
					foreach (Form child in parent.MdiChildren)
					{
						if (child is RemoteDownloadCompanyCardForm)
						{
							frm = (RemoteDownloadCompanyCardForm)child;
							frm.Select();
							
							return;
						}
					}
				}
				
				if (frm == null)
				{
					frm = new RemoteDownloadCompanyCardForm(L, syncstate);
				}
				
				if (parent != null)
				{
					frm.MdiParent = parent;
					frm.WindowState = FormWindowState.Maximized;
				}
				
				frm.Show();
			}
			
			return;
		}
		
		#endregion
		
		#region CardListener Event Handlers
		
		/// <summary>
		/// Each EventArgs overload re-enters through Invoke, which binds to the parameterless
		/// overload of the same name, so the handling runs on the form's UI thread.
		/// </summary>
		private void CL_ReaderRemoved(object sender, EventArgs e)
		{
			this.Invoke(new CardReaderDelegte(this.CL_ReaderRemoved), new object[0]);
		}
		
		private void CL_ReaderAttached(object sender, EventArgs e)
		{
			this.Invoke(new CardReaderDelegte(this.CL_ReaderAttached), new object[0]);
		}
		
		private void CL_CardInserted(object sender, EventArgs e)
		{
			this.Invoke(new CardReaderDelegte(this.CL_CardInserted), new object[0]);
		}
		
		private void CL_CardRemoved(object sender, EventArgs e)
		{
			this.Invoke(new CardReaderDelegte(this.CL_CardRemoved), new object[0]);
		}
		
		/// <summary>
		/// Runs inside Invoke, so the whole card read happens synchronously on the UI thread.
		/// </summary>
		private void CL_CardInserted()
		{
			this.WriteLine("New Card detected");
			this.ReadCard();
		}
		
		private void CL_CardRemoved()
		{
			this.WriteLine("Card removed");
			this.AddText(CardReaderStatus.WaitingCompanyCard);
		}
		
		private void CL_ReaderAttached()
		{
			this.WriteLine("New Reader attached: " + this.CL.ReaderName);
			this.AddText(CardReaderStatus.WaitingCompanyCard);
		}
		
		private void CL_ReaderRemoved()
		{
			this.WriteLine("Reader removed");
			this.AddText(CardReaderStatus.NoReader);
		}
		
		#endregion
		
		/// <summary>
		/// Logs the message and stack trace, then invokes ExceptionOutput.Write; any exception from
		/// logging or Invoke is swallowed so output never interrupts a read.
		/// </summary>
		private void AddText(Exception text)
		{
			ExceptionOutput output = new ExceptionOutput();
			output.Owner = this;
			output.Error = text;
			
			try
			{
				RemoteDownloadLog.Log(output.Error.Message);
				RemoteDownloadLog.Log(output.Error.StackTrace);
				this.Invoke(new MethodInvoker(output.Write));
				// Lets the window process pending messages while a long read holds the UI thread.
				Application.DoEvents();
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Appends the bytes as two-digit uppercase hex, each followed by a space, directly after
		/// text with no separator: "ATR" with {0x0A, 0xFF} becomes "ATR0A FF ". Null data writes
		/// text alone.
		/// </summary>
		private void WriteLine(string text, byte[] data)
		{
			string hex = string.Empty;
			
			if (data != null)
			{
				byte[] bytes = data;
				int index = 0;
				
				while (index < bytes.Length)
				{
					byte b = bytes[index];
					hex = string.Concat(hex, b.ToString("X").PadLeft(2, '0'));
					hex += " ";
					index++;
				}
			}
			
			this.WriteLine(text + hex);
		}
		
		/// <summary>
		/// Same pattern as the exception overload: log first, then invoke TextOutput.Write,
		/// swallowing any failure.
		/// </summary>
		private void WriteLine(string text)
		{
			TextOutput output = new TextOutput();
			output.Text = text;
			output.Owner = this;
			
			try
			{
				RemoteDownloadLog.Log(output.Text);
				this.Invoke(new MethodInvoker(output.Write));
				Application.DoEvents();
			}
			catch (Exception)
			{
			}
		}
		
		private void ClearText()
		{
			this.txtOut.Text = string.Empty;
		}
		
		/// <summary>
		/// Click-handler signature for the Clear Log button.
		/// </summary>
		private void ClearText(object sender, EventArgs e)
		{
			this.ClearText();
		}
		
		/// <summary>
		/// A failed Start sets NotListening and shows an error box; a running listener with no
		/// reader sets NoReader. With a reader present, no status is set here.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			if (!this.CL.Start())
			{
				this.AddText(CardReaderStatus.NotListening);
				MessageBox.Show(VelvoVex.Language.GetText("81", "Failed to start serial listener. Please reinstall the t+m program and try again. If the problem persists please contact a {0} representative.", tmSettings.ServiceProductName), VelvoVex.Language.GetText("82", "Smart Card Reader Error"));
			}
			else if (!this.CL.IsReaderConnected)
			{
				this.AddText(CardReaderStatus.NoReader);
			}
		}
		
		/// <summary>
		/// Closing the listener stops further events from invoking onto this form.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			this.CL.Close();
		}
		
		/// <summary>
		/// Unlike the other AddText overload and WriteLine, the status is not written to
		/// RemoteDownloadLog.
		/// </summary>
		private void AddText(CardReaderStatus status)
		{
			StatusOutput output = new StatusOutput();
			output.Status = status;
			output.Owner = this;
			
			try
			{
				this.Invoke(new MethodInvoker(output.Apply));
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// The listener is stopped for the whole read and restarted in finally, whichever path
		/// returns. Outcomes: no reader context gives NoReader, no card connection or a read error
		/// gives Failed, a driver, workshop or control card asks for a company card, any other
		/// non-company type gives Failed, and a company card is read further and ends as
		/// CompanyCardReady.
		/// </summary>
		private void ReadCard()
		{
			bool logErrors = true;
			TM.Tacho.Driver.TachoSmartCard card = new TM.Tacho.Driver.TachoSmartCard(this.L);
			this.AddText(CardReaderStatus.ReadingCard);
			
			try
			{
				this.CL.Stop();
				
				if (!card.ContextConnect())
				{
					this.WriteLine(VelvoVex.Language.GetText("83", "Failed to open card reader context."));
					this.AddText(CardReaderStatus.NoReader);
					return;
				}
				
				if (!card.CardConnect())
				{
					string text = VelvoVex.Language.GetText("84", "Cannot connect to smart card.");
					text += Environment.NewLine;
					text += Environment.NewLine;
					text += VelvoVex.Language.GetText("85", "Please insert a card and make sure that the chip is dry and clean at all times when inserting or removing it.");
					this.WriteLine(text);
					this.AddText(CardReaderStatus.Failed);
					return;
				}
				
				this.WriteLine(VelvoVex.Language.GetText("86", "Smart card connected."));
				byte[] data = new byte[0];
				
				try
				{
					CardFileDefinition[] cardHeaderFileList = card.GetCardHeaderFileList();
					// The bytes returned here become the atr argument of
					// ReadRemoteDownloadCompanyCard, which parses them from offset 5.
					card.ReadFiles(cardHeaderFileList, out data);
				}
				catch (Exception exception)
				{
					this.AddText(exception);
					string text = VelvoVex.Language.GetText("87", "Failed to read data from the card.");
					text += Environment.NewLine;
					text += Environment.NewLine;
					text += VelvoVex.Language.GetText("88", "Make sure that the chip is dry and clean and that you are using a release 1 tacho card.");
					this.WriteLine(text);
					this.AddText(CardReaderStatus.Failed);
					
					if (logErrors)
					{
						tmMessage.LogError(exception, "RemoteDownloadForm::ReadRemoteDownloadCompanyCard");
					}
					
					return;
				}
				
				this.WriteLine(VelvoVex.Language.GetText("89", "Successfully read data from the card."));
				TachoCardType cardType = (TachoCardType)card.GetCardType();
				// Closed before the company card read, which opens its own CompanySmartCard
				// connection; finally calls Close again inside its own try.
				card.Close();
				
				// Driver, workshop and control cards are caught first so the user is told which
				// card type was found rather than given the generic failure.
				if (cardType == TachoCardType.DriverCard || cardType == TachoCardType.WorkshopCard || cardType == TachoCardType.ControlCard)
				{
					string text = VelvoVex.Language.GetText("77", "{0} Card Detected.", cardType.ToString());
					text += Environment.NewLine;
					text += Environment.NewLine;
					text += VelvoVex.Language.GetText("78", "Please insert a Company Card.");
					this.WriteLine(text);
					this.AddText(CardReaderStatus.Failed);
					return;
				}
				
				if (cardType != TachoCardType.CompanyCard)
				{
					string text = VelvoVex.Language.GetText("87", "Failed to read data from the card.");
					text += Environment.NewLine;
					text += Environment.NewLine;
					text += VelvoVex.Language.GetText("88", "Make sure that the chip is dry and clean and that you are using a release 1 tacho card.");
					this.WriteLine(text);
					this.AddText(CardReaderStatus.Failed);
					return;
				}
				
				this.WriteLine(VelvoVex.Language.GetText("91", "Company Card Detected."));
				// This call rethrows on failure, so its errors also reach the outer catch below,
				// which writes a second message and status and logs again.
				this.ReadRemoteDownloadCompanyCard(data);
				this.AddText(CardReaderStatus.CompanyCardReady);
			}
			catch (Exception exception2)
			{
				card.Close();
				this.AddText(exception2);
				string text = "There was an error reading the card data.";
				text += Environment.NewLine;
				text += Environment.NewLine;
				text += exception2.Message;
				this.WriteLine(text);
				this.AddText(CardReaderStatus.Failed);
				
				if (logErrors)
				{
					tmMessage.LogError(exception2, "RemoteDownloadForm::ReadRemoteDownloadCompanyCard");
				}
				
				return;
			}
			finally
			{
				try
				{
					card.Close();
					card = null;
				}
				catch (Exception)
				{
				}
				
				// Restart only when needed, because the finally block of
				// ReadRemoteDownloadCompanyCard may already have restarted the listener.
				if (!this.CL.IsListening)
				{
					this.CL.Restart();
				}
			}
		}
		
		/// <summary>
		/// Parses the ICC identification from atr at offset 5, selects the tacho directory and
		/// reads two files from it, logging each as hex. The second file is then parsed as records,
		/// and its bytes are dumped as characters.
		/// </summary>
		private void ReadRemoteDownloadCompanyCard(byte[] atr)
		{
			PackedAlignedReaderStream reader;
			string text;
			byte[] data;
			CardFileDefinition fileDefinition;
			CompanyActivityRecord record;
			MemoryStream stream;
			bool logErrors = true;
			this.csc = new CompanySmartCard(this.L);
			
			try
			{
				this.CL.Stop();
				this.WriteLine(VelvoVex.Language.GetText("54", "Reading Card."));
				this.csc.CardConnect();
				this.WriteLine("ICC");
				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIccIdentification iccIdentification = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIccIdentification.Read(new PackedAlignedReaderStream(new MemoryStream(atr))
				{
					Position = 5L
				});
				this.WriteLine("Card Serial No: " + iccIdentification.CardExtendedSerialNumber.SerialNumber.ToString());
				this.WriteLine("IC");
				this.csc.SelectDirectory(TM.Tacho.Card.SmartCard.TachoDirectory);
				fileDefinition = new CardFileDefinition("User Interface", 5, 1, false, 128, 5);
				this.WriteLine("Reading File: 0005 @ 128 (5 bytes)");
				this.csc.ReadFile(fileDefinition, out data);
				this.WriteLine("Data Stream: ", data);
				fileDefinition = new CardFileDefinition("Company Activity Data", 5, 13, false, 128, 462);
				this.WriteLine("Company Activity Data");
				this.csc.ReadFile(fileDefinition, out data);
				this.WriteLine("Data Stream: ", data);
				stream = new MemoryStream(data);
				reader = new PackedAlignedReaderStream(stream);
				// A 5-byte header and a UInt16 are skipped; every remaining byte is consumed as
				// consecutive CompanyActivityRecord entries until the stream ends.
				reader.ReadBytes(5);
				reader.ReadUInt16();
				List<CompanyActivityRecord> records = new List<CompanyActivityRecord>();
				
				while (reader.Position < reader.Length)
				{
					record = new CompanyActivityRecord();
					record.Read(reader);
					this.WriteLine(record.ToString());
					records.Add(record);
				}
				
				stream.Close();
				text = string.Empty;
				// Code page 20127 is US-ASCII, so bytes above 0x7F decode as '?'. Each character
				// is followed by a space: {0x41, 0x42} gives "A B ".
				char[] chars = Encoding.GetEncoding(20127).GetChars(data);
				int index = 0;
				
				while (index < chars.Length)
				{
					char c = chars[index];
					text += c.ToString();
					text += " ";
					index++;
				}
				
				this.WriteLine(text);
				this.AddText(CardReaderStatus.Ready);
				this.WriteLine("Successfully read card data");
			}
			catch (Exception ex)
			{
				this.csc.Close();
				this.AddText(ex);
				string message = VelvoVex.Language.GetText("60", "Failed to read data from the card.");
				this.WriteLine(message);
				this.AddText(CardReaderStatus.Failed);
				
				if (logErrors)
				{
					tmMessage.LogError(ex, "RemoteDownloadForm::ReadRemoteDownloadCompanyCard(Byte[] atr)");
				}
				
				// Rethrown so ReadCard reports the failure; csc.Close still runs again in finally.
				throw;
			}
			finally
			{
				this.csc.Close();
				
				// Restarted here too, so the listener is running again even when the exception
				// leaves through ReadCard.
				if (!this.CL.IsListening)
				{
					this.CL.Restart();
				}
			}
		}
		
		/// <summary>
		/// Returns without contacting the server when request is null or its recId is not positive.
		/// Otherwise it sends an Error action with an empty payload using the RemoteD session. On
		/// exception, HandleException decides: a true retry sends the same request and message
		/// again by a recursive call, and otherwise the error is logged.
		/// </summary>
		private void SendError(TGRemoteDownloadRequest request, string msg)
		{
			TGRemoteDownloadAction action;
			string errorText = null;
			bool retry = false;
			
			try
			{
				this.WriteLine("SendError() msg: " + msg);
				
				if (request == null || request.recId <= 0)
				{
					return;
				}
				
				this.WriteLine("Sending request error message...");
				action = new TGRemoteDownloadAction();
				action.requestRecId = request.recId;
				action.requestState = TGRemoteDownloadStatus.Error;
				action.actionTo = TGRemoteDownloadActionTo.Server;
				action.t = DateTime.Now;
				action.payload = new byte[0];
				action.errorMsg = msg;
				this._acc.SubmitDownloadRequestError(TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, action);
			}
			catch (Exception ex)
			{
				this.WriteLine(string.Empty);
				this.WriteLine("SendError() exception");
				this.WriteLine(ex.Message);
				TM.Server.ws.RemoteD.HandleException(ex, true, out errorText, out retry);
				
				if (retry)
				{
					this.SendError(request, msg);
				}
				else
				{
					tmMessage.LogError(ex, "RemoteDownloadForm::SendError");
				}
			}
			
			return;
		}
		
		/// <summary>
		/// Wraps the raw bytes in an APDUCommand, sends it through csc, and logs the command and
		/// the full response as hex; exceptions are written out and rethrown.
		/// </summary>
		private void CommandToCard(byte[] cmd)
		{
			try
			{
				APDUCommand command = new APDUCommand(cmd);
				this.WriteLine("Transmit APDU: ", cmd);
				APDUResponse response = this.csc.Transmit(command);
				this.WriteLine("Transmit response: ", response.DataFull);
			}
			catch (Exception ex)
			{
				this.WriteLine(string.Empty);
				this.WriteLine("SendError() exception");
				this.WriteLine(ex.Message);
				throw;
			}
			
			return;
		}
		
		/// <summary>
		/// Connects, reads the ATR, logs it and closes the card connection before checking the
		/// result, so a null or empty ATR throws only after the connection is closed.
		/// </summary>
		private byte[] GetAtr()
		{
			byte[] atr;
			this.csc.CardConnect();
			atr = this.csc.GetATR();
			this.WriteLine("ATR", atr);
			this.csc.CloseCard();
			
			if (atr == null || atr.Length == 0)
			{
				throw new Exception("Failed to read the card ATR.");
			}
			
			return atr;
		}
		
		private void Close(object sender, EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// Strips surrounding whitespace, "0x" prefixes, spaces, hyphens and colons, then parses
		/// the rest as pairs. For example, "0x0A-FF" becomes "0AFF" and then {0x0A, 0xFF}. With an
		/// odd length the last digit is dropped ("ABC" gives {0xAB}). A non-hex pair or a null
		/// input returns null, because the exception is swallowed.
		/// </summary>
		internal static byte[] FromString(string hex)
		{
			
			try
			{
				hex = hex.Trim();
				hex = hex.Replace("0x", string.Empty);
				hex = hex.Replace(" ", string.Empty);
				hex = hex.Replace("-", string.Empty);
				hex = hex.Replace(":", string.Empty);
				byte[] bytes = new byte[hex.Length / 2];
				
				for (int i = 0; i < bytes.Length; i++)
				{
					bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
				}
				
				return bytes;
			}
			catch (Exception)
			{
			}
			
			return null;
		}
		
		/// <summary>
		/// Returns the 13 listed byte sequences in order, each built by FromString; an element
		/// would be null if its string failed to parse.
		/// </summary>
		public List<byte[]> GetCardCommands()
		{
			return new List<byte[]>(13)
			{
				FromString("80 A4 00 00 02 05 03"),
				FromString("80 A4 04 00 08 A0 00 00 01 52 41 44 01"),
				FromString("80 A4 00 00 02 00 02"),
				FromString("80 B0 00 00 00"),
				FromString("80 B0 00 01 00 00 68"),
				FromString("80 B0 00 69 00 00 69"),
				FromString("80 C0 00 00 76"),
				FromString("80 A4 04 00 08 A0 00 00 01 52 51 54 01"),
				FromString("80 C0 00 00 6F"),
				FromString("80 B0 00 00 00"),
				FromString("80 A4 00 00 02 05 0D"),
				FromString("80 C0 00 00 0E"),
				FromString("80 B0 00 00 00 01")
			};
		}
		
		/// <summary>
		/// A single command byte sequence built from hex with FromString.
		/// </summary>
		public byte[] GetCardIdData()
		{
			return FromString("00 A4 04 0C 07 A0 00 00 00 18 0F 00");
		}
		
		/// <summary>
		/// Connects with the csc left by the last company card read, sends GetCardIdData, closes,
		/// and logs the response as hex. It then parses CompanyCardIdentification starting at byte
		/// 3 of the response. Any exception along the way goes to AddText and ends the handler.
		/// </summary>
		private void ReadIdBtn_Click(object sender, EventArgs e)
		{
			
			try
			{
				this.WriteLine("ReadIdBtn_Click()");
				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CompanyCardIdentification identification;
				byte[] data = this.GetCardIdData();
				this.csc.CardConnect();
				data = this.csc.Transmit(new APDUCommand(data)).DataFull;
				this.csc.Close();
				this.WriteLine("RESPONSE", data);
				identification = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CompanyCardIdentification.Read(new PackedAlignedReaderStream(new MemoryStream(data))
				{
					Position = 3L
				});
				this.WriteLine("Parsed data:");
				this.WriteLine("IssuingMemberState" + identification.CardIdentification.CardIssuingMemberState.Val.ToString());
				this.WriteLine("CardNumber" + identification.CardIdentification.CardNumber.Val);
				this.WriteLine("CardIssuingAuthorityName" + identification.CardIdentification.CardIssuingAuthorityName.Val);
				DateTime time = identification.CardIdentification.CardIssueDate.Time.Value;
				this.WriteLine("CardIssueDate" + time.ToShortDateString());
				time = identification.CardIdentification.CardValidityBegin.Time.Value;
				this.WriteLine("CardValidityBegin" + time.ToShortDateString());
				time = identification.CardIdentification.CardExpiryDate.Time.Value;
				this.WriteLine("CardExpiryDate" + time.ToShortDateString());
				this.WriteLine("CompanyName:" + identification.companyCardHolderIdentification.CompanyName.Val);
				this.WriteLine("CompanyAddress:" + identification.companyCardHolderIdentification.CompanyAddress.Val);
				this.WriteLine("PreferedLang" + identification.companyCardHolderIdentification.CardHolderPreferredLanguage);
				this.WriteLine("End of ID data");
			}
			catch (Exception ex)
			{
				this.AddText(ex);
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Layout for the form. The Close button calls Close, btnRead is labelled Clear Log and
		/// calls ClearText, and button1 runs ReadIdBtn_Click. label2 is placed at a negative X,
		/// outside the client area.
		/// </summary>
		private void InitializeComponent()
		{
			this.label2 = new Label();
			this.label3 = new Label();
			this.label1 = new Label();
			this.label4 = new Label();
			this.panel1 = new Panel();
			this.btnOk = new Button();
			this.btnRead = new Button();
			this.txtOut = new TextBox();
			this.button1 = new Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.label2.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label2.Location = new Point(-226, 119);
			this.label2.Name = "label2";
			this.label2.Size = new Size(164, 24);
			this.label2.TabIndex = 16;
			this.label2.Text = "Reader Status:";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			this.label3.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			this.label3.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label3.ForeColor = Color.Green;
			this.label3.Location = new Point(180, 62);
			this.label3.Name = "label3";
			this.label3.Size = new Size(439, 24);
			this.label3.TabIndex = 15;
			this.label3.Text = "Company Card Reader Connected.";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			this.label1.BackColor = Color.White;
			this.label1.Dock = DockStyle.Top;
			this.label1.Font = new Font("Microsoft Sans Serif", 12.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label1.Location = new Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(819, 40);
			this.label1.TabIndex = 17;
			this.label1.Text = "Read Company Card";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			this.label4.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label4.Location = new Point(10, 62);
			this.label4.Name = "label4";
			this.label4.Size = new Size(164, 24);
			this.label4.TabIndex = 18;
			this.label4.Text = "Reader Status:";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			this.panel1.Controls.Add(this.btnOk);
			this.panel1.Controls.Add(this.btnRead);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Location = new Point(0, 453);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(819, 49);
			this.panel1.TabIndex = 19;
			this.btnOk.Location = new Point(732, 14);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(75, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "&Close";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.Close);
			this.btnRead.Location = new Point(13, 14);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new Size(75, 23);
			this.btnRead.TabIndex = 0;
			this.btnRead.Text = "Clear Log";
			this.btnRead.UseVisualStyleBackColor = true;
			this.btnRead.Click += new EventHandler(this.ClearText);
			this.txtOut.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
			this.txtOut.BackColor = Color.White;
			this.txtOut.Font = new Font("Lucida Console", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtOut.Location = new Point(38, 119);
			this.txtOut.Multiline = true;
			this.txtOut.Name = "txtOut";
			this.txtOut.ReadOnly = true;
			this.txtOut.ScrollBars = ScrollBars.Vertical;
			this.txtOut.Size = new Size(745, 305);
			this.txtOut.TabIndex = 20;
			this.button1.Location = new Point(625, 63);
			this.button1.Name = "button1";
			this.button1.Size = new Size(149, 23);
			this.button1.TabIndex = 21;
			this.button1.Text = "read Id data from ic";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.ReadIdBtn_Click);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(819, 502);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.txtOut);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Name = "RemoteDownloadCompanyCardForm";
			this.Text = "Read Company Card";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		private sealed partial class ExceptionOutput
		{
			/// <summary>
			/// Filled by AddText(Exception) before Write is invoked on the UI thread.
			/// </summary>
			public RemoteDownloadCompanyCardForm Owner;
			public Exception Error;
		}
		
		private sealed partial class TextOutput
		{
			/// <summary>
			/// Filled by WriteLine(string) before Write is invoked on the UI thread.
			/// </summary>
			public string Text;
			public RemoteDownloadCompanyCardForm Owner;
		}
		
		private sealed partial class StatusOutput
		{
			/// <summary>
			/// Filled by AddText(CardReaderStatus) before Apply is invoked on the UI thread.
			/// </summary>
			public CardReaderStatus Status;
			public RemoteDownloadCompanyCardForm Owner;
		}
	}
}
