/*
 * Runs the sign-in synchronisation on a background thread with the linkage and status that Setup
 * stores; a static flag makes calls return early while a run is in progress.
 */
using TM.Synchroniser;

namespace TM.SignIn
{
    public class SignInSync
    {
        private static VelvoVex.Linkage link;
        private static SynchroniserStatus syncState;

        private static System.Threading.Thread SignInSyncThread;
        private static bool SyncRunning = false;
        public SignInSync()
        {
        }

        public static void Setup(VelvoVex.Linkage link, SynchroniserStatus syncstate)
        {
            SignInSync.link = link;
            SignInSync.syncState = syncstate;
        }
        public static void AttempToSyncSignIn()
        {
            // A null status does not stop the start here, but the thread then skips the sync.
            if (SyncRunning || (syncState != null && syncState.Offline)) return;
            
            SignInSync.SignInSyncThread = new System.Threading.Thread(SignInSync.RunSignInSync);
            
            // Set before Start, so a call arriving while the thread spins up returns.
            SyncRunning = true;
            
            SignInSync.SignInSyncThread.Start();
        }
        private static void RunSignInSync()
        {
            if (link != null && syncState != null)
            {
                //create A synchroniser...
                Synchroniser.Synchroniser sync = new TM.Synchroniser.Synchroniser(link.SqlCon, syncState);
                sync.RunSignInSynchroniser(Synchroniser.RunBy.SignIn, null);
                sync.Close();
            }
            // Cleared even when nothing ran, so a later call can start again.
            SyncRunning = false;
        }
    }
}
