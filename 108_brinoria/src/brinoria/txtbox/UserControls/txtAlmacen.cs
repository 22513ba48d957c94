/*
 * A code-entry text box for warehouse codes. Once given a document object, it binds its _Codigo to
 * the _Almacen field of that document's header and looks codes up in the ALMACEN table of the
 * GESTION database. Before a code change it can veto the change with a message when the document
 * already has serial numbers or lots assigned. Setting _Filtrar_Delegacion, or changing
 * _Delegacion, reruns _Cargar_Propiedades, which also blanks the current code. With _Stock_Total
 * on, non-empty lookup results turn the control into a combo and gain a blank-coded "STOCK TOTAL"
 * row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;


namespace brinoria.txtbox.UserControls
{
    public class txtAlmacen: ewtxtcodlabel, brinoria.interficies.IObjetoDocumento
    {
        [Browsable(false)]
        public override string _Guid { get { return "5a083538-4e83-4830-824a-3fce2f91e4c8"; } }

        private bool llLotes = false;
        /// <summary>
        /// This is re-evaluated on every read. It is false unless the program runs as an
        /// executable; otherwise it takes _ModuloLotes from the global wo_lotesconfig object.
        /// </summary>
        private bool _Lotes
        {
            get
            {
                llLotes = false;
                if (global::brinoria.@global.EW_GLOBAL._EsEjecutable)
                    llLotes = ((global::brinoria.@global.LotesConfig)global::brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

                return llLotes;
            }
        }

        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set {
                _oDocumento = value;

                // A null document is stored, but the previous binding stays in place.
                if (_oDocumento == null)
                    return;

                // Clearing first lets the document be reassigned, because WinForms throws when a
                // second binding is added for the same property.
                this.DataBindings.Clear();
                this.DataBindings.Add("_Codigo",((dynamic)_oDocumento)._Cabecera, "_Almacen");
            }
        }

        private brinoria.ewbase.ewCampo lcAlmacen = new brinoria.ewbase.ewCampo();
        /// <summary>
        /// This is read once at construction, so later changes to the global wl_series value are
        /// not seen by this control.
        /// </summary>
        private bool llSeries = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_series"));

        private bool _oFiltrar_Delegacion = true;
        [DefaultValue(true)]
        public bool _Filtrar_Delegacion
        {
            get
            {
                return _oFiltrar_Delegacion;
            }
            set
            {
                _oFiltrar_Delegacion = value;
                // There is no equality guard here, so assigning even the current value reloads the
                // properties and blanks _Codigo.
                _Cargar_Propiedades();
            }
        }
        private string _cDelegacion = "";
        public string _Delegacion
        {
            get
            {
                return _cDelegacion;
            }
            set
            {
                // The guard matters because each reload resets _Codigo to an empty string.
                if (_cDelegacion != value)
                {
                    _cDelegacion = value;
                    _Cargar_Propiedades();
                }
            }
        }

        private bool _loStockTotal = false;
        [DefaultValue(false)]
        public bool _Stock_Total
        { 
            get
            {
                return _loStockTotal;
            }
            set
            {
                // This is only read when lookup results arrive; setting it does not reload
                // anything.
                _loStockTotal = value;
            }
        }
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            // Every reload clears any code already entered.
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len =Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_almacen));
            _Expandir = false;

            _Database = "GESTION";
            _Tabla = "ALMACEN";
            _Nombre = "NOMBRE";
            _Mante = "ALMACEN";
            _Mensaje_No_Existe = "El código de almacén no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Tabla = "ALMACEN";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de almacenes";
            _Browser_Condicion = "";
            _TooltipBrowser = "Consultar almacenes";
            _TooltipMante = "Mantenimiento de almacenes";
        }
        public txtAlmacen()
        {
            _Codigo_Cambiado_Before += txtAlmacen__Codigo_Cambiado_Before;
        }
        private void txtAlmacen__Codigo_Cambiado_Before(ref bool tlOk)
        {
            // No veto applies when there is no document, its number is blank, _CarregantDocGuardat
            // is set, the code is empty, or the document is a sales order.
            if (((dynamic)_oDocumento) == null || string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Numero) || ((dynamic)_oDocumento)._CarregantDocGuardat || string.IsNullOrEmpty(_Codigo) || ((dynamic)_oDocumento)._TipoDocumento == brinoria.docsven.eTipoDocumento.PedidoVenta)
            {
                return;
            }
            // The series and lot checks run independently. If both apply, two messages appear, and
            // either one leaves tlOk false.
            if(llSeries == true && ((dynamic)_oDocumento)._Contiene_Series())
            {
                ((brinoria.formul.FormBase)FindForm())._MessageBox("No se puede cambiar de almacén porque tiene series asignadas con diferente almacén ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                tlOk = false;
            }
            if(_Lotes == true && ((dynamic)_oDocumento)._Contiene_Lotes())
            {
                // The lots configuration's _Definicion, trimmed and lowercased, names the lots in
                // the message text.
                string loCondicion = ((global::brinoria.@global.LotesConfig)global::brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.Trim().ToLower();
                ((brinoria.formul.FormBase)FindForm())._MessageBox("No se puede cambiar de almacén porque tiene "+ loCondicion + " asignadas con diferente almacén ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                tlOk = false;
            }
        }
        public override void _Resultados_Datatable(ref System.Data.DataTable loResultados)
        {
            if (_Stock_Total && loResultados.Rows.Count > 0)
            {
                _Tipo_Visual = _Tipos_Visuales.Combo;
                // This check stops the row from being added twice when the same table is processed
                // again. The new row fills columns 0 and 1, which here follow the CODIGO,NOMBRE
                // order.
                if (loResultados.Select("codigo='' and nombre='STOCK TOTAL' ").Count() == 0)
                {
                    System.Data.DataRow loRow = loResultados.NewRow();
                    loRow[0] = "";
                    loRow[1] = "STOCK TOTAL";
                    loResultados.Rows.Add(loRow);
                }
            }
        }
    }
}
