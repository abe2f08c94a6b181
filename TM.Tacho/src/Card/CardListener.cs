using System;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel.Design;

using VelvoVex.Zenvavia.TachoUtilities;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Data;
using TM.Objects;
using TM.Settings;
using TM.Server;


namespace TM.Tacho.Card
{
	/// <summary>
	/// Listens for smart card readers and cards.
	/// </summary>
	/// 
	public class CardListener
	{
		public struct CardReaderStatus
		{
			public string readerName;
		}

		private Thread listener = null;
		private bool abortThread = false;
		/// <summary>
		/// Milliseconds the scan thread sleeps after each pass.
		/// </summary>
		private int leep = 700;
		private bool isListening = false;

		public static object lockObj = new object();

		/// <summary>
		/// Utility class with SmartCard functions
		/// </summary>
		private SmartCard smartCard = null;
		
		/// <summary>
		/// Reader is connected
		/// </summary>
		private bool readerFound = false;
		
		/// <summary>
		/// Card is inserted
		/// </summary>
		private bool cardInserted = false;


		/// <summary>
		/// Event handler for insert card
		/// </summary>
		public event EventHandler CardInserted;
		/// <summary>
		/// Event handler for remove card
		/// </summary>
		public event EventHandler CardRemoved;
		/// <summary>
		/// Event handler for attaching a reader
		/// </summary>
		public event EventHandler ReaderAttached;
		/// <summary>
		/// Event handler for removing a reader
		/// </summary>
		public event EventHandler ReaderRemoved;

		/// <summary>
		/// While pause stays true, the thread keeps scanning after an insert instead of exiting.
		/// </summary>
		private bool pause = true;
		private bool closed = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public CardListener()
		{
			// Create SmartCard class
			smartCard = new SmartCard();
			// The reader state is taken once at construction, so the thread raises ReaderAttached
			// only for a reader that shows up later.
			smartCard.GetReader();
			readerFound = smartCard.GotReader;

            //Show an alert message for the detected AEGIS card issue
            AegisCardWarning(); // AEGIS Conflict Fix
		}

        /// <summary>
        /// Check for the Aegis card warning state and Give a warning message
        /// </summary>
        private void AegisCardWarning()
        {
            // Any failure while checking the warning is only written to the console, so
            // construction still goes ahead.
            try
            {

                var tmCompanydata = new TM.Settings.CardReaderFix();

                if (tmCompanydata.AegisCardConflictActive)
                {
                    tmMessage.LogWarning("Aegis Card Warning", "Aegis Card Warning", "There is a problem with the card you have inserted; Please go to service centre along with the Aegis card because of its malfunctioning", "", TM.Settings.tmCompany.CompanyCode);
                }
            }
            catch (Exception e)
            {

                Console.WriteLine("\n\n list employee exception\n\n"); Console.WriteLine(e.Message); Console.WriteLine(e.StackTrace);
            }
        }

