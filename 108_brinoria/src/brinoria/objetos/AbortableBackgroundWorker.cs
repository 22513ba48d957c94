/*
 * Lets the DoWork handlers of a BackgroundWorker be stopped mid-run. OnDoWork records the running
 * thread and Abort aborts it. The resulting ThreadAbortException is reported as a cancelled
 * result.
 */
using System.ComponentModel;
using System.Threading;

namespace brinoria.objetos
{
    public class AbortableBackgroundWorker : BackgroundWorker
    {
        private Thread workerThread;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            workerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                e.Cancel = true;
                // ResetAbort stops the abort from being rethrown when the catch block ends.
                Thread.ResetAbort();
            }
            finally
            {
                workerThread = null;
            }
        }

        public void Abort()
        {
            if (workerThread != null)
            {
                workerThread.Abort();
                workerThread = null;
            }
        }
    }
}
