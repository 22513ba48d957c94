/*
 * Provides a tab page for a deposit-of-accounts record with two editable grids: companies in the
 * control chain (intervinientes) and participated companies. The two-argument constructor stores
 * the maintenance object and the owning form, then constructorVarios links each grid to its list
 * on DepositoCuentas and sets column widths. Before a new row is added, each grid's handler counts
 * the rows whose Fila_Plena() returns true and refuses the add once 40 are present. The
 * intervinientes grid also notifies the form's observers with a check object first, and can refuse
 * the row based on that result and the period start year.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
	public class DepositoCuentasTitularCadenaCapital : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
	{
		#region "Declaraciones"
		#endregion

		#region "Propiedades"

		/// <summary>
		/// Casts the shared _ewMante, so the page only works when it was built with a
		/// DepositoCuentas; any other type throws InvalidCastException on access.
		/// </summary>
		public DepositoCuentas _oDeposito
		{
			get { return (DepositoCuentas)_ewMante; }
		}

		#endregion

		#region "Constructor/Destructor"

		/// <summary>
		/// Only builds the controls: no handlers are attached and _ewMante stays unset, so
		/// _oDeposito returns null.
		/// </summary>
		public DepositoCuentasTitularCadenaCapital()
		{
			InitializeComponent();
		}

		public DepositoCuentasTitularCadenaCapital(brinoria.ewbase.ewMante toDepositoCuentas, brinoria.formul.FormBase loForm = null)
		{
			InitializeComponent();
			if (!this.DesignMode)
			{
				eventosControles();
				// _ewMante must be assigned before constructorVarios, which reads _oDeposito
				// straight away.
				_ewMante = toDepositoCuentas;
				_oForm = loForm;
				constructorVarios();
			}
		}
        #endregion

        #region "Overrides"

        /// <summary>
        /// One flag drives both grids, so they are always locked or unlocked together.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
		{
			this.mtgDetalleIntervinientes._ReadOnly = llReadOnlyPaginas;
			this.mtgDetalleParticipada._ReadOnly = llReadOnlyPaginas;

		}
		public override void _Binding()
		{
			base._Binding();
		}
		#endregion

		#region "Eventos"

		#region "Método constructor"

		private void constructorVarios()
		{
			// Codigo de la pagina de Sociedades

			this.mtgDetalleIntervinientes._Row_New_Before += new Mantegrid._Row_New_Before_Handler(MtgDetalleIntervinientes__Row_New_Before);
			DepositoCuentas.DepositoCuentasPFInd oListaSociedadPFInd = _oDeposito._DepositoCuentasPFInd;
			this.mtgDetalleIntervinientes._Grid.ScrollBars = ScrollBars.Both;
			// The grid is attached only when the list has none yet, so a grid linked earlier is
			// kept and not replaced.
			if (oListaSociedadPFInd._Grid == null)
				oListaSociedadPFInd._Grid = this.mtgDetalleIntervinientes;

            // Modifican para mostrar bien las columnas en la entrada de datos.
            this.mtgDetalleIntervinientes._Grid.Columns["_Niffisica"].Width = 160;
            this.mtgDetalleIntervinientes._Grid.Columns["_Niffisica"].MinimumWidth = 160;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nivel"].MinimumWidth = 130;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nivel"].Width = 130;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nifjurid"].Width = 160;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nifjurid"].MinimumWidth = 160;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nacional"].Width = 110;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nacional"].MinimumWidth = 80;
            this.mtgDetalleIntervinientes._Grid.Columns["_Densocial"].Width = 200;
            this.mtgDetalleIntervinientes._Grid.Columns["_Densocial"].MinimumWidth = 180;
            this.mtgDetalleIntervinientes._Grid.Columns["_Domsocial"].Width = 200;
            this.mtgDetalleIntervinientes._Grid.Columns["_Domsocial"].MinimumWidth = 180;
            this.mtgDetalleIntervinientes._Grid.Columns["_Lei"].Width = 180;
            this.mtgDetalleIntervinientes._Grid.Columns["_Lei"].MinimumWidth = 14;


            // Codigo de la pagina de Participadas

            this.mtgDetalleParticipada._Row_New_Before += new Mantegrid._Row_New_Before_Handler(MtgDetalleParticipada__Row_New_Before);
			DepositoCuentas.DepositoCuentasPFIndDe oListaParticipadaPFInd = _oDeposito._DepositoCuentasPFIndDe;
			this.mtgDetalleParticipada._Grid.ScrollBars = ScrollBars.Both;
            if (oListaParticipadaPFInd._Grid == null)
                oListaParticipadaPFInd._Grid = this.mtgDetalleParticipada;

            // Modifican para mostrar bien las columnas en la entrada de datos. 
            this.mtgDetalleParticipada._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.mtgDetalleParticipada._Grid.Columns["_Nif"].Width = 200;
            this.mtgDetalleParticipada._Grid.Columns["_Nif"].MinimumWidth = 80;
            this.mtgDetalleParticipada._Grid.Columns["_NifP"].Width = 200;
            this.mtgDetalleParticipada._Grid.Columns["_NifP"].MinimumWidth = 80;
            this.mtgDetalleParticipada._Grid.Columns["_NifD"].Width = 200;
            this.mtgDetalleParticipada._Grid.Columns["_NifD"].MinimumWidth = 80;
            this.mtgDetalleParticipada._Grid.Columns["_PorcenPart"].Width = 200;
            this.mtgDetalleParticipada._Grid.Columns["_PorcenPart"].MinimumWidth = 80;
        }
		#endregion

		private void MtgDetalleIntervinientes__Row_New_Before(ref bool tlOk, bool tlInsert = false)
		{
			// The check object is handed to every observer registered on the form, and
			// _ContieneFilasCapital is read back afterwards; _oForm must therefore be a
			// frmDepositoCuentas.
			ComprobacionDatosTitularFisica25 comprobacion = new ComprobacionDatosTitularFisica25(this);
			comprobacion._TipoMensaje = (int)ComprobacionDatosTitularFisica25.EnumMensajes.MensajeAviso_AccionDirecta;
			comprobacion._TipoComprobacionCapitalVoto = (int)ComprobacionDatosTitularFisica25.EnumTipoCapitalVoto.Capital;

			((frmDepositoCuentas)this._oForm)._lisObservadoresComprobacionDatosTitularFisica25.ForEach(loEle => loEle.OnNext(comprobacion));

			// The row is refused without a message only when no capital rows are reported and the
			// period starts in 2022 or later; for example, a start of 2021-06-01 gives year 2021
			// and falls through to the row count. A null variable converts to DateTime.MinValue,
			// whose year is 1.
			if (!comprobacion._ContieneFilasCapital)
				if (Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini")).Year >= 2022)
				{
					tlOk = false;
					return;
				}
			int nRegistros = 0;
			foreach (DepositoCuentas.DepositoCuentasPFInd.PersonaFisicaInd oSociedad in _oDeposito._DepositoCuentasPFInd._Items)
			{
				if (oSociedad.Fila_Plena())
					nRegistros++;
			}
			
			// A count above 39 means 40 full rows already exist: 39 still allows the 40th row, and
			// 40 blocks it. Rows that are not full are not counted toward the limit.
			if (nRegistros > 39)
			{
				brinoria.functions.FUNCTIONS._MessageBox("No se pueden añadir más de 40 registros en este apartado.", "Cadena de control", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tlOk = false;
				return;
			}
		}

		/// <summary>
		/// Applies the same 40-row limit to the participated grid, without the capital check.
		/// </summary>
		private void MtgDetalleParticipada__Row_New_Before(ref bool tlOk, bool tlInsert = false)
		{
			int nRegistros = 0;
			foreach (DepositoCuentas.DepositoCuentasPFIndDe.PersonaFisicaIndDe oSociedad in _oDeposito._DepositoCuentasPFIndDe._Items)
			{
				if (oSociedad.Fila_Plena())
					nRegistros++;
			}

			if (nRegistros > 39)
			{
				brinoria.functions.FUNCTIONS._MessageBox("No se pueden añadir más de 40 registros en este apartado.", "Cadena de control", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tlOk = false;
				return;
			}
		}

		#endregion

		#region "Código generado por el Diseñador de Windows Forms"

		private System.ComponentModel.IContainer components;
		private brinoria.objetos.UserControls.ewPanelTitulo panelDetalleSociedades;
		private brinoria.objetos.UserControls.Mantegrid mtgDetalleIntervinientes;
		private brinoria.objetos.ewlabel lblControlParticipacionCapitalA;
		private brinoria.objetos.UserControls.ewPanelTitulo panelDetalleParticipada;
		private brinoria.objetos.ewlabel lblControlParticipacionCapitalB;
		private brinoria.objetos.UserControls.Mantegrid mtgDetalleParticipada;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Contained components are released only on an explicit dispose, not during
			// finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region "- Designer generated code -"

        /// <summary>
        /// Layout is suspended on both panels and on the page until every child control is
        /// configured, then resumed without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelDetalleSociedades = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblControlParticipacionCapitalA = new brinoria.objetos.ewlabel();
            this.mtgDetalleIntervinientes = new brinoria.objetos.UserControls.Mantegrid();
            this.panelDetalleParticipada = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblControlParticipacionCapitalB = new brinoria.objetos.ewlabel();
            this.mtgDetalleParticipada = new brinoria.objetos.UserControls.Mantegrid();
            this.panelDetalleSociedades._Panel.SuspendLayout();
            this.panelDetalleSociedades.SuspendLayout();
            this.panelDetalleParticipada._Panel.SuspendLayout();
            this.panelDetalleParticipada.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDetalleSociedades._Panel
            // 
            this.panelDetalleSociedades._Panel.Controls.Add(this.lblControlParticipacionCapitalA);
            this.panelDetalleSociedades._Panel.Controls.Add(this.mtgDetalleIntervinientes);
            this.panelDetalleSociedades._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelDetalleSociedades._Panel.Name = "_Panel";
            this.panelDetalleSociedades._Panel.Size = new System.Drawing.Size(1000, 270);
            this.panelDetalleSociedades._Panel.TabIndex = 1;
            this.panelDetalleSociedades._Titulo = "III.a Control a través de participación en el capital";
            // 
            // panelDetalleSociedades
            // 
            this.panelDetalleSociedades.AllowDrop = true;
            this.panelDetalleSociedades.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDetalleSociedades.BackColor = System.Drawing.SystemColors.Control;
            this.panelDetalleSociedades.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDetalleSociedades.Location = new System.Drawing.Point(0, 0);
            this.panelDetalleSociedades.Margin = new System.Windows.Forms.Padding(0);
            this.panelDetalleSociedades.Name = "panelDetalleSociedades";
            this.panelDetalleSociedades.Size = new System.Drawing.Size(1000, 282);
            this.panelDetalleSociedades.TabIndex = 3;
            // 
            // lblControlParticipacionCapitalA
            // 
            this.lblControlParticipacionCapitalA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblControlParticipacionCapitalA.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblControlParticipacionCapitalA.Location = new System.Drawing.Point(13, 28);
            this.lblControlParticipacionCapitalA.Name = "lblControlParticipacionCapitalA";
            this.lblControlParticipacionCapitalA.Size = new System.Drawing.Size(831, 32);
            this.lblControlParticipacionCapitalA.TabIndex = 3;
            this.lblControlParticipacionCapitalA.Text = "Detalle de las sociedades que intervienen en la cadena de control para cada titula" +
    "r cumplimentado en la tabla I.a de la pestaña: Persona física % > 25% con partic" +
    "ipación indirecta";
            // 
            // mtgDetalleIntervinientes
            // 
            this.mtgDetalleIntervinientes._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgDetalleIntervinientes._Anadir_Text = "Añadir";
            this.mtgDetalleIntervinientes._Anadir_Tooltip = "";
            this.mtgDetalleIntervinientes._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgDetalleIntervinientes._Borrar_Text = "Borrar";
            this.mtgDetalleIntervinientes._Borrar_Tooltip = "";
            this.mtgDetalleIntervinientes._CurrentCel = null;
            this.mtgDetalleIntervinientes._Insertar_Text = "Insertar";
            this.mtgDetalleIntervinientes._Insertar_Tooltip = "";
            this.mtgDetalleIntervinientes._InsertarConIntro = true;
            this.mtgDetalleIntervinientes._ManteTRel = null;
            this.mtgDetalleIntervinientes._MostrarBrowMante = false;
            this.mtgDetalleIntervinientes._PrintTitle = null;
            this.mtgDetalleIntervinientes._ReadOnly = false;
            this.mtgDetalleIntervinientes._RecuadroVisible = true;
            this.mtgDetalleIntervinientes._Tactil = false;
            this.mtgDetalleIntervinientes._Texto_Borrar_Registro = "";
            this.mtgDetalleIntervinientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgDetalleIntervinientes.Location = new System.Drawing.Point(0, 63);
            this.mtgDetalleIntervinientes.Name = "mtgDetalleIntervinientes";
            this.mtgDetalleIntervinientes.Size = new System.Drawing.Size(996, 175);
            this.mtgDetalleIntervinientes.TabIndex = 2;
            // 
            // panelDetalleParticipada
            // 
            this.panelDetalleParticipada._Panel.AllowDrop = true;
            this.panelDetalleParticipada._Panel.Controls.Add(this.mtgDetalleParticipada);
            this.panelDetalleParticipada._Panel.Controls.Add(this.lblControlParticipacionCapitalB);
            this.panelDetalleParticipada._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetalleParticipada._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelDetalleParticipada._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelDetalleParticipada._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelDetalleParticipada._Panel.Name = "_Panel";
            this.panelDetalleParticipada._Panel.Size = new System.Drawing.Size(1000, 231);
            this.panelDetalleParticipada._Panel.TabIndex = 1;
            this.panelDetalleParticipada._Titulo = "IV.a Control a través de participación en el capital";
            // 
            // panelDetalleParticipada
            // 
            this.panelDetalleParticipada.AllowDrop = true;
            this.panelDetalleParticipada.BackColor = System.Drawing.SystemColors.Control;
            this.panelDetalleParticipada.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDetalleParticipada.Location = new System.Drawing.Point(0, 242);
            this.panelDetalleParticipada.Margin = new System.Windows.Forms.Padding(0);
            this.panelDetalleParticipada.Name = "panelDetalleParticipada";
            this.panelDetalleParticipada.Size = new System.Drawing.Size(1000, 231);
            this.panelDetalleParticipada.TabIndex = 4;
            // 
            // lblControlParticipacionCapitalB
            // 
            this.lblControlParticipacionCapitalB._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblControlParticipacionCapitalB.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblControlParticipacionCapitalB.Location = new System.Drawing.Point(13, 32);
            this.lblControlParticipacionCapitalB.Name = "lblControlParticipacionCapitalB";
            this.lblControlParticipacionCapitalB.Size = new System.Drawing.Size(831, 19);
            this.lblControlParticipacionCapitalB.TabIndex = 4;
            this.lblControlParticipacionCapitalB.Text = "Detalle de las sociedades que intervienen en la cadena de control, tabla III.a, e" +
    "l % de participación directa del participante en la participada";
            // 
            // mtgDetalleParticipada
            // 
            this.mtgDetalleParticipada._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgDetalleParticipada._Anadir_Text = "Añadir";
            this.mtgDetalleParticipada._Anadir_Tooltip = "";
            this.mtgDetalleParticipada._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgDetalleParticipada._Borrar_Text = "Borrar";
            this.mtgDetalleParticipada._Borrar_Tooltip = "";
            this.mtgDetalleParticipada._CurrentCel = null;
            this.mtgDetalleParticipada._Insertar_Text = "Insertar";
            this.mtgDetalleParticipada._Insertar_Tooltip = "";
            this.mtgDetalleParticipada._InsertarConIntro = true;
            this.mtgDetalleParticipada._ManteTRel = null;
            this.mtgDetalleParticipada._MostrarBrowMante = false;
            this.mtgDetalleParticipada._PrintTitle = null;
            this.mtgDetalleParticipada._ReadOnly = false;
            this.mtgDetalleParticipada._RecuadroVisible = true;
            this.mtgDetalleParticipada._Tactil = false;
            this.mtgDetalleParticipada._Texto_Borrar_Registro = "";
            this.mtgDetalleParticipada.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgDetalleParticipada.Location = new System.Drawing.Point(3, 54);
            this.mtgDetalleParticipada.Name = "mtgDetalleParticipada";
            this.mtgDetalleParticipada.Size = new System.Drawing.Size(996, 175);
            this.mtgDetalleParticipada.TabIndex = 5;
            // 
            // DepositoCuentasTitularCadenaCapital
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelDetalleParticipada);
            this.Controls.Add(this.panelDetalleSociedades);
            this.Name = "DepositoCuentasTitularCadenaCapital";
            this.Size = new System.Drawing.Size(1010, 550);
            this.panelDetalleSociedades._Panel.ResumeLayout(false);
            this.panelDetalleSociedades.ResumeLayout(false);
            this.panelDetalleParticipada._Panel.ResumeLayout(false);
            this.panelDetalleParticipada.ResumeLayout(false);
            this.ResumeLayout(false);

         }
			#endregion

        #endregion
    }
}
