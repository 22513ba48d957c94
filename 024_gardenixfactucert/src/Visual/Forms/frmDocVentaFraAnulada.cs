/*
 * Shows a sales invoice in its cancelled (anulada) state and blocks the actions that would change
 * it. It loads the document, limits navigation to invoices of the current company, renames the
 * caption and hides buttons. New and delete are refused through each button's OnClickInvalidate
 * event, and observations open read-only. An options button takes the place of the notes button
 * and opens a context menu, built once, whose items depend on the certified-invoicing
 * configuration. PrepararFormulario runs from _Show or _ShowDialog. Dispose detaches every handler
 * the form attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.perfiles;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.UserControls;
using CallaBex.S50.Modelos.Clases;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.Forms
{
    public class frmDocVentaFraAnulada : brinoria.docsven.Forms.frmDocVentaFra
    {
        /// <summary>
        /// Menu cache; stays null until the _Menu getter first runs, then is reused for every later
        /// click.
        /// </summary>
        ewcontextmenustrip _oMenu;
        private IContainer components;
        /// <summary>
        /// Buttons whose OnClickInvalidate gets Ewbutton_OnClickInvalidate in PrepararFormulario
        /// and loses it in Dispose; the handler chooses its reaction by each of these names.
        /// </summary>
        List<string> _lstOnClickIvalidateControls = new List<string>() { "btDocBorrar", "btDocNuevoVentas", "btDocObserv" };
        /// <summary>
        /// Controls collapsed once the form is shown: hidden, shrunk and moved off-screen rather
        /// than only hidden.
        /// </summary>
        List<string> _lstHideControlsRefresh = new List<string>() { "lblPendienteContabilizar" };

        /// <summary>
        /// Runs InitializeComponent, then ConstructorPrivado with an empty id, so no document is
        /// loaded.
        /// </summary>
        public frmDocVentaFraAnulada()
        {
            this.InitializeComponent();
            ConstructorPrivado("");
        }

        /// <summary>
        /// A non-blank id makes ConstructorPrivado load that document into base._Documento.
        /// </summary>
        public frmDocVentaFraAnulada(string tcGuid_Id)
        {
            ConstructorPrivado(tcGuid_Id);
        }

        /// <summary>
        /// Order: fix the caption, load only when the id is not null or whitespace, attach form
        /// events, then turn off the favourites and shortcut options.
        /// </summary>
        private void ConstructorPrivado(string tcGuid_Id)
        {
            this.RevisarCaption();
            if (!String.IsNullOrWhiteSpace(tcGuid_Id)) { base._Documento._Load(tcGuid_Id); }
            SubscripcionEventos();
            AccesosFormulario();
        }

        /// <summary>
        /// When both wl_Factser and wl_Serfact are true, the navigation key groups by the first two
        /// characters of FACTURA before the full number; otherwise it is company plus invoice. The
        /// condition keeps only the current company's rows with a non-empty FACTURA, and _GoTo then
        /// positions on that company.
        /// </summary>
        protected override void _ConfigurarPropiedadesNavegacion()
        {
            string lcempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            base._Documento._Navegacion._Clave = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"))
            && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")) ?
            "EMPRESA,LEFT(FACTURA;2),FACTURA"
            : "EMPRESA, FACTURA";
            base._Documento._Navegacion._DataBase = "FACTUCERT";
            base._Documento._Navegacion._Tabla = "ANFACTUVEN C ";
            // The company value goes through DB.SQLString before it is concatenated into the SQL
            // condition.
            base._Documento._Navegacion._Condicion = " EMPRESA =" + DB.SQLString(lcempresa) + " AND FACTURA <> '' ";
            base._Documento._GoTo(new Dictionary<string, object>() { { "C.EMPRESA", lcempresa } }, false, true);
        }

        /// <summary>
        /// Hiding waits until base.OnShown has run; passing true also shrinks each control to 1x1
        /// and moves it to (-100,-100).
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this._lstHideControlsRefresh.ForEach(c => HideControl(c, true));
        }

        /// <summary>
        /// An existing document is kept; a new obveVanFraAnulada is created only when none exists.
        /// PrepararFormulario later overwrites this _Pantalla value with "FRAANULADAVENTA".
        /// </summary>
        protected override void _Definir_Documento()
        {
            if (base._Documento == null)
            {
                base._Documento = new obveVanFraAnulada(this);
            }
            this._Pantalla = "verfact";
        }

        /// <summary>
        /// Here the form is prepared after base._Show; in _ShowDialog it is prepared before, since
        /// base._ShowDialog may not return until the dialog closes.
        /// </summary>
        public override void _Show()
        {
            base._Show();
            PrepararFormulario();
        }

        public override void _ShowDialog()
        {
            PrepararFormulario();
            base._ShowDialog();
        }

        void AccesosFormulario()
        {
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
        }

        void SubscripcionEventos()
        {
            this.KeyPress += FrmDocVentaFraAnulada_KeyPress;
            this.ControlAdded += FrmDocVentaFraAnulada_ControlAdded;
        }

        void CancelarSubscripcionEventos()
        {
            this.KeyPress -= FrmDocVentaFraAnulada_KeyPress;
            this.ControlAdded -= FrmDocVentaFraAnulada_ControlAdded;
            if (_lstOnClickIvalidateControls != null && _lstOnClickIvalidateControls.Count > 0)
            {
                _lstOnClickIvalidateControls.ForEach(c => CancelarSubscripcionOnClickIvalidateButton(c));
            }
        }

        void SubscripcionOnClickIvalidateButton(string tcName)
        {
            var loControl = FindControl(tcName);
            if (loControl != null && loControl is ewbutton)
            {
                ((ewbutton)loControl).OnClickInvalidate += Ewbutton_OnClickInvalidate;
            }
        }

        void CancelarSubscripcionOnClickIvalidateButton(string tcName)
        {
            var loControl = FindControl(tcName);
            if (loControl != null && loControl is ewbutton)
            {
                ((ewbutton)loControl).OnClickInvalidate -= Ewbutton_OnClickInvalidate;
            }
        }

        /// <summary>
        /// Turns "de venta" into "de venta anulada", e.g. "Factura de venta" becomes "Factura de
        /// venta anulada". The Contains check stops a second call from appending "anulada" again; a
        /// caption without "de venta" stays as it is.
        /// </summary>
        void RevisarCaption()
        {
            string lcCaption = "de venta anulada";
            brinoria.perfiles.Forms.frmGestionPerfil loForm = this;
            if (!loForm._Caption.Contains(lcCaption))
            {
                loForm._Caption = loForm._Caption.Replace("de venta", lcCaption);
            }
        }

        /// <summary>
        /// Hides the document-management button whenever it is added to the form after this handler
        /// is attached.
        /// </summary>
        void FrmDocVentaFraAnulada_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control.Name == "ButtonDocumentoGestDoc") { e.Control.Visible = false; }
        }

        /// <summary>
        /// Escape (character 27) runs the exit button's click handler directly; the cast assumes
        /// the control named btDocSalir is a btDocSalir.
        /// </summary>
        void FrmDocVentaFraAnulada_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                Control loControlSalir = FindControl("btDocSalir");
                if (loControlSalir != null)
                {
                    System.EventArgs loEventArgs = new System.EventArgs();
                    ((brinoria.botones.btDocSalir)loControlSalir).btDocSalir_Click((brinoria.botones.btDocSalir)loControlSalir, loEventArgs);
                }
            }
        }

        /// <summary>
        /// Builds the options button before hiding btDocNotas and ewBotonOpciones1, whose layout
        /// and image it copies. These controls are only made invisible, with no size change.
        /// </summary>
        void PrepararFormulario()
        {
            this._Pantalla = "FRAANULADAVENTA";
            PrepararBotonOpciones();
            // Ocultar botones
            List<string> lstHideControlsRefresh = new List<string>() { "btBrowFacturaVenta", "ButtonDocumentoGestDoc", "ewBotonOpciones", "ewBotonOpciones1", "btContabilizarFactura",
                "btPrevisiones", "btVerAsiento", "btCobrosFra", "BtSeriesLotes", "btFacturasCliente", "btGraficas", "btGraficas1", "btDocNotas", "btEnviarFacturaSNW" };
            // Attaches the click guard for each name; names with no matching ewbutton are skipped.
            this._lstOnClickIvalidateControls.ForEach(c => SubscripcionOnClickIvalidateButton(c));
            lstHideControlsRefresh.ForEach(c => this.HideControl(c));
        }

        /// <summary>
        /// The new button takes position, size, font and style from btDocNotas and image, text,
        /// tooltip and alignment from ewBotonOpciones1, so it sits where the notes button was. If
        /// either source control is missing, no button is added.
        /// </summary>
        void PrepararBotonOpciones()
        {
            ewbutton loBotonNotas = this.FindControl("btDocNotas") as ewbutton;
            ewBotonOpciones loBotonOpcionesNew = new ewBotonOpciones();
            ewBotonOpciones loBotonOpciones = this.FindControl("ewBotonOpciones1") as ewBotonOpciones;

            // Configurar el nuevo boton opciones con el boton btDocNotas
            if (loBotonNotas != null && loBotonOpciones != null)
            {
                loBotonOpcionesNew.Location = loBotonNotas.Location;
                loBotonOpcionesNew.Size = loBotonNotas.Size;
                loBotonOpcionesNew.Font = loBotonNotas.Font;
                loBotonOpcionesNew._PropiedadesDeEstilos = loBotonNotas._PropiedadesDeEstilos;
                loBotonOpcionesNew.FlatAppearance.BorderSize = loBotonNotas.FlatAppearance.BorderSize;
                loBotonOpcionesNew.FlatStyle = loBotonNotas.FlatStyle;
                loBotonOpcionesNew.Name = "loOpcionesNew";
                loBotonOpcionesNew.Image = loBotonOpciones.Image;
                loBotonOpcionesNew.Text = loBotonOpciones.Text;
                loBotonOpcionesNew._Tooltip = loBotonOpciones._Tooltip;
                loBotonOpcionesNew.ImageAlign = loBotonOpciones.ImageAlign;
                loBotonOpcionesNew.TextAlign = loBotonOpciones.TextAlign;

                // Opens the menu at the mouse position; the menu is built on the first click.
                loBotonOpcionesNew.Click += (object e, EventArgs sender) =>
                {
                    _Menu.Show(new Point(Cursor.Position.X, Cursor.Position.Y));
                };
                this._InsertarObjetoAddon(loBotonOpcionesNew);
            }
        }

        /// <summary>
        /// liIndiceMenu always holds the index of the item just added, so Name and Click land on
        /// that item. Items for certification data and additional data are always present. The
        /// pending-send item appears for TicketBai, or for VeriFactu with territory Comun. Both
        /// verification items appear for TicketBai or Requerido. With TicketBai that gives five
        /// items, indices 0 to 4. The configuration is read only on this first build.
        /// </summary>
        private ewcontextmenustrip _Menu
        {
            get
            {
                if (_oMenu == null)
                {
                    int liIndiceMenu = 0;
                    _oMenu = new ewcontextmenustrip();
                    _oMenu.Items.Add("Datos certificación factura");
                    _oMenu.Items[liIndiceMenu].Name = "btOpcionesFacturaTicketAnulada";
                    _oMenu.Items[liIndiceMenu].Click += ButtonDatosCertificacion_Click;

                    if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai
                        || (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu
                            && (FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Comun
                                || FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Comun)))
                    {
                        liIndiceMenu++;
                        _oMenu.Items.Add("Documentos certificados pendientes de envío");
                        _oMenu.Items[liIndiceMenu].Name = "btDocCertificadosPendientesEnvio";
                        _oMenu.Items[liIndiceMenu].Click += ButtonDatosCertificadosPendientesEnvio_Click;
                    }

                    liIndiceMenu++;
                    _oMenu.Items.Add("Datos adicionales de facturas/SII");
                    _oMenu.Items[liIndiceMenu].Name = "btAdicionalesFacturaAnulada";
                    _oMenu.Items[liIndiceMenu].Click += ButtonDatosAdicionales_Click;

                    if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai || FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
                    {
                        liIndiceMenu++;
                        _oMenu.Items.Add("Verificación de registros de facturación NO VERI*FACTU");
                        _oMenu.Items[liIndiceMenu].Name = "btVerificacionRegistrosFacturacion";
                        _oMenu.Items[liIndiceMenu].Click += ButtonVerificacionRegistrosFacturacion_Click;

                        liIndiceMenu++;
                        _oMenu.Items.Add("Verificación de registros de eventos NO VERI*FACTU");
                        _oMenu.Items[liIndiceMenu].Name = "btVerificacionRegistrosEventos";
                        _oMenu.Items[liIndiceMenu].Click += ButtonVerificacionRegistrosEventos_Click;
                    }
                }
                return _oMenu;
            }
        }

        /// <summary>
        /// Shows an information message and stops when no billing records exist; otherwise it runs
        /// the VERREGFACT listing through a new btListados button's PerformClick.
        /// </summary>
        void ButtonVerificacionRegistrosFacturacion_Click(object sender, System.EventArgs e)
        {
            if (!FunctionsFactuCert._ExistenRegistrosFacturacionRequerido())
            {
                FUNCTIONS._MessageBox("No existen registros de facturación creados en el sistema de certificación: "
                    + FACTUCERT._TituloTBaIVeriFactu,
                    "Verificación de registros de facturación NO VERI*FACTU", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            btListados loListado = new btListados
            {
                _NombreListado = "VERREGFACT"
            };
            loListado.PerformClick();
        }

        /// <summary>
        /// Same pattern as the billing check, using the event records and the VERREGEVEN listing.
        /// </summary>
        void ButtonVerificacionRegistrosEventos_Click(object sender, System.EventArgs e)
        {
            if (!FunctionsFactuCert._ExistenRegistrosEventos())
            {
                FUNCTIONS._MessageBox("No existen registros de eventos creados en el sistema de certificación: "
                    + FACTUCERT._TituloTBaIVeriFactu,
                    "Verificación de registros de eventos NO VERI*FACTU", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            btListados loListado = new btListados
            {
                _NombreListado = "VERREGEVEN"
            };
            loListado.PerformClick();
        }

        /// <summary>
        /// Passes null and true to the shared routine that lists certified documents waiting to be
        /// sent.
        /// </summary>
        void ButtonDatosCertificadosPendientesEnvio_Click(object sender, System.EventArgs e)
        {
            FunctionsFactuCert._MostrarDocumentosCertificadosPendientesEnvio(null, true);
        }

        /// <summary>
        /// Hands off to the form's btOpcionesFacturaTicket button; nothing happens if it is absent.
        /// </summary>
        void ButtonDatosCertificacion_Click(object sender, System.EventArgs e)
        {
            var loControl = this.FindControl("btOpcionesFacturaTicket") as ewbutton;
            if (loControl != null)
            {
                ((btOpcionesFacturaTicket)loControl)._ShowDatosCertificacion();
            }
        }

        /// <summary>
        /// Needs the document to be an obveVanFraAnulada with a non-blank _Numero; any other case
        /// shows an error message.
        /// </summary>
        void ButtonDatosAdicionales_Click(object sender, System.EventArgs e)
        {
            if (base._Documento is obveVanFraAnulada && !String.IsNullOrWhiteSpace(base._Documento._Numero))
            {
                ((obveVanFraAnulada)base._Documento)._DatosAdicionalesFactura._ShowAdicionales(true, false, false);
            }
            else
            {
                FUNCTIONS._MessageBox("Debe haber un documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// tlCancel starts true, so every button is blocked unless its case resets it. New and
        /// delete are refused with a specific message. Observations open with
        /// _SoloLecturaIncondicional set and are not cancelled. Any other button sharing this
        /// handler gets the generic refusal.
        /// </summary>
        void Ewbutton_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            tlCancel = true;
            bool lbMessage = false;
            string lcMensaje = string.Empty;
            switch (toButton.Name)
            {
                case "btDocNuevoVentas":
                    lbMessage = true;
                    lcMensaje = "No se puede crear una nueva factura anulada.";
                    break;
                case "btDocBorrar":
                    lbMessage = true;
                    lcMensaje = "No se puede eliminar una factura anulada.";
                    break;
                case "btDocObserv":
                    lbMessage = false;
                    ((brinoria.botones.btDocObserv)toButton)._SoloLecturaIncondicional = true;
                    tlCancel = false;
                    break;
                default:
                    lbMessage = true;
                    lcMensaje = "Operación no permitida en una factura anulada.";
                    break;
            }
            if (lbMessage)
            {
                base._Documento._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses reflection on the control's runtime type to look for a member named _ReadOnly and
        /// sets it through dynamic when found; otherwise the control is disabled with Enabled.
        /// </summary>
        void DisableControl(string tcName)
        {
            var loControl = FindControl(tcName);
            if (loControl != null)
            {
                var ltType = Type.GetType(loControl.GetType().AssemblyQualifiedName);
                var loReadOnlyMemberInfo = ltType.GetMember("_ReadOnly");
                if (loReadOnlyMemberInfo.Length > 0) { ((dynamic)loControl)._ReadOnly = true; }
                else { loControl.Enabled = false; }
            }
        }

        /// <summary>
        /// Without tlChangeSize only Visible changes, so the control keeps its size and position.
        /// </summary>
        void HideControl(string tcName, bool tlChangeSize = false)
        {
            var loControl = FindControl(tcName);
            if (loControl != null)
            {
                loControl.Visible = false;
                if (tlChangeSize) { loControl.Size = new Size(1, 1); loControl.Location = new Point(-100, -100); }
            }
        }

        /// <summary>
        /// Acts only when the name is "ewTxtPortes", making that field read-only; any other name
        /// leaves the control unchanged.
        /// </summary>
        void DisableControl(string tcName, bool tlChangeSize = false)
        {
            var loControl = FindControl(tcName);
            if (loControl != null)
            {
                var lcTypeControl = loControl.GetType().Name;
                if (tcName == "ewTxtPortes") { ((ewTxtPortes)loControl)._ReadOnly = true; }
            }
        }

        /// <summary>
        /// Callers treat a null result as control not found.
        /// </summary>
        Control FindControl(string tcName)
        {
            return this._FindControl(tcName);
        }

        /// <summary>
        /// Handlers are detached before base.Dispose, while the buttons can still be found by name.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.CancelarSubscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the screen identifier that PrepararFormulario assigns again later.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //  Estilo del Formulario
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmDocVentaFraAnulada";
            this._Pantalla = "FRAANULADAVENTA";

            this.ResumeLayout(false);
        }
    }
}
