/*
 * Maintains a family record, held in _ewMante and cast to Familia, inside a FormMante-based form.
 * The constructor removes tab pages that do not apply, sets the photo destination folder and reads
 * the user's access type. OnLoad attaches the discount grid and filters the account browsers, and
 * _Binding ties each control to a property of the record. _BloquearControles then locks or unlocks
 * the fields according to the record state, _Torbetro and _ReadOnly. A selected photo moves from
 * txtSelFichero1 to imgArticuloItem1 and into _Foto, which _Guardar sets before the base save.
 * Event handlers are subscribed only from OnShown, and only outside profile editing.
 */
namespace brinoria.articulo.Forms
{
    using System;
    using System.Windows.Forms;
    using brinoria.@global;
    using brinoria.images.Properties;
    using brinoria.usuario;
    /// <summary>
    /// frmFamilias: Código asociado al formulario frmFamilias.
    /// </summary>
    public partial class frmFamilias : brinoria.formul.Forms.FormMante
    {
        #region Datos

        // Varaibles locales
        private brinoria.formul._TiposAccesosPantalla _oTipoAcceso = brinoria.formul._TiposAccesosPantalla.Completo;	//Tipo de acceso (por defecto, completo)
        /// <summary>
        /// Created and stored by _PrepararMenu. _BloquearControles enables and disables it in every
        /// record state it handles, so the menu must be prepared before controls are locked.
        /// </summary>
        private System.Windows.Forms.ToolStripItem ltsOrdenarFamilias;
        /// <summary>
        /// Read once, when the form instance is created. OnShown uses it to hide the purchase and
        /// sales account panels.
        /// </summary>
        private bool _esSoloFactu = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("WL_SOLOFACTU"));
        #endregion //end  'Datos'

        #region Constructor
        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public frmFamilias()
        {
            // Must run before Validar_TabPages, because that method removes pages from the tab
            // controls created here.
            this.InitializeComponent();
            Validar_TabPages();
            // Trailing spaces are trimmed. An empty or whitespace value falls back to the temp
            // folder, so a destination path always exists. For example, "C:\Datos" gives
            // "C:\Datos\COMUNES\FOTOS\".
            string TPath = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();
			if (string.IsNullOrWhiteSpace(TPath))
			{
				TPath = System.IO.Path.GetTempPath().TrimEnd();
			}
			// Folder that _Save copies selected photos into. The selection handler and _Guardar
			// both combine it with _SafeFileName to build the path stored in the record.
			this.txtSelFichero1._PathDestino = System.IO.Path.Combine(TPath, @"COMUNES\FOTOS\");
			//eM2K7_0GB42_285
            
            // Tipo de acceso
            _oTipoAcceso = brinoria.usuario.Usuario._This._Acceso("FAMILIAS", true);

            if (_Torbetro)
            {
                // In _Torbetro the menu allows editing only with complete access.
                _Evitar_ReadOnly_Menu = btToolStripMantenimientos._Evitar_ReadOnly = _oTipoAcceso == brinoria.formul._TiposAccesosPantalla.Completo;
                // _PrepararEstadoOpcionesMenu recomputes this flag the same way for _Torbetro, so
                // the two places must stay consistent.
                _Permitir_edicion_Menu =_Evitar_ReadOnly_Menu;
                // Deletion is turned off here: inside this branch !_Torbetro is always false.
                _Permitir_borrado_Menu =btToolStripMantenimientos._Permitir_borrado = !_Torbetro;
            }
			else
			{
				// Outside _Torbetro, codes are padded with '0'.
				this._Relleno = '0';
			}
            // Turns off auto scaling for the General tab's flow panel. The designer also sets the
            // form itself to AutoScaleMode.None.
            brinoria.functions.FUNCTIONS._Cambiar_AutoScaleMode(this._oFlowPanel, AutoScaleMode.None,true);
        }

        #endregion // end 'Constructor'

        #region private Methodos

        // Se pasa todo el código del suscribe eventos aqui.
        private void _Suscripcion_Eventos()
        {
            // Called only from OnShown. Neither handler is active during construction, OnLoad or
            // profile editing.
            this.txtSelFichero1._Evento_Seleccion_Realizada += new brinoria.txtbox.UserControls.txtSelFichero.Delegar_Seleccion_Realizada(this.txtSelFichero1__Evento_Seleccion_Realizada);
            this.imgArticuloItem1._Imgen_Cargada += new brinoria.objetos.UserControls.imgArticuloItem._Imgen_Cargada_Handler(this.imgArticuloItem1__Evento_Imgen_Cargada);

        }

        private void txtSelFichero1__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            // A null sender is ignored. An empty path clears the image path without saving
            // anything.
            if (sender!=null)
            {
				if (!string.IsNullOrWhiteSpace(tcRuta))
				{
					// The file is copied only when its name differs from the current one.
					// Selecting "D:\img\pan.jpg" while _SafeFileName is "pan.jpg" skips the copy
					// and only writes the binding. Any other name is copied, and the image then
					// points to destination folder plus "pan.jpg".
					if (string.IsNullOrWhiteSpace(txtSelFichero1._SafeFileName) || !txtSelFichero1._SafeFileName.Equals(System.IO.Path.GetFileName(tcRuta)))
					{
						this.txtSelFichero1._SafeFileName = System.IO.Path.GetFileName(tcRuta);
						this.txtSelFichero1._Save();

						this.imgArticuloItem1._RutaElemento = System.IO.Path.Combine(this.txtSelFichero1._PathDestino, this.txtSelFichero1._SafeFileName);
					}
					// Pushes the control's path into the record through its first binding, which
					// is the _RutaElemento to _Foto binding added by _BindImage.
					if (this.imgArticuloItem1.DataBindings.Count > 0)
						this.imgArticuloItem1.DataBindings[0].WriteValue();
				}
				else
					this.imgArticuloItem1._RutaElemento = "";
			}
        }

