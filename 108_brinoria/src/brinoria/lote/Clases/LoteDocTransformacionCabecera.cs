/*
 * Loads and presents the lots recorded on the header of a transformation document, as a
 * fabrication document rather than an entry document. Lock state combines the inherited read-only
 * flag with that of the linked document line, and the lot query reads the line's company, number,
 * fiscal year and line from that same object, so it must be set before either runs.
 */
using System;
using System.Runtime.CompilerServices;
using brinoria.interficies;
using brinoria.db;
using System.Windows.Forms;

namespace brinoria.lote.Clases

{
    public partial class LoteDocTransformacionCabecera : Lote , IFabricacionExtendidas
    {

        public LoteDocTransformacionCabecera() : base() { this._lDocEntrada = false; }

        /// <summary>
        /// The lot code and line arguments are not used here; only the base setup and the entry
        /// flag are applied.
        /// </summary>
        public LoteDocTransformacionCabecera(string tcLote, IDocLineaFabricacion toLinea = null) : base()
        {
            this._lDocEntrada = false;
        }
        public decimal _Previstas { get; set; }


        protected override void _ComprobarBloqueos()
        {
            // Once read-only, the lot stays read-only; a read-only document line can only add the
            // lock, never clear it.
            _ReadOnly = _ReadOnly || _oDocLin._Solo_Lectura;
        }

        protected override bool _Es_Documento_Fabricacion()
        {
            return true;
        }

        protected override void _Consultar_Lotes_Documento()
        {
            String lcCondicion = string.Empty;

            // Header lots come back already selected, with all their units and weight assigned,
            // and with zero in the second-quantity and cost columns. The header rows appear only
            // when the line has no entries in LTLMAT or LTLPRO.
            lcCondicion = "SELECT EMPRESA,space(2) as LETRA,NUMERO,FECHA,ARTICULO, 0 AS LINIA,"
                        + "LOTE,UNIDADES,  PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,  "
                        + "UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  "
                        + "cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE"
                        + " FROM " + DB.SQLDatabase("LOTES", "LTCTRAN")
                        + "  WHERE PERIODO = " + DB.SQLString(_cPeriodo)
                        + "  AND EMPRESA = " + DB.SQLString(this._oDocLin._Empresa)
                        + " AND NUMERO  = " + DB.SQLString(this._oDocLin._Numero)

                        + " AND 0 = (SELECT COUNT(*) FROM [LOTES].[dbo].[LTLMAT]  "
                        + "          WHERE " + DB.SQLString(this._oDocLin._Empresa) + " BETWEEN EMPRESA AND EMPRESA "
                        + "          AND PERIODO = " + DB.SQLString(this._oDocLin._Ejercicio)
                        + "          AND NUMERO  = " + DB.SQLString(this._oDocLin._Numero)
                        + "          AND LINIA   = " + DB.SQLString(this._oDocLin._Linea) + ")"
                        + " AND 0 = (SELECT COUNT(*) FROM [LOTES].[dbo].[LTLPRO]  "
                        + "          WHERE " + DB.SQLString(this._oDocLin._Empresa) + " BETWEEN EMPRESA AND EMPRESA "
                        + "          AND PERIODO = " + DB.SQLString(this._oDocLin._Ejercicio)
                        + "          AND NUMERO  = " + DB.SQLString(this._oDocLin._Numero)
                        + "          AND LINIA   = " + DB.SQLString(this._oDocLin._Linea) + ")";
            DB.SQLExec(lcCondicion, ref this._oDataTable, 0);


        }

    }
}
