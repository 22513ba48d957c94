/*
 * Supplies the production-document specifics for lot costing and silent updates: cost rows are
 * read from and written to the LTCPROD lot table, filtered by period, company and document number
 * from the current line. Closing stores the given line in _oDocLin and then runs the inherited
 * load and update cost steps, which call back into the query and update overrides here.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocProduccionCabecera : Lote, IFabricacionExtendidas
    {
        protected override string _Obtener_Nombre_Articulo()
        {
            return _oDocLin._NombreArticulo;
        }

        public bool _ObtenerCosteLinea(IDocLineaFabricacion toLinea)
        {
            // Always reports false, whatever line is passed.
            return false;
        }

        public bool _OperacionesDeCierre(IDocLineaFabricacion toLinea, bool deshacerCierre = false)
        {
            // Cost work runs only when lot costing is configured and the call is not an undo; an
            // undo does nothing here but still returns true.
            if (_oLotesConfig._Coste_Lote && !deshacerCierre)
            {
                // Must be set before loading, because both SQL overrides read company and number
                // from _oDocLin.
                _oDocLin = toLinea;
                _Coste_Cargar_Datos();
                _Coste_Actualitzar_Datos();
            }

            return true;
        }

        protected override bool _Autocreacion()
        {
            return _oLotesConfig._Crear_Produccion;
        }

        protected override DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            DataTable loTabla = new DataTable();
            // lcConsulta is placed right after LOTE, so any extra columns must start with a comma;
            // rows with an empty LOTE are excluded.
            DB.SQLExec("SELECT ARTICULO,LOTE" + lcConsulta + " FROM " + DB.SQLDatabase("LOTES", "LTCPROD") +
                        " WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                        "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                        " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                        " AND LOTE!='' ", ref loTabla);            
            return loTabla;
        }

        protected override void _Coste_Actualizar_Lote(string lcAsi)
        {            
            // Only rows whose Asi is still empty are stamped, so a value already set is kept.
            DB.SQLExec(" Update " + DB.SQLDatabase("LOTES", "LTCPROD") + " Set Asi = " + DB.SQLString(lcAsi) +
                        " WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                        "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) +
                        " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero) +
                        " And asi = '' ");
        }

        protected override void _Preparar_UpdateSilent_Unidades(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            // Unit values go to the ENTRADA column of the update dictionary.
            toDic.Add("ENTRADA", tnValor);
        }

        protected override void _Preparar_UpdateSilent_Peso(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            toDic.Add("PESO", tnValor);
        }

        protected override void _Preparar_UpdateSilent_Coste(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            toDic.Add("PMCOM", tnValor);
        }

        /// <summary>
        /// Box values add nothing to the dictionary for this document type.
        /// </summary>
        protected override void _Preparar_UpdateSilent_Cajas(decimal tnValor, ref Dictionary<string, object> toDic) { }

    }
}
