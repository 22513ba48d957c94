/*
 * Edits a billable-concept record on top of the shared maintenance form, with tabs for price and
 * cost, tax and account codes, supplied-expense settings and an extended description. The entity
 * in _ewMante, cast to ConceptosFacturables, is the single source for every bound control.
 * _Binding loads its values into the controls, and _BloquearControles then locks them from the
 * state the base left on the name box. The isBinding flag makes the change handlers ignore changes
 * caused by binding. The handlers guard user edits: they reject codes of other article types, undo
 * cost changes when documents use the concept, and check the supplied flag through the entity.
 * Each time the form is activated, the price precision is worked out again from the concept's
 * tariff.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.@global;


namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Nearly every member casts _ewMante to ConceptosFacturables, so the assigned entity must be
    /// of that type, or those casts throw InvalidCastException.
    /// </summary>
    public class frmConceptosFacturables : brinoria.formul.Forms.FormMante
    {
        #region Implementación de constructores

        public frmConceptosFacturables() 
        {
            this.InitializeComponent();


            // Both numeric boxes start with the global wn_decimales precision, and the Activated
            // handler later replaces the price's precision with the tariff's.
            this.ewnumericupdownCoste.DecimalPlaces = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            this.ewnumericupdownCoste.Maximum = 9999999999;
            this.ewnumericupdownCoste.Minimum = -9999999999;

            this.ewnumericupdownPrecio.DecimalPlaces = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            this.ewnumericupdownPrecio.Maximum = 9999999999;
            this.ewnumericupdownPrecio.Minimum = -9999999999;

            // The supplied-expenses panel is shown only when the global wl_suplidos setting
            // converts to true.
            this.ewPanelTituloSuplidos.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_suplidos"));

            this.ewtextboxCodigo.Leave += new EventHandler(ewtextboxCodigo_Leave);

            // Only the first character of each global code is kept. Substring(0, 1) throws
            // ArgumentOutOfRangeException if the variable converts to an empty string.
            string returnFirstChar_Compra = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra")).Substring(0, 1);
            string returnFirstChar_Venta = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta")).Substring(0, 1);

            // Limits the account pickers to codes with that leading character; for example, a
            // first character of 7 gives the filter CODIGO LIKE '7%'.
            this.txtContrapartidaCompra._Browser_Condicion = "CODIGO LIKE '" + returnFirstChar_Compra + "%'";
            this.txtContrapartida._Browser_Condicion = "CODIGO LIKE '" + returnFirstChar_Venta + "%'";

            // In this edition the purchase account row is removed. The Datos panel shrinks by the
            // control height plus 9 pixels, and the two panels below move up by the same amount so
            // no gap is left: a 25-pixel control gives 34 pixels.
            if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
            {
                this.txtContrapartidaCompra.Visible = false;
                this.ewlabelContrapartidaCompras.Visible = false;
                this.ewPanelTituloGeneral.Height -= this.txtContrapartidaCompra.Height + 9;
                this.ewPanelTituloTarifa.Top -= txtContrapartidaCompra.Height + 9;
                this.ewPanelTituloSuplidos.Top -= txtContrapartidaCompra.Height + 9;
            }
        }

        #endregion


        #region Implementación de propiedades

        public Articulo _Articulo
        {
            get { return (Articulo)_ewMante; }
        }

        /// <summary>
        /// Lets handlers tell a change made by binding apart from one made by the user.
        /// </summary>
        public bool _IsBinding { get { return this.isBinding; } }

        public override brinoria.ewbase.ewMante _ewMante 
        { 
            get { return base._ewMante; } 
            set 
            { 
                base._ewMante = value;
                if (_ewMante != null)
                {
                    // A handler is added on every assignment of a non-null entity, so assigning
                    // the same entity again subscribes it again.
                    _ewMante._Error_Message_After += new ewEntidad._Error_Message_After_Handler(_ewMante__Error_Message_After);

                    // The tariff warning and the shortcut to company maintenance appear only when
                    // the concept has no tariff code (null, empty or whitespace).
                    btManteEmpresa.Visible = string.IsNullOrWhiteSpace(((ConceptosFacturables)_ewMante)._TarifaCF);
                    ewlabelAvisoTarifa.Visible = string.IsNullOrWhiteSpace(((ConceptosFacturables)_ewMante)._TarifaCF);
                }
            } 
        }

        #endregion


        #region Implementación  de los métodos de implementación del FormMante

        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();

            // The keys match the tab page names so that the base form can find each tab's image.
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpObservaciones", brinoria.images.Properties.Resources.observa_24x24);
            
        }

        #endregion



        #region Implementación de los métodos de gestión de Bindings

        // Cargar los datos de la entidad en los controles de la pantalla
        protected override void _Binding()
        {
            // Set before base._Binding so that every Value, Checked and _Codigo change caused by
            // binding is ignored by the ValueChanged and CheckedChanged handlers; it is cleared
            // again at the end of the method.
            isBinding = true;

            base._Binding();
            #region Lógica específica Binding en cada pestaña
            //
            // General

            // Precio del concepto
            if (ewnumericupdownPrecio.DataBindings["Value"] != null)
            {
                // Each control is bound once. On later loads, ReadValue refreshes the existing
                // binding from its data source; index 0 assumes that binding is the only one on
                // the control.
                BindingsCollection oBindings = ewnumericupdownPrecio.DataBindings;
                oBindings[0].ReadValue();
            }
            else
                ewnumericupdownPrecio.DataBindings.Add("Value", _ewMante, "_PrecioCF", true);

            //Costo del concepto
            _nValorCoste = ((ConceptosFacturables)_ewMante)._UltimoCoste;
            // Records the loaded cost as the baseline that ewnumericupdownCoste_ValueChanged
            // restores. Assigning it here fires ValueChanged, but isBinding is set, so no document
            // check runs.
            ewnumericupdownCoste.Value = _nValorCoste;

            if (ewnumericupdownCoste.DataBindings["Value"] != null)
            {
                BindingsCollection oBindings = ewnumericupdownCoste.DataBindings;
                oBindings[0].ReadValue();
            }
            else
                ewnumericupdownCoste.DataBindings.Add("Value", _ewMante, "_UltimoCoste", true);

            // Tipo de IVA
            if (txtTipoIVA.DataBindings["_Codigo"] != null)
            {
                BindingsCollection oBindings = txtTipoIVA.DataBindings;
                oBindings[0].ReadValue();
            }
            else
            {
                txtTipoIVA.DataBindings.Add("_Codigo", _ewMante, "_Tipo_Iva", true);
            }

            //
            // Observaciones
            //

            // Ampliación de la descripción
            if (ewtextboxObserva.DataBindings["Text"] != null)
            {
                BindingsCollection oBindings = ewtextboxObserva.DataBindings;
                oBindings[0].ReadValue();
            }
            else
                ewtextboxObserva.DataBindings.Add("Text", _ewMante, "_NombreAmpliado", true);


            if (txtContrapartida.DataBindings["_Codigo"] != null)
            {
                BindingsCollection oBindings = txtContrapartida.DataBindings;
                oBindings[0].ReadValue();
            }
            else
            {
                txtContrapartida.DataBindings.Add("_Codigo", _ewMante, "_Contrapar", true);
            }

            if (txtContrapartidaCompra.DataBindings["_Codigo"] != null)
            {
                BindingsCollection oBindings = txtContrapartidaCompra.DataBindings;
                oBindings[0].ReadValue();
            }
            else
            {
                txtContrapartidaCompra.DataBindings.Add("_Codigo", _ewMante, "_Contrapco", true);
            }

            //Suplidos
            if (ewChSuplido.DataBindings["Checked"] != null)
            {
                BindingsCollection oBindings = ewChSuplido.DataBindings;
                oBindings[0].ReadValue();
            }
            else
            {
                ewChSuplido.DataBindings.Add("Checked", this._ewMante, "_Suplidos", true);
            }

            if (txtConceptoSuplidos.DataBindings["_Codigo"] != null)
            {
                BindingsCollection oBindings = txtConceptoSuplidos.DataBindings;
                oBindings[0].ReadValue();
            }
            else
            {
                txtConceptoSuplidos.DataBindings.Add("_Codigo", this._ewMante, "_ConceptoSuplidos", true);
            }
            
            #endregion

            isBinding = false;
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // Must run after base._BloquearControles, since it takes the lock state that the base
            // left on the name box and applies it to this form's own controls.
            readOnly = ewtextboxNombre.ReadOnly;

            // The price also stays locked while the concept has no tariff, even in edit mode.
            this.ewnumericupdownPrecio._ReadOnly        = readOnly || string.IsNullOrWhiteSpace(((ConceptosFacturables)_ewMante)._TarifaCF);
            this.ewnumericupdownCoste._ReadOnly         = readOnly;
            this.txtTipoIVA._ReadOnly                   = readOnly;
            this.ewtextboxObserva.ReadOnly              = readOnly;
            this.txtContrapartida._ReadOnly             = readOnly;
            this.txtContrapartidaCompra._ReadOnly       = readOnly;
            this.ewChSuplido.Enabled                    = !readOnly;
            // The supplied-concept code can be edited only when the form is editable and the
            // supplied box is ticked.
            this.txtConceptoSuplidos._ReadOnly          = readOnly || !this.ewChSuplido.Checked;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // When the WL_SOLOFACTU setting is on, both account rows are hidden after the form is
            // shown; in the designer they stay visible.
            if (!this.DesignMode && this._esSoloFactu)
            {
                this.ewlblContrapartida.Visible = false;
                this.txtContrapartida.Visible = false;
                this.ewlabelContrapartidaCompras.Visible = false;
                this.txtContrapartidaCompra.Visible = false;
            }
        }

        #endregion


        #region Controladores de eventos
        /// <summary>
        /// Runs when focus leaves the code box: it reads the Tipo of the article with that code
        /// from the GESTION database.
        /// </summary>
        void ewtextboxCodigo_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ewtextboxCodigo.Text))
            {
                int iValor = Convert.ToInt32(DB.SQLValor("Articulo", "Codigo", ewtextboxCodigo.Text, "Tipo", "GESTION"));
                // A result of 0 or less passes, as does the concept type itself; any other type is
                // rejected.
                if (iValor > 0 && iValor != (int)Articulo.eTiposArticulo.ConceptoFacturable)
                {
                    // The numeric type is parsed back into the enum, and its description goes into
                    // the error message.
                    string sTipoArt = FUNCTIONS._GetEnumDescription((Articulo.eTiposArticulo)Enum.Parse(typeof(Articulo.eTiposArticulo), Convert.ToString(iValor)));
                    _MessageBox("El código introducido pertenece a " + sTipoArt + "." + Environment.NewLine +
                                "No se puede mostrar en el mantenimiento de conceptos facturables.",
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // Clearing the code keeps another type's record from being loaded in this
                    // form.
                    ewtextboxCodigo.Text = "";
                    return;
                }
            }
        }


        void ewChSuplido_CheckedChanged(object sender, EventArgs e)
        {
            // Binding-driven changes skip the whole check, so a stored supplied flag is never
            // checked again on load.
            if (!_IsBinding)
            {
                if (this.ewChSuplido.Checked)
                {
                    // Control de los registros suplidos para comprobar si los campos de una factura de venta son correctos a la hora de generar la factura.
                    // El control se realiza cuando en el artículo/concepto o en la sección de suplidos están rellenos IVA, serie y concepto de suplido. Si todos están rellenos 
                    // y además el controlado para comprobar el stock es distinto de Sin Stock, comprobará que todos están rellenos correctamente y mostrará un mensaje 
                    // en que le informará y le preguntará si desea modificar el campo "No tener en cuenta para stock" 

                    if (((ConceptosFacturables)this._ewMante)._ValidaOpcionesSuplidos(this.ewChSuplido.Checked) == true)
                    {
                        ((ConceptosFacturables)this._ewMante)._NoTenerEnCuentaStock = true;
                        // After the entity accepts the supplied options, the concept is excluded
                        // from stock, and the concept code is unlocked unless the form is
                        // read-only.
                        this.txtConceptoSuplidos._ReadOnly = this.readOnly;
                    }
                    else
                    {
                        // Unticking fires CheckedChanged again with isBinding false, and that call
                        // takes the else branch: it clears the concept code and locks the field.
                        this.ewChSuplido.Checked = false;
                    }
                }
                else
                {
                    // Los conceptos suplidos no pueden tener concepto suplidos.
                    ((ConceptosFacturables)this._ewMante)._ConceptoSuplidos = this.txtConceptoSuplidos._Codigo = "";
                    this.txtConceptoSuplidos._ReadOnly = true;
                }
            }
        }

        #endregion

        void _ewMante__Error_Message_After(string tcMissatge)
        {
        }

        private void txtConceptoSuplidos__Codigo_Cambiado()
        {
            // Shown only for user edits with a non-blank code; the message names the tax code from
            // the global wc_iva setting.
            if (!this._IsBinding && !string.IsNullOrEmpty(this.txtConceptoSuplidos._Codigo.Trim()))
            {
                FUNCTIONS._MessageBox(string.Format("En la gestión de ventas se utilizará el código de {0} definido en el apartado de Suplidos del mantenimiento de empresas.", EW_GLOBAL._GetVariable("wc_iva")), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
            }
        }

        /// <summary>
        /// Runs on every activation, so the tariff warning, the price lock and the price precision
        /// are read again from the entity each time the form regains focus.
        /// </summary>
        private void frmConceptosFacturables_Activated(object sender, EventArgs e)
        {
            int iDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));

            if (this._ewMante != null)
            {
                this.btManteEmpresa.Visible = string.IsNullOrWhiteSpace(((ConceptosFacturables)this._ewMante)._TarifaCF);
                this.ewlabelAvisoTarifa.Visible = string.IsNullOrWhiteSpace(((ConceptosFacturables)this._ewMante)._TarifaCF);
                // The price is enabled only when a tariff exists and the cost box is enabled too.
                this.ewnumericupdownPrecio.Enabled = !string.IsNullOrWhiteSpace(((ConceptosFacturables)this._ewMante)._TarifaCF) && this.ewnumericupdownCoste.Enabled;

                iDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                if (!string.IsNullOrWhiteSpace(((ConceptosFacturables)_ewMante)._TarifaCF))
                {
                    // With a tariff, its decimal count replaces wn_decimales for the price only.
                    // For example, a 4-decimal tariff makes the price show 4 places while the cost
                    // keeps the global value.
                    Tarifa tarifa = new Tarifa(((ConceptosFacturables)_ewMante)._TarifaCF);
                    iDecimales = tarifa._NumDec;
                }
            }

            this.ewnumericupdownPrecio.DecimalPlaces = iDecimales;
            // The limits are set again after DecimalPlaces changes, repeating the constructor's
            // values.
            this.ewnumericupdownPrecio.Maximum = 9999999999;
            this.ewnumericupdownPrecio.Minimum = -9999999999;
        }

        private void btManteEmpresa_Click(object sender, EventArgs e)
        {
            // Opens company maintenance for the current company, directly on the accounting tab's
            // general subpage, where the tariff for concepts is set.
            new Empresa() { _Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), _TabSeleccionado = "tpContabilidad", _SubPaginaSeleccion = "tabContabilidadGeneral" }._Show();
        }

        /// <summary>
        /// Returns true when any purchase delivery note line or production line of the current
        /// company uses this code. With an empty code no query runs, the table stays empty, and the
        /// result is false.
        /// </summary>
        private bool _ExistenDocumentos()
        {
            string sCondicion;
            DataTable dtDatos = new DataTable();

            if (!string.IsNullOrEmpty(_ewMante._Codigo))
            {
                // The company and the code are quoted through DB.SQLString; the same WHERE clause
                // is used on both sides of the UNION.
                sCondicion = "WHERE EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) + " AND ARTICULO = " + DB.SQLString(_ewMante._Codigo) + " ";
                sCondicion = "SELECT ARTICULO FROM " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " " + sCondicion + " " +
                             "UNION " +
                             "SELECT ARTICULO FROM " + DB.SQLDatabase("GESTION", "D_PROD") + " " + sCondicion + " ";
                DB.SQLExec(sCondicion, ref dtDatos);
            }
            return dtDatos.Rows.Count > 0;
        }

        /// <summary>
        /// For a user change away from the baseline, the document query runs. If documents exist,
        /// the old value is restored; that assignment fires ValueChanged again, but then Value
        /// equals _nValorCoste, so it stops.
        /// </summary>
        private void ewnumericupdownCoste_ValueChanged(object sender, EventArgs e)
        {
            if (!this.isBinding && _nValorCoste != this.ewnumericupdownCoste.Value && _ExistenDocumentos())
            {
                this.ewnumericupdownCoste.Value = this._nValorCoste;
                // _nValorCoste changes only in _Binding, so the baseline stays the last loaded
                // cost, not the last accepted edit.
                _MessageBox("No se puede modificar el coste ya que existen albaranas de compra y/o producción que utilizan este concepto.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }


        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls, and wires the cost, supplied-box, concept-code, button
        /// and Activated handlers that the logic above depends on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConceptosFacturables));
            this.ewSelloBaja = new brinoria.objetos.UserControls.ewSelloBaja();
            this.ewPanelTituloTarifa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelAvisoTarifa = new brinoria.objetos.ewlabel();
            this.ewnumericupdownCoste = new brinoria.objetos.ewnumericupdown();
            this.ewnumericupdownPrecio = new brinoria.objetos.ewnumericupdown();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.btManteEmpresa = new brinoria.objetos.ewbutton();
            this.ewPanelTituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtContrapartidaCompra = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlabelContrapartidaCompras = new brinoria.objetos.ewlabel();
            this.txtContrapartida = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlblContrapartida = new brinoria.objetos.ewlabel();
            this.txtTipoIVA = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewlblTipoIVA = new brinoria.objetos.ewlabel();
            this.ewPanelTituloSuplidos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewChSuplido = new brinoria.objetos.ewcheckbox();
            this.txtConceptoSuplidos = new brinoria.txtbox.UserControls.txtConceptoSuplidos();
            this.tpObservaciones = new System.Windows.Forms.TabPage();
            this.ewPanelTituloObservaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtextboxObserva = new brinoria.objetos.ewtextbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloTarifa._Panel.SuspendLayout();
            this.ewPanelTituloTarifa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownCoste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownPrecio)).BeginInit();
            this.ewPanelTituloGeneral._Panel.SuspendLayout();
            this.ewPanelTituloGeneral.SuspendLayout();
            this.ewPanelTituloSuplidos._Panel.SuspendLayout();
            this.ewPanelTituloSuplidos.SuspendLayout();
            this.tpObservaciones.SuspendLayout();
            this.ewPanelTituloObservaciones._Panel.SuspendLayout();
            this.ewPanelTituloObservaciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Location = new System.Drawing.Point(83, 39);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.Location = new System.Drawing.Point(83, 10);
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(12, 42);
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(12, 13);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(672, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(664, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpObservaciones);
            this.ewtcPaginas.Size = new System.Drawing.Size(672, 364);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpObservaciones, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewPanelTituloSuplidos);
            this.tpGeneral.Controls.Add(this.ewPanelTituloGeneral);
            this.tpGeneral.Controls.Add(this.ewPanelTituloTarifa);
            this.tpGeneral.Size = new System.Drawing.Size(664, 332);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(672, 536);
            this._oToolStripContainer.Size = new System.Drawing.Size(672, 536);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(3256, 17);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(3256, 17);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(3270, 1);
            // 
            // ewSelloBaja
            // 
            this.ewSelloBaja._ColorMarcoSelloTexto = System.Drawing.Color.Transparent;
            this.ewSelloBaja._Font = new System.Drawing.Font("Arial", 20F);
            this.ewSelloBaja._Imagen = null;
            this.ewSelloBaja._MarcoSelloTextoAncho = 0;
            this.ewSelloBaja._MarcoSelloTextoMostrar = false;
            this.ewSelloBaja._Modo_Diseño = false;
            this.ewSelloBaja._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
            this.ewSelloBaja.BackColor = System.Drawing.Color.Transparent;
            this.ewSelloBaja.GlassColor = System.Drawing.Color.Transparent;
            this.ewSelloBaja.Location = new System.Drawing.Point(525, -37);
            this.ewSelloBaja.Name = "ewSelloBaja";
            this.ewSelloBaja.Opacity = 100;
            this.ewSelloBaja.Size = new System.Drawing.Size(200, 200);
            this.ewSelloBaja.TabIndex = 6;
            this.ewSelloBaja.TranspKey = System.Drawing.Color.White;
            // 
            // ewPanelTituloTarifa
            // 
            this.ewPanelTituloTarifa._Panel.AllowDrop = true;
            this.ewPanelTituloTarifa._Panel.Controls.Add(this.ewlabelAvisoTarifa);
            this.ewPanelTituloTarifa._Panel.Controls.Add(this.ewnumericupdownCoste);
            this.ewPanelTituloTarifa._Panel.Controls.Add(this.ewnumericupdownPrecio);
            this.ewPanelTituloTarifa._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelTituloTarifa._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelTituloTarifa._Panel.Controls.Add(this.btManteEmpresa);
            this.ewPanelTituloTarifa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTarifa._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTarifa._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTarifa._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloTarifa._Panel.Name = "_Panel";
            this.ewPanelTituloTarifa._Panel.Size = new System.Drawing.Size(699, 95);
            this.ewPanelTituloTarifa._Panel.TabIndex = 1;
            this.ewPanelTituloTarifa._Titulo = "Tarifas";
            this.ewPanelTituloTarifa.AllowDrop = true;
            this.ewPanelTituloTarifa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloTarifa.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTarifa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTarifa.Location = new System.Drawing.Point(0, 122);
            this.ewPanelTituloTarifa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTarifa.Name = "ewPanelTituloTarifa";
            this.ewPanelTituloTarifa.Size = new System.Drawing.Size(699, 95);
            this.ewPanelTituloTarifa.TabIndex = 1;
            // 
            // ewlabelAvisoTarifa
            // 
            this.ewlabelAvisoTarifa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelAvisoTarifa.AutoSize = true;
            this.ewlabelAvisoTarifa.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Italic);
            this.ewlabelAvisoTarifa.Location = new System.Drawing.Point(269, 38);
            this.ewlabelAvisoTarifa.Name = "ewlabelAvisoTarifa";
            this.ewlabelAvisoTarifa.Size = new System.Drawing.Size(252, 13);
            this.ewlabelAvisoTarifa.TabIndex = 4;
            this.ewlabelAvisoTarifa.Text = "Falta indicar la tarifa para conceptos facturables en";
            this.ewlabelAvisoTarifa.Visible = false;
            // 
            // ewnumericupdownCoste
            // 
            this.ewnumericupdownCoste._DescripcionError = "";
            this.ewnumericupdownCoste._DescripcionOpcional = null;
            this.ewnumericupdownCoste._EditMode = false;
            this.ewnumericupdownCoste._ErrorValidation = false;
            this.ewnumericupdownCoste._EsOpcionalConfigUser = false;
            this.ewnumericupdownCoste._PermitirConfigUser = true;
            this.ewnumericupdownCoste._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumericupdownCoste._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownCoste._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownCoste._ReadOnly = false;
            this.ewnumericupdownCoste._SelectOnEntry = false;
            this.ewnumericupdownCoste._Tooltip = "";
            this.ewnumericupdownCoste._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownCoste.Location = new System.Drawing.Point(160, 62);
            this.ewnumericupdownCoste.Name = "ewnumericupdownCoste";
            this.ewnumericupdownCoste.Size = new System.Drawing.Size(106, 24);
            this.ewnumericupdownCoste.TabIndex = 3;
            this.ewnumericupdownCoste.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownCoste.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewnumericupdownCoste.ValueChanged += new System.EventHandler(this.ewnumericupdownCoste_ValueChanged);
            // 
            // ewnumericupdownPrecio
            // 
            this.ewnumericupdownPrecio._DescripcionError = "";
            this.ewnumericupdownPrecio._DescripcionOpcional = null;
            this.ewnumericupdownPrecio._EditMode = false;
            this.ewnumericupdownPrecio._ErrorValidation = false;
            this.ewnumericupdownPrecio._EsOpcionalConfigUser = false;
            this.ewnumericupdownPrecio._PermitirConfigUser = true;
            this.ewnumericupdownPrecio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumericupdownPrecio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownPrecio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownPrecio._ReadOnly = false;
            this.ewnumericupdownPrecio._SelectOnEntry = false;
            this.ewnumericupdownPrecio._Tooltip = "";
            this.ewnumericupdownPrecio._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownPrecio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownPrecio.Location = new System.Drawing.Point(160, 33);
            this.ewnumericupdownPrecio.Name = "ewnumericupdownPrecio";
            this.ewnumericupdownPrecio.Size = new System.Drawing.Size(106, 24);
            this.ewnumericupdownPrecio.TabIndex = 1;
            this.ewnumericupdownPrecio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownPrecio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(12, 64);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(44, 17);
            this.ewlabel2.TabIndex = 2;
            this.ewlabel2.Text = "Coste:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(12, 35);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(47, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Precio:";
            // 
            // btManteEmpresa
            // 
            this.btManteEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btManteEmpresa._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btManteEmpresa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteEmpresa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteEmpresa._Tooltip = "";
            this.btManteEmpresa.FlatAppearance.BorderSize = 0;
            this.btManteEmpresa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteEmpresa.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btManteEmpresa.Image = ((System.Drawing.Image)(resources.GetObject("btManteEmpresa.Image")));
            this.btManteEmpresa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btManteEmpresa.Location = new System.Drawing.Point(521, 32);
            this.btManteEmpresa.Name = "btManteEmpresa";
            this.btManteEmpresa.Size = new System.Drawing.Size(114, 24);
            this.btManteEmpresa.TabIndex = 5;
            this.btManteEmpresa.Text = "Ma&nte. Empresa";
            this.btManteEmpresa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btManteEmpresa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btManteEmpresa.UseVisualStyleBackColor = true;
            this.btManteEmpresa.Visible = false;
            this.btManteEmpresa.Click += new System.EventHandler(this.btManteEmpresa_Click);
            // 
            // ewPanelTituloGeneral
            // 
            this.ewPanelTituloGeneral._Panel.AllowDrop = true;
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.txtContrapartidaCompra);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewlabelContrapartidaCompras);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.txtContrapartida);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewlblContrapartida);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.txtTipoIVA);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewlblTipoIVA);
            this.ewPanelTituloGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGeneral._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloGeneral._Panel.Name = "_Panel";
            this.ewPanelTituloGeneral._Panel.Size = new System.Drawing.Size(699, 122);
            this.ewPanelTituloGeneral._Panel.TabIndex = 1;
            this.ewPanelTituloGeneral._Titulo = "Datos";
            this.ewPanelTituloGeneral.AllowDrop = true;
            this.ewPanelTituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGeneral.Name = "ewPanelTituloGeneral";
            this.ewPanelTituloGeneral.Size = new System.Drawing.Size(699, 122);
            this.ewPanelTituloGeneral.TabIndex = 0;
            // 
            // txtContrapartidaCompra
            // 
            this.txtContrapartidaCompra._Alto_Despleg_Combo = 106;
            this.txtContrapartidaCompra._Ancho_Despleg_Combo = 197;
            this.txtContrapartidaCompra._AnchoCombo = 0;
            this.txtContrapartidaCompra._Autoload_Mante_FirstValue = false;
            this.txtContrapartidaCompra._CaracterAncho = ' ';
            this.txtContrapartidaCompra._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtContrapartidaCompra._CrearManteSiCodigoNoExiste = true;
            this.txtContrapartidaCompra._DescripcionError = "";
            this.txtContrapartidaCompra._DescripcionOpcional = null;
            this.txtContrapartidaCompra._EditMode = false;
            this.txtContrapartidaCompra._EsOpcionalConfigUser = false;
            this.txtContrapartidaCompra._Expandir = true;
            this.txtContrapartidaCompra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartidaCompra._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtContrapartidaCompra._ListaTodosCodigos")));
            this.txtContrapartidaCompra._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtContrapartidaCompra._Mostrar_Mensaje = true;
            this.txtContrapartidaCompra._MostrarCif = false;
            this.txtContrapartidaCompra._PermitirConfigUser = true;
            this.txtContrapartidaCompra._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtContrapartidaCompra._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtContrapartidaCompra._UsuarioPermiteConfigUser = false;
            this.txtContrapartidaCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartidaCompra.Location = new System.Drawing.Point(160, 91);
            this.txtContrapartidaCompra.Margin = new System.Windows.Forms.Padding(2);
            this.txtContrapartidaCompra.Name = "txtContrapartidaCompra";
            this.txtContrapartidaCompra.Size = new System.Drawing.Size(466, 25);
            this.txtContrapartidaCompra.TabIndex = 5;
            // 
            // ewlabelContrapartidaCompras
            // 
            this.ewlabelContrapartidaCompras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelContrapartidaCompras.AutoSize = true;
            this.ewlabelContrapartidaCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelContrapartidaCompras.Location = new System.Drawing.Point(12, 95);
            this.ewlabelContrapartidaCompras.Name = "ewlabelContrapartidaCompras";
            this.ewlabelContrapartidaCompras.Size = new System.Drawing.Size(147, 17);
            this.ewlabelContrapartidaCompras.TabIndex = 4;
            this.ewlabelContrapartidaCompras.Text = "Contrapartida compras:";
            // 
            // txtContrapartida
            // 
            this.txtContrapartida._Alto_Despleg_Combo = 106;
            this.txtContrapartida._Ancho_Despleg_Combo = 197;
            this.txtContrapartida._AnchoCombo = 0;
            this.txtContrapartida._Autoload_Mante_FirstValue = false;
            this.txtContrapartida._CaracterAncho = ' ';
            this.txtContrapartida._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtContrapartida._CrearManteSiCodigoNoExiste = true;
            this.txtContrapartida._DescripcionError = "";
            this.txtContrapartida._DescripcionOpcional = null;
            this.txtContrapartida._EditMode = false;
            this.txtContrapartida._EsOpcionalConfigUser = false;
            this.txtContrapartida._Expandir = true;
            this.txtContrapartida._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartida._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtContrapartida._ListaTodosCodigos")));
            this.txtContrapartida._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtContrapartida._Mostrar_Mensaje = true;
            this.txtContrapartida._MostrarCif = false;
            this.txtContrapartida._PermitirConfigUser = true;
            this.txtContrapartida._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtContrapartida._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtContrapartida._UsuarioPermiteConfigUser = false;
            this.txtContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartida.Location = new System.Drawing.Point(160, 62);
            this.txtContrapartida.Margin = new System.Windows.Forms.Padding(2);
            this.txtContrapartida.Name = "txtContrapartida";
            this.txtContrapartida.Size = new System.Drawing.Size(466, 25);
            this.txtContrapartida.TabIndex = 3;
            // 
            // ewlblContrapartida
            // 
            this.ewlblContrapartida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblContrapartida.AutoSize = true;
            this.ewlblContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblContrapartida.Location = new System.Drawing.Point(12, 66);
            this.ewlblContrapartida.Name = "ewlblContrapartida";
            this.ewlblContrapartida.Size = new System.Drawing.Size(133, 17);
            this.ewlblContrapartida.TabIndex = 2;
            this.ewlblContrapartida.Text = "Contrapartida ventas:";
            // 
            // txtTipoIVA
            // 
            this.txtTipoIVA._Alto_Despleg_Combo = 106;
            this.txtTipoIVA._Ancho_Despleg_Combo = 197;
            this.txtTipoIVA._AnchoCombo = 0;
            this.txtTipoIVA._Autoload_Mante_FirstValue = false;
            this.txtTipoIVA._CaracterAncho = ' ';
            this.txtTipoIVA._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIVA._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIVA._DescripcionError = "";
            this.txtTipoIVA._DescripcionOpcional = null;
            this.txtTipoIVA._EditMode = false;
            this.txtTipoIVA._EsOpcionalConfigUser = false;
            this.txtTipoIVA._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIVA._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIVA._ListaTodosCodigos")));
            this.txtTipoIVA._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIVA._Mostrar_Mensaje = true;
            this.txtTipoIVA._MostrarBotonesAdicionales = true;
            this.txtTipoIVA._PermitirConfigUser = true;
            this.txtTipoIVA._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIVA._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIVA._TooltipParaTextBox = null;
            this.txtTipoIVA._UsuarioPermiteConfigUser = false;
            this.txtTipoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIVA.Location = new System.Drawing.Point(160, 33);
            this.txtTipoIVA.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoIVA.Name = "txtTipoIVA";
            this.txtTipoIVA.Size = new System.Drawing.Size(466, 25);
            this.txtTipoIVA.TabIndex = 1;
            // 
            // ewlblTipoIVA
            // 
            this.ewlblTipoIVA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoIVA.AutoSize = true;
            this.ewlblTipoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoIVA.Location = new System.Drawing.Point(12, 37);
            this.ewlblTipoIVA.Name = "ewlblTipoIVA";
            this.ewlblTipoIVA.Size = new System.Drawing.Size(78, 17);
            this.ewlblTipoIVA.TabIndex = 0;
            this.ewlblTipoIVA.Text = "Tipo de IVA:";
            // 
            // ewPanelTituloSuplidos
            // 
            this.ewPanelTituloSuplidos._Panel.Controls.Add(this.ewlabel3);
            this.ewPanelTituloSuplidos._Panel.Controls.Add(this.ewChSuplido);
            this.ewPanelTituloSuplidos._Panel.Controls.Add(this.txtConceptoSuplidos);
            this.ewPanelTituloSuplidos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloSuplidos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSuplidos._Panel.Name = "_Panel";
            this.ewPanelTituloSuplidos._Panel.Size = new System.Drawing.Size(699, 89);
            this.ewPanelTituloSuplidos._Panel.TabIndex = 1;
            this.ewPanelTituloSuplidos._Titulo = "Suplidos";
            this.ewPanelTituloSuplidos.AllowDrop = true;
            this.ewPanelTituloSuplidos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloSuplidos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSuplidos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSuplidos.Location = new System.Drawing.Point(0, 222);
            this.ewPanelTituloSuplidos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSuplidos.Name = "ewPanelTituloSuplidos";
            this.ewPanelTituloSuplidos.Size = new System.Drawing.Size(699, 89);
            this.ewPanelTituloSuplidos.TabIndex = 2;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(12, 60);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(114, 17);
            this.ewlabel3.TabIndex = 17;
            this.ewlabel3.Text = "Concepto suplido:";
            // 
            // ewChSuplido
            // 
            this.ewChSuplido._DescripcionError = "";
            this.ewChSuplido._DescripcionOpcional = null;
            this.ewChSuplido._EditMode = false;
            this.ewChSuplido._EsOpcionalConfigUser = false;
            this.ewChSuplido._GuardarEnSettings = false;
            this.ewChSuplido._OpcionConfiguracion = "";
            this.ewChSuplido._PermitirConfigUser = true;
            this.ewChSuplido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChSuplido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChSuplido._UsuarioPermiteConfigUser = false;
            this.ewChSuplido.AutoSize = true;
            this.ewChSuplido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChSuplido.Location = new System.Drawing.Point(15, 37);
            this.ewChSuplido.Name = "ewChSuplido";
            this.ewChSuplido.Size = new System.Drawing.Size(71, 21);
            this.ewChSuplido.TabIndex = 16;
            this.ewChSuplido.Text = "Suplido";
            this.ewChSuplido.UseVisualStyleBackColor = true;
            this.ewChSuplido.CheckedChanged += new System.EventHandler(this.ewChSuplido_CheckedChanged);
            // 
            // txtConceptoSuplidos
            // 
            this.txtConceptoSuplidos._Alto_Despleg_Combo = 106;
            this.txtConceptoSuplidos._Ancho_Despleg_Combo = 197;
            this.txtConceptoSuplidos._AnchoCombo = 0;
            this.txtConceptoSuplidos._Autoload_Mante_FirstValue = false;
            this.txtConceptoSuplidos._CaracterAncho = ' ';
            this.txtConceptoSuplidos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConceptoSuplidos._CrearManteSiCodigoNoExiste = true;
            this.txtConceptoSuplidos._DescripcionError = "";
            this.txtConceptoSuplidos._DescripcionOpcional = null;
            this.txtConceptoSuplidos._EditMode = false;
            this.txtConceptoSuplidos._EsOpcionalConfigUser = false;
            this.txtConceptoSuplidos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConceptoSuplidos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtConceptoSuplidos._ListaTodosCodigos")));
            this.txtConceptoSuplidos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConceptoSuplidos._Mostrar_Mensaje = true;
            this.txtConceptoSuplidos._PermitirConfigUser = true;
            this.txtConceptoSuplidos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConceptoSuplidos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConceptoSuplidos._UsuarioPermiteConfigUser = false;
            this.txtConceptoSuplidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConceptoSuplidos.Location = new System.Drawing.Point(160, 57);
            this.txtConceptoSuplidos.Margin = new System.Windows.Forms.Padding(2);
            this.txtConceptoSuplidos.Name = "txtConceptoSuplidos";
            this.txtConceptoSuplidos.Size = new System.Drawing.Size(466, 25);
            this.txtConceptoSuplidos.TabIndex = 18;
            this.txtConceptoSuplidos._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtConceptoSuplidos__Codigo_Cambiado);
            // 
            // tpObservaciones
            // 
            this.tpObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.tpObservaciones.Controls.Add(this.ewPanelTituloObservaciones);
            this.tpObservaciones.Location = new System.Drawing.Point(4, 28);
            this.tpObservaciones.Name = "tpObservaciones";
            this.tpObservaciones.Size = new System.Drawing.Size(629, 197);
            this.tpObservaciones.TabIndex = 1;
            this.tpObservaciones.Text = "Definición";
            // 
            // ewPanelTituloObservaciones
            // 
            this.ewPanelTituloObservaciones._Panel.AllowDrop = true;
            this.ewPanelTituloObservaciones._Panel.Controls.Add(this.ewtextboxObserva);
            this.ewPanelTituloObservaciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloObservaciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloObservaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservaciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloObservaciones._Panel.Name = "_Panel";
            this.ewPanelTituloObservaciones._Panel.Size = new System.Drawing.Size(629, 197);
            this.ewPanelTituloObservaciones._Panel.TabIndex = 1;
            this.ewPanelTituloObservaciones._Titulo = "Ampliación de definición";
            this.ewPanelTituloObservaciones.AllowDrop = true;
            this.ewPanelTituloObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloObservaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloObservaciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloObservaciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloObservaciones.Name = "ewPanelTituloObservaciones";
            this.ewPanelTituloObservaciones.Size = new System.Drawing.Size(629, 197);
            this.ewPanelTituloObservaciones.TabIndex = 4;
            // 
            // ewtextboxObserva
            // 
            this.ewtextboxObserva._CanChangeStyle = false;
            this.ewtextboxObserva._DescripcionError = "";
            this.ewtextboxObserva._DescripcionOpcional = null;
            this.ewtextboxObserva._EditMode = false;
            this.ewtextboxObserva._ErrorValidation = false;
            this.ewtextboxObserva._EsOpcionalConfigUser = false;
            this.ewtextboxObserva._NoMostrarTecladoTactil = false;
            this.ewtextboxObserva._PasswordChar = '\0';
            this.ewtextboxObserva._PermitirConfigUser = true;
            this.ewtextboxObserva._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxObserva._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxObserva._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxObserva._SoloNumeros = false;
            this.ewtextboxObserva._Tactil_Teclat_Numeric = false;
            this.ewtextboxObserva._Tooltip = "";
            this.ewtextboxObserva._UsuarioPermiteConfigUser = false;
            this.ewtextboxObserva.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxObserva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxObserva.Location = new System.Drawing.Point(3, 30);
            this.ewtextboxObserva.Multiline = true;
            this.ewtextboxObserva.Name = "ewtextboxObserva";
            this.ewtextboxObserva.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxObserva.Size = new System.Drawing.Size(623, 164);
            this.ewtextboxObserva.TabIndex = 0;
            // 
            // frmConceptosFacturables
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(672, 569);
            this.Name = "frmConceptosFacturables";
            this.Text = "Mantenimiento de conceptos facturables";
            this.Activated += new System.EventHandler(this.frmConceptosFacturables_Activated);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloTarifa._Panel.ResumeLayout(false);
            this.ewPanelTituloTarifa._Panel.PerformLayout();
            this.ewPanelTituloTarifa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownCoste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownPrecio)).EndInit();
            this.ewPanelTituloGeneral._Panel.ResumeLayout(false);
            this.ewPanelTituloGeneral._Panel.PerformLayout();
            this.ewPanelTituloGeneral.ResumeLayout(false);
            this.ewPanelTituloSuplidos._Panel.ResumeLayout(false);
            this.ewPanelTituloSuplidos._Panel.PerformLayout();
            this.ewPanelTituloSuplidos.ResumeLayout(false);
            this.tpObservaciones.ResumeLayout(false);
            this.ewPanelTituloObservaciones._Panel.ResumeLayout(false);
            this.ewPanelTituloObservaciones._Panel.PerformLayout();
            this.ewPanelTituloObservaciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Locals
        /// <summary>
        /// The cost loaded by the last _Binding call; the value the cost box falls back to.
        /// </summary>
        private decimal _nValorCoste;
        /// <summary>
        /// Read once, when the form instance is created, so a later change to WL_SOLOFACTU does not
        /// affect a form that is already open.
        /// </summary>
        private bool _esSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_SOLOFACTU"));
        bool isBinding; // Para evitar que entre en los cambios que produce el binding
        bool readOnly; // Para saber que no puede editar nada

        #endregion

        #region Members
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewSelloBaja ewSelloBaja;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTarifa;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewnumericupdown ewnumericupdownCoste;
        private brinoria.objetos.ewnumericupdown ewnumericupdownPrecio;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneral;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIVA;
        private brinoria.objetos.ewlabel ewlblTipoIVA;
        private brinoria.txtbox.UserControls.txtCuenta txtContrapartida;
        private brinoria.objetos.ewlabel ewlblContrapartida;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSuplidos;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.txtbox.UserControls.txtConceptoSuplidos txtConceptoSuplidos;
        private brinoria.objetos.ewcheckbox ewChSuplido;
        private System.Windows.Forms.TabPage tpObservaciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloObservaciones;
        private brinoria.objetos.ewtextbox ewtextboxObserva;
        private brinoria.txtbox.UserControls.txtCuenta txtContrapartidaCompra;
        private brinoria.objetos.ewlabel ewlabelContrapartidaCompras;
        private brinoria.objetos.ewlabel ewlabelAvisoTarifa;
        private brinoria.objetos.ewbutton btManteEmpresa;

        #endregion

        public bool _lCargandoPantalla = true;
    }
} // brinoria.articulo.Forms
