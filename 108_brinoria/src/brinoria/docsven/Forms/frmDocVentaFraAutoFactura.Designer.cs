using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.docscompra;
using brinoria.docscompra.UserControls;
using brinoria.docsven.UserControls;
using brinoria.@global;
using brinoria.objetos;
using brinoria.perfiles;
using brinoria.perfiles.Forms;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.docsven.Forms
{
    public class frmDocVentaFraAutoFactura : frmDocVentaFra
    {
        #region Variables Forms

        private ewBonotera _oBotonera;

        // Control de proveedor para reemplazar el de cliente

        private txtProveedorDocCompra loCtrlProveedor;
        private Control _controlClienteOriginal;

        private System.ComponentModel.IContainer components;

        // VARIABLES Y PROPIEDADES
        String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        private List<string> _lstOnClickIvalidateControls = new List<string>()
        {
            "btDocBorrar",
            "btDocNuevoVentas",
            "btDocObserv"
        };

        private List<string> _lstHideControlsRefresh = new List<string>()
        {
            "lblPendienteContabilizar"
        };

        // Almacenar la posición original del control de cliente
        private Rectangle _rectOriginalCliente = Rectangle.Empty;

        #endregion

        #region Constructor Forms

        public frmDocVentaFraAutoFactura() : base()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        public frmDocVentaFraAutoFactura(string tcGuid_Id)
        {
            ConstructorPrivado(tcGuid_Id);
        }

        #endregion

        #region Eventos Forms

        private void ConstructorPrivado(string tcGuid_Id = "")
        {
            // Revisar los controles del formulario
            RevisarFormulario();

            if (!string.IsNullOrWhiteSpace(tcGuid_Id))
                _Documento._Load(tcGuid_Id);

            // Inicializar el control de proveedor que reemplazará al de cliente
            loCtrlProveedor = new txtProveedorDocCompra();

            // Subscripción de eventos propios del formulario
            SubscripcionEventos();

            //Accesos al Formulario
            AccesosFormulario();

            _GetOpciones += FrmDocVentaFraAutoFactura__GetOpciones;
        }

        private void FrmDocVentaFraAutoFactura__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0)
                return;

            var lstSeries = new List<string> { "btOpcionesFacturaTicket", "btAdicionalesSII" };

            var lstOpciones = new List<string> { "Datos adicionales de facturas/SII", "Facturación certificada", "Datos certificación factura", "Documentos certificados pendientes de envío", "Verificación de registros de facturación NO VERI*FACTU", "Verificación de registros de eventos NO VERI*FACTU" };
            ewcontextmenustrip seder = (ewcontextmenustrip)toEnventArgOpciones.Sender;

            // Eliminar separador final
            var lstSepadadoresFinal = new List<ToolStripSeparator>();

            foreach (var item in seder.Items)
            {
                if (item is ToolStripSeparator separadorFinal)
                {
                    lstSepadadoresFinal.Add(separadorFinal);
                }
            }

            if (lstSepadadoresFinal.Count > 0)
            {
                lstSepadadoresFinal.RemoveAt(lstSepadadoresFinal.Count - 1);
            }

            foreach (ToolStripSeparator separador in lstSepadadoresFinal)
            {
                seder.Items.Remove(separador);
            }

            foreach (ToolStripMenuItemBase opcion in toEnventArgOpciones.Opciones)
            {
                if (lstSeries.Contains(opcion.Name))
                {
                    if(!lstOpciones.Contains(opcion.Text))
                    {
                        opcion.Visible = false;
                    }

                }
                else
                    opcion.Visible = false;
            }
        }

        /// <summary>
        /// Se suscribe a los eventos de los documentos de venta
        /// </summary>
        protected override void Suscripcion_Eventos()
        {
            if (_Documento is obveVanFraAutoFactura factura)
            {
                factura._Event_Refrescar_Form += _Events_DocVen__Event_Refrescar_Form;
            }
        }

        /// <summary>
        /// Cancela la suscripcion que se habia hecho anteriormente sobre los eventos de los documento de venta
        /// </summary>
        protected override void CancelarSuscripcion_Eventos()
        {
            if (_Documento is obveVanFraAutoFactura factura)
            {
                factura._Event_Refrescar_Form -= _Events_DocVen__Event_Refrescar_Form;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _lstHideControlsRefresh.ForEach(c => HideControl(c, true));
        }

        /// <summary>
        /// Asigna el documento de venta a trabajar en el formulario, en este caso el documento es una Factura
        /// </summary>
        protected override void _Definir_Documento()
        {
            if (_Documento == null)
            {
                //Crea un documento vacio para usar en obveVan
                _Documento = new obveVanFraAutoFactura(this);
            }

            _Pantalla = "verfact";
        }

        /// <summary>
        /// Escala los controles del formulario. El escalado de controles permite ajustar los controles si la resolución de pantalla de designación es diferente a la actual.
        /// </summary>
        /// <param name="tcTipo">Tipo de Escalado de controles, no se utiliza en esta sobrecarga del método</param>
        /// <param name="tlGestion">Indica si es gestion de pantalla, no se utiliza en esta sobrecarga del método</param>
        /// <param name="tnAncho">Ancho previo del formulario, no se utiliza en esta sobrecarga del método</param>
        /// <param name="tnAlto">Alto previo del formulario, no se utiliza en esta sobrecarga del método</param>
        /// <param name="tlResizeProperties">Indica a la sobrecarga base si hay que redimensionar las propiedades del control, si el usuario detecta incoherencias en el redimensionado, se puede activar a true. En caso de </param>
        protected override void ScaleControls(string tcTipo = "", bool tlGestion = false, int tnAncho = 0, int tnAlto = 0, bool tlResizeProperties = false)
        {
            // Escalado del formulario mediante la sobrecarga base
            base.ScaleControls(tcTipo, tlGestion, tnAncho, tnAlto, tlResizeProperties);
            ReposicionarControlProveedor();
            ReposicionarBotonOpciones();
            RefrescarControlesCabecera();
        }

        private void RefrescarControlesCabecera()
        {
            if (_Documento == null || _Documento._FormDocumento == null)
                return;
            try
            {
                _Documento._FormDocumento.SuspendLayout();

                foreach (Control c in _Documento._FormDocumento.Controls)
                {
                    c.Invalidate(true);
                    c.Update();
                }
            }
            finally
            {
                _Documento._FormDocumento.ResumeLayout(true);
                _Documento._FormDocumento.PerformLayout();
            }
        }

        private void ReposicionarControlProveedor()
        {
            if (loCtrlProveedor == null || loCtrlProveedor.Parent == null)
                return;

            if (_controlClienteOriginal != null && _controlClienteOriginal.Parent != null)
            {
                // Mantener posición Y y X original
                loCtrlProveedor.Location = _controlClienteOriginal.Location;
                loCtrlProveedor.Size = _controlClienteOriginal.Size;
            }

            // Refrescamos el control
            loCtrlProveedor.Invalidate(true);
            loCtrlProveedor.Update();
        }

        private void ReposicionarBotonOpciones()
        {
            Control controlBase = FindControl("btDocNotas") as ewbutton;
            Control controlOpcione = FindControl("ewBotonOpciones1") as ewBotonOpciones;

            if (controlBase != null && controlOpcione != null)
            {
                controlOpcione.Location = controlBase.Location;
                controlOpcione.Size = controlBase.Size;
            }
        }

        /// <summary>
        /// Configura las propiedades que necesita el objeto _Navegador, para generar la consulta de los registros del formulario Grid.
        /// </summary>
        protected override void _ConfigurarPropiedadesNavegacion()
        {
            _oBotonera = _Documento._Navegacion;

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) || !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                _Documento._Navegacion._Clave = "C.EMPRESA,C.FACTURA";

            }
            else
            {
                _Documento._Navegacion._Clave = "C.EMPRESA,Left(C.FACTURA;2),C.FACTURA";
            }

            _Documento._Navegacion._Condicion = " C.EMPRESA =" + DB.SQLString(lcEmpresa) + " AND c.FACTURA <> '' ";
            _Documento._Navegacion._DataBase = "";

            _Documento._Navegacion._Tabla = DB.SQLDatabase("GESTION", "AUTOFACTUR") + " C ";


            _Documento._Navegacion._GoTo(new Dictionary<string, object> { { "C.EMPRESA", lcEmpresa } }, false, true);

        }


        /// <summary>
        /// Muestra el formulario de forma no modal, el hilo del formulario llamador continua su ejecución
        /// </summary>
        public override void _Show()
        {

            base._Show();

            PrepararFormulario();
        }

        /// <summary>
        /// Muestra el formulario de forma modal, el hilo del formulario llamador queda pausado hasta que finalice la ejecución del formulario llamado
        /// </summary>
        public override void _ShowDialog()
        {
            PrepararFormulario();
            base._ShowDialog();
        }

        #endregion

        #region Metodos Privados Forms

        /// <summary>
        /// Controla la visibilidad de los Accesos Directos
        /// </summary>
        private void AccesosFormulario()
        {
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
        }

        /// <summary>
        /// Se suscribe a los eventos del form y de la botonera
        /// </summary>
        private void SubscripcionEventos()
        {
            this.KeyPress += new KeyPressEventHandler(frmDocVentaFraAutoFactura_KeyPress);
            this.ControlAdded += new ControlEventHandler(frmDocVentaFraAutoFactura_ControlAdded);
            if (_Documento is obveVanFraAutoFactura factura)
            {
                factura._Event_Refrescar_Form += Personalizar_RefrescarForm;
            }
        }

        private void CancelarSubscripcionEventos()
        {
            this.KeyPress -= new KeyPressEventHandler(frmDocVentaFraAutoFactura_KeyPress);
            this.ControlAdded -= new ControlEventHandler(frmDocVentaFraAutoFactura_ControlAdded);
        }

        private void SubscripcionOnClickIvalidateButton(String tcName)
        {
            Control lbControl = FindControl(tcName);
            if (lbControl != null && lbControl is ewbutton lbUcboton)
                lbUcboton.OnClickInvalidate += Ewbutton_OnClickInvalidate;
        }

        private void CancelarSubscripcionOnClickIvalidateButton(String tcName)
        {
            Control lbControl = FindControl(tcName);
            if (lbControl != null && lbControl is ewbutton lbUcboton)
                lbUcboton.OnClickInvalidate -= Ewbutton_OnClickInvalidate;
        }

        private void Personalizar_RefrescarForm(object sender, EventArgs e)
        {
            Proveedor loProv = new Proveedor();
            loProv._Codigo = _Documento._Proveedor;
            loProv._Load();

            // Actualizar el control con los datos del proveedor
            loCtrlProveedor._txtNumero = loProv._Codigo;
            loCtrlProveedor._Documento = _Documento;

            // Refrescar el control para cargar los datos
            loCtrlProveedor._Refresh(loProv._Codigo);
        }

        private void RevisarFormulario()
        {
            string lcAutoFactura = "Autofactura";

            if (!_Caption.Contains(lcAutoFactura))
            {
                _Caption = _Caption.Replace("Factura de venta", lcAutoFactura);
            }

            Control[] loLblFactura = _Documento._FormDocumento.Controls.Find("lblFactura", true);

            if (loLblFactura.Length > 0)
            {
                //Cambiar Texto.

                loLblFactura[0].Text = lcAutoFactura;
            }

            Control lcFacturaDoc = FindControl("txtFacturaDoc");

            if (lcFacturaDoc != null)
            {
                var loCbxFacturaDocSerie = ((brinoria.docsven.UserControls.txtFacturaDoc)lcFacturaDoc).cmbFacturaDocSerie;

                loCbxFacturaDocSerie._DataTable = _Documento._SeriesDocumentoAutofactura();
                ((brinoria.docsven.UserControls.txtFacturaDoc)lcFacturaDoc).cmbFacturaDocSerie.Enabled = false;

            }

            foreach (Control control in _Documento._FormDocumento.Controls)
            {
                if (control.Name != null && control.Name.StartsWith("ewtabcontrol"))
                {
                    if (control is TabControl tabControl)
                    {
                        foreach (TabPage tabPage in tabControl.TabPages)
                        {
                            if (tabPage.Name == "ewtabcontrol3_Pagina4" || tabPage.Name == "ewtabcontrol3_Pagina5")
                            {
                                tabControl.TabPages.Remove(tabPage);
                            }
                        }
                    }
                }

            }
        }

        private void frmDocVentaFraAutoFactura_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control.Name == "ButtonDocumentoGestDoc")
            {
                e.Control.Visible = false;
            }
        }

        private void frmDocVentaFraAutoFactura_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                Control lcBoton = FindControl("btDocSalir");

                if (lcBoton != null)
                {
                    EventArgs e1 = new EventArgs();
                    var lcUcBoton = ((brinoria.botones.btDocSalir)lcBoton);
                    lcUcBoton.btDocSalir_Click(lcUcBoton, e1);
                }
            }
        }

        private void PrepararFormulario()
        {
            _Pantalla = "Autofactura";

            PrepararBotonOpciones();

            List<string> lstControlsToHide = new List<string>();
            lstControlsToHide.Add("btBrowFacturaVenta");
            lstControlsToHide.Add("ButtonDocumentoGestDoc");
            lstControlsToHide.Add("ewBotonOpciones");
            lstControlsToHide.Add("btContabilizarFactura");
            lstControlsToHide.Add("btPrevisiones");
            lstControlsToHide.Add("btVerAsiento");
            lstControlsToHide.Add("btCobrosFra");
            lstControlsToHide.Add("BtSeriesLotes");
            lstControlsToHide.Add("btFacturasCliente");
            lstControlsToHide.Add("btGraficas");
            lstControlsToHide.Add("btGraficas1");
            lstControlsToHide.Add("btDocNotas");
            lstControlsToHide.Add("btEnviarFacturaSNW");
            lstControlsToHide.Add("btPeso");
            lstControlsToHide.Add("btAlbaVenta");
            lstControlsToHide.Add("btFacturarAlbaranVenta");
            lstControlsToHide.Add("btVentasCli");
            lstControlsToHide.Add("btArticuloFoto");
            lstControlsToHide.Add("ewpanelVendedor");
            lstControlsToHide.Add("ewpanelFormaPago");
            lstControlsToHide.Add("ewpanelObra");
            lstControlsToHide.Add("ewpanelTarifa");

            _lstOnClickIvalidateControls.ForEach(c => SubscripcionOnClickIvalidateButton(c));
            lstControlsToHide.ForEach(c => HideControl(c));

            CargarProveedorFraOrigen();
        }

        private void CargarProveedorFraOrigen()
        {
            if (!string.IsNullOrEmpty(_Documento._Proveedor))
            {
                // Buscar el control de cliente original
                Control controlCliente = FindControl("txtClienteDocVen");

                if (controlCliente != null)
                {
                    _controlClienteOriginal = controlCliente;

                    // Obtener la posición y tamaño antes de ocultar
                    Point posicionOriginal = controlCliente.Location;
                    Size tamañoOriginal = controlCliente.Size;
                    int indiceTab = controlCliente.TabIndex;

                    // Encontrar el índice en la colección de controles
                    int indice = _Documento._FormDocumento.Controls.GetChildIndex(controlCliente, false);

                    // Sustituir cliente por proveedor con la misma posición
                    _rectOriginalCliente = new Rectangle(posicionOriginal, tamañoOriginal);
                    controlCliente.Visible = false;

                    // Configurar y mostrar el control de proveedor en la misma posición
                    loCtrlProveedor.Name = "txtProveedorDocCompra";
                    loCtrlProveedor.Location = posicionOriginal;
                    loCtrlProveedor.Size = tamañoOriginal;
                    loCtrlProveedor.TabIndex = indiceTab;
                    loCtrlProveedor._ReadOnly = true;
                    loCtrlProveedor._Visible_Email = true;
                    loCtrlProveedor.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                    // Cargar datos del proveedor
                    Proveedor loProv = new Proveedor();
                    loProv._Codigo = _Documento._Proveedor;
                    loProv._Load();
                    loCtrlProveedor._txtNumero = loProv._Codigo;
                    loCtrlProveedor._Documento = _Documento;

                    // Refrescar el control para cargar los datos
                    loCtrlProveedor._Refresh(loProv._Codigo);

                    // Añadir el control y posicionarlo en el mismo índice
                    _Documento._FormDocumento.Controls.Add(loCtrlProveedor);
                    _Documento._FormDocumento.Controls.SetChildIndex(loCtrlProveedor, indice);

                    loCtrlProveedor.BringToFront();
                    _Documento._FormDocumento.PerformLayout();
                }
            }
        }

        private void PrepararBotonOpciones()
        {
            ewbutton controlBase = FindControl("btDocNotas") as ewbutton;
            ewBotonOpciones controlOpcione = FindControl("ewBotonOpciones1") as ewBotonOpciones;

            if (controlBase != null && controlOpcione != null)
            {
                controlBase.Visible = false;

                // Mantener posición del control anterior
                controlOpcione.Location = controlBase.Location;
                controlOpcione.Size = controlBase.Size;
                controlOpcione.Font = controlBase.Font;
                controlOpcione._PropiedadesDeEstilos = ((ewbutton)controlBase)._PropiedadesDeEstilos;
                controlOpcione.FlatAppearance.BorderSize = ((ewbutton)controlBase).FlatAppearance.BorderSize;
                controlOpcione.FlatStyle = ((ewbutton)controlBase).FlatStyle;
                controlOpcione.ImageAlign = ((ewbutton)controlBase).ImageAlign;
                controlOpcione.TextAlign = ((ewbutton)controlBase).TextAlign;
                controlOpcione.Visible = true;
            }
        }

        private void Ewbutton_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {

            tlCancel = true; //Cambiar a true si no se quiere ejecutar el click

            var lbInvalidate = false;

            string lcMensaje = string.Empty;

            switch (toButton.Name)
            {
                case "btDocNuevoVentas":
                    lbInvalidate = true;
                    lcMensaje = "Las autofacturas se podrán crear al contabilizar una factura de compra.";
                    break;
                case "btDocBorrar":
                    lbInvalidate = true;
                    lcMensaje = "Para eliminar una autofactura descontabilice la factura de compra origen.";
                    break;
                case "btDocObserv":
                    lbInvalidate = false;
                    ((brinoria.botones.btDocObserv)toButton)._SoloLecturaIncondicional = true;
                    tlCancel = false;
                    break;
                default:
                    lbInvalidate = true;
                    lcMensaje = "Autofactura no certificada. No se pueden visualizar los datos de certificación.";
                    break;
            }

            if (lbInvalidate)
            {
                _Documento._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        private void HideControl(string tcName, bool tlChangeSize = false)
        {
            Control lbControl = FindControl(tcName);
            if (lbControl != null)
            {
                lbControl.Visible = false;

                if (tlChangeSize)
                {
                    lbControl.Size = new Size(1, 1); // no se usa zero porque lo toma como 100%
                    lbControl.Location = new Point(-100, -100);
                }
            }
        }
        /// <summary>
        /// Busca un control sobre el formulario
        /// </summary>
        /// <param name="tcName">Nombre del objeto a buscar</param>
        /// <returns>Ser retorna el control buscado</returns>
        private Control FindControl(string tcName)
        {
            return base._FindControl(tcName);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "frmDocVentaFraAutoFactura";
            Name = "frmDocVentaFraAutoFactura";
        }
    }
}
