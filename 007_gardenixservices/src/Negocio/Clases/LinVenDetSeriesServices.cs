/*
 * Builds the serial-number detail entries for one document line. _Load reads stored series through
 * the SerieDocServices instance and turns each row into an entry marked as stored. It then pads
 * the list with empty numbered slots until it holds as many entries as the line's units require.
 * Entries read from storage get equal old and new values, so they start with no pending change.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using brinoria.serie;
using brinoria.docventatpv;
using brinoria.interficies;


namespace gardenix.services.Negocio.Clases {
    public class LinVenDetSeriesServices : LinVenDetSeries, ILinVenDetalle<LinVenDetSeriesServices> {

        public decimal _Coste { get; set; }

        public override eTipoFuncionamiento DeterminarModoFuncionamiento() {
            eTipoFuncionamiento tnModoOp = eTipoFuncionamiento.Services;
            // _Load queries through _oInstacia, so this assignment must happen before loading.
            _oInstacia = new SerieDocServices();
            return tnModoOp;

        }

        public LinVenDetSeriesServices() {
            _oModoOperacion = eTipoFuncionamiento.Services;
        }

        internal LinVenDetSeriesServices(IDocumentLinea toDocLin, string tcNumeroSerie, int tnPosicion) {
            base._LineaDocumento = toDocLin;
            this._cCodigoSerie._NewVal = tcNumeroSerie;
            this._cCodigoSerie._OldVal = tcNumeroSerie;
            this._cPosicionLista._NewVal = Convert.ToString(tnPosicion);
            this._cPosicionLista._OldVal = Convert.ToString(tnPosicion);
        }

        /// <summary>
        /// This is a blank slot with a position but no series code, used to pad the list.
        /// </summary>
        private LinVenDetSeriesServices(IDocumentLinea toDocLin, int tnPosicion) {
            base._LineaDocumento = toDocLin;
            this._cPosicionLista._NewVal = Convert.ToString(tnPosicion);
            this._cPosicionLista._OldVal = Convert.ToString(tnPosicion);
        }

        /// <summary>
        /// Carga la lista colección de LinVenDetSeries que almacenan la
        /// información del detalle de cada una de las series de los artículos
        /// </summary>
        /// <param name="toLineaDoc">Línea del documento</param>
        public BindingList<LinVenDetSeriesServices> _Load(IDocumentLinea toLineaDoc, bool tlAutomatico = false, bool tlPedido = false, bool? tlAbono = null) {
            DataTable loLectura = new DataTable();
            BindingList<LinVenDetSeriesServices> loLisSeries = new BindingList<LinVenDetSeriesServices>();
            loLisSeries.Clear();
            this._LineaDocumento = toLineaDoc;

            if (this._oInstacia._ConsultarDatos(toLineaDoc, ref loLectura) && loLectura.Rows.Count > 0) {
                int posicion = 0;
                string num_serie = string.Empty;

                foreach (DataRow loRow in loLectura.Rows) {
                    num_serie = Convert.ToString(loRow["SERIE"]).Trim();
                    // When NUMERO is not an integer, the table position is updated and the whole
                    // load restarts. If that update fails, TryParse has left posicion at 0, and
                    // the entry is added at position 0.
                    if (!int.TryParse(loRow["NUMERO"].ToString().Trim(), out posicion)) {
                        if (_oInstacia._ActualizarPosicionTabla(num_serie, "", _oLineaDocumento)) {
                            // The three optional flags are only forwarded to this recursive
                            // reload.
                            return _Load(toLineaDoc, tlAutomatico, tlPedido, tlAbono);
                        }
                    }
                    LinVenDetSeriesServices linea = new LinVenDetSeriesServices(_oLineaDocumento, num_serie, posicion);
                    // Each optional column is read only when present. Otherwise the entry keeps
                    // its default.
                    if (loLectura.Columns.Contains("BAJA")) {
                        linea._Baja = Convert.ToBoolean(loRow["BAJA"]);
                    }

                    if (loLectura.Columns.Contains("EXISTE")) {
                        linea._Existe = Convert.ToBoolean(loRow["EXISTE"]);
                    }

                    if (loLectura.Columns.Contains("GARANTIA") && loRow["GARANTIA"] != null && loRow["GARANTIA"] != DBNull.Value) {
                        linea._Garantia = Convert.ToDateTime(loRow["GARANTIA"]);
                    }

                    // DEPOSITO is skipped when the column is typed as string. GARANTIA above is
                    // also skipped on DBNull.
                    if (loLectura.Columns.Contains("DEPOSITO") && !loRow.Table.Columns["DEPOSITO"].DataType.Equals(typeof(string))) {
                        linea._EstaEnDeposito = Convert.ToBoolean(loRow["DEPOSITO"]);
                    }

                    if (loLectura.Columns.Contains("COSTE")) {
                        linea._Coste = Convert.ToDecimal(loRow["COSTE"]);
                    }

                    linea._RegistroAlmacenado = true;
                    loLisSeries.Add(linea);
                }
            }

            // Math.Abs counts negative quantities as positive, so a line of -3 units needs 3
            // entries.
            int max = Math.Abs(Convert.ToInt32(_oLineaDocumento._Unidades));
            int tnTraspaso = 0;
            if (_oLineaDocumento is ILineaTraspasable) {
                // This runs only in sale and sale-deposit modes. Served units reduce the count,
                // and a nonzero transfer below it caps it. For example, 10 units with 4 served
                // gives 6. A transfer of 2 lowers that to 2, while a transfer of 0 leaves 6.
                if (_oModoOperacion == eTipoFuncionamiento.DocumentoVenta || _oModoOperacion == eTipoFuncionamiento.DepositoVenta) {
                    tnTraspaso = Math.Abs(Convert.ToInt32(((ILineaTraspasable)_oLineaDocumento)._Traspaso));
                    max = max - Math.Abs(Convert.ToInt32(((ILineaTraspasable)_oLineaDocumento)._Servidas));

                    if (tnTraspaso < max && tnTraspaso != 0) {
                        max = tnTraspaso;
                    } 

                    if (_oModoOperacion == eTipoFuncionamiento.DocumentoVenta && loLisSeries.Count > 0) {
                        // The first loaded entry's warranty becomes the warranty of this object.
                        _Garantia = loLisSeries.FirstOrDefault()._Garantia;
                    }
                }
            }
            if (max != loLisSeries.Count) {
                // Positions continue one-based after the loaded entries. With 2 loaded and max 5,
                // this adds positions 3, 4 and 5 with the default warranty. A list already at or
                // above max is not trimmed.
                for (int x = loLisSeries.Count; x < max; x++) {
                    LinVenDetSeriesServices linea = new LinVenDetSeriesServices(_oLineaDocumento, x + 1);
                    linea._Garantia = ObtenerGarantiaDefecto();
                    loLisSeries.Add(linea);
                }
            }

            return loLisSeries;
        }

    }
}