		/// <summary>
		/// Reader is connected
		/// </summary>
		public bool IsReaderConnected
		{
			get
			{
				if (smartCard == null || !smartCard.GotReader)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Start the internal Thread
		/// </summary>
		public bool Start()
		{
			CardReaderLog.Log("Start");

			// Ignore
			if (closed)
			{
				return false;
			}

			abortThread = false;
			if (listener != null)
			{
				CardListenerLog.Log("Listener State: " + listener.ThreadState);
				// A thread that is stopped, or sleeping between polls, is dropped and replaced. A
				// sleeping one exits when it wakes and finds it is no longer the listener.
				if (listener.ThreadState == System.Threading.ThreadState.Stopped
					|| listener.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
				{
					listener = null;
				}
			}
			if (listener == null)
			{
				CardReaderLog.Log("Starting");
				CardListenerLog.Log(string.Empty);
				CardListenerLog.Log("Card Listener Started");
				abortThread = false;
				listener = new Thread(new ThreadStart(CardConnectThread));

				listener.Priority = ThreadPriority.Lowest;
				listener.Name = "CardScan";
				listener.Start();

				return true;
			}
			return false;
		}

		/// <summary>
		/// Stop the internal Thread
		/// </summary>
		public void Stop()
		{
			CardReaderLog.Log("T:Stop");
                // Only sets a flag. The thread exits after its current sleep. Call Wait to block
                // until that happens.
                abortThread = true;
                CardReaderLog.Log("T:Stop: isListening:" + isListening);
		}


		public void Restart()
		{
			this.Stop();
			this.Start();
		}

		public void Close()
		{
			// Once closed, Start always returns false.
			this.Stop();
			// Ignore activity
			closed = true;
		}

		/// <summary>
		/// Are we in the process of scanning for cards
		/// </summary>
		public bool IsListening
		{
			get
			{
				return isListening;
			}
		}

		public void Wait()
		{
			// Waits only after Stop has been called while the thread is still running. It polls
			// every 200 ms.
			if (abortThread && isListening)
			{
				do
				{
					CardListenerLog.Log("Waiting for thread processing to stop...");
					System.Threading.Thread.Sleep(200);
				} while (isListening);
			}
}

		/// <summary>
		/// Scan for card thread
		/// </summary>
		private void CardConnectThread()
		{
			CardListenerLog.Log("CardConnectThread Started");

		            // Loop while thread is active
            try
            {
                while (!abortThread && Thread.CurrentThread == listener)
                {
                    isListening = true;
                    try
                    {
                        CardListenerLog.Log("CardConnectThread: loop");
                        // Reader is connected..
                        if (IsReaderConnected)
                        {
                            CardListenerLog.Log("CardConnectThread: IsReaderConnected");
                            // Card is inserted..
                            if (smartCard.CardConnect())
                            {
                                // The connection only tests whether a card is present and is
                                // released right away.
                                smartCard.CloseCard();

                                if (!cardInserted)
                                {
                                    cardInserted = true;
                                    // Inserted fires once per insertion. cardInserted blocks a
                                    // repeat until a removal is seen.
                                    OnCardInserted();

                                    if (this.abortThread || !pause)
                                    {
                                        // Unless paused, the thread ends after the first insert,
                                        // and Start must be called again.
                                        return;
                                    }
                                }
                            }
                            else  // card has been removed
                            {
                                if (cardInserted)
                                {
                                    OnCardRemoved();
                                }

                                cardInserted = false;
                                // Check if reader is connected
                                smartCard.GetReader();
                                if (readerFound && !smartCard.GotReader)
                                {
                                    readerFound = false;
                                    OnReaderRemoved();
                                }
                            }
                        }
                        else // no reader so check again
                        {
                            CardListenerLog.Log("Check for reader.....");

                            smartCard.GetReader();
                            if (smartCard.GotReader)
                            {
                                readerFound = true;
                                OnReaderAttached();
                            }
                        }
                        continue;
                    }
                    catch (Exception e)
                    {
                        CardListenerLog.Log("Error detecting reader or card");
                        CardListenerLog.Log(e.Message);
                        // After an error the reader is checked again, so an unplugged reader still
                        // raises ReaderRemoved.
                        smartCard.GetReader();
                        if (readerFound && !smartCard.GotReader)
                        {
                            readerFound = false;
                            OnReaderRemoved();
                        }
                        continue;
                    }
                    finally
                    {
                        CardListenerLog.Log("CardListener: wait loop");
                        System.Threading.Thread.Sleep(leep);
                    }
                }
            }
            finally
            {
                // Cleared on every exit, including the early return after an insert, so Wait can
                // finish.
                isListening = false;
            }
        }

		/// <summary>
		/// Card is inserted event
		/// </summary>
		protected void OnCardInserted()
		{
			// No events are raised once a stop has been requested. Handlers run on the scan
			// thread, not the UI thread.
			if (abortThread)
			{
				return;
			}
			CardListenerLog.Log("OnCardInserted");
			if (CardInserted != null)
			{
				CardInserted(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Card is removed event
		/// </summary>
		protected void OnCardRemoved()
		{
			if (abortThread)
			{
				return;
			}
			CardListenerLog.Log("OnCardRemoved");
			if (CardRemoved != null)
			{
				CardRemoved(this, new System.EventArgs());
			}
		}


		/// <summary>
		/// Reader attached event
		/// </summary>
		protected void OnReaderAttached()
		{
			if (abortThread)
			{
				return;
			}
			CardListenerLog.Log("OnReaderAttached");
			if (ReaderAttached != null)
			{
				ReaderAttached(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Reader removed event
		/// </summary>
		protected void OnReaderRemoved()
		{
			if (abortThread)
			{
				return;
			}
			CardListenerLog.Log("OnReaderRemoved");
			if (ReaderRemoved != null)
			{
				ReaderRemoved(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Reader Name
		/// </summary>
		public string ReaderName
		{
			get
			{
				return smartCard.Reader;
			}
		}
	}
}
