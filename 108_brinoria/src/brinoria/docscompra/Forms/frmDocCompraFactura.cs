/*
 * Purchase invoice form built on frmDocCompra. Every constructor funnels into one shared setup
 * that creates or takes an ewDocCompraFACTURA, points its navigation at the C_ALBCOM header table
 * joined with its D_ALBCOM lines for the current company, then loads the screen profile and keeps
 * whether that worked. _Init refuses to open when that load failed; otherwise it splits its first
 * parameter into series and number and loads the document. The read-only check also records, in
 * _ReadOnlyAlbaranFacturado, whether the lock comes from a filled _Asi. Document events are always
 * unsubscribed before being subscribed again.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.docscompra.UserControls;
using brinoria.@global;
using brinoria.interficies;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra.Forms
{
    public class frmDocCompraFactura : frmDocCompra, IFormReadOnlyFactura
    {

        #region VARIABLES

        /// <summary>
        /// Backing field for _ReadOnlyAlbaranFacturado; only
        /// _Controles_En_Formulario_De_Solo_Lectura sets it true.
        /// </summary>
        bool _lReadOnlyAlbaranFacturado = false;

        public bool _ReadOnlyAlbaranFacturado { get => _lReadOnlyAlbaranFacturado; set => _lReadOnlyAlbaranFacturado = value; }

        /// <summary>
        /// Starts true and is replaced by the result of frm_Perfil_Load in the shared setup; _Init
        /// returns false at once while it is false.
        /// </summary>
        bool _lOk = true;
        public bool _Abriendo { get => _lOk; }
        #endregion

        #region CONSTRUCTORES

        public frmDocCompraFactura()
        {
            frmDocCompraFactura_Constructor();
        }

        public frmDocCompraFactura(string tcPantalla)
        {
            // Clears _Mantener_Ejecucion before the shared setup; tcPantalla is not read.
            _Mantener_Ejecucion = false;
            frmDocCompraFactura_Constructor();
        }

		public frmDocCompraFactura( int tnCodigo )
		{
			frmDocCompraFactura_Constructor( tnCodigo );
		}

        public frmDocCompraFactura(ewDocCompraFACTURA toewDocCompraFACTURA)
        {
            // Assigned before the shared setup so the null check there keeps this document instead
            // of creating a new one.
            _Documento = toewDocCompraFACTURA;
            frmDocCompraFactura_Constructor();
        }

		void frmDocCompraFactura_Constructor( int tnCodigo = 0 )
		{
			InitializeComponent();

			if (_Documento == null) _Documento = new ewDocCompraFACTURA(this);

			// The navigation key is company, supplier and invoice. The condition limits rows to
			// the current wc_empresa and to rows whose FACTURA is not empty.
			_Documento._Navegacion._Clave = "C.EMPRESA,C.PROVEEDOR,C.FACTURA";
			_Documento._Navegacion._Condicion = "C.EMPRESA='" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + "' AND C.FACTURA !='' ";
			_Documento._Navegacion._DataBase = "";
            
			_Documento._Navegacion._Tabla = DB.SQLDatabase("GESTION", "C_ALBCOM") + " C ";
            // Header and line rows are matched on both EMPRESA and NUMERO.
            _Documento._Navegacion._Tabla += " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO ";

			_lGestion = false;
			_Pantalla = "factucom";
			_Modulo = "2";

			// Runs last, after the document and navigation are configured.
			_lOk = frm_Perfil_Load(tnCodigo);
		}

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // While the form sits far left of the screen (X below -9000), every command key is
            // reported as handled, so none reaches the base processing.
            if (Location.X < -9000)
            {
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #endregion

        #region FUNCIONES PUBLICAS

        /// <summary>
        /// Empty override, so this form runs none of the base start-up screen loading.
        /// </summary>
        protected override void _Cargar_Pantallas_Inicio()
        {

        }

        public override void _Pasar_Foco_Numero()
        {
            if (!_lGestion)
            {
                // Focus goes to the supplier first when it is empty, otherwise to the number when
                // that is empty. The supplier box is made editable before it is focused.
                if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
                {
                    Control _Control = Devolver_Control_Del_Perfil("txtProveedorDocCompra");
                    if (_Control != null)
                    {
                        txtProveedorDocCompra _txtNo = (txtProveedorDocCompra)_Control;
                        _txtNo._ReadOnly = false;

                        _txtNo.Focus();
                    }
                }
                else if (string.IsNullOrWhiteSpace(_Documento._Numero))
                {
                    Control _Control = Devolver_Control_Del_Perfil("txtNumDocCompra");
                    if (_Control != null)
                    {
                        _Control.Focus();
                    }

                }
            }
            // Checked after the block above, so when _Asi is filled the article grid takes the
            // focus last.
            if (!string.IsNullOrWhiteSpace(_Documento._Asi))
            {
                Control _Control = Devolver_Control_Del_Perfil("gridArtDocCompra");
                if (_Control != null)
                {
                    _Control.Focus();
                }
            }

        }

		public override bool _Init(object[] taParams)
		{
            if (!_lOk)
            {
                return false;
            }

            bool _Init = true;

            string lcEmpresa = string.Empty;
            string lcDocumento = string.Empty;
            string lcSerie = string.Empty;

			lcEmpresa = Convert.ToString( EW_GLOBAL._GetVariable("wc_empresa") );

			if ( taParams != null &&
				 taParams.Length > 0 )
			{
				// Both lengths come from the field-length dictionary. For example, with ln_digitos
				// 2 and ln_FACTCOMPRA 10, "A1123" gives series "A1" and document "123"
				// right-aligned to ten characters, with seven leading spaces.
				int ln_digitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
				int ln_FACTCOMPRA = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

				// The parameter must be at least ln_digitos characters long, or Substring throws.
				lcSerie = taParams[0].ToString().Substring(0, ln_digitos);
				lcDocumento = taParams[0].ToString().Substring(ln_digitos).Trim().PadLeft (ln_FACTCOMPRA, ' ');

                // The load is skipped when any part is blank, and _Init then stays true.
                if (!string.IsNullOrWhiteSpace(lcEmpresa) &&
                    !string.IsNullOrWhiteSpace(lcDocumento) &&
                    !string.IsNullOrWhiteSpace(lcSerie))
                {
                    _Init = _Documento._Load(lcEmpresa, lcDocumento, lcSerie);
                }
			}

            return _Init;
		}

		public override bool _Controles_En_Formulario_De_Solo_Lectura()
		{
            // Read-only when there is no document, no number, or the document is flagged
            // read-only. In those cases the facturado flag is cleared.
            bool _Controles = _Documento == null || string.IsNullOrWhiteSpace(_Documento._Numero) || _Documento._Solo_Lectura;

            if (!_Controles)
            {
                // A numbered, editable document still becomes read-only when _Asi is filled, and
                // only this case sets _ReadOnlyAlbaranFacturado. For example, number "15" with
                // _Asi "7" gives true for both.
                _ReadOnlyAlbaranFacturado = _Controles = _Documento == null || !string.IsNullOrWhiteSpace(_Documento._Asi);
            }
            else
            {
                _ReadOnlyAlbaranFacturado = false;
            }

            return _Controles;
		}

        /// <summary>
        /// Returns false when the form is hidden or no invoice line has the given _Numero.
        /// Otherwise it selects the first matching line in the article grid and returns true.
        /// </summary>
        public bool _SearcDocumentoFocus(string tcNumero)
        {
            if (!this.Visible)
            {
                return false;
            }

            bool Retorno = false;
            
            gridArtDocCompra GridArtCompra = (gridArtDocCompra)Devolver_Control_Del_Perfil("gridArtDocCompra");

            List<ewDocCompraLinALBARAN> _lineas = ((ewDocCompraFACTURA)_Documento)._Lineas.Where(lineas => lineas._Numero == tcNumero).ToList<ewDocCompraLinALBARAN>();
            if (_lineas != null && _lineas.Count > 0)
            {
                // When the grid's current cell is on row 0 and several lines match, the grid is
                // focused and the second match is selected before the first.
                if (GridArtCompra._CurrentCel.RowIndex == 0 && _lineas.Count > 1)
                {
                    GridArtCompra.Focus();
                    GridArtCompra._Fila_Sel(_lineas[1]);
                }

                GridArtCompra._Fila_Sel(_lineas[0]);
                Retorno = true;
            }

            return Retorno;
        }

        #endregion

        #region EVENTOS

		protected override void Suscripcion_Eventos()
		{
			// Removing first keeps repeated calls from attaching each handler twice. Removal works
			// because a new delegate with the same target and method compares equal to the one
			// added.
			CancelarSuscripcion_Eventos();

			ewDocCompraFACTURA _DocFactura = (ewDocCompraFACTURA)_Documento;

			_DocFactura._Event_Camps_Cab_Change += new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Camps_Cab_Change_Handler(_Events_DocVen__Event_Camps_Cab_Change) ;
			_DocFactura._Event_Camps_Lin_Change += new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Camps_Lin_Change_Handler(_Events_DocVen__Event_Camps_Lin_Change) ;
			_DocFactura._Event_Camps_Pie_Change += new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Camps_Pie_Change_Handler(_Events_DocVen__Event_Camps_Pie_Change) ;
			_DocFactura._Event_Camps_Lin_Focus_Change += new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Camps_Lin_Focus_Change_Handler(_Events_DocVen__Event_Camps_Lin_Focus_Change) ;
			_DocFactura._Event_Refrescar_Form += new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Refrescar_Form_Handler(_Events_DocVen__Event_Refrescar_Form) ;
		}

		protected override void CancelarSuscripcion_Eventos()
		{
			ewDocCompraFACTURA _DocFactura = (ewDocCompraFACTURA)_Documento;

			_DocFactura._Event_Camps_Cab_Change -= new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Camps_Cab_Change_Handler(_Events_DocVen__Event_Camps_Cab_Change) ;
			_DocFactura._Event_Camps_Lin_Change -= new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Camps_Lin_Change_Handler(_Events_DocVen__Event_Camps_Lin_Change) ;
			_DocFactura._Event_Camps_Pie_Change -= new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Camps_Pie_Change_Handler(_Events_DocVen__Event_Camps_Pie_Change) ;
			_DocFactura._Event_Camps_Lin_Focus_Change -= new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Camps_Lin_Focus_Change_Handler(_Events_DocVen__Event_Camps_Lin_Focus_Change) ;
			_DocFactura._Event_Refrescar_Form -= new DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>._Event_Refrescar_Form_Handler(_Events_DocVen__Event_Refrescar_Form) ;
		}

		/// <summary>
		/// This handler, like the other three document-event handlers below, has an empty body.
		/// </summary>
		private void _Events_DocVen__Event_Camps_Cab_Change( CampsDocCompraCab teCampo, ewCampo toewCampo )
		{

		}

		private void _Events_DocVen__Event_Camps_Lin_Change( CampsDocCompraLin teCampo, object toLinia, ewCampo toewCampo )
		{

		}

		private void _Events_DocVen__Event_Camps_Pie_Change( CampsDocCompraPie teCampo, ewCampo toewCampo )
		{

		}

		private void _Events_DocVen__Event_Camps_Lin_Focus_Change( CampsDocCompraLin teColumna, object toLinia, int tnNumLinAnterior, int tnNumLinActual, bool tlSituar )
		{

		}

        #endregion

        #region Métodos

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container created in InitializeComponent, then lets the base
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Métodos generados por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "frmDocCompraFactura";
            this.Name = "frmDocCompraFactura";
        }

        #endregion
    }
}
