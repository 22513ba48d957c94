/*
 * Provides a WinForms user control for choosing the kind of recipients of an entity that
 * implements IEntidadConDestinatarios and for editing those recipients in a Mantegrid. The combo's
 * selection is data-bound to the entity. A change is validated, then swaps the entity's active
 * recipient collection and rebinds the grid. The grid control is rebuilt when the collection type
 * changes or is the external-file type. Recipients come either from an F4 browser selection,
 * filtered for blocked codes, duplicates and clients on leave, or from an import dialog whose rows
 * are copied by position into numbered fields. The combo's Tag holds the last accepted type and is
 * the baseline for every change check, so _Binding, Enter and the change handler must keep it
 * current.
 */
namespace CallaBex.S50.Comunicados.Visual.UserControls
{
	using Microsoft.VisualBasic.CompilerServices;
	using brinoria.botones;
	using brinoria.contabilidad;
	using brinoria.ewbase;
	using brinoria.formul;
	using brinoria.formul.UserControls;
	using brinoria.@global;
	using brinoria.functions;
	using brinoria.interficies;
	using brinoria.objetos;
	using brinoria.objetos.UserControls;
	using CallaBex.S50.Comunicados.Negocio.Clases;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;

    /// <summary>
    /// Maintenance page for the recipients of a parent entity, which is a recipient group or a
    /// communication (_TipoParentDestinatarios). The page reaches the entity through _ewMante, set
    /// by the second constructor, and enables its controls from the maintenance state in
    /// _BloquearControles.
    /// </summary>
    public class GridDestinatariosBase : PaginaManteBase, ITabMante, IDisposable
	{
		#region "Variables"
		
		private IContainer components;
		
		/// <summary>
		/// Type of the recipient relation the current mtgDestinatarios was built for.
		/// vincularMantegridDestinatarios compares against it to decide whether the grid must be
		/// rebuilt, and sets it to null when it binds a null relation.
		/// </summary>
		protected System.Type _baseTypeGrid;

        protected ewlabel ewlblTipoDestinatarios;
        protected ewcombobox ewcomboTipoDestinatarios;
		protected ewbutton btVerFichero;
		protected ewbutton btElimRegImp;
		protected ewbutton btImportar;

        /// <summary>
        /// Not readonly: recrearMantegridDestinatarios replaces this control with a new instance,
        /// so handlers must be attached to whatever instance the field holds at the time.
        /// </summary>
        protected Mantegrid mtgDestinatarios;
		
