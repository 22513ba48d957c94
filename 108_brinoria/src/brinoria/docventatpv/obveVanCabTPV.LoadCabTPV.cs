/*
 * Loads the point-of-sale header fields for a sales document from one DataRow. When the row
 * reports no POS header, it sets defaults and may ask the user to attach the document to the
 * active cash register. It then writes a new header into the TPV C_ALBVEN table, but only when the
 * document's fiscal year equals the global "wc_any" variable. When a POS header already exists,
 * its fields are copied from the row instead. Both paths then load the same general header
 * columns. The method returns the insert result, or true when no insert ran.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using static brinoria.docsven.Docsven;
using brinoria.interficies;

namespace brinoria.docventatpv
{
    //Uso más y mejor version de esta clase porque he heredado de obveVanCab.
    public partial class obveVanCabTPV : obveVanCab, IMarcaFacturable
    {
        //Inicializa las variables de los datos de cabecera
        internal protected virtual bool _Load_Cab_TPV(DataRow tdrCab)
        {

            string cSQL = string.Empty;
            // Stays true unless the insert runs and DB.SQLExec reports failure.
            bool lExec = true;
            DateTime nHora = DateTime.Now;

            if (Convert.ToBoolean(tdrCab["ExisteCABTPV"]) == false)
            {
                bool llTPV = false;
                string caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                // POS mode needs a non-blank "wc_cajatpv" variable.
                llTPV = !string.IsNullOrWhiteSpace(caja);

                // The non-short-circuit & always evaluates the TPV module check, and both
                // conditions must hold.
                if (_llSage50)
                    llTPV = EW_GLOBAL._ModuloActivo("TPV") & llTPV;

                // Because && short-circuits, the dialog appears only for an editable document with
                // no invoice and POS available. Any other case, or a "No" answer, clears the
                // register.
                if (!_oDocVentaRef._Solo_Lectura && string.IsNullOrWhiteSpace(_Factura) && llTPV == true &&
                    _oDocVentaRef._MessageBox("Albarán asignado desde ventas.\n\r¿Desea asignarlo a la caja activa?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                {
                    _Caja = caja;
                    this.Obtener_Valores_Caja();
                }
                else
                    _Caja = string.Empty;

                this._Cargar_Tarifa_Defecto(false, false);

                // The last character of _Numero picks the type: "000123T" gives 1, and any other
                // ending gives 2. An empty number makes Substring throw.
                _nTipo_Doc = ((_oDocVentaRef._Numero.Substring(_oDocVentaRef._Numero.Length - 1, 1).ToString() == "T") ? 1 : 2);

                _nArqueo = 0;
                _nImpAparcad = 0;
                _lAparcado = false;
                _lReservar = false;
                _lImprimir_Tiquet = false;
                _cTFactura = string.Empty;

                nHora = DateTime.Now;
                // Takes the year, month and day from _Fecha and the hour, minute and second from
                // the clock.
                _dtHora = new DateTime(_Fecha.Year, _Fecha.Month, _Fecha.Day, nHora.Hour, nHora.Minute, nHora.Second);

                _cEjercicio = _lc_Any;

                // The header is inserted only for the current fiscal year; otherwise nothing is
                // written and lExec stays true.
                if (_oDocVentaRef._EjercicioDB == Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim())
                {
                    // Values go through DB.SQLString. The letter column is passed an extra
                    // argument of 2.
                    cSQL = "Insert Into " + DB.SQLDatabase("TPV", "C_ALBVEN") + "(USUARIO,EMPRESA,NUMERO,LETRA,EJERCICIO,CAJA,TARIFA,TIPO_DOC,HORA,TFACTURA) Values(" +
                        DB.SQLString(_lc_Usuario) + ", " +
                        DB.SQLString(_oDocVentaRef._Empresa) + ", " +
                        DB.SQLString(_oDocVentaRef._Numero) + ", " +
                        DB.SQLString(_oDocVentaRef._Letra, 2) + ", " +
                        DB.SQLString(_cEjercicio) + "," +
                        DB.SQLString(_cCaja) + ", " +
                        DB.SQLString(_Tarifa) + ", " +
                        DB.SQLString(_Tipo_Doc) + ", " +
                        DB.SQLString(_Hora) + ", " +
                        DB.SQLString(_TFactura) + ")";

                    lExec = DB.SQLExec(cSQL);
                }
            }
            else
            {
                if (this._Tipo_Doc == 2)
                    if (!string.IsNullOrWhiteSpace(_Factura))
                        this._Tipo_Doc = 3;

                _cCaja = Convert.ToString(tdrCab["caja"]);
                _nArqueo = Convert.ToInt32(tdrCab["arqueo"]);
                _nTipo_Doc = Convert.ToInt32(tdrCab["tipo_doc"]);
                _cTarifa = Convert.ToString(tdrCab["tarifa"]);
                _nImpAparcad = Convert.ToInt32(tdrCab["impaparcad"]);
                _Aparcado = Convert.ToBoolean(tdrCab["aparcado"]);
                _Reservar = Convert.ToBoolean(tdrCab["reservar"]);
                _lImprimir_Tiquet = Convert.ToBoolean(tdrCab["Imprimir_Tiquet"]);
                _dtHora = Convert.ToDateTime(tdrCab["hora"]);
                _cEjercicio = Convert.ToString(tdrCab["ejercicio"]);
                _cTFactura = Convert.ToString(tdrCab["tfactura"]);
            }

            // These columns are read on both paths, so tdrCab must carry them whether or not a POS
            // header exists. Convert.ToBoolean, Convert.ToDecimal and Convert.ToInt32 throw on
            // DBNull, while Convert.ToString returns an empty string.
            _lFacturable = Convert.ToBoolean(tdrCab["facturable"]);
            _nCoste = Convert.ToDecimal(tdrCab["coste_cab"]);
            _nPuntos = Convert.ToDecimal(tdrCab["puntos_cab"]);
            _nCot_punt = Convert.ToDecimal(tdrCab["cot_punt"]);
            _nBanc_Cli = Convert.ToInt32(tdrCab["banc_cli"]);
            _lRecc = Convert.ToBoolean(tdrCab["recc"]);
            _cMandato = Convert.ToString(tdrCab["mandato"]);
            _nTpcRetNoFi = Convert.ToDecimal(tdrCab["tpcretnofi"]);
            _lImprimir_Albaran = Convert.ToBoolean(tdrCab["Imprimir_Albaran"]);
            _lTraspasar_Central = Convert.ToBoolean(tdrCab["trasperp"]);
            _cPedido = Convert.ToString(tdrCab["pedido"]);
            _cDescFac = tdrCab["descfac"].ToString();
            _cCliFinal = tdrCab["clifinal"].ToString();
            _nCertific = Convert.ToInt32(tdrCab["certific"]);
            _cPresup = Convert.ToString(tdrCab["presup"]);
            _lGirosMesesCompletos = Convert.ToBoolean(tdrCab["girmescomp"]);

            // A false value means the new POS header was not stored.
            return lExec;
        }
    }
}
