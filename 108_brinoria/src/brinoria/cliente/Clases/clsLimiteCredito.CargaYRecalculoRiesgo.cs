/*
 * Loads a customer's credit-risk totals for the active company, and rebuilds the stored risk row
 * for one customer or for every customer in the client table. _Load first asks _Exists whether a
 * risk row is stored. If it is not, _Load creates or recalculates it, then reads the stored row,
 * plus the central copy for an offline branch in state 0. It folds the rows it reads into one
 * total per company and customer. The shared _CodigoCliente and _lcEmpresaActiva fields select the
 * customer throughout, so they must be set before _Load or _Exists runs. The recalculation loops
 * overwrite them for each customer.
 */
using brinoria.functions;
using System;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.functions.Clases;

namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {
        #region Metodos
        /// <summary>
        /// Fills the totals fields from stored risk data. An offline branch with _Estado 0 reads
        /// the central copy and the local table together, and any other case reads only the local
        /// table. When no rows come back, the fields keep their previous values.
        /// </summary>
        public void _Load()
        {
            string _lcSqlCommand = string.Empty;
            DataTable _ltDatos = new DataTable();

            // si es una sucursal offline mostrar el riesgo traido de la central en estados confirmados y confirmar
            if (_lEsSucursalOffline == true && _Estado == 0)
            {
                // In this branch a missing risk row is built with _CrearLimiteCredito, not with
                // the full recalculation used below.
                if (!_Exists()) //si no existe el riesgo recalcular riesgo
                {
                    _CrearLimiteCredito();
                }

                //busco el agregado del limite credito en estado confirmado, los estados anteriores iran aparte
                _lcSqlCommand = @" SELECT EMPRESA,CODIGO,PED_PEND,ALB_PEND,FAC_PEND,FAC_NEG,FAC_REMPAG,NUM_IMPAGO,IMPAGOS,IMPAG4315,TOT_PEND,MED_DIAS,FAC_NOCONT, PED_PENDIV,ALB_PENDIV,FAC_PENDIV,FAC_NEGDIV,FAC_REMDIV,IMPAGOSDIV,IMP4315DIV,TOT_PENDIV,FAC_NOCDIV  FROM " + DB.SQLDatabase("OFFLINE", "RIESGOCEN")
                                    + " WHERE empresa = " + DB.SQLString(_lcEmpresaActiva)
                                    + " AND codigo = " + DB.SQLString(_CodigoCliente)
                                    + " UNION ALL "
                                    + @" SELECT EMPRESA,CODIGO,PED_PEND,ALB_PEND,FAC_PEND,FAC_NEG,FAC_REMPAG,NUM_IMPAGO,IMPAGOS,IMPAG4315,TOT_PEND,MED_DIAS,FAC_NOCONT, PED_PENDIV,ALB_PENDIV,FAC_PENDIV,FAC_NEGDIV,FAC_REMDIV,IMPAGOSDIV,IMP4315DIV,TOT_PENDIV,FAC_NOCDIV  FROM " + DB.SQLDatabase("GESTION", "RIESGO")
                                    + " WHERE empresa = " + DB.SQLString(_lcEmpresaActiva)
                                    + " AND codigo = " + DB.SQLString(_CodigoCliente);

            }
            else
            {
                // _Exists returns false whenever neither _lSageContacts nor
                // _lComunicacionesOffline is set, so in that mode the risk is recalculated and
                // saved on every load.
                if (!_Exists())
                {
                    _RecalcularYGuardar(true);
                }
                // Uses the same column list as the offline union, so the grouping below works for
                // either query.
                _lcSqlCommand = @" SELECT EMPRESA,CODIGO,PED_PEND,ALB_PEND,FAC_PEND,FAC_NEG,FAC_REMPAG,NUM_IMPAGO,IMPAGOS,IMPAG4315,TOT_PEND,MED_DIAS,FAC_NOCONT, PED_PENDIV,ALB_PENDIV,FAC_PENDIV,FAC_NEGDIV,FAC_REMDIV,IMPAGOSDIV,IMP4315DIV,TOT_PENDIV,FAC_NOCDIV  FROM " + DB.SQLDatabase("GESTION", "RIESGO")
                                   + " WHERE empresa = " + DB.SQLString(_lcEmpresaActiva)
                                   + " AND codigo = " + DB.SQLString(_CodigoCliente);
            }

            DB.SQLExec(_lcSqlCommand, ref _ltDatos);
            // With the union, each source can contribute a row. The grouping adds them into one
            // row per company and customer. For example, ped_pend of 100 in the central copy and
            // 40 locally gives 140.
            if (_ltDatos.Rows.Count > 0)
            {
                //agrupo la suma del array de los estados

                DataTable dtAgrupado = _ltDatos.AsEnumerable()
                                .GroupBy(item => new { empresa = item.Field<string>("empresa"), codigo = item.Field<string>("codigo") })
                                .Select(g => new
                                {
                                    empresa = g.Key.empresa,
                                    codigo = g.Key.codigo,
                                    ped_pend = g.Sum(y => y.Field<decimal>("ped_pend")),
                                    alb_pend = g.Sum(y => y.Field<decimal>("alb_pend")),
                                    fac_pend =g.Sum(y => y.Field<decimal>("fac_pend")),
                                    fac_neg = g.Sum(y => y.Field<decimal>("fac_neg")),
                                    fac_rempag = g.Sum(y => y.Field<decimal>("fac_rempag")),
                                    num_impago = g.Sum(y => y.Field<int>("num_impago")),
                                    impagos = g.Sum(y => y.Field<decimal>("impagos")),
                                    impag4315 = g.Sum(y => y.Field<decimal>("impag4315")),
                                    tot_pend = g.Sum(y => y.Field<decimal>("tot_pend")),
                                    med_dias = g.Average(y => y.Field<decimal>("med_dias")),
                                    fac_nocont = g.Sum(y => y.Field<decimal>("fac_nocont")),
                                    ped_pendiv = g.Sum(y => y.Field<decimal>("ped_pendiv")),
                                    alb_pendiv = g.Sum(y => y.Field<decimal>("alb_pendiv")),
                                    fac_pendiv = g.Sum(y => y.Field<decimal>("fac_pendiv")),
                                    fac_negdiv =g.Sum(y => y.Field<decimal>("fac_negdiv")),
                                    fac_remdiv = g.Sum(y => y.Field<decimal>("fac_remdiv")),
                                    impagosdiv = g.Sum(y => y.Field<decimal>("impagosdiv")),
                                    imp4315div = g.Sum(y => y.Field<decimal>("imp4315div")),
                                    tot_pendiv = g.Sum(y => y.Field<decimal>("tot_pendiv")),
                                    fac_nocdiv = g.Sum(y => y.Field<decimal>("fac_nocdiv")) })
                                .__CopyToDataTable();

                // Only the first group is read. Both queries filter on a single company and
                // customer, so the matching rows fall into that one group.
                if (dtAgrupado != null && dtAgrupado.Rows.Count > 0)
                {
                    _TotalPedidosPendiente = Convert.ToDecimal(dtAgrupado.Rows[0]["ped_pend"]);
                    _TotalAlbaranesPendiente = Convert.ToDecimal(dtAgrupado.Rows[0]["alb_pend"]);
                    _TotalPrevisiones = Convert.ToDecimal(dtAgrupado.Rows[0]["fac_pend"]);
                    _TotalFacturasNegociacionCobros = Convert.ToDecimal(dtAgrupado.Rows[0]["fac_neg"]);
                    _TotalRemesas = Convert.ToDecimal(dtAgrupado.Rows[0]["fac_rempag"]);
                    _TotalImpagados = Convert.ToDecimal(dtAgrupado.Rows[0]["impagos"]);
                    _TotalEfectos = Convert.ToDecimal(dtAgrupado.Rows[0]["impag4315"]);
                    _NumImpagos = Convert.ToInt32(dtAgrupado.Rows[0]["num_impago"]);
                    // med_dias is averaged rather than summed, so with two rows the stored day
                    // counts are averaged; it is then converted to int.
                    _MediaDiasPago = Convert.ToInt32(dtAgrupado.Rows[0]["med_dias"]);
                    _TotalFacturasPendientesContabilizar = Convert.ToDecimal(dtAgrupado.Rows[0]["fac_nocont"]);
                }

                FUNCTIONS._DisposeDatatable(dtAgrupado);
            }

            // The raw query table is disposed whether or not rows were found. The grouped table is
            // disposed inside the block because it only exists there.
            FUNCTIONS._DisposeDatatable(_ltDatos);
        }

        /// <summary>
        /// Reports whether a risk row is stored for the current company and customer. The lookup
        /// runs only when _lSageContacts or _lComunicacionesOffline is set. Otherwise it returns
        /// false without querying, so _Load treats the row as missing.
        /// </summary>
        public bool _Exists()
        {
            bool _VALOR = false;
            if (_lSageContacts || _lComunicacionesOffline)
            {
                DataTable _loDatos = new DataTable();

                // Passes one argument to DB.SQLDatabase, unlike the two-argument calls in _Load.
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("riesgo")
                    + " WHERE empresa = " + DB.SQLString(_lcEmpresaActiva)
                    + " AND codigo = " + DB.SQLString(_CodigoCliente), ref _loDatos);

                // A null table and an empty result both count as not found.
                if (_loDatos == null || _loDatos.Rows.Count == 0)
                {
                    _VALOR = false;
                }
                else
                {
                    _VALOR = true;
                }

                FUNCTIONS._DisposeDatatable(_loDatos);
                return _VALOR;
            }
            return false;
        }

        /// <summary>
        /// Recalculates and saves risk for every code in the client table under the given company.
        /// An empty client table does nothing, and the method returns true in every case.
        /// </summary>
        public bool _RecalcularRiesgoCliente(string tcEmpresa)
        {
            //recorro la tabla de clientes para recalcular todos
            DataTable _ldClientes = new DataTable();
            DB.SQLExec("select codigo from " + DB.SQLDatabase("clientes"), ref _ldClientes);

            foreach (DataRow item in _ldClientes.Rows)
            {
                // _RecalcularYGuardar takes no customer or company argument, so these fields carry
                // them. After the loop they still hold the last customer processed.
                _CodigoCliente = Convert.ToString(item["codigo"]);
                _lcEmpresaActiva = tcEmpresa;
                _RecalcularYGuardar(true);
            }

            FUNCTIONS._DisposeDatatable(_ldClientes);
            return true;
        }
        /// <summary>
        /// Runs the same loop as _RecalcularRiesgoCliente, but passes false to _RecalcularYGuardar
        /// where the other loop passes true.
        /// </summary>
        public bool _RecalcularRiesgoClienteOffline(string tcEmpresa)
        {
            //recorro la tabla de clientes para recalcular todos
            DataTable _ldClientes = new DataTable();
            DB.SQLExec("select codigo from " + DB.SQLDatabase("clientes"), ref _ldClientes);

            foreach (DataRow item in _ldClientes.Rows)
            {
                _CodigoCliente = Convert.ToString(item["codigo"]);
                _lcEmpresaActiva = tcEmpresa;
                _RecalcularYGuardar(false);
            }

            FUNCTIONS._DisposeDatatable( _ldClientes);
            return true;
        }
        /// <summary>
        /// Recalculates a single customer the offline way. It leaves the given company and customer
        /// in the shared fields, so a later _Load or _Exists acts on them.
        /// </summary>
        public bool _RecalcularRiesgoClienteOffline(string tcEmpresa, string tcCliente)
        {
            _CodigoCliente = tcCliente;
            _lcEmpresaActiva = tcEmpresa;
            _RecalcularYGuardar(false);

            return true;
        }
        /// <summary>
        /// Stamps the current time into modified on the customer's CLIENTES row and on the ASIENTOS
        /// rows of the active company whose cuenta equals the customer code.
        /// </summary>
        private void _ActualizarModifiedClientesAsientos()
        {
            // This update matches on codigo alone, so unlike the ASIENTOS update it is not limited
            // to the active company.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("CLIENTES") + " SET "
                 + " modified = " + DB.SQLString(DateTime.Now) + " WHERE codigo = " + DB.SQLString(_CodigoCliente));
            DB.SQLExec("UPDATE " + DB.SQLDatabase("ASIENTOS") + " SET "
               + " modified = " + DB.SQLString(DateTime.Now) + " WHERE empresa = " + DB.SQLString(_lcEmpresaActiva) +
               " AND cuenta = " + DB.SQLString(_CodigoCliente));
        }

        #endregion
    }
}
