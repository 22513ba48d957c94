/*
 * Builds and runs SQL batches that keep a serial's purchase row (COMPRAS), sale rows (VENSER) and
 * movement history (HISSERIE) in step when an adjustment is cancelled or a sales document is
 * renumbered. ObtenerQuery_RestablecerEnBaseHisserie reads the newest surviving 'A' or 'B' history
 * row and hands back, through its ref argument, an UPDATE that puts COMPRAS back in that state,
 * followed by the ignore flagging and a cancelling history insert. The two
 * ObtenerQuery_*Movimiento methods wrap caller-supplied statements in a T-SQL IF that tests
 * whether the line's document is among the latest movements. The renumbering methods read VENSER
 * through the first line, concatenate per-serial updates and send them in one SQLExec call. They
 * also write the shared fields _oDocLin and _Serie.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.interficies;
using static velnetor.StockINI;

#endregion

namespace brinoria.serie;

public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
{
    /// <summary>
    /// Returns true and fills tcDefaultQueryOperation only when a previous movement exists and its
    /// movement and document match a handled case. Otherwise it returns false and leaves the ref
    /// argument unchanged, so the caller keeps its default statement.
    /// </summary>
    internal bool ObtenerQuery_RestablecerEnBaseHisserie(ref string tcDefaultQueryOperation)
    {
        // Filled by SQLExec. The query returns at most one row because of its TOP(1).
        var laResul = new DataTable();
        var cQuery = "";

        // Marks as ignored the newest 20 non-ignored history rows of this serial for the current
        // line's document number; it is only added to the returned statements when a restore is
        // built. Rows are matched back by serie, number, warehouse and date, so every row sharing
        // those four values is flagged too.
        var cQueryIgnorar = "UPDATE A SET A.IGNORAR = CAST(1 as BIT)  " +
                 "FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " A INNER JOIN " +
                 "(SELECT TOP(20) SERIE, DOCUMENTO, NUMERO, CUENTA, MOVIMIENTO, OBSERVA, EMPRESA, FECHA, HORA, FECHA + CAST(HORA AS DATETIME) FECHAHORA, COSTE, PRECIO, ALMACEN  FROM " +
                 DB.SQLDatabase("COMUNES", "HISSERIE") + " WHERE serie = " + DB.SQLString(_Codigo) +
                 " AND NUMERO = " + DB.SQLString(ObtenerNumeroDeLaLinea(_oDocLin)) + " AND IGNORAR = 0 " +
                 "ORDER BY SERIE, FECHAHORA DESC, OBSERVA DESC) B "+
                 "ON A.SERIE = b.SERIE and a.NUMERO = b.NUMERO and a.ALMACEN = b.ALMACEN and a.FECHA = b.FECHA ;";

        // Skips the same rows that the UPDATE above would flag, so the newest 'A' or 'B' movement
        // it returns is the one before the cancelled adjustment. OBSERVA DESC breaks ties between
        // rows with the same date and time.
        cQuery = "SELECT * FROM (SELECT TOP(1) SERIE, DOCUMENTO, NUMERO, CUENTA, MOVIMIENTO, OBSERVA, EMPRESA, FECHA + CAST(HORA AS DATETIME) FECHAHORA, COSTE, PRECIO  FROM " +
                 DB.SQLDatabase("COMUNES", "HISSERIE") + " H  WHERE serie = " + DB.SQLString(_Codigo) + " AND (MOVIMIENTO = 'B' OR MOVIMIENTO = 'A') AND IGNORAR = 0 " +
                 "AND NOT EXISTS (SELECT 1 FROM (SELECT TOP(20) SERIE, NUMERO, ALMACEN, FECHA, FECHA + CAST(HORA AS DATETIME) FECHAHORA, OBSERVA FROM " +
                 DB.SQLDatabase("COMUNES", "HISSERIE") + " WHERE serie = " + DB.SQLString(_Codigo) +
                 " AND NUMERO = " + DB.SQLString(ObtenerNumeroDeLaLinea(_oDocLin)) + " AND IGNORAR = 0 " +
                 "ORDER BY SERIE, FECHAHORA DESC, OBSERVA DESC) B " +
                 "WHERE H.SERIE = B.SERIE and H.NUMERO = B.NUMERO and H.ALMACEN = B.ALMACEN and H.FECHA = B.FECHA) " +
                 " ORDER BY SERIE, FECHAHORA DESC, OBSERVA DESC ) OPERACIONES ";

        // A failed query and an empty result both fall through to return false.
        if (DB.SQLExec(cQuery, ref laResul) && laResul.Rows.Count > 0)
        {
            // Trailing blanks are trimmed so that the comparisons below with literals such as
            // "VENTA" or "COMPRA" still match padded values.
            var cNumero = laResul.Rows[0]["NUMERO"].ToString().TrimEnd();
            var cDocumento = laResul.Rows[0]["DOCUMENTO"].ToString().TrimEnd();
            var cMovimiento = laResul.Rows[0]["MOVIMIENTO"].ToString().TrimEnd();
            var cEmpresa = laResul.Rows[0]["empresa"].ToString();
            var cCuenta = laResul.Rows[0]["CUENTA"].ToString();
            var decCoste = Convert.ToDecimal(laResul.Rows[0]["COSTE"]);
            var decPrecio = Convert.ToDecimal(laResul.Rows[0]["PRECIO"]);
            // FECHAHORA joins the row's date and time. It becomes FBAJA, FEC_VENTA or FEC_DEPO in
            // the restoring UPDATE.
            var dFecha = Convert.ToDateTime(laResul.Rows[0]["FECHAHORA"]);

            // By default the cancelled operation is described as an inventory regularization.
            // Lines of the initial stock type switch both the text and the OBSERVA code to the
            // initial-stock variant.
            var cdocumento = "inventario";
            var cObservaD = "REGULARI";
            if (_Lineas is ArticuloStockINI)
            {
                cdocumento = "stock inicial";
                cObservaD = "INICIAL";
            }
            // For example, a previous movement from a VENTA document on a regularization line
            // gives "Cancelar inventario, restituir VENTA".
            var cObserva = "Cancelar " + cdocumento + ", restituir " + cDocumento;
            // The ignore flagging and this insert of the cancelling history row are appended after
            // every restoring UPDATE below, so all run in one batch.
            var sqlInsertGeneral = cQueryIgnorar +
                ExtensionesSerie.__ToConcatenableQuery(QueryInsertarHisserie(cObservaD, cMovimiento, _Coste(), 0, cObserva));
            // An 'A' movement only restores for purchase-type documents. An 'A' movement with any
            // other document skips the else-if chain below and returns false.
            if (cMovimiento == "A")
            {
                // These branches put the serial back in stock by clearing the sale, deposit and
                // removal fields. REGULARI and INICIAL write that word to EMPRESA and blank
                // PROVEEDOR, while COMPRA and DEPCOM restore PROVEEDOR from the history row's
                // CUENTA.
                if (cDocumento == "COMPRA" || cDocumento == "DEPCOM" || cDocumento == "REGULARI" ||
                    cDocumento == "INICIAL")
                {
                    tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = '', FBAJA = null, VENTA = 0, ALB_VENTA = '', FEC_VENTA = null, ALB_DEPO = '', FEC_DEPO = null, CODEMP = '', " +
                                              (cDocumento == "REGULARI" ? "  EMPRESA = 'REGULARI', PROVEEDOR = '' " : cDocumento == "INICIAL" ? "  EMPRESA = 'INICIAL', PROVEEDOR = '' " : "PROVEEDOR = " + DB.SQLString(cCuenta));
                    tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(_Codigo) + "; ";
                    // The restoring UPDATE goes first and the ignore flagging plus the history
                    // insert follow, so the whole operation is one batch.
                    tcDefaultQueryOperation = ExtensionesSerie.__ToConcatenableQuery(tcDefaultQueryOperation) + "" + sqlInsertGeneral;
                    return true;
                }
            }
            else if (cDocumento == "VENTA")
            {
                // This branch is reached only when the movement is not 'A'. It marks the serial as
                // gone (BAJA = 'S') and stores the sale number, its date and time, the customer
                // and the company from the history row.
                tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = 'S', VENTA = 0, ALB_DEPO = '', FEC_DEPO = null, ALB_VENTA = " + DB.SQLString(cNumero) + ", FEC_VENTA = " + DB.SQLString(dFecha) + ", CLIENTE = " + DB.SQLString(cCuenta) + ", CODEMP = " + DB.SQLString(cEmpresa) + ", FBAJA = " + DB.SQLString(dFecha);
                tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(_Codigo) + "; ";
                tcDefaultQueryOperation = ExtensionesSerie.__ToConcatenableQuery(tcDefaultQueryOperation) + "" + sqlInsertGeneral;
                return true;
            }
            else if (cDocumento == "DEPOSITO")
            {
                // For a deposit it sets DEPOSITO to 'D' and ALB_DEPO to the deposit number, and it
                // clears the sale fields instead.
                tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = 'S', VENTA = 0, ALB_VENTA = '', FEC_VENTA = null, DEPOSITO = 'D', ALB_DEPO = " + DB.SQLString(cNumero) + ", FEC_DEPO = " + DB.SQLString(dFecha) + ", CLIENTE = " + DB.SQLString(cCuenta) + ", CODEMP = " + DB.SQLString(cEmpresa) + ", FBAJA = " + DB.SQLString(dFecha);
                tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(_Codigo) + "; ";
                tcDefaultQueryOperation = ExtensionesSerie.__ToConcatenableQuery(tcDefaultQueryOperation) + "" + sqlInsertGeneral;
                return true;
            }
            else if (cDocumento == "REGULARI")
            {
                // For a regularization removal it blanks the customer, sale and deposit fields. It
                // keeps only the removal date and 'REGULARI' in EMPRESA.
                tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = 'S', VENTA = 0, ALB_DEPO = '', FEC_DEPO = null, ALB_VENTA = '', FEC_VENTA = null, CLIENTE = '', CODEMP = '', FBAJA = " + DB.SQLString(dFecha) + ", EMPRESA = 'REGULARI' ";
                tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(_Codigo) + "; ";
                tcDefaultQueryOperation = ExtensionesSerie.__ToConcatenableQuery(tcDefaultQueryOperation) + "" + sqlInsertGeneral;
                return true;
            }
            else if (cDocumento == "INICIAL")
            {
                // This is the same as the REGULARI branch, but EMPRESA is set to 'INICIAL'.
                tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = 'S', VENTA = 0, ALB_DEPO = '', FEC_DEPO = null, ALB_VENTA = '', FEC_VENTA = null, CLIENTE = '', CODEMP = '', FBAJA = " + DB.SQLString(dFecha) + ", EMPRESA = 'INICIAL' ";
                tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(_Codigo) + "; ";
                tcDefaultQueryOperation = ExtensionesSerie.__ToConcatenableQuery(tcDefaultQueryOperation) + "" + sqlInsertGeneral;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns a T-SQL IF that runs tcSentenciaIfTrue only when the joined count is exactly 1. The
    /// count is taken over pairs of a HISSERIE row and one of the serial's 10 newest non-ignored
    /// 'A'/'B' movements, matched on number, company, movement and serial, where that movement
    /// belongs to this line's document. If the document appears twice among the 10, each history
    /// row joins both, so the count is at least 4 and the false branch runs.
    /// </summary>
    internal string ObtenerQuery_UnicoMovimiento(IDocumentoLineaExtensiones toLinea, string tcSentenciaIfTrue, string tcSentenciaIfFalse, string tcTipoMov = "")
    {
        // The document key is the line number followed by its trimmed letter, or by two spaces
        // when the letter is blank. For example, number N with letter "B" gives N + "B".
        var cNumero = ObtenerNumeroDeLaLinea(toLinea) + (string.IsNullOrWhiteSpace(toLinea._Letra) ? "  " : toLinea._Letra.ToString().Trim());
        var cCodEmpresa = toLinea._Empresa;

        var cMovimiento = string.Empty;
        // With no explicit type, a positive _UnidadesConSerie means 'B' and zero or a negative
        // value means 'A'.
        if (string.IsNullOrWhiteSpace(tcTipoMov))
        {
            if (toLinea._UnidadesConSerie > 0)
                cMovimiento = "B";
            else
                cMovimiento = "A";
        }
        else
        {
            cMovimiento = tcTipoMov;
        }

        var tcResultado = "";
        var cQuery = "";

        // An empty branch is replaced by a query that returns no rows, because T-SQL rejects an
        // empty BEGIN ... END block.
        if (string.IsNullOrWhiteSpace(tcSentenciaIfTrue))
            tcSentenciaIfTrue = "SELECT 1 WHERE 1=0 ";
        if (string.IsNullOrWhiteSpace(tcSentenciaIfFalse))
            tcSentenciaIfFalse = "SELECT 1 WHERE 1=0 ";

        tcResultado = "IF(1 = ( " + "SELECT COUNT(*) " +
                      "FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " " + "HISSERIE " + "LEFT JOIN ";
        cQuery = "(SELECT TOP(10) SERIE,CAST(FECHA as DATE) as FECHA,CAST(HORA as TIME) as HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,MODELO, VISTA,EMPRESA,UBICA,LOTE,COALESCE(FECHADOC,FECHA) AS FECHADOC  " + Environment.NewLine +
                 "FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " " + Environment.NewLine;
        // When _Modelo is set, the same _Serie value is matched against the MODELO column instead
        // of SERIE.
        if (_Modelo == false)
            cQuery = cQuery + "WHERE SERIE = " + DB.SQLString(_Serie) + " ";
        else
            cQuery = cQuery + "WHERE MODELO= " + DB.SQLString(_Serie) + " ";
        cQuery = cQuery + "AND MOVIMIENTO IN ('A','B') ";
        cQuery += " AND IGNORAR = 0 ";
        // Newest first by FECHADOC, which falls back to FECHA when it is null, then by HORA.
        // OBSERVA breaks ties.
        cQuery = cQuery + " ORDER BY FECHADOC DESC, HORA DESC, OBSERVA DESC) " +
                 "HISSERIETOP";

        tcResultado = tcResultado + cQuery;

        // Combined with the IS NOT NULL test, this LEFT JOIN behaves as an inner join.
        tcResultado = tcResultado + " ON HISSERIE.NUMERO = HISSERIETOP.NUMERO " +
                      "AND HISSERIE.EMPRESA = HISSERIETOP.EMPRESA " +
                      "AND HISSERIE.MOVIMIENTO = HISSERIETOP.MOVIMIENTO " +
                      "AND HISSERIE.SERIE = HISSERIETOP.SERIE " +
                      "WHERE HISSERIETOP.NUMERO IS NOT NULL ";

        tcResultado = tcResultado + " AND HISSERIETOP.NUMERO = " + DB.SQLString(cNumero) + " " +
                      "AND HISSERIETOP.MOVIMIENTO = " + DB.SQLString(cMovimiento) + " " +
                      "AND HISSERIETOP.EMPRESA = " + DB.SQLString(cCodEmpresa);


        // The first parenthesis closes the COUNT subquery and the second closes the IF condition.
        tcResultado += ")) ";

        tcResultado = tcResultado + "BEGIN " + tcSentenciaIfTrue + " END " +
                      "ELSE BEGIN " + tcSentenciaIfFalse + " END ";

        return tcResultado;
    }

    /// <summary>
    /// Like ObtenerQuery_UnicoMovimiento, but it looks only at the single newest movement and runs
    /// the true branch when any joined row exists. In other words, the true branch runs when this
    /// line's document, with the given movement, is the latest one recorded for the serial.
    /// </summary>
    internal string ObtenerQuery_UltimoMovimiento(IDocumentLinea toLinea, string tcSentenciaIfTrue, string tcSentenciaIfFalse, string tcTipoMov = "", bool tlIncluirModificaciones = false, bool noExisteTambienEsValido = false)
    {
        var cNumero = ObtenerNumeroDeLaLinea(toLinea) + (string.IsNullOrWhiteSpace(toLinea._Letra) ? "  " : toLinea._Letra.ToString().Trim());
        var cCodEmpresa = toLinea._Empresa;
        // The movement is inferred from _UnidadesConSerie only for lines that implement
        // IDocumentoLineaExtensiones. For any other line, tcTipoMov is used exactly as passed.
        var cMovimiento = tcTipoMov;
        if (toLinea is IDocumentoLineaExtensiones)
        {
            if (string.IsNullOrWhiteSpace(tcTipoMov))
            {
                if (((IDocumentoLineaExtensiones)toLinea)._UnidadesConSerie > 0)
                    cMovimiento = "B";
                else
                    cMovimiento = "A";
            }
            else
            {
                cMovimiento = tcTipoMov;
            }
        }



        var tcResultado = "";
        var cQuery = "";

        if (string.IsNullOrWhiteSpace(tcSentenciaIfTrue))
            tcSentenciaIfTrue = "SELECT 1 WHERE 1=0 ";
        if (string.IsNullOrWhiteSpace(tcSentenciaIfFalse))
            tcSentenciaIfFalse = "SELECT 1 WHERE 1=0 ";

        tcResultado = "IF(0 < ( " + "SELECT COUNT(*) " +
                      "FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " " + "HISSERIE " + "LEFT JOIN ";
        cQuery = "(SELECT TOP(1) SERIE,CAST(FECHA as DATE) as FECHA,CAST(HORA as TIME) as HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,MODELO, VISTA,EMPRESA,UBICA,LOTE,COALESCE(FECHADOC,FECHA) AS FECHADOC  " + Environment.NewLine +
                 "FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " ";
        if (_Modelo == false)
            cQuery = cQuery + "WHERE SERIE = " + DB.SQLString(_Serie) + " ";
        else
            cQuery = cQuery + "WHERE MODELO= " + DB.SQLString(_Serie) + " ";

        // With tlIncluirModificaciones, 'M' movements also compete for the newest slot. A newer
        // 'M' row then outranks the line's 'A' or 'B' row.
        if (tlIncluirModificaciones == true)
            cQuery = cQuery + "AND MOVIMIENTO IN ('A','B','M') ";
        else
            cQuery = cQuery + "AND MOVIMIENTO IN ('A','B') ";
        cQuery += " AND IGNORAR = 0 ";

        // FECHADOC is cut to a date, so its time part is ignored and HORA alone orders rows that
        // fall on the same day.
        cQuery = cQuery + " ORDER BY CAST(FECHADOC as DATE) DESC, HORA DESC, OBSERVA DESC) " +
                 "HISSERIETOP";

        tcResultado = tcResultado + cQuery;

        tcResultado = tcResultado + " ON HISSERIE.NUMERO = HISSERIETOP.NUMERO " +
                      "AND HISSERIE.EMPRESA = HISSERIETOP.EMPRESA " +
                      "AND HISSERIE.MOVIMIENTO = HISSERIETOP.MOVIMIENTO " +
                      "AND HISSERIE.SERIE = HISSERIETOP.SERIE " +
                      "WHERE HISSERIETOP.NUMERO IS NOT NULL ";

        tcResultado = tcResultado + " AND HISSERIETOP.NUMERO = " + DB.SQLString(cNumero) + " " +
                      "AND HISSERIETOP.MOVIMIENTO = " + DB.SQLString(cMovimiento) + " " +
                      "AND HISSERIETOP.EMPRESA = " + DB.SQLString(cCodEmpresa);
        // This widens the condition: the true branch also runs when COMPRAS has no row for _Serie.
        // The closing parentheses here replace the plain "))" of the else case.
        if (noExisteTambienEsValido)
            tcResultado = tcResultado + ") OR (0 = (SELECT COUNT(*) FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                          " WHERE SERIE = " + DB.SQLString(_Serie) + ")))";
        else
            tcResultado += ")) ";

        tcResultado = tcResultado + "BEGIN " + tcSentenciaIfTrue + " END " +
                      "ELSE BEGIN " + tcSentenciaIfFalse + " END ";


        return tcResultado;
    }

    /// <summary>
    /// Looks up the VENSER rows through the first line only, so the document needs at least one
    /// line. For each serial found, it appends COMPRAS, VENSER and HISSERIE statements that move
    /// the serial to the new company, number and letter. When the lookup succeeds but finds no
    /// rows, it returns true without running anything.
    /// </summary>
    internal bool _Cambio_Documento_Venta(obveVanTPV toDocOrigen, string tcNuevaEmpresa, string tcNuevoNumero, string tcNuevaLetra)
    {
        var cSqlEjecutar = "";
        var lfinalconfirmaciondetransaccion = false;
        //UPDATER PARA EL NUMERO,LETRA Y EMPRESA
        var ocnEmpresa = new ewCampo();
        ocnEmpresa._OldVal = toDocOrigen._Empresa;
        ocnEmpresa._NewVal = tcNuevaEmpresa;
        var ocnNumero = new ewCampo();
        ocnNumero._OldVal = toDocOrigen._Numero;
        ocnNumero._NewVal = tcNuevoNumero;
        var ocnLetra = new ewCampo();
        ocnLetra._OldVal = toDocOrigen._Letra;
        ocnLetra._NewVal = tcNuevaLetra;

        var laResultado = new DataTable();
        lfinalconfirmaciondetransaccion = _ConsultarVenser(toDocOrigen._Lineas[0], ref laResultado);
        if (lfinalconfirmaciondetransaccion && laResultado.Rows.Count > 0)
        {
            for (var x = 0; x < laResultado.Rows.Count; x++)
            {
                var cSerieVenser = Convert.ToString(laResultado.Rows[x]["serie"]);
                // Every iteration sets the shared _oDocLin to the same first line.
                _oDocLin = toDocOrigen._Lineas[0];

                // COMPRAS receives only the new values, while VENSER and HISSERIE receive the
                // old/new pairs.
                cSqlEjecutar = cSqlEjecutar + ObtenerQueryCompras(eOperacionesCompras.Cambiar_Documento, cSerieVenser,
                    tcNuevaEmpresa, tcNuevoNumero, tcNuevaLetra);
                //UPDATE VENSER
                cSqlEjecutar = cSqlEjecutar + ObtenerQueryVenser(eOperacionesVenser.Cambiar_Documento, cSerieVenser,
                    ocnEmpresa, ocnNumero, ocnLetra);
                //UPDATER HISSERIE
                cSqlEjecutar = cSqlEjecutar + ObtenerQueryHisserie(eOperacionesHisserie.Cambiar_Documento, cSerieVenser,
                    ocnEmpresa, ocnNumero, ocnLetra);
            }

            // All the statements for all serials go to the database in one SQLExec call, whose
            // single result is returned.
            lfinalconfirmaciondetransaccion = DB.SQLExec(cSqlEjecutar);
        }

        return lfinalconfirmaciondetransaccion;
    }

    /// <summary>
    /// Metodo que modifica el Numero de la reserva del TPV / Tienda en las series de sus líneas
    /// </summary>
    internal bool _Modificar_Reserva_Venta(obveVanTPV toDocOrigen, string tcNumero, string tcNumero2)
    {
        var cSqlEjecutar = "";
        var lfinalconfirmaciondetransaccion = false;
        //UPDATER PARA EL NUMERO,LETRA Y EMPRESA
        var ocnEmpresa = new ewCampo();
        var ocnNumero = new ewCampo();
        var ocnNumero2 = new ewCampo();
        var ocnLetra = new ewCampo();


        // Company and letter keep their values on both sides, so only the document number changes.
        // The queries below write tcNumero2.
        ocnEmpresa._OldVal = toDocOrigen._Empresa;
        ocnEmpresa._NewVal = toDocOrigen._Empresa;
        ocnLetra._OldVal = toDocOrigen._Letra;
        ocnLetra._NewVal = toDocOrigen._Letra;

        ocnNumero._OldVal = toDocOrigen._Numero;
        ocnNumero._NewVal = tcNumero;

        ocnNumero2._OldVal = toDocOrigen._Numero;
        ocnNumero2._NewVal = tcNumero2;

        var laResultado = new DataTable();
        lfinalconfirmaciondetransaccion = _ConsultarVenser(toDocOrigen._Lineas[0], ref laResultado);
        if (lfinalconfirmaciondetransaccion && laResultado.Rows.Count > 0)
        {
            for (var x = 0; x < laResultado.Rows.Count; x++)
            {
                // This overwrites the shared _Serie field with each serial read, so after the loop
                // it holds the last row's serial.
                _Serie = Convert.ToString(laResultado.Rows[x]["serie"]);
                _oDocLin = toDocOrigen._Lineas[0];

                cSqlEjecutar = cSqlEjecutar + ObtenerQueryCompras(eOperacionesCompras.Cambiar_Documento, _Serie,
                                                  toDocOrigen._Empresa, tcNumero2, toDocOrigen._Letra);
            //UPDATE VENSER
            cSqlEjecutar = cSqlEjecutar + ObtenerQueryVenser(eOperacionesVenser.Cambiar_Documento, _Serie,
                ocnEmpresa, ocnNumero2, ocnLetra);

        //UPDATER HISSERIE
        cSqlEjecutar = cSqlEjecutar + ObtenerQueryHisserie(eOperacionesHisserie.Cambiar_Documento, _Serie,
            ocnEmpresa, ocnNumero2, ocnLetra);
            }

            // A lookup that succeeds with zero rows skips execution and returns true.
            lfinalconfirmaciondetransaccion = DB.SQLExec(cSqlEjecutar);
        }

        return lfinalconfirmaciondetransaccion;
    }

    /// <summary>
    /// Takes the first 'B' row from a DEPOSITO document in the order that _ConsultarHisserie
    /// returns, and outputs its number and date. When no such row exists, it returns false and
    /// leaves both ref arguments unchanged.
    /// </summary>
    protected internal bool ObtenerUltimoDepositoVenta(ref string tcDeposito, ref DateTime tdFechaDeposito)
    {
        var llresul = false;
        var laResul = new DataTable();
        var loTabla = _ConsultarHisserie(ref laResul, false);

        if (loTabla &&
            laResul.Select("MOVIMIENTO = 'B' AND DOCUMENTO = 'DEPOSITO'").Count() > 0)
        {
            var oHistserie = laResul.Select("MOVIMIENTO = 'B' AND DOCUMENTO = 'DEPOSITO'").First();
            if (oHistserie != null)
            {
                llresul = true;
                tcDeposito = Convert.ToString(oHistserie["NUMERO"]);
                tdFechaDeposito = Convert.ToDateTime(oHistserie["FECHA"]);
            }
        }

        return llresul;
    }

    /// <summary>
    /// Runs only when the parameters contain a "Garantia" entry. Its value is converted to a date
    /// and truncated to midnight before the warranty is set on the origin's code.
    /// </summary>
    internal void ProcesoAdicional_Garantia(LinVenDetSeries toOrigen, Dictionary<string, object> tdicParams)
    {
        if (tdicParams != null && tdicParams.ContainsKey("Garantia"))
        {
            var ldFechaGarantia = Convert.ToDateTime(tdicParams["Garantia"]);
            _EstablecerGarantia(toOrigen._Codigo, ldFechaGarantia.Date);
        }
    }

    /// <summary>
    /// Returns true when at least one COMPRAS row for tcSerie has the line's supplier. The
    /// &amp;&amp; operator makes sure the count is read only after SQLExec succeeds, and a failed
    /// query returns false.
    /// </summary>
    internal bool _TieneIgualProveedor(IDocCompraLin toLinea, string tcSerie)
    {
        var laResul = new DataTable();
        if (DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL from  " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                       " WHERE SERIE = " + DB.SQLString(tcSerie) + " AND PROVEEDOR = " +
                       DB.SQLString(toLinea._Proveedor), ref laResul) && (Convert.ToInt32(laResul.Rows[0]["TOTAL"]) > 0))
            return true;

        return false;
    }
}
