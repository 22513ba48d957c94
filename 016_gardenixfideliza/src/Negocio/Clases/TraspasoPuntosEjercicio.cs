/*
 * Carries loyalty points over from the previous exercise. It lists last exercise's loyalty
 * delivery notes that have not yet been carried over, passes this instance to a form, and marks
 * each selected note as transferred once the loyalty web service accepts it. _Obtener_Datos fills
 * _Albaranes and _Traspasar_Datos walks its rows, so the first must run before the second. Both
 * methods overwrite _Error_Message, which is where failures are reported.
 */
using brinoria.ewbase;
using brinoria.db;
using System;
using System.Data;
using System.Linq;
using static brinoria.db.DB;
using static brinoria.ewbase.Divisa;
using static brinoria.formul.FormBase;
using static brinoria.listados.Clases.ExtensionesListados;
using static brinoria.@global.EW_GLOBAL;
using static gardenix.fideliza.FIDELIZA;

namespace gardenix.fideliza.Negocio.Clases
{
    public class TraspasoPuntosEjercicio
    {
        #region Variables
        /// <summary>
        /// Cleared at the start of _Obtener_Datos and replaced at the end of _Traspasar_Datos.
        /// </summary>
        public string _Error_Message = "";
        /// <summary>
        /// Chooses between a modal dialog and a non-blocking form in _Show.
        /// </summary>
        public bool _ShowFormModal = true;
        /// <summary>
        /// Result of _Obtener_Datos. It is an empty table without columns when nothing qualifies or
        /// a query fails, and _Traspasar_Datos reads its Sel, Numero and Letra columns.
        /// </summary>
        public DataTable _Albaranes;
        public brinoria.formul.FormBase _FormAssociat;
        #endregion
        #region Métodos
        /// <summary>
        /// Cargar la pantalla de traspaso de puntos.
        /// </summary>
        public void _Show()
        {
            // Recreated on each call, replacing any previous form reference.
            this._FormAssociat = new Visual.Forms.frmTraspasoPuntosEjercicio(this);
            if (this._FormAssociat == null) return;

            if (_ShowFormModal)
            {
                this._FormAssociat._ShowDialog();
            }
            else
            {
                this._FormAssociat._Show();
            }
        }
        /// <summary>
        /// Returns false with _Error_Message set when no previous exercise is registered or a query
        /// fails; otherwise true, even if no notes qualify.
        /// </summary>
        public bool _Obtener_Datos()
        {
            // Limpiar mensaje de error.
            this._Error_Message = "";

            // Declaración del datatable para la carga de albaranes del ejercicio.
            DataTable lCabeceras = new DataTable();
            DataTable lTiquets = new DataTable();
            _Albaranes = new DataTable();

            // Obtener ejercicio.
            string ejercicio = string.Empty;
            string ejerciciobbdd = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            // The previous exercise is wc_any minus one, so a wc_any of 8 gives ex 7. That value
            // keys both the alias lookup and the prior-year database passed to SQLDatabase.
            int ex = Convert.ToInt16(ejerciciobbdd) - 1;
            // The alias only confirms that a previous exercise is registered; TryGetValue leaves
            // ejercicio null when the key is absent.
            _oAliasDB.TryGetValue(ex.ToString(), out ejercicio);
            // Comprobar si existe algún ejercicio anterior.
            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                this._Error_Message = "No existe ningún ejercicio anterior al actual.";
                return false;
            }

