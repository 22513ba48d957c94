/*
 * Loads the lot rows recorded for the current deposit sales document line into _oDataTable,
 * filtering by _cPeriodo and the company, letter, number and real line of _oDocLin, and adding
 * working columns seeded with defaults.
 */
using brinoria.db;
using brinoria.interficies;
using System.Windows.Forms;
using CallaBex.ERP.SEPA;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : Lote, IVentasExtendidas, ILinVenDetOperable
    {
        #region Procedimientos Protegidos

        protected override void _Consultar_Lotes_Documento()
        {
            string _cSql= string.Empty;
            // UNIASIG and PESASIG start as copies of UNIDADES and PESO; UNI2, PES2 and COSTE start
            // at zero; SEL starts true; AJENO and REGULA start false; ORIGEN starts as 80 spaces.
            _cSql = "SELECT EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES, " +
                                "PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO, " +
                                "TALLA,COLOR,ASI, " +
                                "UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2, " +
                                "cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + 
                                DB.SQLDatabase("LOTES", "LTDEPVE") + " " +
                                "WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " " +
                                "AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) +
                                " AND NUMERO  = " + DB.SQLString(_oDocLin._Numero) +
                                " AND LETRA   = " + DB.SQLString(_oDocLin._Letra) +
                                " AND LINIA   = " + DB.SQLString(_oDocLin._LineaReal);
            
            // With pending units (10 ordered, 4 served gives 6), only rows with TRASPAS 0 are
            // kept; a fully served line (10 and 10) keeps every lot.
            if(_oDocLin._Unidades -_oDocLin._Servidas!=0)  _cSql = _cSql +" AND TRASPAS   = " + DB.SQLString(0);
            DB.SQLExec(_cSql, ref _oDataTable);
        }
        #endregion
    }
}
