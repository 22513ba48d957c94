/*
 * Toolbar button that captures a customer signature on a signature pad for a sales delivery note
 * in the TPV document. The click handler creates the pad wrapper on first use and checks its
 * connection. It then validates the bound document and allows only AlbaranVenta. It asks the pad
 * for an encrypted signature file, decrypts it to a JPG under the start path's Temp folder and may
 * show it in frmVerFirma. Answering Yes in that viewer deletes the signature.
 */
using brinoria.docsven;
using brinoria.docventatpv.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace brinoria.docventatpv
{
    public class btEscaneo_ePad : brinoria.objetos.ewbutton, IObjetoDocumento
    {
        private obveVanTPV _oDocumento;
        /// <summary>
        /// Exposed as dynamic, so the calls made on it in the click handler are resolved at run
        /// time. Assigning a value that is not an obveVanTPV fails at run time.
        /// </summary>
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        private EscaneoFirma_ePad _oePad;
        public EscaneoFirma_ePad _ePad { get { return _oePad; } set { _oePad = value; } }

        public btEscaneo_ePad()
        {
            // Visibility is decided once here. Convert.ToBoolean gives false for a null variable,
            // so the button is hidden unless the profile edition is active.
            InitializeComponent();

            //Si la edición no es de perfiles y no está activada la firma digital, ocultamos el botón
            if (!EW_GLOBAL._EdicionPerfiles && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fdigital")))
            {
                Visible = false;
                return;
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // btEscaneo_ePad
            //
            Text = "Escaneo de firma";
            Image = images.Properties.Resources.sign_scan;
            Click += btEscaneo_ePad_Click;
            ResumeLayout(false);
        }

        /// <summary>
        /// Each guard returns early, so the signature step is reached only with a connected pad and
        /// a valid, validated delivery note.
        /// </summary>
        private void btEscaneo_ePad_Click(object sender, EventArgs e)
        {
            //Si el ePad no está inicializado, lo creamos
            if (_ePad == null)
            {
                _ePad = new EscaneoFirma_ePad();

                if (_ePad == null)
                    return;
            }

            //Comprobamos que nos hayamos podido conectar al ePad
            if (!_ePad._Activat)
            {
                // The cast requires the host form to be a FormBase.
                FUNCTIONS._MessageBox(_ePad._Error_Message, "Firmar documento", MessageBoxButtons.OK, MessageBoxIcon.Warning, (brinoria.formul.FormBase)FindForm());
                return;
            }

            //Comprobamos que el documento sea válido
            if (_Documento == null)
                return;

            if (_Documento._Es_Valido() == false)
                return;

            if (!_Documento._Botones._Validar_Documento())
                return;

            //Solamente se pueden firmar albaranes de venta
            if (_Documento._TipoDocumento != eTipoDocumento.AlbaranVenta)
            {
                FUNCTIONS._MessageBox("Solamente se pueden firmar albaranes de venta.", "Firmar documento", MessageBoxButtons.OK, MessageBoxIcon.Warning, (brinoria.formul.FormBase)FindForm());
                return;
            }

            //Asignamos el documento y realizamos la firma
            _ePad._Documento = _Documento;
            // An empty or whitespace result sends control to the frm_ePad dialog below, which
            // opens only if the pad already holds a signature path.
            var rutaFirmaEncriptada = _ePad._Te_Firma("");
            if (!string.IsNullOrWhiteSpace(rutaFirmaEncriptada))
            {
                if (File.Exists(rutaFirmaEncriptada))
                {
                    string ruta_inicio = EW_GLOBAL._GetVariable("wc_pathinicio").ToString();

                    string clave = Path.GetFileNameWithoutExtension(rutaFirmaEncriptada);
                    // The last ten characters of the file name become the second argument of
                    // _Desencriptar. A name shorter than ten characters makes Substring throw.
                    clave = clave.Substring(clave.Length - 10);

                    // For an encrypted file named abc0123456789.bin, this gives
                    // <wc_pathinicio>\Temp\abc0123456789.jpg.
                    string rutaFirmaDesencriptada = Path.ChangeExtension(Path.Combine(ruta_inicio, "Temp\\") + Path.GetFileNameWithoutExtension(rutaFirmaEncriptada), ".jpg");
                    if (!_ePad._Desencriptar(rutaFirmaEncriptada, clave, rutaFirmaDesencriptada))
                    {
                        DialogResult respuesta;
                        using (frmVerFirma formulario = new frmVerFirma())
                        {
                            formulario._FicheroFirma = rutaFirmaDesencriptada;
                            formulario._ShowDialog();
                            respuesta = formulario.DialogResult;
                            // The path is cleared and the form disposed before the temporary JPG
                            // is deleted, so the viewer has finished with it.
                            formulario._FicheroFirma = "";
                        }
                        File.Delete(rutaFirmaDesencriptada);

                        // Only a Yes answer removes the signature from the pad. Any other result
                        // keeps it.
                        if (respuesta == DialogResult.Yes)
                        {
                            _ePad._Borrar_Firma();
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(_ePad._RutaFirma))
                {
                    // Reached when the returned path does not exist on disk. File.Delete does not
                    // throw for a missing file.
                    _ePad._Borrar_Firma();
                    File.Delete(rutaFirmaEncriptada);
                }
            }
            else if (!string.IsNullOrWhiteSpace(_ePad._RutaFirma))
            {
                var f = new epad.Forms.frm_ePad();
                f._ePad = _ePad;
                f._ShowDialog();
            }

        }

    }
}