        private void imgArticuloItem1__Evento_Imgen_Cargada(object sender, EventArgs e)
        {
            if (sender != null)
            {
                // The handler unsubscribes itself, so _BindImage runs only after the first image
                // load following a subscription.
                this.imgArticuloItem1._Imgen_Cargada -= new brinoria.objetos.UserControls.imgArticuloItem._Imgen_Cargada_Handler(this.imgArticuloItem1__Evento_Imgen_Cargada);
                this._BindImage();
              
            }
        }

        #endregion //end 'private Methodos'

        #region _Preparando_Opciones override / VisibilidadPageTraslados

        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            // The keys must match the designer's tab-page Name values for the icons to be
            // associated.
            this._ImagenesOpciones.Add("tpGeneral", Resources.general);
            this._ImagenesOpciones.Add("tpDescuentos", Resources.DescuentoLineal_48x48);
            this._ImagenesOpciones.Add("tpModulos", Resources.add_ons);            
        }

        #endregion

        #region OnLoad/OnShown

        protected override void OnLoad(EventArgs e)
        {
            if (this._Sage50)
            {
                // Set before base.OnLoad runs, so the base class sees the renamed tab text.
                this.tpModulos.Text = "Add-ons";
            }
            base.OnLoad(e);

            Familia.Descuentos loDescuentos = null;
            string loCadena , loValor;
            if (this._ewMante != null)
            {
                loDescuentos = ((Familia)this._ewMante)._Descuentos;
                // Attaching only when no grid is set keeps the validation handler from being added
                // twice to the same Descuentos object.
                if (loDescuentos._Grid==null)
                {
                    loDescuentos._Grid = this.mtgDescuentos;
                    if (this.mtgDescuentos._Grid.Columns.Contains("_Descuento"))
                    {
                        this.mtgDescuentos._Grid.Columns["_Descuento"].HeaderText = "% Descuento"; // CP_41673_41674
                    }
                    

                    loDescuentos._Error_Validar_DescuentoFamilia += new Familia.Descuentos._Error_Validar_Actividad_Handler(this.loDescuentos__Error_Validar_DescuentoFamilia);
                }
            }
            
            // Ajustar las columnas al ancho del grid en este caso por medio de la propiedad AutoSizeColumnsMode.
            this.mtgDescuentos._Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;

            //Ajustar el tamaño interno
            ewtablelayoutpanel2.Width = _oFlowPanel.Width;
            // The title panels take the details line width, while the tables take the flow panel
            // width.
            ewtablelayoutpanel3.Width = _oFlowPanel.Width;
            ewPanelApariencia.Width = ewPanelTituloLineaDetalles.Width;
            ewPanelPropiedades.Width = ewPanelTituloLineaDetalles.Width;

            // Intrastat fields are hidden in _Torbetro but are still bound and locked like the others.
            txtCodIntra.Visible = !_Torbetro;
            ewlblCodIntra.Visible = !_Torbetro;

            txtAdiIntra.Visible = !_Torbetro;
            ewlblAdiIntra.Visible = !_Torbetro;

            // Field lengths come from the record's own columns, so typed codes cannot exceed the
            // stored size.
            txtCodIntra.MaxLength = this._ewMante._GetMaxLength("COD_INTRA");
            txtAdiIntra.MaxLength = this._ewMante._GetMaxLength("CODINTRADI");

            // Filtro en los browsers de cuentas para que solo se muestren cuentas de compras y ventas
            loCadena = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_compra")).Substring(0, 1);
            // Only the first character of each configured account prefix is kept. If wc_compra is
            // "600", the purchase browser gets the condition CODIGO LIKE '6%'.
            loValor = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_venta")).Substring(0, 1);

            this.txtCtaCmp._Browser_Condicion = "CODIGO LIKE '" + loCadena + "%'";
            this.txtCtaVtas._Browser_Condicion = "CODIGO LIKE '" + loValor + "%'";
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // The panels are hidden and events subscribed only at runtime and outside profile
            // editing. OnShown fires after OnLoad and binding, so the handlers never see the
            // initial values being loaded.
            if (!this.DesignMode)
            {
                if (!brinoria.global.EW_GLOBAL._EdicionPerfiles)
                {
                    if (_esSoloFactu)
                    {
							this.ewpanelCCompra.Visible = false;
							this.ewpanelCventa.Visible = false;
                    }
                    _Suscripcion_Eventos();
                }
            }
        }
        #endregion

        #region private Methods

        /// <summary> 
		///  Validación de si mostrar o no las TabPages de Descuentos, Módulos y TPV.
		/// </summary>
        private void Validar_TabPages()
        {
			// The order matters. tpModulos is removed only after tpTpv has been removed and the
			// modules tab is empty. The final count then sees every earlier removal. With
			// _Torbetro set and TPV inactive, Descuentos, Tpv and Módulos all go, one page
			// remains, and the details line is hidden.
			if (this._Torbetro)
			{
				this.ewtcPaginas.TabPages.Remove(this.tpDescuentos);
			}
			if (!brinoria.global.EW_GLOBAL._ModuloActivo("TPV"))
			{
				this.ewTabModulos.TabPages.Remove(this.tpTpv);
			}
			if (this.ewTabModulos.TabPages.Count < 1)
			{
				this.ewtcPaginas.TabPages.Remove(this.tpModulos);
			}
			if (this.ewtcPaginas.TabPages.Count < 2)
			{
				this._OcultarLineaDetalles = true; 
			}
        }

        protected override void _PrepararEstadoOpcionesMenu(MenuStrip toMenuStrip)
        {
            // The base prepares the menu first. The edit flag is then overridden for _Torbetro,
            // and the controls are locked to match.
            base._PrepararEstadoOpcionesMenu(toMenuStrip);

            if (this._Torbetro)
                _Permitir_edicion_Menu = _oTipoAcceso == brinoria.formul._TiposAccesosPantalla.Completo;
            _BloquearControles();

        }

        // Se cambia la forma de guardar la ruta en guardar.
		protected override bool _Guardar()
		{
			// A chosen file is copied and its destination path is stored in _Foto. An empty
			// selector clears _Foto, so saving removes the photo reference.
			if (!String.IsNullOrWhiteSpace(txtSelFichero1._FileName))
			{
					
				this.txtSelFichero1._Save();
				((Familia)this._ewMante)._Foto = System.IO.Path.Combine(this.txtSelFichero1._PathDestino, this.txtSelFichero1._SafeFileName);
				
			}
			else
			{
				((Familia)this._ewMante)._Foto = "";
			}
			// Runs after _Foto is set, so the base save writes the updated photo path.
			return base._Guardar();
		}

        #endregion //end 'Private methods'

        #region TPV
        protected override void _Binding()
        {
            base._Binding();

            // Each control follows the same pattern. If the binding exists, it is re-read through
            // DataBindings[0], which is the single binding this method adds. Otherwise the binding
            // is created with formatting enabled.
            if (this.txtCtaCmp.DataBindings["_Codigo"] != null)
            {
                this.txtCtaCmp.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtCtaCmp.DataBindings.Add("_Codigo", this._ewMante, "_CtaCompra", true);
            }
            if (this.txtCtaVtas.DataBindings["_Codigo"] != null)
            {
                this.txtCtaVtas.DataBindings[0].ReadValue();
            }
            else
            {
                this.txtCtaVtas.DataBindings.Add("_Codigo", this._ewMante, "_CtaVenta", true);
            }
            
            
            if (this.ewchkVetTpv.DataBindings["Checked"] != null)
            {
                this.ewchkVetTpv.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewchkVetTpv.DataBindings.Add("Checked", this._ewMante, "_VerTpv", true);
            }

            if (this.ewchkAgrup.DataBindings["Checked"] != null)
            {
                this.ewchkAgrup.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewchkAgrup.DataBindings.Add("Checked", this._ewMante, "_Junfra", true);
            }

            if (this.ewDescuento.DataBindings["Text"] != null)
            {
                this.ewDescuento.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewDescuento.DataBindings.Add("Text", this._ewMante, "_Descuen", true);
            }

            if (this.ewtxtOrden.DataBindings["Text"] != null)
            {
                this.ewtxtOrden.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewtxtOrden.DataBindings.Add("Text", this._ewMante, "_Orden", true);
            }

            // The image is bound only when the TPV module is active, matching the removal of tpTpv
            // in Validar_TabPages.
            if (brinoria.global.EW_GLOBAL._ModuloActivo("TPV"))
            {
				/*eM2K7_0GB42_285*/
                _BindImage();
            }

            if (this._oSelApariencia._oTxtSelBackColor.DataBindings["_Color_Int"] != null)
            {
                this._oSelApariencia._oTxtSelBackColor.DataBindings[0].ReadValue();
            }
            else
            {
                this._oSelApariencia._oTxtSelBackColor.DataBindings.Add("_Color_Int", this._ewMante, "_BackColor", true);
            }

            if (this._oSelApariencia._oTxtSelForeColor.DataBindings["_Color_Int"] != null)
            {
                this._oSelApariencia._oTxtSelForeColor.DataBindings[0].ReadValue();
            }
            else
            {
                this._oSelApariencia._oTxtSelForeColor.DataBindings.Add("_Color_Int", this._ewMante, "_ForeColor", true);
            }

            if (this._oSelApariencia._oTxtSelFuente.DataBindings["_Font_String"] != null)
            {
                this._oSelApariencia._oTxtSelFuente.DataBindings[0].ReadValue();
            }
            else
            {
                this._oSelApariencia._oTxtSelFuente.DataBindings.Add("_Font_String", this._ewMante, "_FontTpv", true);
            }

            // Unlike the other controls, the Intrastat bindings are cleared and recreated on every
            // binding pass, not re-read.
            this.txtCodIntra.DataBindings.Clear();
            this.txtCodIntra.DataBindings.Add("Text", this._ewMante, "_CodIntra", true);

            this.txtAdiIntra.DataBindings.Clear();
            this.txtAdiIntra.DataBindings.Add("Text", this._ewMante, "_AdiIntra", true);

            // CP_44899
            BindearControlPropiedadMante
            (
                this.configuracionTarifasAutomaticas._TarifaAutomatica,
                "_Codigo",
                "_TCP"
            );

            // The margin is bound the same way as the automatic tariff code, through the shared
            // helper.
            BindearControlPropiedadMante
            (
                this.configuracionTarifasAutomaticas._Margen,
                "Text",
                "_Margen"
            );
        }

        /// <summary>
        /// Prepara el menú contextual
        /// </summary>
        /// <param name="toMenuStrip">Referencia al menú contextual</param>
        protected override void _PrepararMenu(brinoria.objetos.ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Asignar orden");
            // The item just added is the last one in the collection. It is named, wired and then
            // kept in ltsOrdenarFamilias for enabling.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "AsignarOrden";

            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.Evento_OrdenarFamilias_Click);
            ltsOrdenarFamilias = toMenuStrip.Items[toMenuStrip.Items.Count - 1];
        }

        protected override void _BloquearControles()
        {
            bool llHelaSoloConsulta;
            // Deletion is disabled before base._BloquearControles, so the base locks against the
            // updated menu flag.
            if (_ReadOnly)
            {
                _Permitir_borrado_Menu = btToolStripMantenimientos._Permitir_borrado = false;
            }
            base._BloquearControles();

            // Two groups of states. New and editing unlock fields subject to the flags. Waiting
            // for a code and showing a record lock everything.
            switch (_ewMante._Estado)
            {
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:	
                    // Fields lock when either _Torbetro or read-only applies, even while in New or
                    // Modifying state.
                    llHelaSoloConsulta = _Torbetro || _ReadOnly;
					// Chained assignment: one flag drives all these fields. With both _Torbetro
					// and _ReadOnly false, every one of them is editable.
					this.ewtextboxNombre.ReadOnly = this.txtCtaCmp._ReadOnly = this.txtCtaVtas._ReadOnly = this.ewtxtOrden._ReadOnly = this.txtSelFichero1._ReadOnly = this.ewDescuento._ReadOnly = llHelaSoloConsulta;
					this.ewchkAgrup.Enabled = !llHelaSoloConsulta;
					// "Ver en TPV" and appearance depend only on the access type, not on _Torbetro or
					// _ReadOnly.
					this.ewchkVetTpv.Enabled = this._oTipoAcceso == brinoria.formul._TiposAccesosPantalla.Completo;
					this._oSelApariencia._ReadOnly = !(this._oTipoAcceso == brinoria.formul._TiposAccesosPantalla.Completo);
					// Reordering is unavailable while a record is being entered or edited.
					ltsOrdenarFamilias.Enabled = false;
                    // The discount grid follows only _ReadOnly, not _Torbetro, because its page is
                    // removed in _Torbetro.
                    this.mtgDescuentos._ReadOnly = _ReadOnly;
                    this.configuracionTarifasAutomaticas._ReadOnly = llHelaSoloConsulta;

                    // The Intrastat fields use Enabled, not ReadOnly, but follow the same lock
                    // flag.
                    txtCodIntra.Enabled = !llHelaSoloConsulta;
                    txtAdiIntra.Enabled = !llHelaSoloConsulta;

                    break;

                case brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
					// In viewing states these fields are locked regardless of access type.
					this.txtCtaCmp._ReadOnly = this.txtCtaVtas._ReadOnly = this.ewtxtOrden._ReadOnly = this.ewDescuento._ReadOnly = true;
                    this.txtSelFichero1._ReadOnly = this._oSelApariencia._ReadOnly = true;

                    this.ewchkAgrup.Enabled = this.ewchkVetTpv.Enabled = false;
                    // Reordering is offered only while viewing or waiting for a code, and only
                    // when the form is not read-only.
                    ltsOrdenarFamilias.Enabled = !_ReadOnly;
                    this.mtgDescuentos._ReadOnly = true;
                    this.configuracionTarifasAutomaticas._ReadOnly = true;

                    txtCodIntra.Enabled = false;
                    txtAdiIntra.Enabled = false;

                    break;
            }
        }

        private void Evento_OrdenarFamilias_Click(object sender, EventArgs e)
        {
            // The read-only check repeats here because the menu item can be clicked from any state
            // in which it is enabled.
            if (_ReadOnly)
            {
                this._MessageBox("No se puede ejecutar la acción ya que el mantenimiento es de \"Solo lectura\".", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // The user is warned that families without an order number are placed last.
                // _Asignar_Orden runs only on Yes, which is the default button.
                string llMensaje = "Este proceso situará las familias sin número de orden en los últimos puestos. ";

                if (_MessageBox(llMensaje + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                {
                    ((Familia)this._ewMante)._Asignar_Orden();
                    // Assigning the code to itself runs the _Codigo setter again with the same
                    // value after the reordering.
                    this._ewMante._Codigo = this._ewMante._Codigo;
                }
            }

        }

        /// <summary>
        /// Binda la imagen del artículo al control.
        /// </summary>
        private void _BindImage()
        {        
            // Same re-read-or-add pattern as in _Binding. The image path is bound to _Foto.
            if (this.imgArticuloItem1.DataBindings["_RutaElemento"] != null)
            {
                this.imgArticuloItem1.DataBindings[0].ReadValue();

            }
            else
            {

                //bind a la ruta del fichero
                this.imgArticuloItem1.DataBindings.Add("_RutaElemento", this._ewMante, "_Foto", true);
            }


            // The selector's file name mirrors the last segment of the bound path, so
            // "...\FOTOS\pan.jpg" gives "pan.jpg". When the control shows its no-image state, or
            // the path is empty, the name is cleared.
            if (!this.imgArticuloItem1._Mostrando_Sin_Imagen)
            {
				if (!string.IsNullOrWhiteSpace(this.imgArticuloItem1._RutaElemento))
				{
					this.txtSelFichero1._SafeFileName = new System.IO.FileInfo(this.imgArticuloItem1._RutaElemento).Name; 
				}
				else
				{
					this.txtSelFichero1._SafeFileName = ""; 
				}
            }
            else
            {
                this.txtSelFichero1._SafeFileName = ""; 
            }         

        }

        /// <summary>
        /// Evento de error al validar la familia al momento de guardar.
        /// </summary>
        /// <param name="tcErrorMessage">mensaje de error</param>
        private void loDescuentos__Error_Validar_DescuentoFamilia(string tcErrorMessage)
        {
            // Shows the discount validation error raised by Descuentos, with a Hand icon.
            this._MessageBox(tcErrorMessage, "Validar descuento", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        // Override para que al crear un nuevo articulo y hacer click derecho el menu solo se mantenga habilitado si alguno de los dos pasa a estado de consulta.
        protected override void _BloquearOpcionesMenu()
        {
            // The menu strip is re-enabled before the base runs, so the base decides its final
            // state.
            this.menuStrip.Enabled = true;
            base._BloquearOpcionesMenu();
        }
        #endregion
    }
}
