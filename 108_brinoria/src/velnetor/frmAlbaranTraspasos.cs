/*
 * Windows Forms screen for a transfer delivery note (AlbaranTraspaso), which moves stock from an
 * origin warehouse to a destination warehouse, built on FormDocumentStock. Setting Documento sends
 * the business object through _Constructor_Base, which casts it and calls _Binding to attach the
 * header controls to its properties. Load copies the stock configuration's valuation into the
 * radio buttons, and the radio handlers write the user's choice back into that configuration.
 * Shown runs after Load and relies on DocStokConfig already being assigned. Warehouse changes are
 * vetoed through a ref flag, and grid row changes refresh the origin and destination stock boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using velnetor.Forms;

namespace velnetor
{
    public class frmAlbaranTraspasos : FormDocumentStock
    {
        #region Constructores y Eventos

        /// <summary>
        /// Holds the same object that Documento exposes, typed as ewMante, and is set each time a
        /// document is assigned.
        /// </summary>
        public brinoria.ewbase.ewMante _ewMante;
        /// <summary>
        /// Taken from AlbaranTraspaso._DocStockConfig in Load. Shown and the stock refresh read it,
        /// and the valuation radio handlers write to it.
        /// </summary>
        private velnetor.FuncsDocsStock DocStokConfig;

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewlabel ewlabelNumero;
        private brinoria.objetos.ewtextbox ewtextboxNumero;
        private brinoria.objetos.ewlabel ewlabelAlmorig;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmorig;
        private brinoria.objetos.ewlabel ewlabelAlmdest;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmdest;
        private brinoria.objetos.ewlabel ewlabelObra;
        private brinoria.txtbox.UserControls.txtObraVentas txtObra;
        private brinoria.objetos.ewlabel ewlabelOperario;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;
        private brinoria.objetos.ewbutton btOpciones;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewradiobutton rbValora3;
        private brinoria.objetos.ewradiobutton rbValora2;
        private brinoria.objetos.ewradiobutton rbValora1;
        private brinoria.objetos.ewtextbox txtStockDestino;
        private brinoria.objetos.ewlabel ewlabel2;

        /// <summary>
        /// The getter returns the base form's _oDocumento. The setter does more than store the
        /// object: it goes through _Constructor_Base, so assigning a document also rebinds the
        /// header controls.
        /// </summary>
        public dynamic Documento
        {
            get { return _oDocumento; }
            set
            {
                _Constructor_Base(value);
            }
        }

        public frmAlbaranTraspasos()
        {

            //Antes de todo, comprobaremos si se trata de una empresa consolidada...
            //Si no estamos en una Firmas Independiente, no podemos movernos, ni consultar articulos.
            if (!this.DesignMode)
            {
                // When the "wl_normal" global is false, the form returns before
                // InitializeComponent and before any events are wired, so none of its controls are
                // created.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
                {
                    FUNCTIONS._MessageBox("En una empresa consolidada no se puede entrar Albaranes de traspaso." + Environment.NewLine +
                                     Environment.NewLine + "Opción no disponible.",
                                     "Albaranes de traspaso", MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                    this.Close();
                    return;
                }

                InitializeComponent();


                _Pantalla = "frmAlbaranTraspasos";

                //Gestionar eventos del formulario...
                ewtextboxNumero.KeyPress += new KeyPressEventHandler(ewtextboxNumero_KeyPress);
                // Both warehouse controls share one veto handler, which tells them apart by
                // sender.
                btNuevo.Click += new EventHandler(btNuevo_Click);
                mantegridLinies._RowChange += new brinoria.objetos.UserControls.Mantegrid._RowChange_Handler(MantegridLinies__RowChange);
                txtAlmorig._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(Evento_CambiandoAlmacen);
                txtAlmdest._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(Evento_CambiandoAlmacen);
            }
        }

        /// <summary>
        /// Passing null makes _Refrescar_Stock look up the line under the grid's current cell.
        /// </summary>
        private void MantegridLinies__RowChange(DataGridViewRow tdgvCurrentRow)
        {
            _Refrescar_Stock(null);
        }

        private void frmAlbaranTraspasos_Load(object sender, EventArgs e)
        {
            DocStokConfig = AlbaranTraspaso._DocStockConfig;

            // When _Torbetro is set the stored valuation is left as it is. The Shown handler then
            // hides the first and third options, so only the designer-checked "Último coste" stays
            // visible.
            if (!DocStokConfig._Torbetro)
            {
                // The radio handlers also run when a button is unchecked, and they do not read
                // Checked. The explicit assignment after each Checked = true therefore fixes the
                // final value whatever order the events fire in. rbValora2 starts checked from the
                // designer, so checking it again raises no event, and only the assignment sets the
                // value. Any unknown valuation falls back to Último coste.
                switch (DocStokConfig._Valoracion)
	                {
                    case velnetor.FuncsDocsStock._TipoCoste.PrecioMedioStock:
                        rbValora1.Checked = true;
                        DocStokConfig._Valoracion =
                            velnetor.FuncsDocsStock._TipoCoste.PrecioMedioStock;
                        break;
                    case velnetor.FuncsDocsStock._TipoCoste.UltimoCoste:
                        rbValora2.Checked = true;
                        DocStokConfig._Valoracion =
                            velnetor.FuncsDocsStock._TipoCoste.UltimoCoste;
                        break;
                    case velnetor.FuncsDocsStock._TipoCoste.PrecioMedioCompra:
                        rbValora3.Checked = true;
                        DocStokConfig._Valoracion =
                            velnetor.FuncsDocsStock._TipoCoste.PrecioMedioCompra;
                        break;
                    default:
                        rbValora2.Checked = true;
                        DocStokConfig._Valoracion =
                            velnetor.FuncsDocsStock._TipoCoste.UltimoCoste;
                        break;
                }
            }
        }

        protected override void _Configurar_Columnas()
        {
        }

        /// <summary>
        /// The base's parameterless stock refresh does nothing here. The stock boxes are filled by
        /// the public overload that takes a line.
        /// </summary>
        protected internal override void _Refrescar_Stock()
        {
        }

        /// <summary>
        /// The cast to AlbaranTraspaso fails at run time for any other document type.
        /// </summary>
        protected override void _Constructor_Base(dynamic toDocumento)
        {
            _ewMante = toDocumento;
            base._Constructor_Base((AlbaranTraspaso)toDocumento);
            // Removes the base new-row handler from the grid. Delegate removal matches by method
            // and target, so a fresh delegate instance works, and nothing happens if the handler
            // was not subscribed.
            mantegridLinies._DataSource_Row_New_Event -= new brinoria.objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(_MantegridLinies__DataSource_Row_New_Event);
            _Binding();
        }

        protected override void _MantegridLinies__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {

        }

        protected override void _MantegridLinies__ColChange(DataGridViewCell tdgvCurrentCel)
        {

        }

        protected override void _MantegridLinies__RowChange(DataGridViewRow tdgvCurrentRow)
        {

        }

        /// <summary>
        /// Each control gets its binding added only once. On later calls the existing binding
        /// re-reads its value, because adding a second binding to the same property throws.
        /// DataBindings[0] assumes that binding is the control's only one.
        /// </summary>
        protected override void _Binding()
        {
            if (this.DesignMode)
                return;

            base._Binding();

            #region cabecera

            if (ewtextboxNumero.DataBindings["Text"] != null)
                ewtextboxNumero.DataBindings[0].ReadValue();
            else
                ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);

            if (txtFecha.DataBindings["Value"] != null)
                txtFecha.DataBindings[0].ReadValue();
            else
                txtFecha.DataBindings.Add("Value", Documento, "_Fecha", true);

            if (txtAlmorig.DataBindings["_Codigo"] != null)
                txtAlmorig.DataBindings[0].ReadValue();
            else
                txtAlmorig.DataBindings.Add("_Codigo", Documento, "_Almorig", true);

            if (txtAlmdest.DataBindings["_Codigo"] != null)
                txtAlmdest.DataBindings[0].ReadValue();
            else
                txtAlmdest.DataBindings.Add("_Codigo", Documento, "_Almdest", true);


            if (txtObra.DataBindings["_Codigo"] != null)
                txtObra.DataBindings[0].ReadValue();
            else
                txtObra.DataBindings.Add("_Codigo", Documento, "_Obra", true);

            if (txtOperario.DataBindings["_Codigo"] != null)
                txtOperario.DataBindings[0].ReadValue();
            else
                txtOperario.DataBindings.Add("_Codigo", Documento, "_Operario", true);
            #endregion
        }

        protected override void _Nuevo_Documento()
        {
            if (Save())
            {
                base._Nuevo_Documento();
            }
        }

        protected override void _Bloquear_Controles()
        {
            // Every state except HayDocumento locks the lines and header fields. The number box is
            // the inverse: with NoHayDocumento the number is editable while the grid and
            // warehouses are read-only, and with a loaded document the reverse holds.
            bool lbBloquear = (_EstadoDocumento != EstadosDocumento.HayDocumento);

            base._Bloquear_Controles();

            mantegridLinies._ReadOnly = lbBloquear;

            this.ewtextboxNumero.ReadOnly = !lbBloquear;
            this.txtFecha.Enabled = !lbBloquear;
            this.txtAlmorig._ReadOnly = lbBloquear;
            this.txtAlmdest._ReadOnly = lbBloquear;
            this.txtObra._ReadOnly = lbBloquear;
            this.txtOperario._ReadOnly = lbBloquear;
        }

        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            base._Borrar_Documento(llPreguntar);

            // The number box gets focus only when the delete leaves no document open.
            switch (_EstadoDocumento)
            {
                case EstadosDocumento.NoHayDocumento:
                    this.ewtextboxNumero.Focus();
                    break;
                case EstadosDocumento.HayDocumento:
                case EstadosDocumento.EntrandoNuevo:
                case EstadosDocumento.DocumentoBloqueado:
                    break;
                default:
                    break;
            }
        }

        public void _Cargar_Documento()
        {
            // An open document that refuses to be abandoned stops the load. The state is then set
            // before _Bloquear_Controles, because that method decides the locking from the state.
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento && !_oDocumento._Abandonar_Documento())
                return;

            _EstadoDocumento = EstadosDocumento.HayDocumento;

            _Binding();

            _Bloquear_Controles();

            _Refrescar_Observaciones();



        }

        public void _Refresh()
        {
            _Binding();
        }

        public void _SetError_OnControl(string tcBinding, string tcMensaje)
        {

        }

        private bool Save()
        {
            // With no document, Save reports success, so _Nuevo_Documento still goes ahead.
            bool llRetorno = true;

            if (Documento != null)
            {
                llRetorno = Documento._Save();

            }

            return llRetorno;
        }

        private void New()
        {
            if (Documento != null)
            {
                Documento._New();
            }
            this.ewtextboxNumero.Focus();
        }
        #endregion 

        #region Eventos


        private void btNuevo_Click(object sender,  EventArgs e)
        {
            New();
        }

        private void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is Enter. A blank number asks the document for its next number, and any
            // other text is used as the number to load.
            if(e.KeyChar == 13)
            {
                if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
                {
                    Documento._Numero = Documento._Suma_Numero();
                }
                else
                    Documento._Numero = ewtextboxNumero.Text;

                Documento._Load();    

            }
        }

        private void frmAlbaranTraspasos_Shown(object sender, EventArgs e)
        {
            ewlabelObra.Visible = DocStokConfig._Obras;
            txtObra.Visible = DocStokConfig._Obras;
            ewlabelOperario.Visible = DocStokConfig._Operari;
            txtOperario.Visible = DocStokConfig._Operari;

            // With _Torbetro set, only Último coste stays visible, and it moves into the first
            // option's position.
            if (DocStokConfig._Torbetro)
            {
                rbValora1.Visible = false;
                rbValora3.Visible = false;
                rbValora2.Top = rbValora1.Top;
            }

            ewtextboxNumero.Focus();
        }

        private void Evento_CambiandoAlmacen(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // Changes made while the document is loading are accepted without checks.
            if (Documento._IsLoading) return;

            //Si se añaden en un albaran de traspaso con líneas validadas con unidades, no cambia el almacén..
            if (!Documento._Documento_Vacio())
            {
                // The change is blocked if any line has non-zero units. An empty document, or
                // lines that are all at zero, allow it.
                if (((AlbaranTraspaso.AlbaranTraspasoDetalle) Documento._Detalle).Where(loEle => ((AlbaranTraspaso.AlbaranTraspasoDetalle.Linia) loEle)._Unidades != 0.0m).Count() != 0)
                {
                    #region Mensaje
                    string lcMensaje = "No se permite cambiar de almacén cuando hay líneas con unidades informadas.";
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tlOk = false;
                    #endregion Mensaje
                }
            }

            // A null sender skips the same-warehouse check, leaving only the units rule.
            if (sender == null) return;

            #region Validacion
            // El almacén de origen no puede ser igual al almacén destino
            if (tlOk == false) return;
            // The candidate value is compared with the warehouse on the opposite side of the
            // document, so origin and destination cannot end up equal whichever one is edited.
            if (txtAlmorig.Equals(sender))
            {
                if (!validacionMismoAlmacen(tcValorCandidato, ((AlbaranTraspaso)Documento)._Almdest))
                {

                    #region Mensaje
                    string lcMensaje = "El almacén de origen no puede ser igual al almacén destino.";
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tlOk = false;
                    return; 
                    #endregion Mensaje
                }
            }
            else
            if (txtAlmdest.Equals(sender) )
            {
                if (!validacionMismoAlmacen(tcValorCandidato, ((AlbaranTraspaso)Documento)._Almorig))
                {
                    #region Mensaje
                    string lcMensaje = "El almacén de origen no puede ser igual al almacén destino.";
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tlOk = false;
                    #endregion Mensaje
                }
            }
            #endregion Validacion
        }

        /// <summary>
        /// Returns true (allowed) when either code is blank or the two differ. String.Compare here
        /// is case-sensitive and culture-aware. Example: "01" and "01" give false, and "01" and ""
        /// give true.
        /// </summary>
        private bool validacionMismoAlmacen(string tcAlmacen1, string tcAlmacen2)
        {
            return (( String.IsNullOrWhiteSpace(tcAlmacen1) || String.IsNullOrWhiteSpace(tcAlmacen2)) || String.Compare(tcAlmacen1, tcAlmacen2) != 0);
        }

        private void btOpciones_Click(object sender, EventArgs e)
        {

        }

        private void rbValora1_CheckedChanged(object sender, EventArgs e)
        {
            DocStokConfig._Valoracion = velnetor.FuncsDocsStock._TipoCoste.PrecioMedioStock;
        }

        private void rbValora2_CheckedChanged(object sender, EventArgs e)
        {
            DocStokConfig._Valoracion = velnetor.FuncsDocsStock._TipoCoste.UltimoCoste;
        }

        private void rbValora3_CheckedChanged(object sender, EventArgs e)
        {
            DocStokConfig._Valoracion = velnetor.FuncsDocsStock._TipoCoste.PrecioMedioCompra;
        }

        public void _Refrescar_Stock(AlbaranTraspaso.AlbaranTraspasoDetalle.Linia linia = null)
        {
            Int32 liRow_Index = 0;
            decimal ldStockAlbaran = 0.0m;
            // With no line passed and no current cell, linia stays null and both stock boxes keep
            // their previous text.
            if (linia == null)
            {
                if (mantegridLinies._Grid.CurrentCell != null)
                {
                    liRow_Index = mantegridLinies._Grid.CurrentCell.RowIndex;
                    // The grid row index is used directly as the index into the detail items, so
                    // grid rows must follow the order of _Detalle._Items.
                    linia = (AlbaranTraspaso.AlbaranTraspasoDetalle.Linia)Documento._Detalle._Items[liRow_Index];
                }
            }
            if (linia != null)
            {
                //stock en origen
                ldStockAlbaran = linia._Obtener_Stock(Documento._Almorig);
                // The stock of the same line is read twice, once per warehouse, and formatted with
                // the configured units mask.
                txtStock.Text = Convert.ToDecimal(ldStockAlbaran).ToString(DocStokConfig._MascaraUnidades._Mascara_Net);
                //stock en destino
                ldStockAlbaran = linia._Obtener_Stock(Documento._Almdest);
                txtStockDestino.Text = Convert.ToDecimal(ldStockAlbaran).ToString(DocStokConfig._MascaraUnidades._Mascara_Net);
            }
        }

        private void btDocStockLotes_Click(object sender, EventArgs e)
        {
            // Sets the grid to show its lookup, then focuses the number box when no document is
            // open, otherwise the grid.
            if (!this.DesignMode)
            {
                mantegridLinies._MostrarBrowMante = true;

                if (_EstadoDocumento == EstadosDocumento.NoHayDocumento)
                {
                    _Pasar_Foco_Numero();
                }
                else
                {
                    mantegridLinies._Grid.Focus();
                }
            }
        }
        
        #endregion

        #region Diseñador

        protected override void Dispose(bool disposing)
        {
            // components is only created by designer-added components, so it can be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// rbValora2 is checked by default, and txtObra starts hidden until Shown applies the
        /// configuration. The SetChildIndex calls to 0 set the z-order of the added controls within
        /// their panels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlbaranTraspasos));
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
            this.ewlabelAlmorig = new brinoria.objetos.ewlabel();
            this.txtAlmorig = new brinoria.txtbox.UserControls.txtAlmacen();
            this.ewlabelAlmdest = new brinoria.objetos.ewlabel();
            this.txtAlmdest = new brinoria.txtbox.UserControls.txtAlmacen();
            this.ewlabelObra = new brinoria.objetos.ewlabel();
            this.txtObra = new brinoria.txtbox.UserControls.txtObraVentas();
            this.ewlabelOperario = new brinoria.objetos.ewlabel();
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.rbValora3 = new brinoria.objetos.ewradiobutton();
            this.rbValora2 = new brinoria.objetos.ewradiobutton();
            this.rbValora1 = new brinoria.objetos.ewradiobutton();
            this.txtStockDestino = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanel1.SuspendLayout();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btManteFicticio
            // 
            this._btManteFicticio._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btManteFicticio.FlatAppearance.BorderSize = 0;
            // 
            // btBrowArticulo
            // 
            this.btBrowArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowArticulo._PropiedadesDeEstilos._ColorTransparenteImagen = System.Drawing.Color.White;
            this.btBrowArticulo.FlatAppearance.BorderSize = 0;
            // 
            // btManteArticulo
            // 
            this.btManteArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btManteArticulo.FlatAppearance.BorderSize = 0;
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir.FlatAppearance.BorderSize = 0;
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.txtStockDestino);
            this.ewPanelContenido.Controls.Add(this.ewlabel2);
            this.ewPanelContenido.Controls.Add(this.ewlabelNumero);
            this.ewPanelContenido.Controls.Add(this.ewtextboxNumero);
            this.ewPanelContenido.Controls.Add(this.ewlabelAlmorig);
            this.ewPanelContenido.Controls.Add(this.txtAlmorig);
            this.ewPanelContenido.Controls.Add(this.ewlabelAlmdest);
            this.ewPanelContenido.Controls.Add(this.txtAlmdest);
            this.ewPanelContenido.Controls.Add(this.ewlabelObra);
            this.ewPanelContenido.Controls.Add(this.txtObra);
            this.ewPanelContenido.Controls.Add(this.ewlabelOperario);
            this.ewPanelContenido.Controls.Add(this.txtOperario);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelStock, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStock, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelStockPeso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStockPeso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtOperario, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelOperario, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtObra, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelObra, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtAlmdest, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelAlmdest, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtAlmorig, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelAlmorig, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel2, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStockDestino, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            // 
            // lbEnUso
            // 
            this.lbEnUso.Location = new System.Drawing.Point(226, 15);
            // 
            // txtFecha
            // 
            this.txtFecha.CustomFormat = "dd/MM/yy hh:mm:ss";
            this.txtFecha.Location = new System.Drawing.Point(491, 16);
            this.txtFecha.Size = new System.Drawing.Size(124, 24);
            this.txtFecha.TabIndex = 3;
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point(393, 19);
            this.ewlabelFecha.TabIndex = 2;
            // 
            // mantegridLinies
            // 
            this.mantegridLinies.Size = new System.Drawing.Size(992, 411);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Controls.Add(this.rbValora3);
            this.ewpanelLineasInterior.Controls.Add(this.rbValora2);
            this.ewpanelLineasInterior.Controls.Add(this.rbValora1);
            this.ewpanelLineasInterior.Controls.Add(this.ewlabel5);
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(994, 414);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.mantegridLinies, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewlabel5, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.rbValora1, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.rbValora2, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.rbValora3, 0);
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.btOpciones);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNuevo, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btBorrar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btImprimir, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btOpciones, 0);
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(20, 19);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size(59, 17);
            this.ewlabelNumero.TabIndex = 0;
            this.ewlabelNumero.Text = "Número:";
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._CanChangeStyle = false;
            this.ewtextboxNumero._NoMostrarTecladoTactil = false;
            this.ewtextboxNumero._PasswordChar = '\0';
            this.ewtextboxNumero._SoloNumeros = false;
            this.ewtextboxNumero._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumero._Tooltip = "";
            this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumero.Location = new System.Drawing.Point(120, 16);
            this.ewtextboxNumero.MaxLength = 0;
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.Size = new System.Drawing.Size(100, 24);
            this.ewtextboxNumero.TabIndex = 1;
            // 
            // ewlabelAlmorig
            // 
            this.ewlabelAlmorig.AutoSize = true;
            this.ewlabelAlmorig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAlmorig.Location = new System.Drawing.Point(20, 49);
            this.ewlabelAlmorig.Name = "ewlabelAlmorig";
            this.ewlabelAlmorig.Size = new System.Drawing.Size(78, 17);
            this.ewlabelAlmorig.TabIndex = 4;
            this.ewlabelAlmorig.Text = "Alm. origen:";
            // 
            // txtAlmorig
            // 
            this.txtAlmorig._Alto_Despleg_Combo = 106;
            this.txtAlmorig._Ancho_Despleg_Combo = 197;
            this.txtAlmorig._Autoload_Mante_FirstValue = false;
            this.txtAlmorig._CaracterAncho = ' ';
            this.txtAlmorig._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmorig._Delegacion = "";
            this.txtAlmorig._Documento = null;
            this.txtAlmorig._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmorig._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmorig._ListaTodosCodigos")));
            this.txtAlmorig._Mostrar_Mensaje = true;
            this.txtAlmorig._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmorig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmorig.Location = new System.Drawing.Point(120, 46);
            this.txtAlmorig.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmorig.Name = "txtAlmorig";
            this.txtAlmorig.Size = new System.Drawing.Size(237, 25);
            this.txtAlmorig.TabIndex = 5;
            // 
            // ewlabelAlmdest
            // 
            this.ewlabelAlmdest.AutoSize = true;
            this.ewlabelAlmdest.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAlmdest.Location = new System.Drawing.Point(20, 79);
            this.ewlabelAlmdest.Name = "ewlabelAlmdest";
            this.ewlabelAlmdest.Size = new System.Drawing.Size(83, 17);
            this.ewlabelAlmdest.TabIndex = 6;
            this.ewlabelAlmdest.Text = "Alm. destino:";
            // 
            // txtAlmdest
            // 
            this.txtAlmdest._Alto_Despleg_Combo = 106;
            this.txtAlmdest._Ancho_Despleg_Combo = 197;
            this.txtAlmdest._Autoload_Mante_FirstValue = false;
            this.txtAlmdest._CaracterAncho = ' ';
            this.txtAlmdest._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmdest._Delegacion = "";
            this.txtAlmdest._Documento = null;
            this.txtAlmdest._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmdest._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmdest._ListaTodosCodigos")));
            this.txtAlmdest._Mostrar_Mensaje = true;
            this.txtAlmdest._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmdest.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmdest.Location = new System.Drawing.Point(120, 76);
            this.txtAlmdest.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmdest.Name = "txtAlmdest";
            this.txtAlmdest.Size = new System.Drawing.Size(237, 25);
            this.txtAlmdest.TabIndex = 7;
            // 
            // ewlabelObra
            // 
            this.ewlabelObra.AutoSize = true;
            this.ewlabelObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelObra.Location = new System.Drawing.Point(639, 51);
            this.ewlabelObra.Name = "ewlabelObra";
            this.ewlabelObra.Size = new System.Drawing.Size(41, 17);
            this.ewlabelObra.TabIndex = 12;
            this.ewlabelObra.Text = "Obra:";
            // 
            // txtObra
            // 
            this.txtObra._Alto_Despleg_Combo = 106;
            this.txtObra._Ancho_Despleg_Combo = 197;
            this.txtObra._Autoload_Mante_FirstValue = false;
            this.txtObra._CaracterAncho = ' ';
            this.txtObra._Cliente = "";
            this.txtObra._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtObra._Documento = null;
            this.txtObra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObra._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtObra._ListaTodosCodigos")));
            this.txtObra._Mostrar_Mensaje = true;
            this.txtObra._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObra.Location = new System.Drawing.Point(709, 47);
            this.txtObra.Margin = new System.Windows.Forms.Padding(2);
            this.txtObra.Name = "txtObra";
            this.txtObra.Size = new System.Drawing.Size(254, 25);
            this.txtObra.TabIndex = 13;
            this.txtObra.Visible = false;
            // 
            // ewlabelOperario
            // 
            this.ewlabelOperario.AutoSize = true;
            this.ewlabelOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelOperario.Location = new System.Drawing.Point(639, 80);
            this.ewlabelOperario.Name = "ewlabelOperario";
            this.ewlabelOperario.Size = new System.Drawing.Size(64, 17);
            this.ewlabelOperario.TabIndex = 14;
            this.ewlabelOperario.Text = "Operario:";
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._Documento = null;
            this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario.Location = new System.Drawing.Point(709, 77);
            this.txtOperario.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size(254, 25);
            this.txtOperario.TabIndex = 15;
            // 
            // btOpciones
            // 
            this.btOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btOpciones._Tooltip = "";
            this.btOpciones.BackColor = System.Drawing.Color.White;
            this.btOpciones.FlatAppearance.BorderSize = 0;
            this.btOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOpciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btOpciones.Image = ((System.Drawing.Image)(resources.GetObject("btOpciones.Image")));
            this.btOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btOpciones.Location = new System.Drawing.Point(222, 2);
            this.btOpciones.Name = "btOpciones";
            this.btOpciones.Size = new System.Drawing.Size(70, 55);
            this.btOpciones.TabIndex = 4;
            this.btOpciones.Text = "Opciones";
            this.btOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btOpciones.UseVisualStyleBackColor = true;
            this.btOpciones.Click += new System.EventHandler(this.btOpciones_Click);
            // 
            // ewlabel5
            // 
            this.ewlabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(595, 12);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(73, 17);
            this.ewlabel5.TabIndex = 84;
            this.ewlabel5.Text = "Valoración:";
            // 
            // rbValora3
            // 
            this.rbValora3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbValora3.AutoSize = true;
            this.rbValora3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbValora3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbValora3.Location = new System.Drawing.Point(880, 8);
            this.rbValora3.Name = "rbValora3";
            this.rbValora3.Size = new System.Drawing.Size(102, 21);
            this.rbValora3.TabIndex = 83;
            this.rbValora3.Text = "P.M. Compra";
            this.rbValora3.UseVisualStyleBackColor = true;
            this.rbValora3.CheckedChanged += new System.EventHandler(this.rbValora3_CheckedChanged);
            // 
            // rbValora2
            // 
            this.rbValora2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbValora2.AutoSize = true;
            this.rbValora2.Checked = true;
            this.rbValora2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbValora2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbValora2.Location = new System.Drawing.Point(775, 10);
            this.rbValora2.Name = "rbValora2";
            this.rbValora2.Size = new System.Drawing.Size(99, 21);
            this.rbValora2.TabIndex = 82;
            this.rbValora2.TabStop = true;
            this.rbValora2.Text = "Último coste";
            this.rbValora2.UseVisualStyleBackColor = true;
            this.rbValora2.CheckedChanged += new System.EventHandler(this.rbValora2_CheckedChanged);
            // 
            // rbValora1
            // 
            this.rbValora1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbValora1.AutoSize = true;
            this.rbValora1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbValora1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbValora1.Location = new System.Drawing.Point(683, 10);
            this.rbValora1.Name = "rbValora1";
            this.rbValora1.Size = new System.Drawing.Size(86, 21);
            this.rbValora1.TabIndex = 81;
            this.rbValora1.Text = "P.M. Stock";
            this.rbValora1.UseVisualStyleBackColor = true;
            this.rbValora1.CheckedChanged += new System.EventHandler(this.rbValora1_CheckedChanged);
            // 
            // txtStockDestino
            // 
            this.txtStockDestino._CanChangeStyle = false;
            this.txtStockDestino._NoMostrarTecladoTactil = false;
            this.txtStockDestino._PasswordChar = '\0';
            this.txtStockDestino._SoloNumeros = false;
            this.txtStockDestino._Tactil_Teclat_Numeric = false;
            this.txtStockDestino._Tooltip = "";
            this.txtStockDestino.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStockDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtStockDestino.Location = new System.Drawing.Point(491, 77);
            this.txtStockDestino.Margin = new System.Windows.Forms.Padding(2);
            this.txtStockDestino.Name = "txtStockDestino";
            this.txtStockDestino.ReadOnly = true;
            this.txtStockDestino.Size = new System.Drawing.Size(96, 24);
            this.txtStockDestino.TabIndex = 11;
            this.txtStockDestino.TabStop = false;
            this.txtStockDestino.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel2
            // 
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(393, 81);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(89, 17);
            this.ewlabel2.TabIndex = 10;
            this.ewlabel2.Text = "Stock destino:";
            // 
            // frmAlbaranTraspasos
            // 
            this._MostrarAccesoFavoritos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 626);
            this.Name = "frmAlbaranTraspasos";
            this.Text = "Albarán de traspaso";
            this.Load += new System.EventHandler(this.frmAlbaranTraspasos_Load);
            this.Shown += new System.EventHandler(this.frmAlbaranTraspasos_Shown);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.ewpanel1.ResumeLayout(false);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelLineasInterior.PerformLayout();
            this.ewpanelCabecera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
