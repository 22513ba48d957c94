using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocProduccionCabecera : Lote, IFabricacionExtendidas
    {
        public decimal _Previstas { get; set; }

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public LoteDocProduccionCabecera()
        {
            // The header counts as an incoming document for lot handling.
            this._lDocEntrada = true;
        }

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        /// <param name="tcLote">El código del lote.</param>
        /// <param name="toLinea">La línea del documento de fabricación.</param>
        public LoteDocProduccionCabecera(string tcLote, IDocLineaFabricacion toLinea = null)
        {
            // The lot code and line arguments are not used here; only the incoming-document flag
            // is set.
            this._lDocEntrada = true;
        }

        /// <summary>
        /// Protección del documento para que sólo se pueda actualizar en determinadas situaciones.
        /// </summary>
        protected override void _ComprobarBloqueos()
        {
            // Read-only stays set once set; it also turns on when the order line is read-only.
            // Requires _oDocLin to be assigned.
            _ReadOnly = _ReadOnly || _oDocLin._Solo_Lectura;
        }

        /// <summary>
        /// Indica si un documento es de fabricación para realizar operaciones con lotes.
        /// </summary>
        /// <returns>Devuelve True o False indicando si el documento es de fabricación.</returns>
        protected override bool _Es_Documento_Fabricacion()
        {
            return true;
        }

        /// <summary>
        /// Consulta los lotes del documento almacenados en la tabla sLineaLotes.
        /// </summary>
        protected override void _Consultar_Lotes_Documento()
        {
            string lcSQL = string.Empty;

            // The constant columns (blank LETRA, LINIA 0, SEL true, AJENO and REGULA false, zeroed
            // UNI2, PES2 and COSTE) give the header rows the same column set as document line
            // lots; assigned units and weight start equal to the stored ones.
            lcSQL = "SELECT EMPRESA,"
                  +        "space(2) as LETRA,"
                  +        "NUMERO,"
                  +        "FECHA,"
                  +        "ARTICULO, "
                  +        "0 AS LINIA,"
                  +        "LOTE,"
                  +        "UNIDADES,"
                  +        "PERIODO,"
                  +        "ALMACEN,"
                  +        "CADUCIDAD,"
                  +        "UBICA,"
                  +        "FECHA2,"
                  +        "PESO," 
                  +        "TALLA,"
                  +        "COLOR,"
                  +        "ASI,"
                  +        "UNIDADES AS UNIASIG,"
                  +        "0.00000000000 AS UNI2,"
                  +        "PESO AS PESASIG,"
                  +        "0.00000000000 AS PES2,"
                  +        "cast(1 as bit) as SEL,"
                  +        "cast(0 as bit) as AJENO,"
                  +        "cast(0 as bit) as REGULA,"
                  +        "space(80) as ORIGEN,"
                  +        "0.00000000000 AS COSTE"
                  + " FROM " + DB.SQLDatabase("LOTES", "LTCPROD")
                  + " WHERE PERIODO = " + DB.SQLString(this._cPeriodo)
                  +   " AND EMPRESA = " + DB.SQLString(this._oDocLin._Empresa)
                  +   " AND NUMERO  = " + DB.SQLString(this._oDocLin._Numero);

            // Fills _oDataTable with one row per lot of this order in LTCPROD, filtered on the
            // period, company and order number only, so every lot recorded for the order header
            // comes back.
            DB.SQLExec(lcSQL, ref this._oDataTable);
        }
    }
}