        /// <summary>
        /// Read once per instance, when the field initializer runs at construction, so a later
        /// change to the global variable is not seen by an existing page.
        /// </summary>
        protected bool _lEnvioDirectoEmail = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));
		
		/// <summary>
		/// Result flag of the last type change handled by the base handler: true when the change
		/// was applied, false when it was ignored or rejected. Overrides of
		/// ewcomboTipoDestinatarios_SelectedIndexChanged can read it after calling the base.
		/// </summary>
		protected bool _lCambioTipoDestinatarioBasePermitido = true;
		
		#endregion
		
		#region "Constructores"
		
		/// <summary>
		/// Parameterless constructor: builds the controls and fills the combo but attaches no event
		/// handlers and sets no entity, so the page cannot react to user input until it is built
		/// through the other constructor.
		/// </summary>
		public GridDestinatariosBase()
		{
			this.InitializeComponent();
			
			this.constructorVarios();
		}
		
		/// <summary>
		/// Handlers are attached and the entity and form are stored only outside design mode.
		/// Handlers are attached before _ewMante is set; this works because none of them runs until
		/// the user acts or _Binding is called.
		/// </summary>
		public GridDestinatariosBase(ewMante toEntidad, FormBase toForm = null)
		{
			this.InitializeComponent();
			
			this.constructorVarios();
			
			if (!this.DesignMode)
			{
				this.eventosControles();

				this._ewMante = toEntidad;

				this._oForm = toForm;
			}
		}

		#endregion

		#region "Destructores"

		/// <summary>
		/// Finalizer: calls the same unhooking routine as Dispose.
		/// </summary>
		~GridDestinatariosBase()
		{
			this.liberarRecursos();
		}

		#endregion

		#region "Propiedades"

		/// <summary>
		/// Explicit cast of the generic maintenance entity. It throws InvalidCastException if
		/// _ewMante is not an IEntidadConDestinatarios, and every recipient-specific member below
		/// goes through it.
		/// </summary>
		public IEntidadConDestinatarios _oEntidad
		{
			get
			{
				return (IEntidadConDestinatarios)this._ewMante;
			}
		}

		public string _Codigo
		{
			get
			{
				return this._ewMante._Codigo;
			}
		}

		#endregion

		#region "Procedimientos y funciones"

		/// <summary>
		/// One-time setup shared by both constructors. The three import buttons start hidden and
		/// are shown by _Binding or by a type change only when the type is FicheroExterno.
		/// </summary>
		private void constructorVarios()
		{
			this.btElimRegImp.Image = brinoria.images.Properties.Resources.trash_16;
			this.btVerFichero.Image = brinoria.images.Properties.Resources.icon_eye16;
			this.btImportar.Visible = false;
			this.btElimRegImp.Visible = false;
			this.btVerFichero.Visible = false;

			bool ltHayFicheroExterno = false;
			string lcDescripcionFicheroExterno = "";
			DataTable ldtTiposDestinatarios = new DataTable();
			ldtTiposDestinatarios.Columns.Add("id", typeof(int));
			ldtTiposDestinatarios.Columns.Add("nombre", typeof(string));
			// Builds the combo list from every TipoDestinatarios value but holds back
			// FicheroExterno so it can be appended last. For example, with values NoDefinido,
			// Clientes, FicheroExterno and Proveedores, the rows end as NoDefinido, Clientes,
			// Proveedores, FicheroExterno.
			foreach (TipoDestinatarios tipoDestinatario in Enum.GetValues(typeof(TipoDestinatarios)))
			{
				if (tipoDestinatario != TipoDestinatarios.FicheroExterno)
				{
					ldtTiposDestinatarios.Rows.Add(Convert.ToInt32(tipoDestinatario), FUNCTIONS._GetEnumDescription(tipoDestinatario));
				}
				else
				{
					ltHayFicheroExterno = true;
					lcDescripcionFicheroExterno = FUNCTIONS._GetEnumDescription(tipoDestinatario);
				}
			}

			//El fichero externo se muestra siempre al final de la lista
			if (ltHayFicheroExterno)
			{
				ldtTiposDestinatarios.Rows.Add(Convert.ToInt32(TipoDestinatarios.FicheroExterno), lcDescripcionFicheroExterno);
			}

			this.ewcomboTipoDestinatarios.DataSource = ldtTiposDestinatarios;
			this.ewcomboTipoDestinatarios.ValueMember = "id";
			this.ewcomboTipoDestinatarios.DisplayMember = "nombre";
			// Initial baseline for the change check in
			// ewcomboTipoDestinatarios_SelectedIndexChanged. _Binding and the Enter handler
			// overwrite it with the real current value.
			this.ewcomboTipoDestinatarios.Tag = 1;

			this.mtgDestinatarios._InsertarConIntro = false;
		}

        #endregion

        #region "Procedimientos heredados"

        /// <summary>
        /// Sets control availability from the maintenance state after the base has applied its own
        /// locking. The three import buttons are usable only while editing or entering a new record
        /// of type FicheroExterno, and the grid stays read-only while the type is NoDefinido. While
        /// showing a record, only the view-file button can be enabled, so a stored import can be
        /// inspected but not changed.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
		{
			base._BloquearControles(llReadOnlyPaginas);
			// SinRegistro deliberately changes nothing here, so these controls keep whatever the
			// base call left.
			switch (this._ewMante._Estado)
            {
				case ewMante._EstadosMantenimiento.SinRegistro:
					break;
				case ewMante._EstadosMantenimiento.EditandoRegistro:
					this.ewcomboTipoDestinatarios.Enabled = (!llReadOnlyPaginas);
					this.btImportar.Enabled = (!llReadOnlyPaginas && this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
                    this.btElimRegImp.Enabled = (!llReadOnlyPaginas && this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
                    this.btVerFichero.Enabled = (!llReadOnlyPaginas && this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
                    this.mtgDestinatarios._ReadOnly = (llReadOnlyPaginas || (this._oEntidad._TipoDestinatarios == TipoDestinatarios.NoDefinido));
					break;
				case ewMante._EstadosMantenimiento.EntrandoNuevo:
					this.ewcomboTipoDestinatarios.Enabled = (!llReadOnlyPaginas);
					this.btImportar.Enabled = (!llReadOnlyPaginas && this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
                    this.btElimRegImp.Enabled = (!llReadOnlyPaginas && this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
                    this.btVerFichero.Enabled = (!llReadOnlyPaginas && this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
                    this.mtgDestinatarios._ReadOnly = (llReadOnlyPaginas || (this._oEntidad._TipoDestinatarios == TipoDestinatarios.NoDefinido));
					break;
				case  ewMante._EstadosMantenimiento.EsperandoCodigo:
					this.btImportar.Enabled = false;
                    this.btElimRegImp.Enabled = false;
                    this.btVerFichero.Enabled = false;
                    this.ewcomboTipoDestinatarios.Enabled = false;
					this.mtgDestinatarios._ReadOnly = true;
					break;
				case ewMante._EstadosMantenimiento.MostrandoRegistro:
					this.btImportar.Enabled = false;
                    this.btElimRegImp.Enabled = false;
                    this.btVerFichero.Enabled = (this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
                    this.ewcomboTipoDestinatarios.Enabled = false;
					this.mtgDestinatarios._ReadOnly = true;
					break;
			}
		}

		/// <summary>
		/// Refreshes the page for the entity currently loaded. The SelectedValue binding is created
		/// on the first call and only re-read afterwards, so repeated binding never adds a second
		/// binding.
		/// </summary>
		public override void _Binding()
		{
            base._Binding();

			this.btImportar.Visible = (this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
			this.btElimRegImp.Visible = (this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
			this.btVerFichero.Visible = (this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);

			// Tag is set to the entity's type before the binding is read. The SelectedIndexChanged
			// raised by ReadValue then finds SelectedValue equal to Tag and returns early, so
			// loading a record never runs the change validations or clears rows.
			this.ewcomboTipoDestinatarios.Tag = Convert.ToInt32(this._oEntidad._TipoDestinatarios);
            if (this.ewcomboTipoDestinatarios.DataBindings["SelectedValue"] != null)
            {
                // DataBindings[0] is taken to be the SelectedValue binding, because this method is
                // the only place in the code shown that adds a binding to the combo.
                this.ewcomboTipoDestinatarios.DataBindings[0].ReadValue();
            }
            else
            {
                // OnPropertyChanged writes every selection straight into _nTipoDestinatarios. The
                // change handler and the validations read the new type from the entity, not from
                // the combo, through this binding.
                this.ewcomboTipoDestinatarios.DataBindings.Add("SelectedValue", this._ewMante, "_nTipoDestinatarios", true, DataSourceUpdateMode.OnPropertyChanged);
            }

			// Rebinds the grid to whatever relation the entity currently holds. This runs for a
			// null relation too, which then leaves a fresh empty grid.
			this.vincularMantegridDestinatarios(this._oEntidad._ManteTRelDestinatarios);
		}

		#endregion

        #region "Gestión eventos"

        /// <summary>
        /// Hooks the combo, the three buttons and the grid. liberarRecursos removes exactly this
        /// set, so a handler added here must also be removed there.
        /// </summary>
        protected override void eventosControles()
        {
            base.eventosControles();
            this.ewcomboTipoDestinatarios.Enter += (new EventHandler(this.ewcomboTipoDestinatarios_Enter));
            this.ewcomboTipoDestinatarios.SelectedIndexChanged += (new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged));
            this.btImportar.Click += new EventHandler(btImportar_Click);
			this.btElimRegImp.Click += new EventHandler(btElimRegImp_Click);
			this.btVerFichero.Click += new EventHandler(btVerFichero_Click);
            this.eventosManteGrid(true);
        }

		/// <summary>
		/// Attaches or detaches the grid handlers. recrearMantegridDestinatarios detaches them from
		/// the old grid instance and reattaches them to the new one. Removing a freshly created
		/// delegate works because delegates compare equal by target and method.
		/// </summary>
		protected virtual void eventosManteGrid(bool tlActivar)
        {
            if (tlActivar)
            {
                this.mtgDestinatarios._Row_New_Before += new Mantegrid._Row_New_Before_Handler(this.mtgDestinatarios__Row_New_Before);
                this.mtgDestinatarios._F4_AfterClick += new Mantegrid._F4_AfterClick_Handler(this.mtgDestinatarios__F4_AfterClick);
            }
            else
            {
                this.mtgDestinatarios._Row_New_Before -= (new Mantegrid._Row_New_Before_Handler(this.mtgDestinatarios__Row_New_Before));
                this.mtgDestinatarios._F4_AfterClick -= new Mantegrid._F4_AfterClick_Handler(this.mtgDestinatarios__F4_AfterClick);
            }
        }

		/// <summary>
		/// Handles a type selection. If the value equals Tag (the last accepted type), nothing
		/// happens. Otherwise both validations must pass. A new record then loses its current rows,
		/// the matching collection becomes the active relation, the grid is rebound, the import
		/// buttons follow the new type, and Tag records the accepted value. Every early exit clears
		/// _lCambioTipoDestinatarioBasePermitido.
		/// </summary>
		protected virtual void ewcomboTipoDestinatarios_SelectedIndexChanged(object sender, EventArgs e)
        {
			ewcombobox toCombo = (ewcombobox)sender;
			this._lCambioTipoDestinatarioBasePermitido = true;

			if (toCombo.Tag != null && Convert.ToInt32(toCombo.SelectedValue) == Convert.ToInt32(toCombo.Tag))
            {
                this._lCambioTipoDestinatarioBasePermitido = false;
                return;
            }

			if (!this.validacionesGeneralesCambioTipoDestinatario(toCombo))
            {
                this._lCambioTipoDestinatarioBasePermitido = false;
                return;
            }

            if (this.validacionesDocumentoCambioTipoDestinatario(toCombo) == false)
            {
                this._lCambioTipoDestinatarioBasePermitido = false;
                return;
            }

            // Only a record being entered has its current rows cleared before switching. Changes
            // while editing are rejected earlier by validacionesGeneralesCambioTipoDestinatario
            // when a relation is set.
            if (_oEntidad._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
            	if (_oEntidad._ManteTRelDestinatarios != null)
				{
					_oEntidad._ManteTRelDestinatarios._BorrarRegistros();                    
				}
			}
			
			// Maps each type to the entity collection that holds recipients of that kind. A type
			// with no case here, such as NoDefinido, leaves the previous relation in place.
			switch (this._oEntidad._TipoDestinatarios)
            {
				case Negocio.Clases.TipoDestinatarios.Clientes:
					this._oEntidad._ManteTRelDestinatarios = this._oEntidad._DestinatariosClientes;
					break;
				case Negocio.Clases.TipoDestinatarios.Proveedores:
					this._oEntidad._ManteTRelDestinatarios = this._oEntidad._DestinatariosProveedores;
					break;
				case Negocio.Clases.TipoDestinatarios.ClientesPotenciales:
					this._oEntidad._ManteTRelDestinatarios = this._oEntidad._DestinatariosClientesPotenciales;
					break;
                case Negocio.Clases.TipoDestinatarios.FicheroExterno:
                    this._oEntidad._ManteTRelDestinatarios = this._oEntidad._DestinatariosFicheroExterno;
                    break;
                case Negocio.Clases.TipoDestinatarios.Vendedores:
                    this._oEntidad._ManteTRelDestinatarios = this._oEntidad._DestinatariosVendedores;
                    break;
                case Negocio.Clases.TipoDestinatarios.CuentasContables:
                    this._oEntidad._ManteTRelDestinatarios = this._oEntidad._DestinatariosCuentas;
                    break;
                case Negocio.Clases.TipoDestinatarios.Usuarios:
                    this._oEntidad._ManteTRelDestinatarios = this._oEntidad._DestinatariosUsuarios;
                    break;
			}

			if (this._oEntidad._ManteTRelDestinatarios != null)
			{
				this.vincularMantegridDestinatarios(this._oEntidad._ManteTRelDestinatarios);
			}
			
			this.btImportar.Visible = this.btImportar.Enabled = (this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
			this.btElimRegImp.Visible = this.btElimRegImp.Enabled = (this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
			this.btVerFichero.Visible = this.btVerFichero.Enabled = (this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno);
			// The grid is made editable unconditionally here. _BloquearControles is what applies
			// read-only again for a NoDefinido type or a read-only page.
			this.mtgDestinatarios._ReadOnly = false; 
			
			// The new type is stored in Tag here so later changes compare against the accepted
			// type.
			toCombo.Tag = toCombo.SelectedValue;
		}

		/// <summary>
		/// Hook for derived pages to add document-specific checks. Returning false cancels the type
		/// change, and the base handler then clears the permitted flag.
		/// </summary>
		protected virtual bool validacionesDocumentoCambioTipoDestinatario(ewcombobox toCombo)
		{
			return true;
		}

		/// <summary>
		/// Returns false, and the caller abandons the change, when the combo is disabled or the
		/// record is neither being entered nor edited. In the two rejecting cases below, the
		/// entity's type and the combo are put back to the Tag value before returning.
		/// </summary>
		protected bool validacionesGeneralesCambioTipoDestinatario(ewcombobox toCombo)
        {
			if (!toCombo.Enabled || (_oEntidad._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _oEntidad._Estado != ewMante._EstadosMantenimiento.EditandoRegistro))
			{
				return false;
			}

            // Rejects moving from a defined type back to NoDefinido. For example, with Tag holding
            // Clientes and the user picking NoDefinido, the entity is reset to Clientes. Moving
            // from NoDefinido to NoDefinido never reaches here, because the caller's equality
            // check returns first.
            if (Convert.ToInt32(toCombo.Tag) != Convert.ToInt32(TipoDestinatarios.NoDefinido) &&
				this._oEntidad._TipoDestinatarios == TipoDestinatarios.NoDefinido)
            {
                FUNCTIONS._MessageBox("Debe declarar un tipo de destinatarios válido.", "Destinatarios", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				// The handler is detached while the entity is reset and the binding re-read.
				// ReadValue changes SelectedValue, and with the handler attached that would
				// re-enter this validation. It is reattached afterwards.
				toCombo.SelectedIndexChanged -= new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged);
				this._oEntidad._TipoDestinatarios = (TipoDestinatarios)Convert.ToInt32(toCombo.Tag);
                if (toCombo.DataBindings.Count > 0)
					toCombo.DataBindings[0].ReadValue();
				toCombo.Tag = Convert.ToInt32(this._oEntidad._TipoDestinatarios);
				toCombo.SelectedIndexChanged += (new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged));
				return false;
            }

			// An existing record being edited may not switch type once it has an active relation.
			// For example, editing a group bound to Clientes and picking Proveedores shows the
			// warning and restores Clientes.
			if (this._oEntidad._Estado == ewMante._EstadosMantenimiento.EditandoRegistro
				&& this._oEntidad._ManteTRelDestinatarios != null 
				&& Convert.ToInt32(toCombo.SelectedValue) != Convert.ToInt32(toCombo.Tag))
			{
				string tiposParent = (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo" : "comunicado";
                FUNCTIONS._MessageBox("No está permitido cambiar el tipo de destinatario en un " + tiposParent + " ya existente.", "Destinatarios", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				toCombo.SelectedIndexChanged -= new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged);
				this._oEntidad._TipoDestinatarios = (TipoDestinatarios)Convert.ToInt32(toCombo.Tag);
				if (toCombo.DataBindings.Count > 0)
					toCombo.DataBindings[0].ReadValue();
				toCombo.Tag = Convert.ToInt32(this._oEntidad._TipoDestinatarios);
				toCombo.SelectedIndexChanged += (new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged));    
				return false;
			}

			return true;
		}

		/// <summary>
		/// Points the grid at a relation. The grid control is rebuilt unless the relation is of the
		/// same type as the last one bound (_baseTypeGrid) and that type is not
		/// DestinatariosFicheroExterno. For example, Clientes followed by Clientes reuses the grid,
		/// while Clientes followed by Proveedores, or any external-file binding, rebuilds it. The
		/// form is blocked for the duration and unblocked on both exit paths.
		/// </summary>
		protected void vincularMantegridDestinatarios(IManteTRelDestinatarios toManteTRelDestinatarios)
		{
            FUNCTIONS._BloquearFormulario(this._oForm, true);

			bool ltRecrearGrid = true;
			// The external-file relation always forces a rebuild, because its column headers and
			// visibility are rewritten per import by adaptarColTitGridFicheroExterno.
			Type tiposDestinatariosParaRecrearGrid = typeof(DestinatariosFicheroExterno);

			if (toManteTRelDestinatarios != null)
			{
				Type tiposBaseTypeGrid = _baseTypeGrid;
				Type tiposTypeGrid = toManteTRelDestinatarios.GetType();
				
				if (tiposBaseTypeGrid == tiposTypeGrid && tiposBaseTypeGrid != tiposDestinatariosParaRecrearGrid && tiposTypeGrid != tiposDestinatariosParaRecrearGrid)
				{
					ltRecrearGrid = false;
				}
			}
			
			if (ltRecrearGrid)
			{
				this.recrearMantegridDestinatarios();
				
				// The relation's old grid reference is cleared so the assignment below attaches it
				// to the new grid instance instead of the removed one.
				if (toManteTRelDestinatarios != null && toManteTRelDestinatarios._Grid != null)
					toManteTRelDestinatarios._Grid = null;
				
				this._baseTypeGrid = (toManteTRelDestinatarios != null ? toManteTRelDestinatarios.GetType() : default(Type));
			}
			
			// A relation that already has a grid keeps it. This happens when the same non-external
			// relation is bound again without a rebuild.
			if (toManteTRelDestinatarios != null && toManteTRelDestinatarios._Grid == null)
				toManteTRelDestinatarios._Grid = this.mtgDestinatarios;
			
			if (toManteTRelDestinatarios != null)
			{
				// For communications, the _Destino column stays frozen and is marked _NoParar, as
				// is _FechaEnvio. _Codigo is frozen for both parent kinds. These are applied on
				// every call, whether or not the grid was rebuilt.
				if (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                {
					if (this.mtgDestinatarios._Grid.Columns.Contains("_Destino"))
                    {
                    	this.mtgDestinatarios._Grid.Columns["_Destino"].Frozen = true;
						((Mantegrid.ewDataGridViewTextBoxColumn)this.mtgDestinatarios._Grid.Columns["_Destino"])._NoParar = true;
					}
					if (this.mtgDestinatarios._Grid.Columns.Contains("_FechaEnvio"))
						((Mantegrid.CalendarColumn)this.mtgDestinatarios._Grid.Columns["_FechaEnvio"])._NoParar = true;
				}
				
				if (this.mtgDestinatarios._Grid.Columns.Contains("_Codigo"))
				{
					this.mtgDestinatarios._Grid.Columns["_Codigo"].Frozen = true;
				}
			}

			// When the grid was reused, tooltips and input limits from the earlier build still
			// apply, so the method unblocks the form and stops here.
			if (!ltRecrearGrid)
			{
                FUNCTIONS._BloquearFormulario(this._oForm, false);
				return;
			}
			
			// Sets per-type add and delete tooltips and the maximum typed length of the _Codigo
			// column. Most types take the length from the global field-length dictionary;
			// ClientesPotenciales and Usuarios use the fixed limits shown. The length is set only
			// when the grid already has columns.
			switch (this._oEntidad._TipoDestinatarios)
            {
				case Negocio.Clases.TipoDestinatarios.Clientes:
					this.mtgDestinatarios._Anadir_Tooltip = "Añadir clientes al " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
					this.mtgDestinatarios._Borrar_Tooltip = "Eliminar cliente del " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
					if (this.mtgDestinatarios._Grid.Columns.Count > 0)
						((DataGridViewTextBoxColumn)this.mtgDestinatarios._Grid.Columns["_Codigo"]).MaxInputLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
					break;
				case Negocio.Clases.TipoDestinatarios.Proveedores:
					this.mtgDestinatarios._Anadir_Tooltip = "Añadir proveedores al al " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
					this.mtgDestinatarios._Borrar_Tooltip = "Eliminar proveedor del " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
					if (this.mtgDestinatarios._Grid.Columns.Count > 0)
						((DataGridViewTextBoxColumn)this.mtgDestinatarios._Grid.Columns["_Codigo"]).MaxInputLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
					break;
				case Negocio.Clases.TipoDestinatarios.ClientesPotenciales:
					this.mtgDestinatarios._Anadir_Tooltip = "Añadir clientes potenciales al " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
					this.mtgDestinatarios._Borrar_Tooltip = "Eliminar cliente potencial del " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
					if (this.mtgDestinatarios._Grid.Columns.Count > 0)
						((DataGridViewTextBoxColumn)this.mtgDestinatarios._Grid.Columns["_Codigo"]).MaxInputLength = 10;
					break;
				case Negocio.Clases.TipoDestinatarios.Vendedores:
                    this.mtgDestinatarios._Anadir_Tooltip = "Añadir vendedores al " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
                    this.mtgDestinatarios._Borrar_Tooltip = "Eliminar vendedor del " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
                    if (this.mtgDestinatarios._Grid.Columns.Count > 0)
						((DataGridViewTextBoxColumn)this.mtgDestinatarios._Grid.Columns["_Codigo"]).MaxInputLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));
                    break;
                case Negocio.Clases.TipoDestinatarios.CuentasContables:
                    this.mtgDestinatarios._Anadir_Tooltip = "Añadir cuentas al " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
                    this.mtgDestinatarios._Borrar_Tooltip = "Eliminar cuenta del " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
                    if (this.mtgDestinatarios._Grid.Columns.Count > 0)
						((DataGridViewTextBoxColumn)this.mtgDestinatarios._Grid.Columns["_Codigo"]).MaxInputLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                    break;
                case Negocio.Clases.TipoDestinatarios.Usuarios:
                    this.mtgDestinatarios._Anadir_Tooltip = "Añadir usuarios al " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
                    this.mtgDestinatarios._Borrar_Tooltip = "Eliminar usuario del " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
                    if (this.mtgDestinatarios._Grid.Columns.Count > 0)
						((DataGridViewTextBoxColumn)this.mtgDestinatarios._Grid.Columns["_Codigo"]).MaxInputLength = 15;
                    break;
                // The external-file type sets no add tooltip, because manual row creation is
                // refused by mtgDestinatarios__Row_New_Before. Instead the import button tooltip
                // is set and the grid columns are renamed to the stored import titles.
                case Negocio.Clases.TipoDestinatarios.FicheroExterno:
					if (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios)
					{
						this.btImportar._Tooltip = "Importar registros de fichero Excel, CSV, XML, JSON";
					}
					else
					{
						this.btImportar._Tooltip = "Importar registros de fichero Excel, CSV, XML, JSON o importar grupo de destinatarios de tipo 'Fichero externo'";
					}
					this.adaptarColTitGridFicheroExterno(this._oEntidad._Imp_TitulosColumnas, this._oEntidad._Imp_TituloCampoClave);
                    break;
                default:
                    this.mtgDestinatarios._Anadir_Tooltip = "Añadir registro al " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? " grupo de destinatarios" : "comunicado");
                    this.mtgDestinatarios._Borrar_Tooltip = "Eliminar registro del " + ((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado");
                    break;
			}
			
			FUNCTIONS._BloquearFormulario(this._oForm, false);
		}

		/// <summary>
		/// Renames and hides grid columns to match an import's comma-separated titles. The grid is
		/// laid out as an optional leading column for communications, one more fixed column, then
		/// up to 50 data columns. The loops index columns 0 to numeroColumnasGridMax-1, so the grid
		/// must already have at least that many.
		/// </summary>
		protected void adaptarColTitGridFicheroExterno(string titulosColumnas, string tcCampoClave)
		{
		
			// The emptiness and comma checks read the entity's stored titles, while the counts
			// below use the titulosColumnas argument. A single title with no comma makes
			// numeroColumnasImportar zero and returns with the grid unchanged.
			if (string.IsNullOrWhiteSpace(this._oEntidad._Imp_TitulosColumnas))
			{
				return;
			}
			int numeroColumnasImportar = this._oEntidad._Imp_TitulosColumnas.Count(f => (f == ','));
			if (numeroColumnasImportar <= 0)
			{
				return;
			}
			
			bool ltEsComunicado = this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado;
			bool ltEsComunicadoRgpd = false;
			if (ltEsComunicado)
			{
				// Cast is guarded by ltEsComunicado, since only a communication entity exposes the
				// RGPD flag.
				ltEsComunicadoRgpd = ((Comunicados)this._oEntidad)._EsComunicadoRgpd;
			}
			
			// Worked example for a communication with titles "nombre,email,cp":
			// numeroColumnasTitulo is 3, numeroColumnasGridMax is 1+1+50 = 52 and
			// numeroColumnasGridImp is 1+1+3 = 5. Columns 0 to 4 are visible and columns 5 to 51
			// hidden.
			int numeroColumnasTitulo = titulosColumnas.Count(f => (f == ',')) + 1;
			int numeroColumnasGridMax = (ltEsComunicado ? 1 : 0) + 1 + 50;
			int numeroColumnasGridImp = (ltEsComunicado ? 1 : 0) + 1 + numeroColumnasTitulo;
			
			string[] arColTitulo = titulosColumnas.Split(',');
			for (int i = 0; i < numeroColumnasGridMax; i++)
			{
				this.mtgDestinatarios._Grid.Columns[i].Visible = i < numeroColumnasGridImp;
				// Only data columns get a title: column i takes title i-1-offset, where offset is
				// 1 for communications and 0 otherwise. In the example above, columns 2, 3 and 4
				// take "Nombre", "Email" and "Cp" after _Proper, while columns 0 and 1 keep their
				// own headers.
				if (i > (ltEsComunicado ? 1 : 0) && i - 1 - (ltEsComunicado ? 1 : 0) < arColTitulo.Count())
				{
					this.mtgDestinatarios._Grid.Columns[i].HeaderText = FUNCTIONS._Proper(arColTitulo[i - 1 - (ltEsComunicado ? 1 : 0)]);
				}
			}
			
			// Scans from the last column down. It hides the column whose header matches the key
			// field, ignoring case and surrounding spaces. For RGPD communications it also hides
			// the first column found with either of the two named headers. The break then ends the
			// whole scan, so lower columns are not checked for the key.
			for (int i = numeroColumnasGridMax - 1; i >= 0; i--)
			{
				if (this.mtgDestinatarios._Grid.Columns[i].HeaderText.ToLower().Trim() == tcCampoClave.ToLower().Trim())
				{
					this.mtgDestinatarios._Grid.Columns[i].Visible = false;
				}
				if (ltEsComunicado & ltEsComunicadoRgpd)
				{
					if (this.mtgDestinatarios._Grid.Columns[i].HeaderText.ToLower().Trim() == "categorias_tratamientos"
						|| this.mtgDestinatarios._Grid.Columns[i].HeaderText.ToLower().Trim() == "campos_valores")
					{
						this.mtgDestinatarios._Grid.Columns[i].Visible = false;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Replaces mtgDestinatarios with a new Mantegrid in the same place. Layout values and the
		/// read-only flag are captured from the old control before it is removed. The new control
		/// gets the designer's display settings and the grid handlers are reattached. The old
		/// instance is removed from Controls, but other references to it, such as a relation's
		/// _Grid, are handled by the caller.
		/// </summary>
		protected void recrearMantegridDestinatarios()
		{
            Point loP = this.mtgDestinatarios.Location;
            Size loS = this.mtgDestinatarios.Size;
            AnchorStyles loA = this.mtgDestinatarios.Anchor;
            DockStyle loD = this.mtgDestinatarios.Dock;
            Padding loPad = this.mtgDestinatarios.Padding;
            Padding loMarg = this.mtgDestinatarios.Margin;

            this.eventosManteGrid(false);
            bool lReadOnly = this.mtgDestinatarios._ReadOnly;
			
            if (this.Controls.Contains(this.mtgDestinatarios))
                this.Controls.Remove(this.mtgDestinatarios);
			
			this.mtgDestinatarios = new Mantegrid();
			this.Controls.Add(this.mtgDestinatarios);
			this.mtgDestinatarios._Anadir_Location = new Point(0, 0);
			this.mtgDestinatarios._Anadir_Text = "&Añadir";
			this.mtgDestinatarios._Anadir_Tooltip = "";
			this.mtgDestinatarios._Borrar_Location = new Point(82, 221);
			this.mtgDestinatarios._Borrar_Text = "&Borrar";
			this.mtgDestinatarios._Borrar_Tooltip = "";
			this.mtgDestinatarios._CurrentCel = null;
			this.mtgDestinatarios._Insertar_Text = "Insertar";
			this.mtgDestinatarios._Insertar_Tooltip = "";
			this.mtgDestinatarios._InsertarConIntro = true;
			this.mtgDestinatarios._ManteTRel = null;
			this.mtgDestinatarios._MostrarBrowMante = false;
			this.mtgDestinatarios._RecuadroVisible = false;
			this.mtgDestinatarios._Tactil = false;
			this.mtgDestinatarios._Texto_Borrar_Registro = "¿Desea borrar el destinatario seleccionado?";
			
			if (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
			{
                // A communication being entered with a defined type gets an editable grid, even if
                // the old grid was read-only. In every other case the old grid's read-only flag
                // carries over.
                if (lReadOnly & this._oEntidad._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && ((Negocio.Clases.Comunicados)this._oEntidad)._TipoDestinatarios != TipoDestinatarios.NoDefinido)
					lReadOnly = false;
			}
			
			this.mtgDestinatarios._ReadOnly = lReadOnly;
			// Overrides the true set a few lines above, matching constructorVarios so Enter never
			// inserts a row on any grid instance.
			this.mtgDestinatarios._InsertarConIntro = false;
			this.mtgDestinatarios.Location = loP; 
			this.mtgDestinatarios.Size = loS;
			this.mtgDestinatarios.Margin = loMarg;
            this.mtgDestinatarios.Padding = loPad;
			this.mtgDestinatarios.Anchor = loA;
            this.mtgDestinatarios.Dock = loD;
			this.mtgDestinatarios.Name = "mtgDestinatarios";
			this.mtgDestinatarios.TabIndex = 1;
			this.mtgDestinatarios._Grid._FiltrarPorColumna = true;
		    this.eventosManteGrid(true);
		}

		/// <summary>
		/// Cancels manual row creation, through tlOk, whenever the type is FicheroExterno. Such
		/// rows can only come from importarFichero. An externally generated communication gets a
		/// stricter message, but both branches refuse the row.
		/// </summary>
		protected void mtgDestinatarios__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
			if (this._oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno)
			{
                if (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado &&
                	((Comunicados)this._oEntidad)._ComunicadoProcExterno)
                {
                	FUNCTIONS._MessageBox("Comunicado generado externamente." + Environment.NewLine + Environment.NewLine + "No está permitido añadir registros individuales en un comunicado de este tipo.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					tlOk = false;
					return;
                }
                else
                {
				    FUNCTIONS._MessageBox("El tipo de destinatario seleccionado es 'Importación fichero externo Excel, CSV, XML, JSON'." + Environment.NewLine + Environment.NewLine + "Para añadir registros tendrá que hacerlo desde el botón 'Importar Excel, CSV, XML, JSON'.", "Destinatarios", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				    tlOk = false;
				    return;
                }
			}
		}

        /// <summary>
        /// After the F4 browser closes, adds every selected code through agregarDestinatarios and
        /// empties the browser's list so the same codes are not added again. Focus then moves to
        /// the last row, on column 1 for communications and column 0 otherwise.
        /// </summary>
        protected void mtgDestinatarios__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            if (toBrowser._Codigo_List != null && toBrowser._Codigo_List.Count > 0)
            {
                this.agregarDestinatarios(toBrowser._Codigo_List.Keys.ToList());
                
                toBrowser._Codigo_List.Clear();

				if (this.mtgDestinatarios._Grid.Rows.Count > 0)
					this.mtgDestinatarios._Grid.CurrentCell = this.mtgDestinatarios._Grid[((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado) ? 1 : 0), this.mtgDestinatarios._Grid.Rows.Count - 1];
            }
        }

		/// <summary>
		/// Returns whether a code is blocked for communications according to the table from
		/// _GetCliProBloqComu. Quotes in the code are doubled so the DataTable filter stays
		/// well-formed. Only the first matching row counts, and a code with no row is not blocked.
		/// </summary>
		protected bool codigoBloqueadoComunicados(string tcCodigo, DataTable tdtCodigosBloqueados)
        {
        	bool ltEstadoBloqueado = false;
			DateTime? lzdFechaBloqueo = null;
            
			DataRow[] lrBloqueados = tdtCodigosBloqueados.Select($"codigo='{tcCodigo.Replace("'", "''")}'");
			if (lrBloqueados.Count() > 0)
			{
				ltEstadoBloqueado = Convert.ToBoolean(lrBloqueados[0]["bloqueado"]);
				if (lrBloqueados[0]["fechabloqueo"] == System.DBNull.Value)
					lzdFechaBloqueo = null;
				else
					lzdFechaBloqueo = Convert.ToDateTime(lrBloqueados[0]["fechabloqueo"]);
				
				// A set flag blocks only once the block date has arrived. With today's date as the
				// reference: no date, or tomorrow, gives not blocked; today or any earlier day
				// gives blocked.
				if (ltEstadoBloqueado)
				{
					if (!lzdFechaBloqueo.HasValue || lzdFechaBloqueo.Value.Date > DateTime.Today.Date)
						ltEstadoBloqueado = false;
				}
			}
            
			return ltEstadoBloqueado;            
        }

        /// <summary>
        /// Requires an active relation; _ManteTRelDestinatarios is dereferenced without a null
        /// check.
        /// </summary>
        protected bool codigoDeclarado(string tcCodigo)
        {
            return _oEntidad._ManteTRelDestinatarios._ExisteItem(tcCodigo);
        }

		/// <summary>
		/// Adds codes to the active relation after three filters applied in order: blocked for the
		/// communication's send type, already present, and client on leave. A code rejected by one
		/// filter is not checked by the later ones. Rejected codes are collected per reason and
		/// reported in one message each after the loop.
		/// </summary>
		protected void agregarDestinatarios(List<string> tlstCodigos)
		{
			Comunicados loc = null;
			
			string codigosBloqueados = "";
			DataTable ldtCodigosBloqueados = new DataTable();
			
			string codigosClientesBaja = "";
			// The leave filter applies only to communications whose type is Clientes or
			// CuentasContables and whose entity has _ExcluirClientesBaja set. Within it, only
			// codes that CONTABILIDAD._EsCliente recognises are looked up.
			bool ltExcluirClientesBaja = this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado && (this._oEntidad._TipoDestinatarios == TipoDestinatarios.Clientes || this._oEntidad._TipoDestinatarios == TipoDestinatarios.CuentasContables);
			if (ltExcluirClientesBaja)
			{
				loc = (Comunicados)this._oEntidad;
				ltExcluirClientesBaja = loc._ExcluirClientesBaja;	
			}
			
			bool ltComprobarBloqueados = this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado && 
				(this._oEntidad._TipoDestinatarios == TipoDestinatarios.Clientes || this._oEntidad._TipoDestinatarios == TipoDestinatarios.Proveedores ||
				 this._oEntidad._TipoDestinatarios == TipoDestinatarios.CuentasContables || this._oEntidad._TipoDestinatarios == TipoDestinatarios.Vendedores || 
				 this._oEntidad._TipoDestinatarios == TipoDestinatarios.Usuarios || this._oEntidad._TipoDestinatarios == TipoDestinatarios.ClientesPotenciales);
			
			// The blocked-codes table is fetched once for the whole list. The second argument is 0
			// for an e-mail send type and 1 for any other send type.
			if (ltComprobarBloqueados)
			{
				loc = (Comunicados)this._oEntidad;
				ldtCodigosBloqueados = FUNCTIONS._GetCliProBloqComu(Convert.ToInt32(this._oEntidad._TipoDestinatarios), (loc._TipoEnvio == TipoEnvioComunicados.EMail) ? 0 : 1);
			}
			
			string ldCodigosDeclarados = "";
			bool ldAgregarCodigo = true;
			foreach (string tcCodigo in tlstCodigos)
			{
				ldAgregarCodigo = true;
				
				if (ltComprobarBloqueados)
				{
					bool ltCodigoBloqueado = codigoBloqueadoComunicados(tcCodigo, ldtCodigosBloqueados);
				    if (ltCodigoBloqueado)
				    {
					    // Each rejected code is appended trimmed with ", ". For example, C1 and C2
					    // give "C1, C2, ", and the Substring after the loop drops the last two
					    // characters to give "C1, C2".
					    codigosBloqueados = codigosBloqueados + tcCodigo.Trim() + ", ";
				    }
				    ldAgregarCodigo = !ltCodigoBloqueado;
				}
				
				if (ldAgregarCodigo)
				{
					bool ltCodigoDeclarado = codigoDeclarado(tcCodigo);
					if (ltCodigoDeclarado)
					{
						ldCodigosDeclarados = ldCodigosDeclarados + tcCodigo.Trim() + ", ";
					}
					ldAgregarCodigo = !ltCodigoDeclarado;
				}
				
				if (ldAgregarCodigo)
				{
					if (ltExcluirClientesBaja)
				    {
				    	if (CONTABILIDAD._EsCliente(tcCodigo))
			        	{
					    	DateTime? tzdFechaBaja = null;
					    	bool ltClienteBaja = FUNCTIONS._BajaCliente(tcCodigo, out tzdFechaBaja);
					    	if (ltClienteBaja)
					    	{
				        		codigosClientesBaja = codigosClientesBaja + tcCodigo.Trim() + ", ";
					    	}
							ldAgregarCodigo = !ltClienteBaja;
			        	}
				   	}
				}

				if (ldAgregarCodigo)
				{
				    this._oEntidad._ManteTRelDestinatarios._NewItem(tcCodigo);
				}
			}

            // loc is non-null here, because ltComprobarBloqueados is true only for communication
            // entities, and that branch cast the entity into loc.
            if (ltComprobarBloqueados & !string.IsNullOrWhiteSpace(codigosBloqueados.Trim()))
			{
				codigosBloqueados = codigosBloqueados.Substring(0, codigosBloqueados.Length - 2);
                FUNCTIONS._MessageBox($"Los siguientes códigos de destinatarios no fueron añadidos puesto que se encuentran bloqueados para envío de comunicados tipo '{FUNCTIONS._Proper(loc._TipoEnvio.ToString())}':" + Environment.NewLine + Environment.NewLine + codigosBloqueados, "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
			
			if (!string.IsNullOrWhiteSpace(codigosClientesBaja.Trim()))
			{
				codigosClientesBaja = codigosClientesBaja.Substring(0, codigosClientesBaja.Length - 2);
                FUNCTIONS._MessageBox("Los siguientes códigos de clientes no fueron añadidos por que están dados de baja:" + Environment.NewLine + Environment.NewLine + codigosClientesBaja, "Clientes de baja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}

			// The current cell is set twice on the last row, ending on column 1 for communications
			// or column 0 otherwise.
			if (this.mtgDestinatarios._Grid.Rows.Count > 0)
			{
				this.mtgDestinatarios._Grid.CurrentCell = this.mtgDestinatarios._Grid[((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado) ? 2 : 1), this.mtgDestinatarios._Grid.Rows.Count - 1];
				this.mtgDestinatarios._Grid.CurrentCell = this.mtgDestinatarios._Grid[((this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado) ? 1 : 0), this.mtgDestinatarios._Grid.Rows.Count - 1];
			}
		}

		#endregion

		#region "Gestión eventos controles locales"

		/// <summary>
		/// Records the value shown when the combo gains focus as the baseline for the next change
		/// check.
		/// </summary>
		protected void ewcomboTipoDestinatarios_Enter(object sender, EventArgs e)
        {
            ewcombobox toCombo = (ewcombobox)sender;
            toCombo.Tag = toCombo.SelectedValue;
        }

		/// <summary>
		/// Virtual so derived pages can replace or wrap the import.
		/// </summary>
		protected virtual void btImportar_Click(object sender, EventArgs e)
		{
			this.importarFichero();
		}

		/// <summary>
		/// Deletes every imported recipient after the shared import checks. It refuses for
		/// externally generated communications, for an empty list, and for a communication where
		/// any recipient was already sent. The confirmation dialog is passed DialogResult.No and
		/// answering No cancels. Only the external-file collection is cleared.
		/// </summary>
		protected void btElimRegImp_Click(object sender, EventArgs e)
		{
			if (!this.validacionesGeneralesImportar())
			{
				return;
			}
			
			if (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado &&
				 ((Comunicados)this._oEntidad)._ComunicadoProcExterno)
			{
				FUNCTIONS._MessageBox("Comunicado generado externamente." + Environment.NewLine + Environment.NewLine + "No está permitido eliminar todos los registros en un comunicado de este tipo.", "Comunicados", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			
			string tcTitulo = (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "Grupos de destinatarios" : "Comunicados";
            string tcClave = (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado";
            if (this._oEntidad._ManteTRelDestinatarios._NumeroDestinatarios == 0)
            {
                FUNCTIONS._MessageBox("No hay destinatarios declarados en el " + tcClave, tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			
			if (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
			{
				int lnNumEnviados = this._oEntidad._ManteTRelDestinatarios._NumeroDestinatariosEnviados;
				if (lnNumEnviados > 0)
				{
					FUNCTIONS._MessageBox($"Hay destinatarios ({lnNumEnviados}) a los que ya se les ha enviado el comunicado." + Environment.NewLine + Environment.NewLine + "Imposible realizar la eliminación de todos los destinatarios.", tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			
			if (FUNCTIONS._MessageBox("¿Está seguro de querer eliminar todos los registros de destinatarios importados al " + tcClave + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
			{
				return;
			}
			
			this._oEntidad._DestinatariosFicheroExterno._DeleteItemAll();
		}

		/// <summary>
		/// Offers to open the file the last import was read from. Both a stored name and an
		/// existing file at that path are required. For communications, the question states whether
		/// the import came from a recipient group (_GrupoDest) or from an external file.
		/// </summary>
		protected void btVerFichero_Click(object sender, EventArgs e)
		{
			if (!this.validacionesGeneralesImportar())
			{
				return;
			}
			
			if (string.IsNullOrWhiteSpace(this._oEntidad._Imp_Fichero))
            {
				FUNCTIONS._MessageBox("No se ha podido detectar el nombre del fichero origen utilizado para la importación.", "Importación de fichero externo", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			if (!File.Exists(this._oEntidad._Imp_Fichero))
            {
				FUNCTIONS._MessageBox("No se ha podido localizar el fichero origen utilizado para la importación: " + Environment.NewLine + Environment.NewLine + this._oEntidad._Imp_Fichero, "Importación de fichero externo", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			
            string tcAdicionTitulo = "";
			if (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
			{
				var loC = (Comunicados)this._oEntidad;
				if (!string.IsNullOrWhiteSpace(loC._GrupoDest))
                {
					tcAdicionTitulo = "Importación realizada a partir del grupo de destinatarios '" + loC._GrupoDest + "'." + Environment.NewLine + Environment.NewLine;
                }
                else
                {
					tcAdicionTitulo = "Importación realizada a partir de fichero externo." + Environment.NewLine + Environment.NewLine;
				}
			}
			if (FUNCTIONS._MessageBox(tcAdicionTitulo + "¿Desea consultar el contenido del fichero origen utilizado para la importación " + this._oEntidad._Imp_Fichero.Trim() + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
            {
				// Passes the stored path to Process.Start, which with the .NET Framework defaults
				// lets the shell open the file with the program associated with its extension.
				Process.Start(this._oEntidad._Imp_Fichero);
			}
		}

		#endregion

		#region "Procedimientos importación destinatarios"
		
		/// <summary>
		/// Imports recipients from a file. It requires an empty recipient list and a dialog that
		/// reports _ImportadoOk, then a successful validarDatosPreImp. The existing external-file
		/// items are then cleared and one item is created per data row. Finally the file name, the
		/// mapped fields as JSON, the column titles and the key title are stored on the entity, and
		/// the grid columns are adapted to them.
		/// </summary>
		protected void importarFichero()
        {
            if (!this.validacionesGeneralesImportar())
            {
                return;
            }

            if (this._oEntidad._ManteTRelDestinatarios._NumeroDestinatarios > 0)
            {
            	FUNCTIONS._MessageBox("Ya hay destinatarios declarados." + Environment.NewLine + Environment.NewLine + "No se puede realizar la importación." + Environment.NewLine + Environment.NewLine + "Para poder realizar la importación de nuevos destinatarios no debe haber declarado ningún destinatario.", "Importación de fichero externo", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
            }

			ImportarDestinatariosBase ldImportar = new ImportarDestinatariosBase(this._oEntidad);
            ldImportar._Show();
            // Cancelling or failing inside the dialog returns before anything on the entity has
            // changed.
            if (!ldImportar._ImportarDatos._ImportadoOk)
            {
				ldImportar = null;	
				return;
			}
			
            string tcCampoClave;
			string tcCampoEmail;
            string tcCampoDireccion;
            string tcCampoCodPost;
            string tcCampoPoblacion;
            string tcCampoProvincia;
            if (!this.validarDatosPreImp(ldImportar, out tcCampoClave, out tcCampoEmail, out tcCampoDireccion, out tcCampoCodPost, out tcCampoPoblacion, out tcCampoProvincia))
            {
				return;
			}
			
            //Borra el anterior
            this._oEntidad._DestinatariosFicheroExterno._DeleteItemAll();
			
            //Obtiene el nº de columnas del fichero a importar
            int lnColFichImportar = ldImportar._ImportarDatos._dtInfo.Columns.Count;
            
            //Obtiene el tipo del destinatario para asignar sus campos por reflection
            Type tiposManteTRelDestFichExt = typeof(Negocio.Clases.DestinatariosFicheroExterno.DestinatarioFicheroExterno);
            
            Cursor.Current = Cursors.WaitCursor;
			
			
			// Cálculo de las columnas para el destino de envíos
			string lcDestino = "";
			string lcJsonDicCampoEmailDireccion = this.obtenerJsonCamposEmailDireccion(ldImportar);
            System.Collections.Generic.Dictionary<string, string> ldicCampoEmailDireccion = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<System.Collections.Generic.Dictionary<string, string>>(lcJsonDicCampoEmailDireccion);
			
            //Recorre las filas del datatable de datos importados del fichero
            foreach (DataRow ldRow in ldImportar._ImportarDatos._dtInfo.Rows)
            {
                // Each row becomes an item whose _Codigo is the value of the user-chosen key
                // column. Every file column is copied as trimmed text into the property of the
                // same position, for example file column 3 into _Campo3 from ItemArray[2].
                // validarDatosPreImp caps the title list (_campos) at 50.
                DestinatariosFicheroExterno.DestinatarioFicheroExterno loNew = this._oEntidad._DestinatariosFicheroExterno._NewItem(-1);
                loNew._Codigo = Convert.ToString(ldRow[tcCampoClave]);
                
                for (int i = 1; i <= lnColFichImportar; i++)
				{
                    PropertyInfo tPropiedad = tiposManteTRelDestFichExt.GetProperty("_Campo" + i.ToString().Trim());
                    string tcValor = Convert.ToString(ldRow.ItemArray[i - 1]).Trim();
                    tPropiedad.SetValue(loNew, tcValor);
                }
				
				if (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
				{
					// For communications, the send destination of each row is derived by the
					// entity from the row and the field-to-column map decoded above.
					lcDestino = ((Comunicados)this._oEntidad)._ObtenerColumnaDestinoDataRowFicheroExterno(ldRow, ldicCampoEmailDireccion);
					loNew._Destino = lcDestino;					
				}
            }
            Cursor.Current = Cursors.Default;
            this._oEntidad._Imp_Fichero = ldImportar._ImportarDatos._Fichero;
            this._oEntidad._Imp_CamposEmailDireccion = lcJsonDicCampoEmailDireccion;
            this._oEntidad._Imp_TitulosColumnas = String.Join(",", ldImportar._ImportarDatos._campos);
            this._oEntidad._Imp_TituloCampoClave = tcCampoClave;
            if (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                ((Comunicados)this._oEntidad)._GrupoDest = "";
            }

			this.adaptarColTitGridFicheroExterno(this._oEntidad._Imp_TitulosColumnas, tcCampoClave);
			ldImportar = null;
		}
		
		/// <summary>
		/// Decodes the stored field map written by obtenerJsonCamposEmailDireccion. Each output is
		/// the stored value "column @@ ordinal" for its key. When the JSON is empty the outputs
		/// stay empty strings. A key missing from the map makes TryGetValue set that output to null
		/// rather than "".
		/// </summary>
		protected void obtenerNombreColumnasDestinoFicheroExterno(IEntidadConDestinatarios toEntidad, out string tcEmail, out string tcDireccion, out string tcCodPostal, out string tcPoblacion, out string tcProvincia)
		{
			tcEmail = tcDireccion = tcCodPostal = tcPoblacion = tcProvincia = "";
			
			if (string.IsNullOrWhiteSpace(toEntidad._Imp_CamposEmailDireccion))
			{
				return;
			}
			
			System.Web.Script.Serialization.JavaScriptSerializer jsonJs = new System.Web.Script.Serialization.JavaScriptSerializer();			
            System.Collections.Generic.Dictionary<string, string> ldDic = jsonJs.Deserialize<System.Collections.Generic.Dictionary<string, string>>(toEntidad._Imp_CamposEmailDireccion);
			
			ldDic.TryGetValue("email", out tcEmail);
			ldDic.TryGetValue("direccion", out tcDireccion);
			ldDic.TryGetValue("cpostal", out tcCodPostal);
			ldDic.TryGetValue("poblacion", out tcPoblacion);			
			ldDic.TryGetValue("provincia", out tcProvincia);
		}

		/// <summary>
		/// Checks shared by import, delete-all and view-file. A parent code must be present, the
		/// type must be FicheroExterno and a relation must be active, otherwise the user is warned
		/// and false is returned.
		/// </summary>
		protected bool validacionesGeneralesImportar()
        {
			string tcTitulo = (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "Grupos de destinatarios" : "Comunicados";
            string tcClave = (this._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios) ? "grupo de destinatarios" : "comunicado";
            if (string.IsNullOrWhiteSpace(this._oEntidad._Codigo))
            {
				FUNCTIONS._MessageBox("No hay declarado ningún " + tcClave + " en pantalla.", tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
		
			if (this._oEntidad._TipoDestinatarios != TipoDestinatarios.FicheroExterno)
			{
				FUNCTIONS._MessageBox("El tipo de destinatario seleccionado no permite realizar esta acción.", tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
			
			if (this._oEntidad._ManteTRelDestinatarios == null)
			{
				FUNCTIONS._MessageBox("No se puede realizar la acción.", tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Validates the import dialog's output before any data changes. It requires a file name,
		/// at most 50 titles, a key column, and an e-mail column or an address column. Postal code,
		/// town and province are optional; when missing from _dicCampos, TryGetValue leaves those
		/// outputs null instead of the "" set at the start.
		/// </summary>
		protected bool validarDatosPreImp(ImportarDestinatariosBase toImportar, out string tcCampoClave, out string tcCampoEmail, out string tcCampoDireccion, out string tcCampoCodPost, out string tcCampoPoblacion, out string tcCampoProvincia)
		{
            tcCampoClave = "";
		    tcCampoEmail = "";
            tcCampoDireccion = "";
            tcCampoCodPost = "";
            tcCampoPoblacion = "";
            tcCampoProvincia = "";
            
            //validación nombre fichero
            if (string.IsNullOrWhiteSpace(toImportar._ImportarDatos._Fichero))
            {
				FUNCTIONS._MessageBox("No se ha detectado el nombre del fichero utilizado para la importación." + Environment.NewLine + Environment.NewLine + "Imposible realizar importación.", "Importación de fichero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
            //validación nº max col
            if (toImportar._ImportarDatos._campos.Count > 50)
            {
				FUNCTIONS._MessageBox($"El fichero que se pretende importar tiene más de 50 columnas ({toImportar._ImportarDatos._campos.Count.ToString().Trim()})." + Environment.NewLine + Environment.NewLine + "Imposible realizar importación.", "Importación de fichero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
			
			//validación nombre campo clave
			toImportar._ImportarDatos._dicCampos.TryGetValue(ImportarDestinatariosBase._ColumnaUsuario.clave, out tcCampoClave);
			if (string.IsNullOrWhiteSpace(tcCampoClave))
            {
				FUNCTIONS._MessageBox("No se ha detectado el campo clave de los registros importados." + Environment.NewLine + Environment.NewLine + "Imposible realizar importación.", "Importación de fichero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
            //validación nombre campo Email y Dirección (al menos uno)
            toImportar._ImportarDatos._dicCampos.TryGetValue(ImportarDestinatariosBase._ColumnaUsuario.email, out tcCampoEmail);
            toImportar._ImportarDatos._dicCampos.TryGetValue(ImportarDestinatariosBase._ColumnaUsuario.direccion, out tcCampoDireccion);
			if (string.IsNullOrWhiteSpace(tcCampoEmail) && string.IsNullOrWhiteSpace(tcCampoDireccion))
			{
				FUNCTIONS._MessageBox("No se ha detectado el nombre de la columna para el email ni el nombre de la columna para el campo dirección declarados por el usuario para el fichero a importar." + Environment.NewLine + Environment.NewLine + "Imposible realizar importación.", "Importación de fichero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
            toImportar._ImportarDatos._dicCampos.TryGetValue(ImportarDestinatariosBase._ColumnaUsuario.cpostal, out tcCampoCodPost);
            toImportar._ImportarDatos._dicCampos.TryGetValue(ImportarDestinatariosBase._ColumnaUsuario.poblacion, out tcCampoPoblacion);
			toImportar._ImportarDatos._dicCampos.TryGetValue(ImportarDestinatariosBase._ColumnaUsuario.provincia, out tcCampoProvincia);
			return true;
		}
		
		/// <summary>
		/// Serializes, as JSON, each user-mapped field whose column exists in the imported table.
		/// The key is the _ColumnaUsuario name and the value is "name @@ ordinal"; for example, a
		/// column "Correo" at position 4 gives "Correo @@ 4". Add cannot meet a duplicate key,
		/// because the source dictionary is itself keyed by that enum.
		/// </summary>
		protected string obtenerJsonCamposEmailDireccion(ImportarDestinatariosBase toImportar)
		{

			Dictionary<string, string> dicCampoEmailDireccion = new Dictionary<string, string>();
            foreach (KeyValuePair<ImportarDestinatariosBase._ColumnaUsuario, string> kvaColUsu in toImportar._ImportarDatos._dicCampos)
            {
                DataTable dtImp = toImportar._ImportarDatos._dtInfo;
                if (dtImp.Columns.Contains(kvaColUsu.Value))
                {
                    int lnCol = dtImp.Columns[kvaColUsu.Value].Ordinal;
                    dicCampoEmailDireccion.Add(kvaColUsu.Key.ToString(), kvaColUsu.Value + " @@ " + lnCol.ToString().Trim());
                }
            }
            System.Web.Script.Serialization.JavaScriptSerializer jsonJs = new System.Web.Script.Serialization.JavaScriptSerializer();
            string lcContent = jsonJs.Serialize(dicCampoEmailDireccion);
			return lcContent;
		}

		#endregion

		#region "Dispose"

		/// <summary>
		/// Standard dispose pattern: handlers are detached and owned components disposed only when
		/// called from Dispose, before the base releases the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.liberarRecursos();
			}
			
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// Removes exactly the handlers added by eventosControles, including the grid pair through
		/// eventosManteGrid. Removal takes effect because new delegates for the same instance
		/// method compare equal to the attached ones.
		/// </summary>
		private void liberarRecursos()
		{
			this.ewcomboTipoDestinatarios.Enter -= (new EventHandler(this.ewcomboTipoDestinatarios_Enter));
			this.ewcomboTipoDestinatarios.SelectedIndexChanged -= (new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged));
			this.btImportar.Click -= new EventHandler(btImportar_Click);
			this.btElimRegImp.Click -= new EventHandler(btElimRegImp_Click);
			this.btVerFichero.Click -= new EventHandler(btVerFichero_Click);
			this.eventosManteGrid(false);
		}
		#endregion

		#region "Diseñador de windows forms"
		
		/// <summary>
		/// Creates the six child controls and sets their positions, styles and texts. The grid
		/// settings made here are repeated by recrearMantegridDestinatarios when it rebuilds the
		/// grid, so a display change to mtgDestinatarios belongs in both places.
		/// </summary>
		private void InitializeComponent()
		{

			this.btVerFichero = new brinoria.objetos.ewbutton();
			this.btElimRegImp = new brinoria.objetos.ewbutton();
			this.btImportar = new brinoria.objetos.ewbutton();
			this.ewlblTipoDestinatarios = new brinoria.objetos.ewlabel();
			this.ewcomboTipoDestinatarios = new brinoria.objetos.ewcombobox();
			this.mtgDestinatarios = new brinoria.objetos.UserControls.Mantegrid();
			this.SuspendLayout();
			// 
			// btVerFichero
			// 
			this.btVerFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btVerFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btVerFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btVerFichero._Tooltip = "Mostrar contenido de fichero origen de la importación";
			this.btVerFichero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btVerFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btVerFichero.Location = new System.Drawing.Point(969, 40);
			this.btVerFichero.Name = "btVerFichero";
			this.btVerFichero.Size = new System.Drawing.Size(27, 25);
			this.btVerFichero.TabIndex = 13;
			this.btVerFichero.UseVisualStyleBackColor = true;
			// 
			// btElimRegImp
			// 
			this.btElimRegImp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btElimRegImp._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btElimRegImp._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btElimRegImp._Tooltip = "Eliminar todos los registros importados";
			this.btElimRegImp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btElimRegImp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btElimRegImp.Location = new System.Drawing.Point(939, 40);
			this.btElimRegImp.Name = "btElimRegImp";
			this.btElimRegImp.Size = new System.Drawing.Size(29, 25);
			this.btElimRegImp.TabIndex = 12;
			this.btElimRegImp.UseVisualStyleBackColor = true;
			// 
			// btImportar
			// 
			this.btImportar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.btImportar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btImportar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btImportar._Tooltip = "Importar registros de fichero Excel, CSV, XML, JSON";
			this.btImportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btImportar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btImportar.Location = new System.Drawing.Point(701, 40);
			this.btImportar.Name = "btImportar";
			this.btImportar.Size = new System.Drawing.Size(235, 25);
			this.btImportar.TabIndex = 11;
			this.btImportar.Text = "&Importar Excel, CSV, XML, JSON";
			this.btImportar.UseVisualStyleBackColor = true;
			// 
			// ewlblTipoDestinatarios
			// 
			this.ewlblTipoDestinatarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblTipoDestinatarios.AutoSize = true;
			this.ewlblTipoDestinatarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblTipoDestinatarios.Location = new System.Drawing.Point(6, 8);
			this.ewlblTipoDestinatarios.Name = "ewlblTipoDestinatarios";
			this.ewlblTipoDestinatarios.Size = new System.Drawing.Size(116, 17);
			this.ewlblTipoDestinatarios.TabIndex = 10;
			this.ewlblTipoDestinatarios.Text = "Tipo destinatarios:";
			// 
			// ewcomboTipoDestinatarios
			// 
			this.ewcomboTipoDestinatarios._DescripcionError = "";
			this.ewcomboTipoDestinatarios._DescripcionOpcional = null;
			this.ewcomboTipoDestinatarios._EditMode = false;
			this.ewcomboTipoDestinatarios._ErrorValidation = false;
			this.ewcomboTipoDestinatarios._EsOpcionalConfigUser = false;
			this.ewcomboTipoDestinatarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewcomboTipoDestinatarios._PermitirConfigUser = true;
			this.ewcomboTipoDestinatarios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewcomboTipoDestinatarios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewcomboTipoDestinatarios._UsuarioPermiteConfigUser = false;
			this.ewcomboTipoDestinatarios.BackColor = System.Drawing.SystemColors.Window;
			this.ewcomboTipoDestinatarios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewcomboTipoDestinatarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewcomboTipoDestinatarios.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewcomboTipoDestinatarios.Location = new System.Drawing.Point(130, 6);
			this.ewcomboTipoDestinatarios.Name = "ewcomboTipoDestinatarios";
			this.ewcomboTipoDestinatarios.Size = new System.Drawing.Size(262, 24);
			this.ewcomboTipoDestinatarios.TabIndex = 9;
			// 
			// mtgDestinatarios
			// 
			this.mtgDestinatarios._Anadir_Location = new System.Drawing.Point(0, 0);
			this.mtgDestinatarios._Anadir_Text = "&Añadir";
			this.mtgDestinatarios._Anadir_Tooltip = "";
			this.mtgDestinatarios._Borrar_Location = new System.Drawing.Point(82, 221);
			this.mtgDestinatarios._Borrar_Text = "&Borrar";
			this.mtgDestinatarios._Borrar_Tooltip = "";
			this.mtgDestinatarios._CurrentCel = null;
			this.mtgDestinatarios._Insertar_Text = "Insertar";
			this.mtgDestinatarios._Insertar_Tooltip = "";
			this.mtgDestinatarios._InsertarConIntro = true;
			this.mtgDestinatarios._ManteTRel = null;
			this.mtgDestinatarios._MostrarBrowMante = false;
			this.mtgDestinatarios._PrintTitle = null;
			this.mtgDestinatarios._ReadOnly = false;
			this.mtgDestinatarios._RecuadroVisible = false;
			this.mtgDestinatarios._Tactil = false;
			this.mtgDestinatarios._Texto_Borrar_Registro = "¿Desea borrar el destinatario seleccionado?";
			this.mtgDestinatarios.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mtgDestinatarios.Location = new System.Drawing.Point(1, 36);
			this.mtgDestinatarios.Name = "mtgDestinatarios";
			this.mtgDestinatarios.Size = new System.Drawing.Size(997, 414);
			this.mtgDestinatarios.TabIndex = 8;
			// 
			// GridDestinatariosBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.btVerFichero);
			this.Controls.Add(this.btElimRegImp);
			this.Controls.Add(this.btImportar);
			this.Controls.Add(this.ewlblTipoDestinatarios);
			this.Controls.Add(this.ewcomboTipoDestinatarios);
			this.Controls.Add(this.mtgDestinatarios);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "GridDestinatariosBase";
			this.Size = new System.Drawing.Size(1001, 452);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
    }
}
