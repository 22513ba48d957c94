/*
 * Returns deposit stock to a deposit delivery note when a sales line that references one is
 * changed. Its quantities and served counters are adjusted, and the note's tables are updated
 * directly with SQL. The line's reference fields (_Doc, _Doc_Num, _Doc_Lin, _Doc_Caja, _Doc_Unid)
 * link it to one d_albdep row. The kit-expansion method sets these fields on each component line,
 * so a later return can find the matching deposit line.
 */
using System;
using System.Data;
using System.Linq;
using static brinoria.docsven.Docsven;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class obveVanLinDEPOSITO : obveVanLin, ILineaTraspasable
    {

        /// <summary>
        /// Works out how many boxes and units move back to the referenced deposit line, then
        /// applies that amount both to this line's served counters and to the d_albdep and c_albdep
        /// tables.
        /// </summary>
        private void Devolucion_Unidades_Cajas_Depositos(decimal tnUnidades = 0, decimal tnCajas = 0)
        {
            // Only a line that points at a deposit-note line returns deposit stock; other origins
            // leave the note untouched.
            if (_Doc != Doc_Ref.Factura)
                return;

            string docnum = "";
            string docletra = "";
            int docLin = 0;
            // _Doc_Num holds the note number in its first 10 characters and the letter in the next
            // 2, so it must be at least 12 characters long.
            docletra = _Doc_Num.Substring(10, 2);
            docnum = _Doc_Num.Substring(0, 10);
            docLin = this._Doc_Lin;
            decimal lnCajaInt = 0;
            decimal lnUnidInt = 0;

            // These start as the full referenced quantities; if the reference is cleared below,
            // they keep these values for the SQL update.
            lnCajaInt = this._Doc_Caja;
            lnUnidInt = this._Doc_Unid;

            // Por como hemos definido las cantidades en negativo la de factura 
            //  devolucion viene en negativo por lo que hacemos que sea menor o igual que cero 
            if ((this._Doc_Caja != 0 && // _ Doc_Caja es negativo
                    (tnCajas < this._Doc_Caja * -1 || // la devolucion tiene que set forzosamente menor que la que esta referenciada 
                    tnCajas == 0)) // Si es cero si que puedes poner cantidad de caja
                || (this._Doc_Caja == 0 &&
                tnUnidades < this._Doc_Unid * -1 || // la devolucion tiene que set forzosamente menor que la que esta referenciada 
                    tnUnidades == 0)
                   )
            {
                // Unlinks this line from the deposit note and zeroes its served units and boxes.
                this._Doc = 0;
                this._Doc_Num = "";
                this._Doc_Lin = 0;
                this._Doc_Caja = 0;
                this._Doc_Unid = 0;

                this._nServidas._NewVal = 0;
                this._CajaServ = 0;
            }
            else
            {
                // The line's own box count picks the mode: boxes drive units through _Unicaja;
                // otherwise only units move. For example, _Doc_Caja -5, tnCajas 7 and _Unicaja 12
                // give 2 boxes and 24 units.
                if (_Cajas != 0)
                {
                    lnCajaInt = this._Doc_Caja + tnCajas;
                    lnUnidInt = _oArticulo._Unicaja * lnCajaInt;
                }
                else
                {
                    lnUnidInt = this._Doc_Unid + tnUnidades;
                    lnCajaInt = 0;
                }

                // The served totals grow by the computed amount, and the remaining referenced
                // quantity shrinks by the same amount.
                this._CajaServ = this._CajaServ + lnCajaInt;
                this._nServidas._NewVal = Convert.ToDecimal(_nServidas._NewVal) + lnUnidInt;
                this._Doc_Unid = this._Doc_Unid - lnUnidInt;
                this._Doc_Caja = this._Doc_Caja - lnCajaInt;
            }

            // Tenemos que modificar el campo NServidas en el albaran de venta
            DB.SQLExec("Update " + DB.SQLDatabase("gestion", "d_albdep") +
                " set servidas = servidas - " + DB.SQLString(lnUnidInt, 0) + ", cajaserv = cajaserv - "
                + DB.SQLString(lnCajaInt, 0) + ", MODIFIED = " + DB.SQLString(DateTime.Now, 0) + " where empresa="
                + DB.SQLString(_oDocVentaRef._Empresa, 0) + " and numero=" + DB.SQLString(docnum, 0) +
                " and letra =" + DB.SQLString(docletra, 0) + " and linia=" + DB.SQLString(docLin, 0));

            // Marks the whole note header as no longer transferred, so it can be processed again.
            DB.SQLExec("Update " + DB.SQLDatabase("gestion", "c_albdep") +
                " set traspasado =  " + DB.SQLString(false, 0) + ", MODIFIED = " + DB.SQLString(DateTime.Now, 0) + " where empresa="
                + DB.SQLString(_oDocVentaRef._Empresa, 0) + " and letra =" + DB.SQLString(docletra, 0) + " and numero=" + DB.SQLString(docnum, 0));
        }


        /// <summary>
        /// Inserts the kit components, then links each component line of the deposit being returned
        /// to its matching line on the original note.
        /// </summary>
        private void _Insertar_Articulos_Escandallo_Ampliado(DepositoEnDevolucion origen, decimal unidades)
        {
            _Insertar_Articulos_Escandallo(unidades);
            if (origen.LineasEscandallo.Any())
            {
                // Component lines on the note are tagged with the parent kit code followed by
                // "LIN".
                string escandallo = origen.EscandalOrigen.TrimEnd() + "LIN";

                foreach (obveVanLinDEPOSITO linEscandallo in origen.LineasEscandallo)
                {
                    DataTable linDevolucion = new DataTable();
                    // Only the first matching line is used; a component with no match is left
                    // unlinked.
                    if (DB.SQLExec(
                            @"SELECT linia FROM " + DB.SQLDatabase("gestion", "d_albdep") +
                            " Where empresa = " + DB.SQLString(_Empresa, 0) +
                            " AND numero = " + DB.SQLString(origen.Numero, 0) +
                            " AND letra = " + DB.SQLString(origen.Letra, 0) +
                            " AND articulo = " + DB.SQLString(linEscandallo._Articulo.TrimEnd(), 0) +
                            " AND escandal = " + DB.SQLString(escandallo, 0), ref linDevolucion, 0) && linDevolucion.Rows.Count > 0)
                    {
                        int lineaOrigenDevolucion = Convert.ToInt32(linDevolucion.Rows[0]["linia"]);
                        linEscandallo._Doc = Doc_Ref.Factura;
                        linEscandallo._Doc_Num = origen.Numero + origen.Letra;
                        linEscandallo._Doc_Lin = lineaOrigenDevolucion;

                        // Referenced quantities are stored as negatives of the line's quantities,
                        // which is the sign the return logic expects.
                        linEscandallo._Doc_Caja = linEscandallo._Cajas * -1;
                        linEscandallo._Doc_Unid = linEscandallo._Unidades * -1;

                        AcutalizarDevolucionesServidasEnDocumentoOrigen(origen.Numero, origen.Letra, lineaOrigenDevolucion, linEscandallo._Unidades, linEscandallo._Cajas);

                    }
                    // Frees the lookup table on every iteration, whether or not a row was found.
                    functions.FUNCTIONS._DisposeDatatable(ref linDevolucion);
                }
            }
        }

    }
}
