using System;
using System.IO;
using System.Diagnostics;
using VelvoVex;
using TM.Server;
#if !TachoPOC
using TM.Synchroniser;
using TM.Tacho.Driver;
using TM.Settings;
using TM.Tacho.Card;
#endif
#if (!MONO)
using System.Drawing;
#endif
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace TM.Tacho.RemoteDownload
{
    public class RemoteDownloadForm : Form
    {
        private Linkage LinkageDispatcher;
        private TachoSmartCard TachoLinkage;
        private CompanySmartCard smartCard;
        private SynchroniserStatus state;
        CardListener cardListener = null;
        TGAccess4RemoteDownload remoteDownload;
        TGRemoteDownloadCompanyCard companyCard = null;
        Thread ListenerThread = null;
        Thread workerThread = null;
        private System.ComponentModel.IContainer components = null;
        int CompanyCardPollPeriodSecs = 60;
        int RequestPollPeriodSecs = 5 * 60;
        int RequestActionPollPeriodSecs = 60;
        int FirstCardReadDelayMs = 5000;

        private RemoteDownloadForm( Linkage LinkageDispatcher, SynchroniserStatus syncstate)
        {
            this.LinkageDispatcher = LinkageDispatcher;
            this.state = syncstate;
            this.TachoLinkage = new TachoSmartCard( this.LinkageDispatcher);
            this.remoteDownload = new TGAccess4RemoteDownload();
            InitializeComponent();
            if (ClientSettings.AppIcon != null) this.Icon = ClientSettings.AppIcon;
            // Initialise the card listener.
            bool debug = tmSettings.CardReaderDebug;

            cardListener = new CardListener();
            cardListener.CardInserted += new EventHandler(cardListener_CardInserted);
            cardListener.CardRemoved += new EventHandler(cardListener_CardRemoved);
            cardListener.ReaderAttached += new EventHandler(cardListener_ReaderAttached);
            cardListener.ReaderRemoved += new EventHandler(cardListener_ReaderRemoved);
        }

        public static void LoadReader(Linkage L, SynchroniserStatus syncstate, Form parent)
        {
            if (!TM.Settings.tmFunctions.CheckMembershipReadOnly())
            {
                RemoteDownloadForm reader = null;
                if (parent != null)
                {
                    foreach (Form child in parent.MdiChildren)
                    {
                        if (child is RemoteDownloadForm)
                        {
                            reader = (RemoteDownloadForm)child;
                            reader.Select();
                            return;
                        }
                    }
                }
                if (reader == null)
                {
                    reader = new RemoteDownloadForm(L, syncstate);
                }
                if (parent != null)
                {
                    reader.MdiParent = parent;
                    reader.WindowState = FormWindowState.Maximized;
                }
                reader.Show();
            }
        }

        void cardListener_ReaderRemoved(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke( new CardReaderDelegte( cardListener_ReaderRemoved));
            }
            else
            {
                cardListener_ReaderRemoved();
            }
        }

        void cardListener_ReaderAttached(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke( new CardReaderDelegte( cardListener_ReaderAttached));
            }
            else
            {
                cardListener_ReaderAttached();
            }
        }

        void cardListener_CardRemoved(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke( new CardReaderDelegte( cardListener_CardRemoved));
            }
            else
            {
                cardListener_CardRemoved();
            }
        }

        void cardListener_CardInserted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke( new CardReaderDelegte( cardListener_CardInserted));
            }
            else
            {
                cardListener_CardInserted();
            }
        }

        private void cardListener_CardInserted()
        {
            AddLog( "RD Card Inserted");
            ReadSmartCard();
        }

        private void cardListener_CardRemoved()
        {
            AddLog( "Company Card has been removed.");
            SetReaderStatus( CardReaderStatus.WaitingCompanyCard);
            CancelLegacyWorkerThread();
            UnregisterCompanyCard();
            companyCard = null;
        }

        private void cardListener_ReaderAttached()
        {
            AddLog( "Reader has been attached" + cardListener.ReaderName);
            SetReaderStatus( CardReaderStatus.WaitingCompanyCard);
        }

        private void cardListener_ReaderRemoved()
        {
            AddLog( "Reader has been removed.");
            SetReaderStatus( CardReaderStatus.NoReader);
            CancelLegacyWorkerThread();
            UnregisterCompanyCard();
            companyCard = null;
        }

        private void UnregisterCompanyCard()
        {
            try
            {
                if (companyCard != null)
                {
                    AddLog( "UnregisterCompanyCard: " + companyCard.iccSerialNumber);
                    remoteDownload.SetCompanyCardOffline( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, companyCard);
                }
            }
            catch (Exception exception)
            {
                AddLog( exception);
            }
        }

        private void AddLog( Exception x)
        {
            try
            {
                RemoteDownloadLog.Log( x.Message);
                RemoteDownloadLog.Log( x.StackTrace);
                Invoke((MethodInvoker)(delegate
                {
                    if (cTrace != null && cTrace.IsHandleCreated)
                        cTrace.Text = String.Format( "{0}: {1}\r\n{2}", x.GetType().ToString(), x.Message, x.StackTrace);
                }));
                Application.DoEvents();
            }
            catch(Exception)
            {
            }
        }

        private void AddLog( string s, byte[] data)
        {
            String sdata = String.Empty;
            if (data != null)
            {
                foreach (byte b in data)
                {
                    sdata += b.ToString( "X").PadLeft( 2, '0');
                    sdata += " ";
                }
            }
            AddLog( s + sdata);
        }

        private void AddLog( String s, int? requestRecId = null)
        {
            try
            {
                RemoteDownloadLog.Log( s);
                Invoke((MethodInvoker)(delegate
                {
                    if (cTrace != null && cTrace.IsHandleCreated)
                    {
                        cTrace.AppendText( s + "\r\n\r\n");
                    }
                }));
                Application.DoEvents();
            }
            catch {}
        }

        private void ClearTrace_Click(Object sender, EventArgs e)
        {
            UpdateTraceWithSize();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!cardListener.Start())
            {
                SetReaderStatus( CardReaderStatus.NotListening);
                String s = Language.GetText( "RemoteDownload.DeviceDriverFailure", "Device driver failure.", tmSettings.ServiceProductName);
                MessageBox.Show( s, Language.GetText( "RemoteDownload.TachoCardReader", "Tacho card reader"));
            }
            else
            {
                if (!cardListener.IsReaderConnected)
                {
                    SetReaderStatus( CardReaderStatus.NoReader);
                }
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            cardListener.Close();
        }

        private void SetReaderStatus(CardReaderStatus Status)
        {
            try
            {
                Invoke((MethodInvoker)(delegate
                {
                    switch (Status)
                    {
                        case CardReaderStatus.ReadingCard:
                            l.Text = Language.GetText("Reading card...");
                            l.ForeColor = Color.Blue;
                            b.Text = Language.GetText("Please wait a moment.");
                            p.BackColor = Color.PowderBlue;
                            break;
                        case CardReaderStatus.WaitingCompanyCard:
                            l.Text = Language.T("Insert company card...");
                            l.ForeColor = Color.Red;
                            b.Text = Language.T("Ensure you have other tachograph head devices connected");
                            p.BackColor = Color.LightYellow;
                            break;
                        case CardReaderStatus.CompanyCardReady:
                            l.Text = Language.T("Company card ready...");
                            l.ForeColor = Color.Black;
                            b.Text = Language.T("Do not remove your card until the process has completed");
                            p.BackColor = Color.LightGreen;
                            break;
                        case CardReaderStatus.Processing:
                            l.Text = Language.T("Processing...");
                            l.ForeColor = Color.Blue;
                            b.Text = Language.T("Please wait a moment.");
                            p.BackColor = Color.PowderBlue;
                            break;
                        case CardReaderStatus.Failed:
                            l.Text = Language.T("The last operation failed.");
                            l.ForeColor = Color.Red;
                            b.Text = Language.T("Please read the Status Trace for further details.");
                            p.BackColor = Color.LightYellow;
                            break;
                        case CardReaderStatus.NoReader:
                            l.Text = Language.T("Smart Card Reader is not connected.");
                            l.ForeColor = Color.Red;
                            b.Text = Language.T("Please attach a card reader.");
                            p.BackColor = Color.LightYellow;
                            break;
                        case CardReaderStatus.NotListening:
                            l.Text = Language.T("Smart Card is not listening.");
                            l.ForeColor = Color.Red;
                            b.Text = Language.T("Please retry.");
                            p.BackColor = Color.LightYellow;
                            break;
                        default:
                            l.Text = Language.T("Ready...");
                            l.ForeColor = Color.Blue;
                            b.Text = Language.T("Ready...");
                            p.BackColor = Color.PowderBlue;
                            break;
                    }
                }));
            }
            catch(Exception)
            {
            }
        }

        #region ReadSmartCard

        private void ReadSmartCard()
        {
            string s;
            TachoSmartCard T;
            bool debug = true;
            T = new TachoSmartCard( LinkageDispatcher);
            SetReaderStatus( CardReaderStatus.ReadingCard);
            try
            {
                cardListener.Stop();
                if (!(T.ContextConnect()))
                {
                    AddLog( Language.GetText( "RemoteDownload.CannotCreateContext", "Cannot create context to card."));
                    SetReaderStatus( CardReaderStatus.NoReader);
                }
                else
                {
                    if (!T.CardConnect())
                    {
                        s = Language.GetText( "RemoteDownload.CannotConnectToCard", "Cannot connect to card. The card is busy or in error.");
                        s += System.Environment.NewLine;
                        s += System.Environment.NewLine;
                        s += Language.GetText( "RemoteDownload.ReinsertOrTryAnotherCard", "Please remove the card and re-insert or try another card.");
                        AddLog( s);
                        SetReaderStatus( CardReaderStatus.Failed);
                    }
                    else
                    {
                        AddLog( Language.GetText( "RemoteDownload.ReadingCard", "Reading card..."));
                        TachoCardType C;
                        byte[] Identification = new byte[0];
                        {
                            CardFileDefinition[] cardFilesToRead;
                            try
                            {
                                // Read the minimum card files necessary to assess whether the download can be resumed.
                                cardFilesToRead = T.GetCardHeaderFileList();
                                T.ReadFiles( cardFilesToRead, out Identification);
                            }
                            catch (Exception x)
                            {
                                AddLog( x);
                                s = Language.GetText( "RemoteDownload.CardReadFailed", "Card read failed.");
                                s += System.Environment.NewLine;
                                s += System.Environment.NewLine;
                                s += Language.GetText( "RemoteDownload.ReinsertAndTryAgain", "Please remove the card and re-insert and try again.");
                                AddLog( s);
                                SetReaderStatus( CardReaderStatus.Failed);
                                if (debug)
                                {
                                    tmMessage.LogError(x, "RemoteDownload/ReadFile/CardRead");
                                }
                                return;
                            }
                        }
                        AddLog( Language.GetText( "RemoteDownload.IdentifyingCard", "Identifying card..."));
                        C = (TachoCardType)T.GetCardType();
                        T.Close();
                        if (C == TachoCardType.DriverCard || C == TachoCardType.WorkshopCard || C == TachoCardType.ControlCard)
                        {
                            s = Language.GetText( "RemoteDownload.AppearsToBeCard", "This appears to be a {0} card.", C.ToString());
                            s += System.Environment.NewLine;
                            s += System.Environment.NewLine;
                            s += Language.GetText( "RemoteDownload.InsertCompanyCard", "Please insert a company card.");
                            AddLog( s);
                            SetReaderStatus( CardReaderStatus.Failed);
                        }
                        else if (C == TachoCardType.CompanyCard)
                        {
                            s = Language.GetText( "RemoteDownload.LooksLikeCompanyCard", "This looks like a company card.");
                            AddLog( s);
                            RegisterCompanyCard( Identification);
                            SetReaderStatus( CardReaderStatus.CompanyCardReady);
                        }
                        else
                        {
                            s = Language.GetText( "RemoteDownload.CardReadFailed", "Card read failed.");
                            s += System.Environment.NewLine;
                            s += System.Environment.NewLine;
                            s += Language.GetText( "RemoteDownload.ReinsertAndTryAgain", "Please remove the card and re-insert and try again.");
                            AddLog( s);
                            SetReaderStatus( CardReaderStatus.Failed);
                        }
                    }
                }
            }
            catch(Exception x)
            {
                T.Close();
                AddLog( x);
                s = "Operation failed.";
                s += System.Environment.NewLine;
                s += System.Environment.NewLine;
                s += x.Message;
                AddLog( s);
                SetReaderStatus( CardReaderStatus.Failed);
                if (debug)
                {
                    tmMessage.LogError(x, "RemoteDownload/ReadFile");
                }
            }
            finally
            {
                try {
                    T.Close();
                    T = null;
                }
                catch
                {
                }
                if (!cardListener.IsListening)
                    cardListener.Restart();
            }
        }

        #endregion  // ReadSmartCard

        private void RegisterCompanyCard( byte[] dumpBytes)
        {
            CardIccIdentification ccID;
            String s;
            bool debug = true;
            smartCard = new CompanySmartCard( LinkageDispatcher);
            smartCard.BytesReadChanged += new EventHandler( smartCard_BytesReadChanged);

            try
            {
                cardListener.Stop();
                AddLog( Language.GetText( "RemoteDownload.RegisteringCompanyCard", "Registering company card on remote service..."));
                smartCard.CardConnect();
                AddLog( "Card ATR collected.");
                Stream s1 = new MemoryStream(dumpBytes);
                PackedAlignedReaderStream r = new PackedAlignedReaderStream(s1);
                r.Position = 5;
                ccID = CardIccIdentification.Read( r);
                AddLog( "Serial number:" + ccID.CardExtendedSerialNumber.SerialNumber.ToString());
                if (RegisterCompanyCardOnline( ccID) == null)
                    return;
                SetReaderStatus( CardReaderStatus.Ready);
                AddLog( "Live.");
                StartLegacyWorkerThread();
                return;
            }
            catch (Exception x)
            {
                smartCard.Close();
                AddLog( x);
                bool retry = false;
                String msg = String.Empty;
                TM.Server.ws.RemoteD.HandleException( x, true, out msg, out retry);
                AddLog( msg);
                s = Language.GetText( "RemoteDownload.CompanyCardRegistrationFailed", "Company card registration failed.");
                AddLog( s);
                SetReaderStatus( CardReaderStatus.Failed);
                if (debug)
                {
                    tmMessage.LogError(x, "RemoteDownload/RegisterCompanyCard");
                }
                return;
            }
            finally
            {
                smartCard.BytesReadChanged -= new EventHandler( smartCard_BytesReadChanged);
                smartCard.Close();
                if (!cardListener.IsListening)
                    cardListener.Restart();
            }
        }

        TGRemoteDownload RegisterCompanyCardOnline( CardIccIdentification ccID)
        {
            String debugMsg = null;
            bool debugBadConnection = false;
            TGRemoteDownload result = null;

            try
            {
                AddLog( "Contacting server...");
                companyCard = new TGRemoteDownloadCompanyCard();
                companyCard.compCode = tmCompany.CompanyCode;
                companyCard.iccSerialNumber = ccID.CardExtendedSerialNumber.SerialNumber.ToString();
                companyCard.online = true;
                companyCard.clientId = tmSettings.ClientID;
                companyCard.tLastSeen = DateTime.Now;
                result = remoteDownload.RegisterCompanyCardOnline( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, companyCard);
                companyCard = result.companyCard;
                AddLog( "Company card returned " + companyCard.recId.ToString() + ", " + companyCard.cardNo);
                return result;
            }
            catch (Exception x)
            {
                AddLog( x);
                TM.Server.ws.RemoteD.HandleException( x, true, out debugMsg, out debugBadConnection);
                AddLog( debugMsg);
                if (debugBadConnection)
                {
                    // invalidate the server address to get the next available server
                    ResetServerAddress();
                    // Attempt re-connection.
                    return RegisterCompanyCardOnline( ccID);
                }

                return null;
            }
        }

        private void StartLegacyWorkerThread()
        {
            if (workerThread == null || !workerThread.IsAlive)
            {
                AddLog( "Starting worker thread...");
                workerThread = new Thread(new ThreadStart(WorkerThread));
                workerThread.IsBackground = true;
                workerThread.Priority = ThreadPriority.Lowest;
                workerThread.Start();
            }
        }

        private void CancelLegacyWorkerThread()
        {
            try
            {
                AddLog( "Cancelling worker thread...");
                if (workerThread != null)
                {
                    workerThread.Abort();
                }
                workerThread = null;
            }
            catch (Exception x)
            {
                AddLog( "An exception occured while cancelling worker thread...");
                AddLog( x);
            }
        }

        private void WorkerThread()
        {
            bool running = true;
            int cardPolls = 0;
            try
            {
                ResetServerAddress();
                while (true)
                {
                    // With the card gone the thread ends (the finally below restarts it only while running).
                    if (companyCard == null)
                    {
                        running = false;
                        break;
                    }
                    cardPolls++;
                    AddLog( String.Format( "Poll server for new dowload requests... company card polls {0}", cardPolls));
                    if (TMProxy.WebServiceTimeOutSecs < CompanyCardPollPeriodSecs)
                        CompanyCardPollPeriodSecs = TMProxy.WebServiceTimeOutSecs / 2;
                    TGRemoteDownload response = remoteDownload.PollNewDownloadRequest( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, companyCard, CompanyCardPollPeriodSecs);
                    if (response != null)
                    {
                        if (response.request != null)
                        {
                            AddLog( "Honouring new download request... REQ:" + response.request.recId.ToString());
                            ExecuteNewDownloadRequest( response.request);
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ta)
            {
                running = false;
            }
            catch (Exception) when ((Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) != 0)
            {
                // Mono hands on an abort during a web call as a WebException: the thread is still being cancelled.
                running = false;
            }
            catch (Exception x)
            {
                AddLog( "Worker thread aborted due to exception.");
                AddLog( x);
                bool debug = false;
                String msg = String.Empty;
                TM.Server.ws.RemoteD.HandleException( x, true, out msg, out debug);
                AddLog( msg);
                SendLog();
                AddLog( "Restarting communication thread after abort and delay...");
                Thread.Sleep(5000);
            }
            finally
            {
                // Automatically re-spawn thread.
                if (running)
                    WorkerThread();
            }
        }

        private void ResetServerAddress()
        {
            try
            {
                TM.Server.WebService4.TGAccess_S remoteDownload = new TM.Server.WebService4.TGAccess_S();
                AddLog( String.Format( "Webservice: {0}", remoteDownload.GetWebServerName( "tachonet.example")));
            }
            catch (Exception x)
            {
                AddLog( String.Format( "Exception while attempting to invalidate webservice cache {0}.", x.Message));
            }
        }

        private void SendLog()
        {
            try
            {
                TM.Server.WebService4.TGAccess_S remoteDownload = new TM.Server.WebService4.TGAccess_S();
                AddLog( "Sending log to server...");
                remoteDownload.SubmitClientLogFile( TM.Server.ws.RemoteD.SessionId, tmSettings.ClientID, tmSession.UserMemCode, ClientSettings.AppVersion.ToString(), "203.0.113.10", RemoteDownloadLog.GetCachedLog());
            }
            catch (Exception x)
            {
                // ignore, do not take action
                Console.WriteLine( "RemoteDownload failed to send log ({0}).", x.Message);
            }
        }

        void smartCard_BytesReadChanged(object sender, EventArgs e)
        {
        }
        
        void ButtonCancel_Click(object sender, EventArgs e)
        {
            if (ListenerThread == null){
                ListenerThread = new Thread(new ThreadStart(CancelAuthentication));
                ListenerThread.Start();
            } else {
                // By abort remote download the Call will be aborted too.
                if (remoteDownload != null)
                {
                    remoteDownload.Abort();
                }
                if (ListenerThread != null)
                {
                    ListenerThread.Join(10000);
                }

            }
        }

        #region Card Authentication

        private void CancelAuthentication()
        {
            TGRemoteDownloadRequest request = null;
            bool running = true;
            try
            {
                if (companyCard == null || companyCard.recId <= 0)
                {
                    AddLog( "The current card in the reader has not been registered.");
                    return;
                }
                cardListener.Stop();
                cardListener.Wait();
                SetReaderStatus( CardReaderStatus.CompanyCardAuthenticating);
                request = new TGRemoteDownloadRequest();
                request.terminalId = "canceluse";
                request.vehRTID = 123637;
                request.vehCode = "999999999999";
                request.compCode = tmCompany.CompanyCode;
                request.clientId = tmSettings.ClientID;
                request.readerName = cardListener.ReaderName;
                request.compCardRecId = companyCard.recId;
                request.treps = new TGRemoteDownloadTrep[ 5];
                request.treps[0].trepNo = 0x01;
                request.treps[1].trepNo = 0x02;
                request.treps[1].tStart = (System.DateTime)(DateTime.Now - new TimeSpan( 90, 0, 0, 0, 0));
                request.treps[1].tEnd = (System.DateTime)(DateTime.Now);
                request.treps[2].trepNo = 0x05;
                request.treps[3].trepNo = 0x04;
                request.treps[4].trepNo = 0x03;
                request.status = TGRemoteDownloadStatus.Submitted;
                request.lastAction = new TGRemoteDownloadAction();
                request.lastAction.actionTo = TGRemoteDownloadActionTo.Server;
                request.lastAction.requestState = TGRemoteDownloadStatus.Created;
                request.lastAction.t = DateTime.Now;
                // Dummy reset the card.
                request.lastAction.payload = ResetSmartCard();
                request.lastAction.errorMsg = String.Empty;
                // Authenticate first.
                AddLog( "Submitting new download request. Please see card implementation manual chapter 3.14.6.3.4.1.");
                request = remoteDownload.SubmitDownloadRequest( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, request);
                AddLog( "Authentication request, REQ:" + request.recId.ToString());
                smartCard.CardConnect();

                DateTime iterationSince = DateTime.Now;
                TGRemoteDownloadAction requestAction;
                
                do
                {
                    TimeSpan iterationEachTime = DateTime.Now.Subtract( iterationSince);
                    if (iterationEachTime.TotalSeconds > RequestPollPeriodSecs)
                    {
                        SubmitErrorRequestAction( request, "Timeout after " + RequestPollPeriodSecs.ToString());
                        return;
                    }
                    requestAction = PollRequestAction( request.recId);
                    if (requestAction != null)
                    {
                        AddLog( "Request " + requestAction.recId.ToString() + " submitted with state " + requestAction.requestState.ToString());
                        if (requestAction.requestState == TGRemoteDownloadStatus.Error)
                            AddLog( "Remote download error: " + requestAction.errorMsg);
                        if (requestAction.requestState >= TGRemoteDownloadStatus.Completed)
                        {
                            running = false;
                            break;
                        }
                        ExecuteRequestAction( requestAction);
                        iterationSince = DateTime.Now;
                    }
                } while (running);
                SetReaderStatus( CardReaderStatus.CompanyCardReady);
                return;
            }
            catch (Exception x)
            {
                AddLog( String.Empty);
                AddLog( "The operation could not be completed.");
                AddLog( x.Message);
                AddLog( x.StackTrace);
                RemoteDownloadLog.Log( "Remote download failed:::");
                RemoteDownloadLog.Log( x.Message);
                RemoteDownloadLog.Log( x.StackTrace);
                tmMessage.LogError(x, "RemoteD/RequestProcess/Submit");

                if (request != null && request.recId > 0)
                {
                    SubmitErrorRequestAction( request, x.Message);
                }
                SetReaderStatus( CardReaderStatus.Failed);
            }
            finally
            {
                SetReaderStatus( CardReaderStatus.CompanyCardReady);
                // Quiet the card.
                smartCard.Close();

                AddLog( String.Empty);
                AddLog( "Finished request. Wait for next card insert...");
                cardListener.Start();
                ListenerThread = null;
            }
        }
    #endregion

        private void ExecuteNewDownloadRequest(TGRemoteDownloadRequest request)
        {
            Stopwatch stopWatchTotal = new Stopwatch();
            Stopwatch stopWatchTotalBlocking = new Stopwatch();
            TimeSpan totalBlocking = new TimeSpan();
            TimeSpan totalSleeping = new TimeSpan();
            int totalTimeoutPolls = 0;
            stopWatchTotal.Start();
            UpdateTraceWithSize();
            // Submit executing.
            try
            {
                AddLog( "Executing new download request...");
                AddLog( String.Format( "Request ID {0}.", request.recId));
                AddLog( String.Format( "Company {0}.", request.compCode));
                AddLog( String.Format( "Vehicle {0}.", request.vehCode));
                if (companyCard == null || companyCard.recId <= 0)
                {
                    AddLog( "The current card in the reader has not been registered.");
                    return;
                }
                cardListener.Stop();
                cardListener.Wait();
                SetReaderStatus( CardReaderStatus.CompanyCardAuthenticating);
                AddLog( "Attempt lock on request", request.recId);
                bool locked = remoteDownload.RequestLockOnRequest( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, request.recId, companyCard.recId);
                if (!locked)
                {
                    AddLog( "Lock attempt failed, remote download canceled.", request.recId);
                    return;
                }
                if (request.lastAction != null)
                {
                    AddLog( "Last action found.", request.recId);
                    AddLog( "Last action to server: " + request.lastAction.actionTo.ToString(), request.recId);
                    AddLog( "Last action request state: " + request.lastAction.requestState.ToString(), request.recId);
                }
                AddLog( "Resetting card.", request.recId);
                TGRemoteDownloadAction action = new TGRemoteDownloadAction();
                action.requestRecId = request.recId;
                action.actionTo = TGRemoteDownloadActionTo.Server;
                action.requestState = TGRemoteDownloadStatus.ExecutingByCompanyCard;
                action.t = DateTime.Now;
                action.payload = ResetSmartCard();
                action.errorMsg = String.Empty;

                AddLog( "Submitting initial APDU block.", request.recId);
                int resubmitActionResponse = remoteDownload.SubmitDownloadRequestAction( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, request.lastAction, action);
                AddLog( "Response from server: " + resubmitActionResponse.ToString(), request.recId);
                totalTimeoutPolls++;
                AddLog( String.Format( "Sleeping for {0}ms to let server break before 1st poll.", FirstCardReadDelayMs));
                Thread.Sleep( FirstCardReadDelayMs);
                smartCard.CardConnect();
                DateTime iterationSince = DateTime.Now;
                bool running = true;

                do
                {
                    DateTime iterationStartTime = DateTime.Now;
                    TimeSpan iterationSpan = iterationStartTime.Subtract( iterationSince);
                    if (iterationSpan.TotalSeconds > RequestPollPeriodSecs)
                    {
                        SubmitErrorRequestAction( request, "Timeout after " + RequestPollPeriodSecs.ToString());
                        return;
                    }
                    stopWatchTotalBlocking.Start();
                    TGRemoteDownloadAction a = PollRequestAction( request.recId);
                    stopWatchTotalBlocking.Stop();
                    if (a != null)
                    {
                        AddLog( "Request " + a.recId.ToString() + " submitted with state " + a.requestState.ToString(), request.recId);
                        if (a.requestState == TGRemoteDownloadStatus.Error)
                            AddLog( "Remote download error: " + a.errorMsg, request.recId);
                        if (a.requestState >= TGRemoteDownloadStatus.Completed)
                        {
                            running = false;
                            break;
                        }
                        totalBlocking = totalBlocking.Add( ExecuteRequestAction( a));
                        totalSleeping = totalSleeping.Add( new TimeSpan( 0, 0, 0, 0, FirstCardReadDelayMs));
                        iterationSince = DateTime.Now;
                        totalTimeoutPolls++;
                    }
                } while (running);

                SetReaderStatus( CardReaderStatus.CompanyCardReady);
            }
            catch (Exception x)
            {
                AddLog( String.Empty);
                AddLog( "The operation could not be completed.");
                AddLog( x.Message);
                AddLog( x.StackTrace);
                RemoteDownloadLog.Log( "Remote download failed:::");
                RemoteDownloadLog.Log( x.Message);
                RemoteDownloadLog.Log( x.StackTrace);
                tmMessage.LogError(x, "RemoteD/RequestProcess/Submit");
                if (request != null && request.recId > 0)
                {
                    SubmitErrorRequestAction( request, x.Message);
                }
                SetReaderStatus( CardReaderStatus.Failed);
            }
            finally
            {
                try
                {
                    smartCard.Close();
                }
                catch { }

                cardListener.Restart();
                SetReaderStatus( CardReaderStatus.CompanyCardReady);
                stopWatchTotal.Start();

                AddLog( "Statistics:");
                AddLog( "Total overall download time: " + stopWatchTotal.Elapsed.ToString());
                AddLog( "Total time for card communication: " + stopWatchTotalBlocking.Elapsed.ToString());
                AddLog( "Total time for server communication: " + totalBlocking.ToString());
                AddLog( "Total time for inter APDU Delay: " + totalSleeping.ToString());
                AddLog( "Total poll used = " + totalTimeoutPolls.ToString());
                AddLog( String.Empty);
                AddLog( "Finished request. Wait for next card insert...");
            }
        }

        private TGRemoteDownloadAction PollRequestAction(int requestRecId)
        {
            try
            {
                AddLog( "Polling server for outstanding card related actions...", requestRecId);
                if (TMProxy.WebServiceTimeOutSecs < RequestActionPollPeriodSecs)
                    RequestActionPollPeriodSecs = TMProxy.WebServiceTimeOutSecs / 2;
                TGRemoteDownloadAction requestAction = remoteDownload.PollDownloadRequestAction( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, requestRecId, RequestActionPollPeriodSecs);
                return requestAction;
            }
            catch (System.Net.WebException x)
            {
                if (x.Status == System.Net.WebExceptionStatus.RequestCanceled)
                {
                    // If we are aborting the request ignore the exception.
                    return null;
                }
                AddLog( String.Empty);
                AddLog( "The operation could not be completed.");
                AddLog( x.Message);
                bool debug = false;
                String msg = String.Empty;
                TM.Server.ws.RemoteD.HandleException( x, true, out msg, out debug);
                if (debug)
                {
                    // Web Service may have moved.
                    ResetServerAddress();
                    // Re-attempt.
                    return PollRequestAction( requestRecId);
                }
                throw;
            }
            catch (Exception x)
            {
                AddLog( String.Empty);
                AddLog( "The operation could not be completed.");
                AddLog( x.Message);
                String msg = String.Empty;
                bool debug = false;
                TM.Server.ws.RemoteD.HandleException( x, true, out msg, out debug);
                if (debug)
                {
                    // Web Service may have moved.
                    ResetServerAddress();
                    // Re-attempt.
                    return PollRequestAction( requestRecId);
                }
                throw;
            }
        }

        private void SubmitErrorRequestAction(TGRemoteDownloadRequest request, string msg)
        {
            try
            {
                AddLog( "Error reported to server: " + msg);
                if (request == null || request.recId <= 0)
                {
                    return;
                }
                AddLog( "Complete with error request.", request.recId);
                TGRemoteDownloadAction action = new TGRemoteDownloadAction();
                action.requestRecId = request.recId;
                action.requestState = TGRemoteDownloadStatus.Error;
                action.actionTo = TGRemoteDownloadActionTo.Server;
                action.t = DateTime.Now;
                action.payload = new byte[ 0];
                action.errorMsg = msg;
                remoteDownload.SubmitDownloadRequestError( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, action);
            }
            catch (Exception x)
            {
                AddLog( String.Empty);
                AddLog( "The operation could not be completed.");
                AddLog( x.Message);
                string msgLocal = String.Empty;
                bool debug = false;
                TM.Server.ws.RemoteD.HandleException( x, true, out msgLocal, out debug);

                if (debug)
                {
                    // Web Service may have moved.
                    ResetServerAddress();
                    // Re-attempt.
                    SubmitErrorRequestAction( request, msg);
                }
                else
                {
                    tmMessage.LogError(x, "RemoteD/RequestProcess/Completion");
                }
            }
        }

        private TimeSpan ExecuteRequestAction(TGRemoteDownloadAction requestAction)
        {
            Stopwatch stopWatchBlocking = new Stopwatch();
            stopWatchBlocking.Start();
            try
            {
                TGRemoteDownloadAction response = new TGRemoteDownloadAction();
                if (requestAction.payload.Length == 0)
                {
                    throw new Exception( "In valid payload length in remote download request " + requestAction.recId.ToString());
                }
                AddLog( "Transmit Card APDU block: " + requestAction.payload.Length.ToString(), requestAction.requestRecId);
                TM.Tacho.Card.APDUResponse APDUResponse = smartCard.QuerySmartCard( requestAction.payload);
                if (APDUResponse == null)
                    APDUResponse = smartCard.Transmit( requestAction.payload);
                if (APDUResponse == null)
                {
                    throw new Exception( "Failed to recieve any Card APDU response blocks");
                }
                AddLog( "Card response Card APDU block: " + APDUResponse.DataFull.Length.ToString(), requestAction.requestRecId);

                response.requestRecId = requestAction.requestRecId;
                response.requestState = TGRemoteDownloadStatus.ExecutingByCompanyCard;
                response.actionTo = TGRemoteDownloadActionTo.Server;
                response.t = DateTime.Now;
                response.payload = APDUResponse.DataFull;
                response.errorMsg = String.Empty;
                int submitResponse = remoteDownload.SubmitDownloadRequestAction( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, requestAction, response);
                AddLog( "Response from TG Service: " + submitResponse.ToString(), requestAction.requestRecId);
                DumpPayloads(requestAction.payload, response.payload);
            }
            catch (Exception x)
            {
                AddLog( String.Empty);
                AddLog( "The operation could not be completed: " + x.Message);
                AddLog( x.StackTrace);

                string msg = String.Empty;
                bool debug = false;
                TM.Server.ws.RemoteD.HandleException( x, true, out msg, out debug);

                if (debug)
                {
                    // Web Service may have moved.
                    ResetServerAddress();
                    // Re-attempt.
                    ExecuteRequestAction( requestAction);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                stopWatchBlocking.Stop();
                AddLog( String.Format( "Command/Response time: {0}.", stopWatchBlocking.Elapsed.TotalMilliseconds));
                AddLog( String.Format( "Sleeping for {0}ms to give card pause before doing next command", FirstCardReadDelayMs));
                Thread.Sleep( FirstCardReadDelayMs);
            }
            return stopWatchBlocking.Elapsed;
        }

        private void DumpPayloads(byte[] postPayload, byte[] resultPayload)
        {
            try
            {
                if (companyCard == null)
                {
                    return;
                }
                bool companyIdentified = !String.IsNullOrEmpty( companyCard.cardNo);
                // Identification File.
                Byte[] identityBytes = CommonFunctions.ConvertHexString( "00A40004020501");
                if (!CommonFunctions.ByteArrayStartsWith( postPayload, identityBytes))
                {
                    return;
                }
                AddLog( "Identifying company card file...");
                CompanyCardIdentification companyCardIDFile = CompanyCardIdentification.Read(new PackedAlignedReaderStream(new MemoryStream(resultPayload)){Position = 3});
                AddLog( "Card file:");
                if (!companyIdentified)
                {
                    AddLog( "Card Member State: " + companyCardIDFile.CardIdentification.CardIssuingMemberState.Val.ToString());
                    AddLog( "Card Number: " + companyCardIDFile.CardIdentification.CardNumber.Val);
                    AddLog( "Card Issuing Authority: " + companyCardIDFile.CardIdentification.CardIssuingAuthorityName.Val);
                    DateTime? cardIssueDate = companyCardIDFile.CardIdentification.CardIssueDate.Time;
                    DateTime tmpdt = cardIssueDate.Value;
                    AddLog( "Card Issue Date: " + tmpdt.ToShortDateString());
                    cardIssueDate = companyCardIDFile.CardIdentification.CardValidityBegin.Time;
                    tmpdt = cardIssueDate.Value;
                    AddLog( "Card Validity From: " + tmpdt.ToShortDateString());
                    cardIssueDate = companyCardIDFile.CardIdentification.CardExpiryDate.Time;
                    tmpdt = cardIssueDate.Value;
                    AddLog( "Card Validity Until: " + tmpdt.ToShortDateString());
                    AddLog( "Company Card Holder: " + companyCardIDFile.companyCardHolderIdentification.CompanyName.Val);
                    AddLog( "Company Address: " + companyCardIDFile.companyCardHolderIdentification.CompanyAddress.Val);
                    AddLog( "Company CHI: " + companyCardIDFile.companyCardHolderIdentification.CardHolderPreferredLanguage);

                    companyCard.cardIssuingMemberState = (short)companyCardIDFile.CardIdentification.CardIssuingMemberState.Val;
                    companyCard.cardNo = companyCardIDFile.CardIdentification.CardNumber.Val;
                    companyCard.cardIssuingAuthorityName = companyCardIDFile.CardIdentification.CardIssuingAuthorityName.Val;
                    cardIssueDate = companyCardIDFile.CardIdentification.CardIssueDate.Time;
                    tmpdt = cardIssueDate.Value;
                    companyCard.cardIssueDate = tmpdt;
                    cardIssueDate = companyCardIDFile.CardIdentification.CardValidityBegin.Time;
                    tmpdt = cardIssueDate.Value;
                    companyCard.cardValidityBegin = tmpdt;
                    cardIssueDate = companyCardIDFile.CardIdentification.CardExpiryDate.Time;
                    tmpdt = cardIssueDate.Value;
                    companyCard.cardExpiryDate = tmpdt;
                    companyCard.cardCompName = companyCardIDFile.companyCardHolderIdentification.CompanyName.Val;
                    companyCard.cardCompAddress = companyCardIDFile.companyCardHolderIdentification.CompanyAddress.Val;
                    remoteDownload.UpdateCompanyCardIdentification( TM.Server.ws.RemoteD.SessionId, TM.Server.ws.RemoteD.Hash, companyCard);
                }
                else
                {
                    if (companyCard.cardNo != companyCardIDFile.CardIdentification.CardNumber.Val)
                    {
                        TM.Server.tmMessage.LogWarning("Company card collision", String.Format(
@"Your system has two conflicting records for the same company card.

ICC PROPERTIES
    ICCSN: {0}

DATABASE RECORD
    CardNumber: {1}

CARD FILE
    CardNumber: {2}

Recoverable conflict action may have been taken automatically.", companyCard.iccSerialNumber, companyCard.cardNo, companyCardIDFile.CardIdentification.CardNumber.Val), "RemoteDownload/UpdateCompanyCardIndentification", "RemoteDownload/Identify Company Card");
                    }

                }
            }
            catch(Exception x)
            {
                Console.WriteLine("Remote download: failed to dump payload due to exception.");
                Console.WriteLine(x.Message);
                if (!TM.Server.ws.RemoteD.HandleException(x, true))
                {
                    TM.Server.tmMessage.LogError(x, "RemoteDownload/Identify Company Card");
                }
            }
        }

        private byte[] ResetSmartCard()
        {
            byte[] atr = new byte[0];
            smartCard.CardConnect();
            atr = smartCard.GetATR();
            AddLog( "ATR:", atr);
            smartCard.CloseCard();
            if (atr == null || atr.Length == 0)
            {
                throw new Exception("Got back null/invalid ATR in remote download service!");
            }
            return atr;
        }

        void ButtonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        void cClearButton_Click(object sender, EventArgs e)
        {
            try
            {
                new RemoteDownloadLogForm() { MdiParent = MdiParent, WindowState = FormWindowState.Maximized }.Show();
            }
            catch(Exception x)
            {
                tmMessage.LogError(x, "RemoteD/ShowForm");
                MessageBox.Show( x.Message, "Remote download");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.l = new System.Windows.Forms.Label();
            this.b = new System.Windows.Forms.Label();
            this.cTitle = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Label();
            this.p = new System.Windows.Forms.Panel();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonExit = new System.Windows.Forms.Button();
            this.cTrace = new System.Windows.Forms.TextBox();
            this.cClearButton = new System.Windows.Forms.Button();
            this.tLastAccess = new System.Windows.Forms.Panel();
            this.p.SuspendLayout();
            this.tLastAccess.SuspendLayout();
            this.SuspendLayout();
            // 
            // l
            // 
            this.l.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l.Location = new System.Drawing.Point(-226, 119);
            this.l.Name = "l";
            this.l.Size = new System.Drawing.Size(164, 24);
            this.l.TabIndex = 16;
            this.l.Text = "label5";
            this.l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // b
            // 
            this.b.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.b.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b.ForeColor = System.Drawing.Color.Green;
            this.b.Location = new System.Drawing.Point(186, 19);
            this.b.Name = "b";
            this.b.Size = new System.Drawing.Size(706, 24);
            this.b.TabIndex = 15;
            this.b.Text = "Melraria Riverside Road Haulage";
            this.b.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cTitle
            // 
            this.cTitle.BackColor = System.Drawing.Color.White;
            this.cTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.cTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cTitle.Location = new System.Drawing.Point(0, 0);
            this.cTitle.Name = "cTitle";
            this.cTitle.Size = new System.Drawing.Size(819, 40);
            this.cTitle.TabIndex = 17;
            this.cTitle.Text = "Remote download service";
            this.cTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonExport
            // 
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExport.Location = new System.Drawing.Point(16, 19);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(164, 24);
            this.buttonExport.TabIndex = 18;
            this.buttonExport.Text = "label5";
            this.buttonExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // p
            // 
            this.p.Controls.Add(this.ButtonCancel);
            this.p.Controls.Add(this.ButtonExit);
            this.p.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p.Location = new System.Drawing.Point(0, 453);
            this.p.Name = "p";
            this.p.Size = new System.Drawing.Size(819, 49);
            this.p.TabIndex = 19;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(732, 14);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "Exit";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonExit_Click);
            // 
            // ButtonExit
            // 
            this.ButtonExit.Location = new System.Drawing.Point(13, 14);
            this.ButtonExit.Name = "ButtonExit";
            this.ButtonExit.Size = new System.Drawing.Size(75, 23);
            this.ButtonExit.TabIndex = 0;
            this.ButtonExit.Text = "Cancel All";
            this.ButtonExit.UseVisualStyleBackColor = true;
            this.ButtonExit.Click += new System.EventHandler(this.ClearTrace_Click);
            // 
            // cTrace
            // 
            this.cTrace.BackColor = System.Drawing.Color.White;
            this.cTrace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTrace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cTrace.Location = new System.Drawing.Point(0, 131);
            this.cTrace.Multiline = true;
            this.cTrace.Name = "cTrace";
            this.cTrace.ReadOnly = true;
            this.cTrace.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cTrace.Size = new System.Drawing.Size(819, 322);
            this.cTrace.TabIndex = 20;
            // 
            // cClearButton
            // 
            this.cClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cClearButton.Location = new System.Drawing.Point(660, 17);
            this.cClearButton.Name = "cClearButton";
            this.cClearButton.Size = new System.Drawing.Size(147, 26);
            this.cClearButton.TabIndex = 22;
            this.cClearButton.Text = "Trace Display";
            this.cClearButton.UseVisualStyleBackColor = true;
            this.cClearButton.Click += new System.EventHandler(this.cClearButton_Click);
            // 
            // tLastAccess
            // 
            this.tLastAccess.Controls.Add(this.buttonExport);
            this.tLastAccess.Controls.Add(this.cClearButton);
            this.tLastAccess.Controls.Add(this.b);
            this.tLastAccess.Dock = System.Windows.Forms.DockStyle.Top;
            this.tLastAccess.Location = new System.Drawing.Point(0, 40);
            this.tLastAccess.Name = "tLastAccess";
            this.tLastAccess.Size = new System.Drawing.Size(819, 91);
            this.tLastAccess.TabIndex = 23;
            // 
            // RemoteDownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 502);
            this.Controls.Add(this.cTrace);
            this.Controls.Add(this.tLastAccess);
            this.Controls.Add(this.p);
            this.Controls.Add(this.cTitle);
            this.Controls.Add(this.l);
            this.Name = "RemoteDownloadForm";
            this.Text = "RemoteDownloadForm";
            this.p.ResumeLayout(false);
            this.tLastAccess.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void UpdateTraceWithSize()
        {
            // The trace is only shown: as in AddLog, a trace box that fails to clear does not stop the request.
            try
            {
                this.Invoke(new MethodInvoker(TraceClearIfLarge));
            }
            catch {}
        }

        private void TraceClearIfLarge()
        {
            cTrace.Text = String.Empty;
        }

        private Label l;
        private Label b;
        private Label cTitle;
        private Label buttonExport;
        private Panel p;
        private TextBox cTrace;
        private Button ButtonCancel;
        private Button ButtonExit;
        private Button cClearButton;
        private Panel tLastAccess;
    }
}
