/*
 * Base for the dispose pattern: Dispose passes true and suppresses finalization, while the
 * finalizer passes false so subclasses skip managed cleanup.
 */
using System;
using System.Runtime.ConstrainedExecution;

namespace VelvoVex.Postgresql.Win32Security
{
    public abstract class DisposableObject : IDisposable
    {
        protected abstract void Dispose(bool disposing);

        ~DisposableObject()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
