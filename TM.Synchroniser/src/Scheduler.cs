/*
 * Wraps an rrTimer that drives synchronisation. The constructor links itself to the shared
 * SynchroniserStatus and registers a SynchroniserEvent, built on that status, as the timer's
 * event. Start and Stop switch the timer and log the change through SchedulerLogger, and the
 * properties pass on the timer's error and running state.
 */
using System;

using VelvoVex.Controls.Timer;
using VelvoVex;
using TM.Server;

namespace TM.Synchroniser
{
    /// <summary>
    /// The Scheduler controls the synchronising method
    /// </summary>
    public class Scheduler
    {
        private SynchroniserStatus SyncState;
        private rrTimer Synchroniser = new rrTimer();
        private SynchroniserEvent TimerEvent;

        public Scheduler(SynchroniserStatus syncstate)
        {
            SyncState = syncstate;
            SyncState.SyncScheduler = this;

            TimerEvent = new SynchroniserEvent(SyncState);
            Synchroniser.AddEvent(TimerEvent);
        }

        public void Start()
        {
            Synchroniser.Start();
            SchedulerLogger.Log("Started");
        }

        public void Stop()
        {
            Synchroniser.Stop();
            SchedulerLogger.Log("Stopped");
        }

        public String ErrorMessage
        {
            get { return Synchroniser.ErrorMessage; }
        }

        public String ErrorTime
        {
            get { return Synchroniser.ErrorTime; }
        }

        public bool Running
        {
            get { return Synchroniser.Running; }
        }

        public DateTime LastTick 
        {
            get { return Synchroniser.LastTick; }
        }
    }
}
