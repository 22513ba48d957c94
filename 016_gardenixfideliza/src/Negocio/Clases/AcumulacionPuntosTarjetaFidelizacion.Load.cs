/*
 * Loads a customer's loyalty points, either for the sale document currently selected or for an
 * explicitly given card. After checking the document and its points setting, it reads the point
 * values and the customer's main card. In document mode it computes the document's points and
 * factor from `_Calcular_Puntos`; when cancelling, it takes the points already posted to
 * `D_ALBVEN` and negates them. It then asks the points web service for the accumulated balance,
 * card holder and anniversary of the chosen card and builds the holder's name.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.@global;
using static brinoria.db.DB;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class AcumulacionPuntosTarjetaFidelizacion
    {
        /// <summary>
        /// Para cargar la acumulación de puntos o el total de puntos acumulados de un cliente.
        /// </summary>
        /// <param name="tcTarjeta">Si tcTarjeta es '' se carga para el documento de venta en el que se está situado, en caso contrario se carga el total de puntos de la tarjeta, aunque no pertenezca al cliente.</param>
        /// <returns></returns>
        public bool _Load(string tcTarjeta = "")
        {
            if (!this._Validar_Documento())
            {
                return false;
            }
            else if (((dynamic)_Documento)._Cabecera._Cot_punt == 0)
            {
                this._Error_Message = "No se permite la " + this._cTipoProceso + " de puntos ya que no se utiliza el sistema de fidelización para el cliente del documento de venta en el que se está situado.";
                return false;
            }

            string tcCliente = _Documento._Cabecera._Cliente;
            string tcAdesoeje = EW_GLOBAL._GetVariable("wc_any").ToString();
            string tcAdesoemp = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            this._ofideliza._FidelizaWS._Operario = _Documento._Cabecera._Operario;
            // Point value type 1 is requested for this document's number and letter, and type 2
            // without a document; the latter is stored as the settlement value.
            _Valor_Punto = this._ofideliza._FidelizaWS._ValorPunto(1, _Documento._Numero, _Documento._Letra);
            _Valor_Punto_Liq = this._ofideliza._FidelizaWS._ValorPunto(2, "", "");
            // The customer's main card is the non-empty card flagged `TPRINCIPAL`, trimmed.
            _TarjetaCliente = SQLValor("CLITARJFID", "CLIENTE = " + SQLString(tcCliente) + " AND TARJETA <> '' AND TPRINCIPAL", "", "TARJETA", this._ofideliza._AliasDB).ToString().Trim();
            if (string.IsNullOrWhiteSpace(tcTarjeta))
            {
                // Reads the sale header matched on year, company, number and letter; the letter
                // value goes in as a separate argument.
                this._dicCab_AV = SQLREGValor("CAB_AV", "EJERCICIO = " + SQLString(tcAdesoeje) + " AND EMPRESA = " + SQLString(tcAdesoemp) + " AND NUMERO = " + SQLString(_Documento._Numero) + " AND LETRA", _Documento._Letra, this._ofideliza._AliasDB);
                Object lValor;
                // If the header has no card, `_TarjetaFidelizacion` keeps whatever value it
                // already had.
                this._dicCab_AV.TryGetValue("tarjetafid", out lValor);
                if (lValor != null)
                {
                    _TarjetaFidelizacion = lValor.ToString().Trim();
                }

                bool lPreliquidacion = (!string.IsNullOrWhiteSpace(this._TarjetaFidelizacion) || this._TipoProceso == _TiposProceso.Cancelacion);
                this._dtPuntos = this._ofideliza._FidelizaFuncs._Calcular_Puntos(_Documento._Numero, _Documento._Letra, _Documento._Cabecera._Fecha, _Valor_Punto, 0, lPreliquidacion);
                // Totals span all rows; for example, rows with `PUNTOSCALC` 3.5 and 1.5 give 5
                // points.
                _Puntos = this._dtPuntos.AsEnumerable().Sum(s => s.Field<decimal>("PUNTOSCALC"));
                decimal lFactor = this._dtPuntos.AsEnumerable().Sum(s => s.Field<decimal>("FACTOR"));
                int lSumar = this._dtPuntos.AsEnumerable().Sum(s => s.Field<int>("SUMAR"));
                // Cancelling clears factor and count and replaces the calculated points with the
                // negated total already posted; for example, 12 stored points become -12. If no
                // row comes back, the calculated points stay.
                if (this._TipoProceso == _TiposProceso.Cancelacion)
                {  //Al ser una cancelación se debe recuperar los que se hubiesen imputado al cobrar
                    lFactor = 0;
                    lSumar = 0;
                    DataTable lDat = new DataTable();
                    if (SQLExec("SELECT SUM(PUNTOS) AS PUNTOS FROM " + SQLDatabase("D_ALBVEN") + " WHERE EMPRESA = " + SQLString(tcAdesoemp) + " AND NUMERO = " + SQLString(_Documento._Numero) + " AND LETRA = " + SQLString(_Documento._Letra) + " GROUP BY EMPRESA, NUMERO, LETRA", ref lDat) && lDat != null && lDat.Rows.Count > 0)
                    {
                        _Puntos = (lDat.Rows[0]["PUNTOS"] == DBNull.Value ? 0m : Convert.ToDecimal(lDat.Rows[0]["PUNTOS"])) * -1;
                    }
                }
                // The factor is the sum of `FACTOR` plus the sum of `SUMAR`, so it is 0 when
                // cancelling.
                this._FactorPtos = lFactor + lSumar;
                _Importe = _Documento._Pie._TotalImporte;
            }
            else
            {
                // With an explicit card, no points are calculated and `_Importe` is not set here.
                this._TarjetaFidelizacion = tcTarjeta;
            }

            string lcClienteTarjeta = "";
            string lcTarjetaPrincipal = "";
            string lcTitularNombre = "";
            string lcTitularApe1 = "";
            string lcTitularApe2 = "";
            string lcAniversario = "";
            bool lAsigPuntViaExterna, lUsarPuntosTemp;
            // The document's or given card takes priority; otherwise the customer's main card is
            // used.
            if (!string.IsNullOrWhiteSpace(_TarjetaFidelizacion))
            {
                _Tarjeta = _TarjetaFidelizacion.Trim();
                _PuntosAcumulados = this._ofideliza._FidelizaWS._PuntosAcumulados(_TarjetaFidelizacion, out lcClienteTarjeta, out lcTarjetaPrincipal, out lcTitularNombre, out lcTitularApe1, out lcTitularApe2, out lcAniversario, out lAsigPuntViaExterna, out lUsarPuntosTemp, "", "", false);
                _TarjetaPrincipal = lcTarjetaPrincipal;
                _Aniversario = lcAniversario;
            }
            else if (!this._ofideliza._Configuracion._OrigenAbonos || _Importe >= 0)
            {
                if (!string.IsNullOrWhiteSpace(this._TarjetaCliente))
                {
                    _Tarjeta = this._TarjetaCliente;
                    _PuntosAcumulados = this._ofideliza._FidelizaWS._PuntosAcumulados(this._TarjetaCliente, out lcClienteTarjeta, out lcTarjetaPrincipal, out lcTitularNombre, out lcTitularApe1, out lcTitularApe2, out lcAniversario, out lAsigPuntViaExterna, out lUsarPuntosTemp, "", "", false);
                    _TarjetaPrincipal = lcTarjetaPrincipal;
                    _Aniversario = lcAniversario;
                }
                else
                {
                    _PuntosAcumulados = 0;
                }
            }
            // When no lookup ran, all parts are empty and the name is just two spaces.
            _NombreCliente = lcTitularNombre.Trim() + " " + lcTitularApe1.Trim() + " " + lcTitularApe2.Trim();

            // Returns true even when no card was found.
            return true;
        }
    }
}
