/*
 * A base dialog that lets the user pick a SEPA template and a target XML path, then runs a
 * generation pipeline when Accept is pressed. The constructor builds the layout, then, when the
 * executable flag is set, wires the buttons and proposes a default path. Accept calls _Aceptar,
 * which runs _Validar, _GenerarPlantilla and _GenerarFichero in that order, stopping at the first
 * false. The generation hooks are virtual and here just return true, so derived forms supply the
 * real work. The chosen path is kept in _GeneratedFile and put back into the selector each time
 * the form is shown.
 */
using brinoria.empresa;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.IO;
using System.Xml;
using brinoria.contabilidad;

namespace brinoria.sepa.Forms
{
    public partial class frmGenerarSEPABase : FormDialog
    {
        protected internal RemesaBancaria _Remesa = null;
        public frmGenerarSEPABase()
        {
            InitializeComponent();
            // Setup runs only when the global executable flag is set; otherwise the form keeps
            // just its designer layout.
            if (EW_GLOBAL._EsEjecutable)
            {
                _Inicializar();
                _SubscripcionEventos();

                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;
                
                // The title and default file name use the type as it stands when the constructor
                // runs, which is SDD from the field initializer, so a type assigned later does not
                // change them.
                this.Text = "Generación fichero SEPA " + System.Convert.ToString(_TipoSEPA);
                txtSelFicheroSEPA._Text = System.IO.Path.Combine(GetRutaSepa(), _GetXMLFileName());
                txtSelFicheroSEPA._Tipo_Archivos = txtSelFichero.eTipo_Archivos.xml;
                txtSelFicheroSEPA._ShowPath = true;
                txtSelFicheroSEPA._TextoReadOnly = true;
                txtSelFicheroSEPA._TipoDialog = txtSelFichero.eTiposDialog.Save;
            }
        }

        private string GetRutaSepa()
        {
            string strReturn = EW_GLOBAL._Empresa._Ruta_SEPA.Trim();
            
            // An empty or blank company SEPA folder falls back to a Temp subfolder of the start
            // path variable.
            if (string.IsNullOrWhiteSpace(strReturn))
            {
                strReturn = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_pathinicio").ToString(), "Temp");
            }
            
            return strReturn;
        }
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Clearing the path on cancel stops OnShown from restoring a previous result if this
            // instance is shown again.
            _GeneratedFile = "";
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _Cancelar();
        }
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_Aceptar())
            {
                // Setting None keeps the modal dialog open so the user can correct the input.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
            {
                _GeneratedFile = txtSelFicheroSEPA._Text;

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
        #region "Definición de eventos del usercontrol"
        private bool txtSelFicheroSEPA__Evento_Seleccion_Antes(object sender)
        {
            if (String.IsNullOrWhiteSpace(txtSelFicheroSEPA._FileName))
            {
                // When the selector has no file name yet, it proposes the company SEPA folder
                // joined with the default name.
                txtSelFicheroSEPA._FileName = System.IO.Path.Combine(EW_GLOBAL._Empresa._Ruta_SEPA.Trim(), _GetXMLFileName());
            }
            
            return true;
        }
        #endregion
        protected virtual void _SubscripcionEventos()
        {
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
        }
        protected virtual void _Inicializar()
        {
            AcceptButton = null;
            this.rbTipo1.Checked = true;
            this.txtSelFicheroSEPA._ReadOnly = false;
            
        }
        protected virtual bool _Aceptar()
        {
            // With read-only access nothing is validated or generated, yet true is returned, so
            // the Accept handler still stores the path and closes with OK.
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                return true;
            }
            if (!_Validar())
            {
                return false;
            }
            if (!_GenerarPlantilla())
            {
                return false;
            }
            if (!_GenerarFichero())
            {
                return false;
            }
            // Only the SDD type sends the usage record, and only after the file has been
            // generated.
            if(_TipoSEPA == TipoPlantillaSEPA.SDD)
            {
                FUNCTIONS._EnviarDatosUsoPantalla("SEPA_COBRO", "Cobros", "");
            }
            
            return true;
        }
        protected virtual Boolean _Validar()
        {
            string strMensaje = "";

            if (string.IsNullOrWhiteSpace(txtPlantillaSEPA._Codigo))
            {
                strMensaje = "Es necesario introducir la plantilla SEPA.";
            }

            // Each check runs only while no message is set, so just the first problem is reported.
            if (string.IsNullOrWhiteSpace(strMensaje) && string.IsNullOrWhiteSpace(txtSelFicheroSEPA._Text.Trim()))
            {
                strMensaje = "Es necesario introducir el nombre del fichero a generar.";
            }

            if(string.IsNullOrWhiteSpace(strMensaje))
            {
                // A path with no folder part gives an empty directory name, which Directory.Exists
                // reports as false, so such a path fails here.
                string strDirectorioSiguiente = Path.GetDirectoryName(txtSelFicheroSEPA._Text.Trim());

                if (!Directory.Exists(strDirectorioSiguiente))
                { 
                    strMensaje = string.Format("La carpeta {0} donde pretende generar el fichero XML no existe.", strDirectorioSiguiente);
                }
            }

            if (!string.IsNullOrWhiteSpace(strMensaje))
            {
                _MessageBox(strMensaje + Environment.NewLine + Environment.NewLine + "Revise la información para generar el fichero SEPA.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.No);
                DialogResult = DialogResult.None;
                return false;
            }

            return true;
        }
        protected virtual bool _GenerarPlantilla()
        {
            return true;
        }
        protected virtual bool _GenerarFichero()
        {
            return true;
        }
        protected virtual void _Cancelar()
        {
            Close();
        }
        protected virtual bool _GenerarSEPA(XmlDocument xml)
        {
            return true;
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // A path from an earlier successful run replaces the default proposed in the
            // constructor.
            if(!string.IsNullOrWhiteSpace(_GeneratedFile))
            {
                txtSelFicheroSEPA._Text = _GeneratedFile;
            }
        }
        public string _GeneratedFile = "";
        public string _GetXMLFileName()
        {
            // Month and day are not zero-padded, so month 3 and day 5 add "35" after the year.
            string strRet = "SEPA" + _TipoSEPA.ToString() + "_" + DateTime.Today.Year.ToString() + DateTime.Today.Month.ToString() + DateTime.Today.Day.ToString() + ".XML";
            return strRet;
        }
        protected internal TipoPlantillaSEPA _TipoSEPA
        {
            get
            {
                return _lTipoSEPA;
            }
            set
            {
                // The setter pushes the type to the template control, whose designer value is
                // Todas until this is set.
                _lTipoSEPA = value;
                txtPlantillaSEPA._TipoSEPA = _lTipoSEPA;
            }
        }
        private TipoPlantillaSEPA _lTipoSEPA = TipoPlantillaSEPA.SDD;
        protected internal clsSepa _Sepa = new clsSepa();
    }
}