            // Lanzar la consulta en base de datos.
            if (!SQLExec("SELECT " + SQLFalse() + " AS SEL, " +
                                "CAB_AV.EJERCICIO, " +
                                "CAB_AV.EMPRESA, " +
                                "CAB_AV.NUMERO, " +
                                "CAB_AV.LETRA, " +
                                "C_ALBVEN.FECHA, " +
                                "C_ALBVEN.CLIENTE, " +
                                  _ObtenerSqlDivisa("m","DIVISA") + ", "+ 
                                "C_ALBVEN.IMPORTE, " +
                                "C_ALBVEN.IMPDIVISA, "+
                                "CAB_AV.TARJETAFID, " +
                                "CAB_AV.EJER_AB, " +
                                "CAB_AV.NUM_AB, " +
                                "CAB_AV.LETRA_AB, " +
                                "(CASE WHEN CAB_AV.num_ab <> '' THEN cast(1 as bit) ELSE cast(0 as bit) END) AS ABONO " +
                        " FROM " + SQLDatabase(ex.ToString(), "C_ALBVEN") + " C_ALBVEN " +
                             " INNER JOIN " + SQLDatabase("TUEFID", "CAB_AV") + " CAB_AV ON CAB_AV.EMPRESA = C_ALBVEN.EMPRESA AND CAB_AV.NUMERO = C_ALBVEN.NUMERO AND CAB_AV.LETRA = C_ALBVEN.LETRA "+
                             " LEFT JOIN " + SQLDatabase("GESTION","MONEDA") + " AS m "+ 
                                   " ON C_ALBVEN.DIVISA = m.codigo"+
                        " WHERE CAB_AV.EJERCICIO = " + SQLString(ex.ToString(), 0, ' ', false) +
                        "       AND CAB_AV.EMPRESA = " + SQLString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString(), 0, ' ', false) +
                        " AND RIGHT(CAB_AV.NUMERO, 1) <> 'T' "+
                        " AND CAB_AV.TIPO = 1 " +
                        " AND CAB_AV.TARJETAFID <> '' " +
                        " AND CAB_AV.TRASPTOS = " + SQLFalse() +
                        " AND C_ALBVEN.TRASPASADO = " + SQLTrue() ,
                    ref lCabeceras))
            {

                // The prior-year query keeps type 1 notes of the current company that carry a
                // loyalty card, whose number does not end in T, whose points are not yet
                // transferred and whose header is flagged TRASPASADO. ABONO is true when NUM_AB
                // points to another note.
                this._Error_Message = DB.Error_Message;
                return false;
            }

            // Cursor para descartar abonos que correspondan a un mismo albarán.
            foreach (DataRow lrAbono in lCabeceras.Select("Abono = true"))
            {
                // Deletes every header the credit points at through EJER_AB, NUM_AB and LETRA_AB,
                // then the credit itself, so neither side of the pair is offered. Select skips
                // rows already marked deleted, so a note removed earlier is not matched again.
                foreach (DataRow lrAlbaran in lCabeceras.Select("EJERCICIO = " + SQLString(lrAbono["EJER_AB"].ToString(), 0, ' ', false) + 
                                                                " And NUMERO = " + SQLString(lrAbono["NUM_AB"].ToString(), 0, ' ', false) +
                                                                " And LETRA = " + SQLString(lrAbono["LETRA_AB"].ToString(), 0, ' ', false)))
                {
                   lrAlbaran.Delete();
                }
                lrAbono.Delete();
            }

            // Without remaining headers, the second query is skipped and _Albaranes stays the
            // empty table created above.
            if (lCabeceras.Rows.Count > 0)
            {
                // Obtener los albaranes del ejercicio actual.
                if (!DB.SQLExec("SELECT " + DB.SQLFalse() + " AS SEL, " +
                                "CAB_AV.EJERCICIO, " +
                                "CAB_AV.EMPRESA, " +
                                "CAB_AV.NUMERO, " +
                                "CAB_AV.LETRA, " +
                                "C_ALBVEN.FECHA, " +
                                "C_ALBVEN.CLIENTE, " +
                                "C_ALBVEN.IMPORTE, " +
                                "CAB_AV.TARJETAFID, " +
                                "CAB_AV.EJER_AB, " +
                                "CAB_AV.NUM_AB, " +
                                "CAB_AV.LETRA_AB, " +
                                "(CASE WHEN CAB_AV.num_ab <> '' THEN cast(1 as bit) ELSE cast(0 as bit) END) AS ABONO " +
                        " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C_ALBVEN " +
                             " INNER JOIN " + DB.SQLDatabase("TUEFID", "CAB_AV") + " CAB_AV ON CAB_AV.EMPRESA = C_ALBVEN.EMPRESA AND CAB_AV.NUMERO = C_ALBVEN.NUMERO AND CAB_AV.LETRA = C_ALBVEN.LETRA " +
                        " WHERE CAB_AV.EJERCICIO = " + SQLString(ejerciciobbdd, 0, ' ', false) +
                        "       AND CAB_AV.EMPRESA = " + SQLString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString(), 0, ' ', false) +
                        " AND RIGHT(CAB_AV.NUMERO, 1) <> 'T' " +
                        " AND CAB_AV.TIPO = 1 " +
                        " AND CAB_AV.TARJETAFID <> '' " +
                        " AND CAB_AV.TRASPTOS = " + SQLFalse(),
                                ref lTiquets))
                {
                    // The current-exercise query applies the same filters except TRASPASADO; its
                    // rows serve only as a match list for the join below.
                    this._Error_Message = DB.Error_Message;
                    return false;
                }

