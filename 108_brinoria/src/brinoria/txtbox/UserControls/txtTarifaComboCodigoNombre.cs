// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Price list combo on GESTION.TARIFAS that shows code and name.
    /// </summary>
    public class txtTarifaComboCodigoNombre : ewtxtcodlabel
    {
        private List<string> _lstTarifas = new List<string>();
        /// <summary>
        /// The price lists the combo offers; an empty list offers them all.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public List<string> _ListaTarifas
        {
            get { return _lstTarifas; }
            set
            {
                _lstTarifas = value ?? new List<string>();
                _Browser_Condicion = _lstTarifas.Count == 0 ? "" : "CODIGO IN (" + string.Join(",", _lstTarifas.Select(lcTarifa => DB.SQLString(lcTarifa))) + ")";
                _PrimeraVez = true;
                _Refresh();
            }
        }

        public txtTarifaComboCodigoNombre()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_tarifas));
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "TARIFAS";
            _Nombre = "NOMBRE";
            _Mante = "TARIFAS1";
            _Mensaje_No_Existe = "El código de la tarifa no existe";
            _Tipo_Visual = _Tipos_Visuales.Combo;

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "TARIFAS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de tarifas";

            _TooltipBrowser = "Consultar tarifas";
            _TooltipMante = "Mantenimiento de tarifas";
        }
    }
}
