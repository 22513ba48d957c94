// Written from its callers: the base of a delivery on account of a sales document
// (EntregaAlbaran in ENTREGAS, EntregaPedido in ENTRE_PV, EntregaPresupuesto in ENTRE_PR), which
// the subclasses name in their comments as EntregaBase.CS. The cash module (tpv MovCajaLinea)
// writes the rows; the documents load them from the rows of their _GetEntregas queries, show them
// in the deliveries screen and, when they are transferred to another document, carry what is
// still pending to it (_Traspaso with "ImporteInicial" and "TraspasarTodo").
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.docsven
{
    /// <summary>Type of a delivery on account, as the cash module keeps it in TIKETS.tipo.</summary>
    public enum tEntregaTipo
    {
        Albaran = 2,
        Pedido = 10
    }

    public abstract class EntregaBase : IEntregasDoc
    {
        protected int _nTipo;
        protected string _cEmpresa = string.Empty;
        protected string _cAsi = string.Empty;
        protected string _cPedNum = string.Empty;
        protected string _cPedLetra = string.Empty;
        protected string _cPrNum = string.Empty;
        protected string _cPrLetra = string.Empty;

        public EntregaBase()
        {
        }

        /// <summary>
        /// Loads the delivery from a row of the document's deliveries query (columns empresa,
        /// numero, letra, linea, fecha, concepto, importe, importediv, cambio, divisa, asi, arqueo,
        /// cuenta, nombre and the origin pr_num/pr_letra, ped_num/ped_letra when present).
        /// </summary>
        public EntregaBase(DataRow tdrEntregas)
        {
            _Sel = Convert.ToBoolean(Valor(tdrEntregas, "sel", false));
            _Fecha = Convert.ToDateTime(Valor(tdrEntregas, "fecha", DateTime.Today));
            _cEmpresa = Convert.ToString(Valor(tdrEntregas, "empresa", ""));
            _Numero = Convert.ToString(Valor(tdrEntregas, "numero", Valor(tdrEntregas, "albaran", "")));
            _Letra = Convert.ToString(Valor(tdrEntregas, "letra", ""));
            _Linea = Convert.ToInt32(Valor(tdrEntregas, "linea", 0));
            _Concepto = Convert.ToString(Valor(tdrEntregas, "concepto", "")).Trim();
            _Importe = Convert.ToDecimal(Valor(tdrEntregas, "importe", 0m));
            _ImporteDiv = Convert.ToDecimal(Valor(tdrEntregas, "importediv", 0m));
            _Cambio = Convert.ToDecimal(Valor(tdrEntregas, "cambio", 0m));
            _Divisa = Convert.ToString(Valor(tdrEntregas, "divisa", ""));
            _cAsi = Convert.ToString(Valor(tdrEntregas, "asi", ""));
            _Arqueo = Convert.ToInt32(Valor(tdrEntregas, "arqueo", 0));
            _Cuenta = Convert.ToString(Valor(tdrEntregas, "cuenta", ""));
            _Nombre = Convert.ToString(Valor(tdrEntregas, "nombre", ""));
            _cPedNum = Convert.ToString(Valor(tdrEntregas, "ped_num", ""));
            _cPedLetra = Convert.ToString(Valor(tdrEntregas, "ped_letra", ""));
            _cPrNum = Convert.ToString(Valor(tdrEntregas, "pr_num", ""));
            _cPrLetra = Convert.ToString(Valor(tdrEntregas, "pr_letra", ""));
            // A delivery taken on this document is its own origin; one carried here from an order
            // or a quote is not (the deliveries screen marks those with _Origen false).
            _Origen = string.IsNullOrWhiteSpace(_cPedNum) && string.IsNullOrWhiteSpace(_cPrNum);
        }

        private static object Valor(DataRow tdrFila, string tcColumna, object toDefecto)
        {
            if (tdrFila == null || !tdrFila.Table.Columns.Contains(tcColumna) || tdrFila[tcColumna] == DBNull.Value)
                return toDefecto;
            return tdrFila[tcColumna];
        }

        #region IEntregasDoc
        public DateTime _Fecha { get; set; } = DateTime.Today;
        public string _Concepto { get; set; } = string.Empty;
        public decimal _Importe { get; set; }
        public decimal _ImporteDiv { get; set; }
        public decimal _Cambio { get; set; }
        public eTipoCambio _TipoCambio { get; set; } = eTipoCambio.Indeterminado;
        public string _Divisa { get; set; } = string.Empty;
        public int _Linea { get; set; }
        public string _Asi { get { return _cAsi; } set { _cAsi = value; } }
        public bool _Sel { get; set; }
        public int _Arqueo { get; set; }
        public bool _Origen { get; set; }
        public string _Titulo { get; set; } = string.Empty;
        public string _Cuenta { get; set; } = string.Empty;
        public string _Nombre { get; set; } = string.Empty;
        /// <summary>Table of the deliveries (ENTREGAS, ENTRE_PV, ENTRE_PR).</summary>
        public string _Tabla { get; set; } = string.Empty;
        /// <summary>Column of that table holding the document number.</summary>
        public string _CampoNumero { get; set; } = string.Empty;
        public string _Texto_Asiento { get; set; } = string.Empty;
        /// <summary>The sales document the delivery belongs to.</summary>
        public dynamic _Documento { get; set; }
        public string _Mensaje_Error { get; set; } = string.Empty;

        public string _NumeroDocumento => _Letra + _Numero;

        /// <summary>The order or quote the delivery was carried from, blank when it was taken here.</summary>
        public string _DocumentoOrigen => !string.IsNullOrWhiteSpace(_cPedNum) ? _cPedLetra + _cPedNum : !string.IsNullOrWhiteSpace(_cPrNum) ? _cPrLetra + _cPrNum : string.Empty;
        #endregion

        /// <summary>Header table of the document the deliveries belong to.</summary>
        public string _Tabla_Cabecera { get; set; } = string.Empty;
        public string _Numero { get; set; } = string.Empty;
        public string _Letra { get; set; } = string.Empty;

        /// <summary>
        /// Writes the concept and date edited on the deliveries screen back to the delivery's row.
        /// </summary>
        public virtual bool _Save()
        {
            List<DB.QueryParams> lsParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@concepto", _Concepto ?? string.Empty, SqlDbType.VarChar),
                new DB.QueryParams("@fecha", _Fecha.ToString("yyyy-MM-ddTHH:mm:ss"), SqlDbType.DateTime),
                new DB.QueryParams("@empresa", _cEmpresa, SqlDbType.Char),
                new DB.QueryParams("@numero", _Numero, SqlDbType.Char),
                new DB.QueryParams("@letra", _Letra, SqlDbType.Char),
                new DB.QueryParams("@linea", _Linea.ToString(), SqlDbType.Int)
            };
            return DB.SQLExecParams("UPDATE " + DB.SQLDatabase("GESTION", _Tabla) + " SET concepto = @concepto, fecha = @fecha" +
                                    " WHERE empresa = @empresa AND " + _CampoNumero + " = @numero AND letra = @letra AND linea = @linea", lsParams);
        }

        /// <summary>Deletes the delivery; each type decides whether it may go and which row it removes.</summary>
        public virtual bool _Delete()
        {
            return _DeleteEntregas();
        }

        /// <summary>
        /// The till rows that took this delivery (TPV.TIKETS of its document, type and entry), as
        /// the deliveries screen's breakdown shows them: payment method, its name, currency, amount
        /// handed and change.
        /// </summary>
        public virtual DataTable _Desglose()
        {
            DataTable ldtDesglose = new DataTable();
            List<DB.QueryParams> lsParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", _cEmpresa, SqlDbType.Char),
                new DB.QueryParams("@numero", _Numero, SqlDbType.Char),
                new DB.QueryParams("@letra", _Letra, SqlDbType.Char),
                new DB.QueryParams("@tipo", _nTipo.ToString(), SqlDbType.Int),
                new DB.QueryParams("@asi", _cAsi, SqlDbType.Char)
            };
            DB.SQLExecParams("SELECT t.forma_cob, f.nombre AS descripcion, " + Divisa._ObtenerSqlDivisa("m", "divisaabrev") + ", t.entrega, t.cambio_e" +
                             " FROM " + DB.SQLDatabase("TPV", "TIKETS") + " t" +
                             " LEFT JOIN " + DB.SQLDatabase("TPV", "F_COBROS") + " f ON f.codigo = t.forma_cob AND f.moneda = t.moneda" +
                             " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON m.codigo = t.moneda" +
                             " WHERE t.empresa = @empresa AND t.numero = @numero AND t.letra = @letra AND t.tipo = @tipo AND t.asi = @asi", ref ldtDesglose, lsParams);
            return ldtDesglose;
        }

        /// <summary>
        /// Carries the deliveries of the document still pending to the destination document that
        /// the parameters name. Without "TraspasarTodo" only up to what the destination received
        /// in this transfer (its total less "ImporteInicial") is carried.
        /// </summary>
        public virtual bool _Traspaso(Dictionary<string, object> taParametros)
        {
            object loDestino = _TraspasoParametros(taParametros);
            if (loDestino == null || _Documento == null)
                return false;

            object loValor;
            decimal lnImporteInicial = taParametros.TryGetValue("ImporteInicial", out loValor) && loValor != null ? Convert.ToDecimal(loValor) : 0m;
            bool llTraspasarTodo = taParametros.TryGetValue("TraspasarTodo", out loValor) && loValor != null && Convert.ToBoolean(loValor);

            DataTable ldtTraspasadas;
            if (!_EntregasTraspasadas(out ldtTraspasadas))
                return false;

            dynamic loDocDestino = loDestino;
            decimal lnDisponible = Convert.ToDecimal(loDocDestino._Pie._TotalDocumento) - lnImporteInicial;
            IEnumerable<IEntregasDoc> loEntregasDestino = loDocDestino._Entregas;
            int lnLinea = (loEntregasDestino == null || !loEntregasDestino.Any()) ? 1 : loEntregasDestino.Max(e => e._Linea) + 1;
            // The destination reads its deposits again, with those carried here, on the next use
            // of _Entregas (its total of deposits decides whether a ticket is charged).
            loDocDestino._Entregas = null;

            IEnumerable<IEntregasDoc> loEntregas = _Documento._Entregas;
            foreach (EntregaBase loEntrega in loEntregas.OfType<EntregaBase>().OrderBy(e => e._Fecha).ThenBy(e => e._Linea).ToList())
            {
                decimal lnTraspasado = 0m, lnTraspasadoDiv = 0m;
                if (ldtTraspasadas != null)
                {
                    foreach (DataRow ldrFila in ldtTraspasadas.Rows)
                    {
                        if (Convert.ToString(ldrFila["asi"]).Trim() == loEntrega._Asi.Trim())
                        {
                            lnTraspasado += Convert.ToDecimal(ldrFila["importe"]);
                            lnTraspasadoDiv += Convert.ToDecimal(ldrFila["importediv"]);
                        }
                    }
                }

                decimal lnPendiente = loEntrega._Importe - lnTraspasado;
                decimal lnPendienteDiv = loEntrega._ImporteDiv - lnTraspasadoDiv;
                if (lnPendiente <= 0m)
                    continue;

                decimal lnImporte = lnPendiente;
                decimal lnImporteDiv = lnPendienteDiv;
                if (!llTraspasarTodo)
                {
                    if (lnDisponible <= 0m)
                        break;
                    // The destination's total is in the document's currency, as _ImporteDiv.
                    if (lnDisponible < lnPendienteDiv)
                    {
                        lnImporteDiv = lnDisponible;
                        lnImporte = Math.Round(lnPendiente * lnImporteDiv / lnPendienteDiv, 2);
                    }
                }

                if (!_InsertEntrega(loEntrega, loDestino, lnImporte, lnImporteDiv, lnLinea++))
                {
                    _Mensaje_Error = "No se ha podido traspasar la entrega a cuenta " + loEntrega._Linea + ".";
                    return false;
                }
                lnDisponible -= lnImporteDiv;
            }
            return true;
        }

        /// <summary>The destination document named in the transfer parameters; none by default.</summary>
        protected virtual object _TraspasoParametros(Dictionary<string, object> tdicParametros)
        {
            return null;
        }

        /// <summary>The amounts of the document's deliveries already carried to other documents.</summary>
        protected virtual bool _EntregasTraspasadas(out DataTable tdtEntregas)
        {
            tdtEntregas = new DataTable();
            return true;
        }

        /// <summary>Writes the carried part of a delivery into the destination document's deliveries.</summary>
        protected virtual bool _InsertEntrega(EntregaBase toEntregaDocumento, object toDocVentaDestino, decimal tnImporte, decimal tnImporteDiv, int tnMaxLinea)
        {
            return false;
        }

        protected abstract bool _DeleteEntregas();

        /// <summary>Shows a message through the document when there is one, else directly.</summary>
        protected DialogResult _MessageBox(object toDocumento, string tcMensaje)
        {
            if (toDocumento != null)
                return ((dynamic)toDocumento)._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            return FUNCTIONS._MessageBox(tcMensaje, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
