/*
 * Final step of the electronic-invoice wizard, which generates the invoice file on a
 * BackgroundWorker. _Finalizar first rewrites the document's administrative centres from the
 * screen list, and starts the worker only if that save succeeds. DoWork builds a FirmaElectronica
 * for _oDocumento and _Plantilla, subscribes to its progress and error events, and stores the path
 * returned by _Generar_XML. Those events pass through _SetProcess to ReportProgress, so the text
 * box and progress bar are updated in ProgressChanged. On completion, success means the returned
 * path names an existing file; the outcome is then shown, passed to the parent form, and the
 * handlers are unsubscribed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using System.IO;
using brinoria.docsven;
using brinoria.formul.Classes;
using brinoria.objetos;
using brinoria.functions;
using System.Drawing;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using Control = System.Windows.Forms.Control;

namespace brinoria.cliente.UserControls
{
    public partial class FacturaEAsistenteFinalizar : UserControl
    {
        public CentrosAdministrativosAsistente _CentrosAdministrativos { get; set; }

        #region InfoASAI
        public string _Plantilla { get; set; }
        #endregion

        /// <summary>
        /// Set by the constructor and exposed read-only through _LaunchOnLoad; nothing in this
        /// class reads it.
        /// </summary>
        bool _bLaunchOnLoad;
        /// <summary>
        /// Keeps every general message reported so far, one per line, while each per-step message
        /// appears only until the next report replaces it.
        /// </summary>
        string _cTextGeneral;
        public bool _LaunchOnLoad => _bLaunchOnLoad;
        /// <summary>
        /// Written by DoWork on the worker thread, then read by the completion handler and both
        /// click handlers.
        /// </summary>
        string _cRutaDocumento;
        FirmaElectronica _oFirmaElect;
        public obveVanFRA _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
            }
        }
        obveVanFRA _oDocumento;
        brinoria.cliente.Forms.frmAsistenteEFactura _Parent;

        public FacturaEAsistenteFinalizar(brinoria.cliente.Forms.frmAsistenteEFactura toFormParent, obveVanFRA toDocumento, bool tbLaunchOnLoad)
        {
            this.InitializeComponent();
            // Clears the designer placeholder texts so nothing shows before generation has run.
            this.txtBoxError.Text = "";
            this.ewRutaXml.Text = this.ewRutaXsig.Text = "";

            _Parent = toFormParent;
            _oDocumento = toDocumento;
            _bLaunchOnLoad = tbLaunchOnLoad;

            ewVisualizar.Padding = new System.Windows.Forms.Padding(10);
            ewVisualizar.ImageAlign = ContentAlignment.MiddleLeft;
            ewVisualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ewVisualizar.Image = images.Properties.Resources.evisor;
        }

        private void ewWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is filled to its maximum whatever the outcome.
            ewProgressBar.Value = ewProgressBar.Maximum;
            ewEstado.Visible = true;
            // The outcome rests only on the returned path: a null or empty path, or one whose file
            // is missing, counts as failure.
            bool bDocOk = !string.IsNullOrEmpty(_cRutaDocumento) && File.Exists(_cRutaDocumento);

            #region InfoASAI
            if (bDocOk)
            {
                ewEstado.Text = "Proceso finalizado con éxito";

                if (!string.IsNullOrEmpty(_cRutaDocumento))
                {
                    // Both path labels share one handler, which opens the containing folder.
                    this.ewRutaXml.Click += new EventHandler(ewRutaGenerada_Click);
                    this.ewRutaXsig.Click += new EventHandler(ewRutaGenerada_Click);
                    ewVisualizar.Visible = ewFicheros.Visible = ewRutaXml.Visible = true;

                    ewRutaXml.Text = _cRutaDocumento;
                    // The signed-file path swaps the extension, so C:\f\F1.xml becomes
                    // C:\f\F1.xsig.
                    ewRutaXsig.Text = _cRutaDocumento.Replace(Path.GetExtension(_cRutaDocumento), ".xsig");
                    ewRutaXsig.Visible = System.IO.File.Exists(ewRutaXsig.Text);
                }
            }
            else
            {
                ewEstado.Text = "Proceso finalizado con incidencias";
                ewEstado.ForeColor = Color.Red;
            }
            #endregion

            ewProgressBar.Visible = false;

            if (_Parent != null)
            {
                // The path is passed to the parent even on failure, when it may be null or point
                // to no file.
                _Parent._Ruta = _cRutaDocumento;
                _Parent._Finalizar(bDocOk);
            }

            // Unsubscribing here drops this control's handlers from the signing object once
            // generation has ended.
            if (_oFirmaElect != null)
            {
                _oFirmaElect._Error_Message_After -= _oFirmaElect__Error_Message_After;
                _oFirmaElect._OnProcessChanged -= _oFirmaElect__OnProcessChanged;
            }
        }

        private void ewVisualizar_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_cRutaDocumento))
            {
                FUNCTIONS.VisualizarFacturaElectronica(_cRutaDocumento);
            }
        }

        private void ewWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ewProgressBar.Visible = true;
            if (e.UserState is InfoProgresBar)
            {
                InfoProgresBar oInfoProgres = (InfoProgresBar)e.UserState;
                if (!string.IsNullOrEmpty(oInfoProgres._cMessageGeneral))
                {
                    // With "A" already kept and "B" arriving, the kept text becomes "A", a
                    // newline, then "B"; the first message gets no leading newline.
                    _cTextGeneral = string.Format("{0}{1}{2}", _cTextGeneral, (string.IsNullOrEmpty(_cTextGeneral) ? string.Empty : Environment.NewLine), oInfoProgres._cMessageGeneral);
                }
                txtBoxError.Text = string.Format("{0}{1}{2}", _cTextGeneral, (string.IsNullOrEmpty(_cTextGeneral) ? string.Empty : Environment.NewLine), oInfoProgres._cMessage);
                // Moves the caret to the end so the newest line scrolls into view.
                txtBoxError.SelectionStart = txtBoxError.Text.Length;
                txtBoxError.ScrollToCaret();

                ewProgressBar.Value = oInfoProgres._nProgress;
                ewProgressBar.Maximum = oInfoProgres._nMax;
                this.Refresh();
            }
        }

        /// <summary>
        /// Runs on the worker thread, and _Generar_XML blocks it until generation returns.
        /// </summary>
        private void ewWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _oFirmaElect = new brinoria.docsven.FirmaElectronica(_oDocumento, true, _Plantilla);

            _oFirmaElect._Error_Message_After += _oFirmaElect__Error_Message_After;
            _oFirmaElect._OnProcessChanged += _oFirmaElect__OnProcessChanged;

            _cRutaDocumento = _oFirmaElect._Generar_XML();
        }

        private void _oFirmaElect__OnProcessChanged(int tnContProcess, int tnContMax, string tcTexto, string tcTextoTextBox)
        {
            _SetProcess(tnContProcess, tnContMax, tcTexto, tcTextoTextBox);
        }

        private void _oFirmaElect__Error_Message_After(string tcErrorMessage)
        {
            _SetError(tcErrorMessage);
        }

        /// <summary>
        /// Each report also pauses the reporting thread for 300 ms, so a run with ten steps takes
        /// at least three seconds longer.
        /// </summary>
        private void _SetProcess(int lnContProcess, int lnContMax, string tcTexto, string tcTextoTextBox = "")
        {
            ewWorker.ReportProgress(lnContProcess, new InfoProgresBar(lnContProcess, lnContMax, tcTexto, tcTextoTextBox));
            System.Threading.Thread.Sleep(300);
        }

        /// <summary>
        /// A failed save is shown as an error message, and the worker is not started.
        /// </summary>
        internal void _Finalizar()
        {
            if (_RefreschInfoCC())
            {
                ewEstado.Visible = false;
                ewWorker.RunWorkerAsync();
            }
            else
            {
                _SetError("No se ha podigo guardar los cambios en los centros administrativos");
            }
        }

        /// <summary>
        /// Returns true when no centres list is attached. Otherwise it deletes the stored centres,
        /// clones only the rows where Fila_Plena is true, and returns the result of the save.
        /// </summary>
        private bool _RefreschInfoCC()
        {
            bool bOk = true;
            if (_CentrosAdministrativos != null)
            {
                List<CentroAdministrativoLineaFactura> loRegistrosPantalla = _CentrosAdministrativos._Items
                    .Where(loItem => loItem.Fila_Plena()).ToList();

                _oDocumento._CentrosAdministrativos._Delete();
                _oDocumento._CentrosAdministrativos._Items.Clear();

                foreach (var loItem in loRegistrosPantalla)
                    _oDocumento._CentrosAdministrativos._NewItem()._Clonar(loItem);

                _oDocumento._CentrosAdministrativos._CargarRegistrosCliente = false;
                bOk = _oDocumento._CentrosAdministrativos._Save(false);
            }
            return bOk;
        }

        /// <summary>
        /// Reuses the current bar position so an error does not move the bar, and passes an empty
        /// general text so the error is not added to the kept history.
        /// </summary>
        private void _SetError(string tcErrorMessage)
        {
            _SetProcess(ewProgressBar.Value, ewProgressBar.Maximum, "", tcErrorMessage);
        }

        private void ewRutaGenerada_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("explorer.exe", Path.GetDirectoryName(_cRutaDocumento));
        }

    }
}
