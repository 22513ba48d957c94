/*
 * Handles lot cost and closing for transformation documents. Closing stores the given line in
 * _oDocLin, and the cost queries read its company and number together with _cPeriodo. Cost rows
 * are read from and stamped back into LTCTRAN, and silent updates write units and weight to its
 * SALIDA and PESO columns.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocTransformacionCabecera : Lote, IFabricacionExtendidas
    {
        protected override string _Obtener_Nombre_Articulo()
        {
            return _oDocLin._NombreArticulo;
        }
        public bool _ObtenerCosteLinea(IDocLineaFabricacion toLinea)
        {
            return false;
        }
        /// <summary>
        /// Cost work runs only when lot costing is enabled and the close is not being undone; the
        /// result is true either way.
        /// </summary>
        public bool _OperacionesDeCierre(IDocLineaFabricacion toLinea, bool deshacerCierre = false)
        {
            if (_oLotesConfig._Coste_Lote && !deshacerCierre)
            {
                // Set before loading because the cost load and update take company and number from
                // this line.
                _oDocLin = toLinea;
                _Coste_Cargar_Datos();
                _Coste_Actualitzar_Datos();
            }
            return true;
        }
        protected override bool _Autocreacion()
        {
            return _oLotesConfig._Crear_Transformacion;
        }
        protected override DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            DataTable loTabla = new DataTable();

            // lcConsulta is appended right after LOTE, so it must be empty or begin with a comma.
            DB.SQLExec("SELECT ARTICULO,LOTE" + lcConsulta + " FROM " + DB.SQLDatabase("LOTES", "LTCTRAN") +
                      " WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                      "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                      " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                      " AND LOTE!='' "
                      , ref loTabla);
            return loTabla;
        }
        protected override void _Coste_Actualizar_Lote(string lcAsi)
        {            
            // Only rows whose Asi is still empty are changed, so earlier assignments survive a
            // second run.
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTCTRAN") +
                       " Set Asi = " + DB.SQLString(lcAsi) +
                       " WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                       "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                       " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                       " And asi = '' ");

        }
        protected override void _Preparar_UpdateSilent_Unidades(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            toDic.Add("SALIDA", tnValor);
        }
        protected override void _Preparar_UpdateSilent_Peso(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            toDic.Add("PESO", tnValor);
        }
        /// <summary>
        /// No entry is added, so box counts are never written here.
        /// </summary>
        protected override void _Preparar_UpdateSilent_Cajas(decimal tnValor, ref Dictionary<string, object> toDic)
        {
        }
    }
}
