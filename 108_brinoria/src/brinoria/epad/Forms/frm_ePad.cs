/*
 * Collects a signature for the document held in _ePad, either from the signing pad or, in emulator
 * mode, from a generated image. Both paths save a JPEG named by _GetFirma in the Temp folder under
 * the server path. They then pass that name to _ePad._Te_Firma and set DialogResult to OK.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using brinoria.functions;
using System.Drawing;

namespace brinoria.epad.Forms
{
    public partial class frm_ePad : brinoria.formul.Forms.FormDialog
    {
        private bool _Emulador
        {
            get;
            set;
        }
        public brinoria.docventatpv.EscaneoFirma_ePad _ePad;

        public frm_ePad()
        {
            InitializeComponent();

        }
        private void _Iniciar_Firma()
        {
            string lcUsuario = global.EW_GLOBAL._GetVariable("wc_usuario").ToString();
            string lcTerminal = global.EW_GLOBAL._GetVariable("wc_terminal").ToString();

            // The pad gets the name built with the document number trimmed. With a number like "
            // 5", this differs from the file name saved later, because the outer Trim in _GetFirma
            // keeps inner spaces.
            epadsign.SetSignerDetailsEx(_GetFirma(true), lcTerminal, lcUsuario);
            epadsign.StartSign();
            
            Close();

        }
        private string _GetFirma(bool tbTrim = false)
        {
            return ($"Firma_{global.EW_GLOBAL._GetVariable("wc_empresa")}{(tbTrim? _ePad._Documento._Numero.Trim() : _ePad._Documento._Numero)}{_ePad._Documento._Cabecera._Ejercicio.Trim()}{_ePad._Documento._Letra}").Trim();

        }

        private void frm_ePad_Shown(object sender, EventArgs e)
        {
            // Any setting value other than "EMULADOR", after trimming and upper-casing, selects
            // the real pad.
            _Emulador = Convert.ToString(FUNCTIONS.LeerConfigIni("[EPAD]","","")).ToUpper().Trim() == "EMULADOR";
            btDocAceptar1.Visible = _Emulador;
            btDocCancelar1.Visible = _Emulador;
            if (_Emulador)
            {
                epadsign.Visible = false;
                btDocAceptar1.Text = "Firmar";
                // The handler is attached here and not in the designer, so the accept button only
                // signs in emulator mode.
                btDocAceptar1.Click += BtDocAceptar1_Click;
                return;
            }

           
                _Iniciar_Firma();

        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            string lcFirma = _GetFirma();
            // The emulated image is a 150 by 150 black square showing the signature name and the
            // current time in green.
            using (var bitmap = new Bitmap(150, 150))
            {
              
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Black);
                    graphics.DrawString(lcFirma, this.Font, Brushes.Green, 10, 10);
                    graphics.DrawString(DateTime.Now.ToString(), this.Font, Brushes.Green, 10, 30);
                  
                }

                bitmap.Save(Path.Combine(global.EW_GLOBAL._GetVariable("wc_IniServidor").ToString(), @"Temp\") + lcFirma + ".jpg", ImageFormat.Jpeg);
            }
             _ePad._Te_Firma( _GetFirma());
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The pad control raises this only for a completed signature status.
        /// </summary>
        private void epadsign_SignComplete()
        {
            string lcIni = global.EW_GLOBAL._GetVariable("wc_IniServidor").ToString();
            string lcEpad = _GetFirma();
            epadsign.SaveToFile(Path.Combine(lcIni, @"Temp\") + lcEpad + ".jpg");
            _ePad._Te_Firma(lcEpad);
            DialogResult = DialogResult.OK;

        }

    }
}
