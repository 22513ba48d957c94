/*
 * Shows the document attached to an accounting entry (an IAsientos), with buttons to attach, view
 * and detach it. Attaching uploads a chosen file through WidgetsFunctions._UploadFichero into the
 * "Asientos\" area and keeps only the returned file name. Viewing rebuilds a full path when the
 * stored value has no directory part, then opens it through the shell. After an attach or a
 * detach, ActualizarDocumentoAsociado writes the value to the first data binding and then to the
 * entry, so _Asiento must be set before those buttons are used. _Enabled and _SoloVisualizar
 * switch the buttons and the layout, while the text box stays read-only.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad.UserControls
{
    public partial class ucDocumentoAsociado : UserControl
    {
        #region private

        /// <summary>
        /// The entry being edited: _Enabled reads it for the read-only check, and it is called
        /// after each attach or detach.
        /// </summary>
        IAsientos _oAsiento;
        bool _lEnabled = false;
        bool _lSoloVisualizar = false;

        #endregion

        #region public
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _Asiento { get { return _oAsiento; } set { _oAsiento = value; } }

        /// <summary>
        /// The stored value is kept untrimmed here; the public getter trims it.
        /// </summary>
        string _lDocumentoAsociado = "";
        /// <summary>
        /// True when the value has no directory part. For example, "factura.pdf" is looked up in
        /// the documents folder, while "C:\docs\factura.pdf" is used as it is.
        /// </summary>
        bool _EnServidor => String.IsNullOrWhiteSpace(Path.GetDirectoryName(_lDocumentoAsociado));

        public string _DocumentoAsociado
        {
            get { return _lDocumentoAsociado.Trim(); }
            set
            {
                // Assigning the same value does nothing, so the text box and tooltip are rewritten
                // only when the value changes.
                if (value != _lDocumentoAsociado)
                {
                    _lDocumentoAsociado = value;
                    txtDocumentoAsociado.Text = _lDocumentoAsociado;
                    toolTip1.SetToolTip(txtDocumentoAsociado, _lDocumentoAsociado);
                }
            }
        }

        /// <summary>
        /// Turns all three buttons on or off together; the text box is disabled and read-only
        /// whatever the value.
        /// </summary>
        public new bool _Enabled
        {
            get { return _lEnabled; }
            set
            {
                _lEnabled = value;
                txtDocumentoAsociado.Enabled = false;
                txtDocumentoAsociado.ReadOnly = true;

                btBorrarDocumento.Enabled = btAsociarDocumento.Enabled = btVerDocumento.Enabled = _lEnabled;

                // Even when enabled, an entry that is read-only and whose Asientos flag
                // _Asiento_SoloLectura_Modificable is false keeps only the view button active. The
                // cast requires the entry to be an Asientos.
                if (_oAsiento != null && _oAsiento._Solo_Lectura && !((Asientos)_oAsiento)._Asiento_SoloLectura_Modificable)
                {
                    btBorrarDocumento.Enabled = btAsociarDocumento.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Stores the value and then applies the view-only layout whether it is set to true or
        /// false. The layout hides attach and detach and moves the view button into the attach
        /// button's place.
        /// </summary>
        public bool _SoloVisualizar
        {
            get { return _lSoloVisualizar; }
            set
            {
                _lSoloVisualizar = value;
                txtDocumentoAsociado.Enabled = false;
                txtDocumentoAsociado.ReadOnly = true;

                btAsociarDocumento.Visible = btBorrarDocumento.Visible = false;
                btVerDocumento.Left = btAsociarDocumento.Left;
                // Example: the view button moved to 305 and a text box at 0 give a width of 305 -
                // 0 - 4 = 301.
                txtDocumentoAsociado.Width = btVerDocumento.Left - txtDocumentoAsociado.Left - 4;
            }
        }

        #endregion

        public ucDocumentoAsociado()
        {
            InitializeComponent();

            btAsociarDocumento.Image = brinoria.images.Properties.Resources.add_line_16;
            toolTip1.SetToolTip(btAsociarDocumento, "Asociar documento");

            btVerDocumento.Image = brinoria.images.Properties.Resources.zoom_16;
            toolTip1.SetToolTip(btVerDocumento, "Visualizar documento");

            btBorrarDocumento.Image = brinoria.images.Properties.Resources.delete_line_16;
            toolTip1.SetToolTip(btBorrarDocumento, "Desasociar documento");
        }

        /// <summary>
        /// Lets the host show or hide single buttons without moving the others.
        /// </summary>
        public void Visible_btAsociarDocumento(bool visible)
        {
            btAsociarDocumento.Visible = visible;
        }

        public void Visible_btBorrarDocumento(bool visible)
        {
            btBorrarDocumento.Visible = visible;
        }

        /// <summary>
        /// Returns true only when a different, existing file was uploaded and a name came back.
        /// Picking the current value returns false with no message.
        /// </summary>
        bool _UploadDocumento(String tcFile)
        {
            bool lResult = false;

            if (tcFile != _lDocumentoAsociado)
            {
                if (File.Exists(tcFile))
                {
                    string cTargetFile = _lDocumentoAsociado;

                    // The current document is passed by ref as the target. Only the file name of
                    // the returned path is stored, so viewing later resolves it against the
                    // documents folder.
                    string cFile = objetos.Widgets.WidgetsFunctions._UploadFichero(tcFile, ref cTargetFile, @"Asientos\", false);

                    if (!String.IsNullOrWhiteSpace(cFile))
                    {
                        _DocumentoAsociado = Path.GetFileName(cFile);

                        lResult = true;
                    }
                }
                else
                {
                    FUNCTIONS._MessageBox("El archivo seleccionado no existe. Seleccione otro archivo.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return lResult;
        }

        private void btAsociarDocumento_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Filter = "Todos los ficheros (*.*)|*.*";
            fileDialog.Title = "Por favor, seleccione el fichero que desea asociar al documento.";
            fileDialog.InitialDirectory = @"C:\";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Only a successful upload is saved to the binding and the entry; a cancel or a
                // failure leaves everything unchanged.
                if (_UploadDocumento(fileDialog.FileName))
                {
                    ActualizarDocumentoAsociado();
                }
            }
        }

        void ActualizarDocumentoAsociado()
        {
            // Pushes the new text to the first binding's data source before the entry is told.
            if (DataBindings.Count > 0)
            {
                DataBindings[0].WriteValue();
            }

            _oAsiento._ActualizarDocumentoAsociado(_DocumentoAsociado);
        }

        private void btVerDocumento_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(_DocumentoAsociado))
            {
                string cFile = _DocumentoAsociado;

                // The electronic invoice viewer gets the first try; if it reports it handled the
                // file, nothing else runs.
                if (functions.FUNCTIONS.VisualizarFacturaElectronica(cFile))
                {
                    return;
                }

                // Bare file names are prefixed with the documents path for "Asientos\".
                if (_EnServidor)
                {
                    cFile = objetos.Widgets.WidgetsFunctions._GetPathDocumentos(@"Asientos\") + cFile;
                }

                if (File.Exists(cFile))
                {
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = cFile;
                    // Shell execution opens the file with the application associated with its
                    // type.
                    info.UseShellExecute = true;
                    info.WorkingDirectory = Path.GetDirectoryName(cFile);

                    try
                    {
                        Process.Start(info);
                    }
                    catch (Exception ex)
                    {
                        FUNCTIONS._MessageBox("Se ha producido un error intentando abrir el archivo \"" + _DocumentoAsociado + "\"." + Environment.NewLine + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // The message shows the resolved path, so the user sees where the file was
                    // looked for.
                    FUNCTIONS._MessageBox("No se ha encontrado el documento \"" + cFile + "\".", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                FUNCTIONS._MessageBox("Aún no se ha asociado ningún archivo al documento actual.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btBorrarDocumento_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(_DocumentoAsociado))
            {
                // Clearing goes through the setter, which empties the text and the tooltip, and is
                // then saved the same way as an attach.
                if (FUNCTIONS._MessageBox("¿Desea desvincular el fichero \"" + _DocumentoAsociado + "\" del documento actual?.", "Atención!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _DocumentoAsociado = "";
                    ActualizarDocumentoAsociado();
                }
            }
            else
            {
                FUNCTIONS._MessageBox("Aún no se ha asociado ningún archivo al documento actual.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
