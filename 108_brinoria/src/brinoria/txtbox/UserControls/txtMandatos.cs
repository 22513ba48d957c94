/*
 * Code box for a customer's payment mandates, kept in the comunes mandatos table. Setting _Cliente
 * copies the code and the three "all mandates when customer empty" settings into a private Cliente
 * object. _Mandato_Vigente queries that object with _Banc_Cli and _Vigencia to build the browser's
 * custom DataTable, and changing _Vigencia rebuilds that table at once. When _Validar is on,
 * _Existe_Codigo filters the customer's mandates by code and bank and rejects missing or expired
 * ones with a message. The maintenance click opens a customer or account form on its mandates
 * page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.cliente;
using brinoria.contabilidad;
using static brinoria.cliente.Mandatos;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
	public class txtMandatos : ewtxtcodlabel
	{
        private System.ComponentModel.IContainer components;

        #region Métodos generados por el Diseñador de componentes

        /// <summary>
        /// Subscribes the handler that opens a Cliente or Cuenta form when maintenance is clicked.
        /// </summary>
        public txtMandatos()
        {
			InitializeComponent();
            _Mante_Click_Before += new Delegar_Mante_Before(txtMandatos__Mante_Click_Before);
        }

		#endregion

        #region Eventos
        /// <summary>
        /// Picks the form from two globals. When _Solucion is above 1 and wn_AsesorContable is 0 or
        /// less (e.g. _Solucion 2, asesor 0), the Cliente form opens on tab tpCondiPago, subpage
        /// tabMandatos. Otherwise (e.g. asesor 1) the Cuenta form opens on tpCondiciones. Both
        /// forms get _Cliente as their code.
        /// </summary>
        private void txtMandatos__Mante_Click_Before(ref bool tlOk)
        {
            int i = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (EW_GLOBAL._Solucion > 1 && i <= 0)
            {
                Cliente cliente = new Cliente();
				cliente._Codigo = _Cliente;
                cliente._TabSeleccionado = "tpCondiPago";
                cliente._SubPaginaSeleccion = "tabMandatos";
                cliente._Show();                
            }
            else
            {
                Cuenta cuenta = new Cuenta();
                cuenta._Codigo = _Cliente;
                cuenta._TabSeleccionado = "tpCondiciones";
                cuenta._SubPaginaSeleccion = "tpCondiPagoMandatosSepaCliente";
                cuenta._Show();
            }
            // The handler always hands back false through tlOk after showing the form.
            tlOk = false;
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Mirrors _oCliente._Codigo; only the _Cliente setter writes either of them.
        /// </summary>
        string	_cCliente = string.Empty;
        private Cliente _oCliente = new Cliente();
        /// <summary>
        /// Stays -1 until _Banc_Cli is set, and is passed unchanged to both the mandate filter and
        /// the current-mandate query.
        /// </summary>
        int _nBanc_Cli = -1;
        /// <summary>
        /// Código de cliente.
        /// </summary>
        public string	_Cliente
		{
			get 
			{ 
				return(_cCliente); 
			}
            // Each assignment also copies the current all-mandates settings into the Cliente
            // object used by _Mandato_Vigente. The browser table is not rebuilt here; only a
            // change of _Vigencia does that.
            set
            {
                _cCliente = value;
                _oCliente._Codigo = value;
                _oCliente._TodosLosMandatosSiClienteVacio = _lTodosLosMandatosSiClienteVacio;
                _oCliente._TodosLosMandatosSiClienteVacio_ClienteDesde = _cTodosLosMandatosSiClienteVacio_ClienteDesde;
                _oCliente._TodosLosMandatosSiClienteVacio_ClienteHasta = _cTodosLosMandatosSiClienteVacio_ClienteHasta;
            }
        }

        /// <summary>
        /// Banco del cliente.
        /// </summary>
        public int _Banc_Cli
        {
            get
            {
                return (_nBanc_Cli);
            }
            set
            {
                _nBanc_Cli = value;
            }
        }

        /// <summary>
        /// Starts at 0, so assigning 0 before any other value triggers no query.
        /// </summary>
        int _nVigencia;
        /// <summary>
        /// Busca el cliente con todas las condiciones de pago vigentes a la fecha (0=hoy; -1=N/D)
        /// </summary>
        public int _Vigencia
        {
            get
            {
                return (_nVigencia);
            }
            set
            {
                // Re-queries only on a real change: going from 0 to -1 rebuilds the table (as an
                // empty one), while -1 to -1 does nothing.
                bool lConsultarDatatable = (_nVigencia != value);
                _nVigencia = value;
                if (lConsultarDatatable)
                {
                    _Consultar_Datatable();
                }
            }
        }

        /// <summary>
        /// Only _Existe_Codigo reads this; when it is false, that method accepts every code.
        /// </summary>
        bool _lValidar;
        /// <summary>
        /// Valida que el mandato no esté caducado y pertenezca al cliente (true) o no (false)
        /// </summary>
        public bool _Validar
        {
            get
            {
                return _lValidar;
            }
            set
            {
                _lValidar = value;
            }
        }

        bool _lTodosLosMandatosSiClienteVacio;
        /// <summary>
        /// Al consultar los mandatos, si este valor está en true, cuando el cliente está vacío recupera todos.
        /// </summary>
        public bool _TodosLosMandatosSiClienteVacio
        {
            get
            {
                return _lTodosLosMandatosSiClienteVacio;
            }
            set
            {
                _lTodosLosMandatosSiClienteVacio = value;
                if (_oCliente != null)
                {
                    _oCliente._TodosLosMandatosSiClienteVacio= value;
                }
            }
        }

        string _cTodosLosMandatosSiClienteVacio_ClienteDesde = "";
        /// <summary>
        /// Al consultar los mandatos, cuando el cliente está vacío recupera desde este código de cliente.
        /// </summary>
        public string _TodosLosMandatosSiClienteVacio_ClienteDesde
        {
            get
            {
                return _cTodosLosMandatosSiClienteVacio_ClienteDesde;
            }
            set
            {
                _cTodosLosMandatosSiClienteVacio_ClienteDesde = value;
                if (_oCliente != null)
                {
                    _oCliente._TodosLosMandatosSiClienteVacio_ClienteDesde = value;
                }
            }
        }

        string _cTodosLosMandatosSiClienteVacio_ClienteHasta = "";
        /// <summary>
        /// Al consultar los mandatos, cuando el cliente está vacío recupera hasta este cliente.
        /// </summary>
        public string _TodosLosMandatosSiClienteVacio_ClienteHasta
        {
            get
            {
                return _cTodosLosMandatosSiClienteVacio_ClienteHasta;
            }
            set
            {
                _cTodosLosMandatosSiClienteVacio_ClienteHasta = value;
                if (_oCliente != null)
                {
                    _oCliente._TodosLosMandatosSiClienteVacio_ClienteHasta = value;
                }
            }
        }

        #endregion

        #region Métodos públicos

		/// <summary>
		/// tlValidar is not used here; only _Validar decides. A blank or whitespace code passes
		/// without any lookup, and only the first mandate returned by _Filter is checked.
		/// </summary>
		public override bool	_Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            if (_lValidar)
            {
                if (!string.IsNullOrWhiteSpace(tcCodigo))
                {
                    List<Mandato> mandatos = new Mandatos(_Cliente)._Filter(tcCodigo, _Banc_Cli);

                    string lcMensaje = "";
                    // The company check comes first: with wl_mandemp on, an empty result gives the
                    // company message rather than the generic one.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp")) && mandatos.Count == 0)
                    {
                        lcMensaje = "El cliente no tiene asignado el mandato para esta empresa.";
                    }
                    else if (mandatos.Count == 0 || string.IsNullOrWhiteSpace(mandatos[0]._Mandato))
                    {
                        lcMensaje = "El mandato no existe para este cliente.";
                    }
                    else if (mandatos[0]._Fecha_Fin != null && mandatos[0]._Fecha_Fin < DateTime.Now || mandatos[0]._EstPro)
                    {
                        lcMensaje = "El mandato no está vigente.";
                    }

                    // Any message shown means false; otherwise control falls through to true.
                    if (!string.IsNullOrWhiteSpace(lcMensaje))
                    {
                        FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, DialogResult.OK, true, "Mandatos");

                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region Inicializaciones
        /// <summary>
        /// Besides the lookup settings, this ends by building the browser table through
        /// _Consultar_Datatable, using whatever _Vigencia and _Banc_Cli hold at that moment.
        /// </summary>
        protected override void _Cargar_Propiedades()
		{
            base._Cargar_Propiedades();
			_Tactil			= false;
			_Codigo 		= "";
			_Relleno		= ' ';
            _Clave = "mandato ";
			// 35 matches the Mandato column width in the fallback schema of _Mandato_Vigente.
			_Len			= 35;
			_Expandir 		= false;
			_Database 		= "comunes";
            _Tabla = "mandatos";
			_Nombre			= "cliente";
			_Mante			= "mandatos";
			_Mensaje_No_Existe = "El mandato no existe";

			// Inicializar browser
			_Browser_Clave				= "mandato";
			_Browser_Database			= "comunes";
			_Browser_Campo_Predet		= "mandato";
            // These four fields line up with the columns that _Mandato_Vigente keeps or builds.
            _Browser_Campos = "mandato,fecha_fin,cliente,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "mandatos";
            _Browser_Titulos_Campos = "Mandato,Fecha Fin,Cliente,Nombre";
			_Browser_Titulo				= "Listado de mandatos ";
            _Consultar_Datatable();
        }

        /// <summary>
        /// Skipped when the global wl_designmode converts to true. Otherwise it replaces the
        /// browser's custom table and hands that same instance to the browse button.
        /// </summary>
        public void _Consultar_Datatable()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                _Browser_Datatable_Personalizado = _Mandato_Vigente();
                _btBrowser._DatatablePersonalizado = _Browser_Datatable_Personalizado;
            }
        }

        private DataTable _Mandato_Vigente()
        {
            DataTable dtMandatos = new DataTable();
            // A negative _Vigencia yields an empty table with no columns.
            if (_Vigencia < 0)
            {
                return dtMandatos;
            }

            dtMandatos = _oCliente._Consultar_Mandato_Vigente(_nBanc_Cli, _Vigencia);
            // A null or column-less result is replaced by an empty table with the four browser
            // columns, with Cliente sized from the wn_digitos field length.
            if (dtMandatos == null || dtMandatos.Columns.Count == 0)
            {
                int wn_digitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

                dtMandatos = DBfunctions._Crear_DtTable(new object[,]
                {{"Mandato","string",35,"Y"},                
                {"Fecha_fin","datetime",0,"y"},
                {"Cliente","string", wn_digitos,"Y"},
                {"Nombre","string",50,"Y"}
                });

                return dtMandatos;
            }
            
            // empresa is optional, but defecto and estpro must exist, since
            // DataColumnCollection.Remove throws ArgumentException for a missing column.
            if (dtMandatos.Columns.Contains("empresa"))
                dtMandatos.Columns.Remove("empresa");

            dtMandatos.Columns.Remove("defecto");
            dtMandatos.Columns.Remove("estpro");

            return dtMandatos;
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
			this.components = new System.ComponentModel.Container();
        }        
        #endregion
    }
}
