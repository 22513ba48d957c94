/*
 * Button that runs a job on a BackgroundWorker and shows a process image while the job runs. The
 * _lActivo flag is set in the click handler before the worker starts and cleared in
 * _RunWorkerCompleted, so clicks made during a run are ignored. BackgroundWorker raises its
 * completion event through the synchronization context captured when the run starts, which for a
 * WinForms click is the UI thread, so the flag is only touched there. Both worker handlers are
 * virtual, and the base DoWork only swaps the image, so subclasses supply the actual job.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.botones
{
    public class btProcesoBackground : brinoria.objetos.ewbutton
    {
        /// <summary>
        /// True from the moment a run is started until its completion handler runs.
        /// </summary>
        private bool _lActivo;
        /// <summary>
        /// A fresh worker is created for every run, replacing the previous reference.
        /// </summary>
        private BackgroundWorker _oBackgroundWorker;

        //---------------------------------------------------------------------------- 
        public btProcesoBackground()
        {
            this.Text = "Botón Proceso";
            this.Click += new System.EventHandler(btProcesoBackground_Click);
            //
            _lActivo = false;
            //
            this.TextAlign = ContentAlignment.MiddleRight;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        //---------------------------------------------------------------------------- 
        public void btProcesoBackground_Click(object sender, System.EventArgs e)
        {
            if (!_lActivo)
            {
                _oBackgroundWorker = new BackgroundWorker();
                _oBackgroundWorker.WorkerSupportsCancellation = false;
                _oBackgroundWorker.WorkerReportsProgress = false;
                _oBackgroundWorker.DoWork += new DoWorkEventHandler(_ExecuteRunWorker);
                _oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_RunWorkerCompleted);

                // Setting the flag before starting means a second click during the run is ignored
                // instead of launching a parallel worker.
                _lActivo = true;
                _oBackgroundWorker.RunWorkerAsync();
            }
        }

        //---------------------------------------------------------------------------- 
        //--- INICIO
        //---------------------------------------------------------------------------- 
        public virtual void _ExecuteRunWorker(object sender, DoWorkEventArgs e)
        {
            //--
            // DoWork runs off the UI thread, so these property sets are marshalled to the
            // control's thread.
            this.Invoke((MethodInvoker)delegate
            {
                this.Image = brinoria.images.Properties.Resources.offline_process;
                this.ImageAlign = ContentAlignment.MiddleRight;
            });
        }

        //---------------------------------------------------------------------------- 
        //--- FINAL
        //---------------------------------------------------------------------------- 
        public virtual void _RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //--
            this.Image = null;
            // An exception thrown in DoWork is handed to this handler in e.Error, so the flag is
            // still cleared. Overrides must call this base method, because _lActivo is private and
            // the button would otherwise stay locked.
            _lActivo = false;
        }
        
    }
}