                // Field<T> throws on a null in a non-nullable column such as fecha or importe.
                // Rows marked deleted above are skipped, since accessing them throws.
                _Albaranes = (from a in lCabeceras.AsEnumerable().Where(r => r.RowState != DataRowState.Deleted)
                              join b in lTiquets.AsEnumerable()
                              on new { empresa = a.Field<string>("empresa"), numero = a.Field<string>("numero"), letra = a.Field<string>("letra") }
                              equals new { empresa = b.Field<string>("empresa"), numero = b.Field<string>("numero"), letra = b.Field<string>("letra") }
                              select new
                              {
                                  // Only prior-year notes whose company, number and letter also
                                  // appear in the current exercise are kept, one output row per
                                  // match. Every value comes from the prior-year row, and Sel
                                  // carries the SEL column selected as SQLFalse().
                                  Sel = a.Field<bool>("sel"),
                                  Ejercicio = a.Field<string>("ejercicio"),
                                  Empresa = a.Field<string>("empresa"),
                                  Numero = a.Field<string>("numero"),
                                  Letra = a.Field<string>("letra"),
                                  Fecha = a.Field<DateTime>("fecha"),
                                  Cliente = a.Field<string>("cliente"),
                                  Divisa = a.Field<string>("divisa"),
                                  Importe = a.Field<decimal>("importe"),
                                  Impdivisa = a.Field<decimal>("impdivisa"),
                                  Tarjetafid = a.Field<string>("tarjetafid"),
                                  Ejer_ab = a.Field<string>("ejer_ab"),
                                  Num_ab = a.Field<string>("num_ab"),
                                  Letra_ab = a.Field<string>("letra_ab"),
                                  Abono = a.Field<bool>("abono")
                              }).__CopyToDataTable();
            }
            // Also reached when no headers were found, which leaves _Albaranes empty.
            return true;
        }
        /// <summary>
        /// Always returns true. Failures are collected in _Error_Message, one line per note, and an
        /// empty message means every selected note went through.
        /// </summary>
        public bool _Traspasar_Datos()
        {
            gardenix.fideliza.fideliza loFideliza = FIDELIZA._Get_Objeto_Fideliza();

            string ejercicio = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            string empresa = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString();

            // This is the same previous exercise as in _Obtener_Datos, kept as a string for the
            // web service and the update filter.
            string ejercicioAfidelizar = Convert.ToString(Convert.ToInt16(ejercicio) - 1);

            string lcMensaje = "";

            foreach (DataRow lr in _Albaranes.Rows)
            {
                // Only rows whose Sel is true are processed.
                if (Convert.ToBoolean(lr["Sel"]))
                {
                    string lcNumero = lr["Numero"].ToString();
                    string lcLetra = lr["Letra"].ToString();

                    // The flag is set only after the web service call succeeds. A failed note
                    // keeps TRASPTOS false and is listed again by the next _Obtener_Datos.
                    if (loFideliza._FidelizaWS._ActualizarChecksum(ejercicioAfidelizar, ejercicio, lcNumero, lcLetra))
                    {
                        // Updates the prior-year header in the database named by the loyalty
                        // object's alias, matching exercise, company, number and letter.
                        DB.SQLExec("Update " + DB.SQLDatabase(loFideliza._AliasDB, "CAB_AV") + " Set TRASPTOS = " + SQLTrue() +
                                    " Where EJERCICIO = " + SQLString(ejercicioAfidelizar, 0, ' ', false) +
                                    " And EMPRESA = " + SQLString(empresa, 0, ' ', false) +
                                    " And NUMERO = " + SQLString(lcNumero, 0, ' ', false) +
                                    " And LETRA = " + SQLString(lcLetra, 0, ' ', false));
                    }
                    else
                    {
                        // Messages are separated by a newline only after the first one.
                        if (!string.IsNullOrWhiteSpace(lcMensaje))
                        {
                            lcMensaje += Environment.NewLine;
                        }
                        // A letter 'A ' and number '123 ' produce "Albarán nº A-123." followed by
                        // the web service error; a blank letter drops the prefix and dash.
                        lcMensaje += "Albarán nº " + (!string.IsNullOrWhiteSpace(lcLetra) ? lcLetra.Trim() + "-" : "") + lcNumero.Trim() + ". No se han traspasado los puntos. " + loFideliza._FidelizaWS._Error_Message;
                    }
                }
            }

            // Replaces any earlier message, so a run with no failures leaves it empty.
            this._Error_Message = lcMensaje;

            return true;
        }
        #endregion
    }
}
