/*
 * A checkbox that opens an export dialog when it is ticked. It first raises the optional
 * _Configurar_Check event. Subscribers therefore run before the dialog is filled in, and can set
 * the document number, letter or client code at that point. The dialog receives the control's
 * format, destination, document and Facturae settings. On OK, the chosen format, destination type,
 * email and file path are copied back onto the control; on any other result the box is unticked.
 * The constructor must run InitializeComponent, because that is where the CheckedChanged handler
 * is attached.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;
using System.ComponentModel;
//Inicio Cambios Visual Studio 2022
using Microsoft.VisualBasic;
//Fin Cambios Visual Studio 2022

namespace brinoria.objetos
{
    public class ewcheckboxExport : ewcheckbox
    {
        #region "Variables privadas"
        private ewTiposExportacion _eTipoExportacion;
        private ewTiposDestinoExportacion _eTipoDestinoExportacion;
        private ewTipoDocumentoExportacion _eTipoDocmentoExportacion;
        public string _NombreFichero = "";
        /// <summary>
        /// Unlike the other values, these are public fields with no property wrapper. They are only
        /// read when the dialog is built, so they must be set before the box is ticked or before
        /// the event handlers finish.
        /// </summary>
        public string _NumeroDocumento = "";
        public string _LetraDocumento = "";
        private string _cDestinoEmail;
        private string _cDestinoFichero;
        private string _cCodigoCliPro;
        private bool _lFacturae;
        /// <summary>
        /// Never created in InitializeComponent, so it stays null unless assigned elsewhere;
        /// Dispose checks for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        //tipo del evento
        public delegate void Delegar_Configurar_Check();
        // evento de la clase
        public event Delegar_Configurar_Check _Configurar_Check;

        # region Propiedades

        /// <summary>
        /// Obtiene o establece el tipo de exportacion.
        /// </summary>
        [
        Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(ewTiposExportacion), "PDF"),
        Description("Obtiene o establece el formato de la exportación."),
        Localizable(false),
        DisplayName("Tipo Exportación"),
        Browsable(true)
        ]
        public ewTiposExportacion _TipoExportacion
        {
            get { return _eTipoExportacion; }
            set { _eTipoExportacion = value; }
        }

        /// <summary>
        /// Obtiene o establece el tipo de destino de la exportacion.
        /// </summary>
        [
        Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(ewTiposDestinoExportacion), "Email"),
        Description("Obtiene o establece el Tipo de Destino de la Exportación."),
        Localizable(false),
        DisplayName("Tipo de Destino de la Exportación"),
        Browsable(true)
        ]
        public ewTiposDestinoExportacion _TipoDestinoExportacion
        {
            get { return _eTipoDestinoExportacion; }
            set { _eTipoDestinoExportacion = value; }
        }

        /// <summary>
        /// Obtiene o establece el tipo de documento de la exportacion.
        /// </summary>
        [
        Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(ewTipoDocumentoExportacion), ""),
        Description("Obtiene o establece el Tipo de Documento de la Exportación."),
        Localizable(false),
        DisplayName("Tipo de Documento de la Exportación"),
        Browsable(true)
        ]
        public ewTipoDocumentoExportacion _TipoDocmentoExportacion
        {
            get { return _eTipoDocmentoExportacion; }
            set { _eTipoDocmentoExportacion = value; }
        }


        /// <summary>
        /// Obtiene o establece el email para la exportación.
        /// </summary>
        [
        Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(string), ""),
        Description("Obtiene o establece el email para la exportación."),
        Localizable(false),
        DisplayName("Email destino de la exportación"),
        Browsable(true)
        ]
        public string _DestinoEmail
        {
            get { return _cDestinoEmail; }
            set { _cDestinoEmail = value; }
        }


        /// <summary>
        /// Obtiene o establece la ruta y archivo para la exportación.
        /// </summary>
        [
        Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(string), ""),
        Description("Obtiene o establece la ruta y archivo para la exportación."),
        Localizable(false),
        DisplayName("Fichero destino de la exportación"),
        Browsable(true)
        ]
        public string _DestinoFichero
        {
            get { return _cDestinoFichero; }
            set { _cDestinoFichero = value; }
        }

        /// <summary>
        /// Obtiene o establece el codigo de cli pro.
        /// </summary>
        [
        Bindable(false),
        Category("Varios"),
        DefaultValue(typeof(string), ""),
        Description("Obtiene o establece el código del cliente o del proveedor del que se mostrarán datos."),
        Localizable(false),
        DisplayName("Código de cliente o proveedor"),
        Browsable(true)
        ]
        public string _CodigoCliPro
        {
            get { return _cCodigoCliPro; }
            set { _cCodigoCliPro = value; }
        }



        /// <summary>
        /// Has no designer attributes, unlike the other properties. It is passed to the dialog but
        /// not copied back after the dialog closes.
        /// </summary>
        public bool _Facturae
        {
            get { return _lFacturae; }
            set { _lFacturae = value; }
        }
        #endregion




        public ewcheckboxExport()
        {
            InitializeComponent();
        }


        #region "Eventos del objeto"

        /// <summary>
        /// Acts only when the box becomes checked; unticking does nothing here. This also stops a
        /// loop: _ShowFormExportar sets Checked to false on cancel, which raises this handler
        /// again, and that second call returns at once.
        /// </summary>
        private void ewcheckboxExport_CheckedChanged(object sender, EventArgs e)
        {
           

            if (this.Checked == true)
            {
               // An event with no subscribers is null, so invoking it without this check would
               // throw.
               if (_Configurar_Check != null)
                {
                    _Configurar_Check();
                }
                _ShowFormExportar();
            }
        }


        #endregion


        #region "Funciones Publicas de la clase"

        /// <summary>
        /// Public, so callers can open the dialog without ticking the box; even then, a non-OK
        /// result unticks the box. A new form is created on each call, so earlier choices reach it
        /// only through the properties copied below.
        /// </summary>
        public DialogResult _ShowFormExportar()
        {
            frmExportarDocumentos oFrmExportarDocumentos = new frmExportarDocumentos();

            oFrmExportarDocumentos._CodigoCliPro = this._CodigoCliPro;
            oFrmExportarDocumentos._NumeroDocumento = this._NumeroDocumento;
            oFrmExportarDocumentos._LetraDocumento = this._LetraDocumento;
            // The control's property name is spelled _TipoDocmentoExportacion, while the form's is
            // _TipoDocumentoExportacion; both are used as they stand.
            oFrmExportarDocumentos._TipoDocumentoExportacion = this._TipoDocmentoExportacion;
            oFrmExportarDocumentos._TipoExportacion = this._TipoExportacion;
            oFrmExportarDocumentos._TipoDestinoExportacion = this._TipoDestinoExportacion;
            oFrmExportarDocumentos._Facturae = this._Facturae;
            // The outcome is not taken from this call's return value. It is read afterwards from
            // the form's DialogResult property, which is also what this method returns.
            oFrmExportarDocumentos._ShowDialog ();

            // Only the format, destination type, email and file path come back from the dialog.
            // The client code, document number, letter, document type and Facturae flag keep the
            // values they had before the dialog opened.
            if (oFrmExportarDocumentos.DialogResult == DialogResult.OK)
            {
                this._TipoExportacion = oFrmExportarDocumentos._TipoExportacion;
                this._TipoDestinoExportacion = oFrmExportarDocumentos._TipoDestinoExportacion;
                this._DestinoEmail = oFrmExportarDocumentos._DestinoEmail;
                this._DestinoFichero = oFrmExportarDocumentos._DestinoFichero;
            }
            else
            {
                // Cancel, or any result other than OK, leaves the four export properties unchanged
                // and clears the tick. The CheckedChanged event this raises is ignored by the
                // handler, because Checked is now false.
                this.Checked = false;
            }
            return oFrmExportarDocumentos.DialogResult;
        }
        #endregion







        /// <summary>
        /// Standard designer dispose pattern: owned components are released only on an explicit
        /// dispose, then the base checkbox cleans up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Text = "Exportar ...";
            this.CheckedChanged += new EventHandler(ewcheckboxExport_CheckedChanged);

            this.ResumeLayout(false);


        }

        #endregion
    }
}
