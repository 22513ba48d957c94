/*
 * Refreshes customer-dependent settings on a point-of-sale sales document after its customer
 * changes: payment installments, the bank account code, the non-fiscal retention percentage, the
 * full-month installment flag and the recc flag. _ProcesosCambioClienteAfter hands the new
 * customer to _CaracteristicasCambioCliente, which calls _Albaran_Giros and then _Bancli_99, both
 * reading the current _FormaPago.
 */
using System;
using System.Data;

using brinoria.cliente;
using brinoria.db;
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.docventatpv
{
    public partial class obveVanCabTPV : obveVanCab, IMarcaFacturable
    {
        /// <summary>
        /// Only the new customer is read here; the other parameters are unused and the result is
        /// always true.
        /// </summary>
        protected internal virtual bool _ProcesosCambioClienteAfter(Cliente toClienteAnterior, Cliente toClienteNuevo, bool tlRiesgo = false, int tnRecalcularPrecios = 0)
        {
            this._CaracteristicasCambioCliente(toClienteNuevo);
            return true;
        }

        protected internal virtual void _CaracteristicasCambioCliente(Cliente toClienteNuevo)
        {
            string lcCliFinal = Convert.ToString(toClienteNuevo._Campo("clifinal"));
            // When _llFPagCliFi is set and the customer has a nonblank clifinal, that final
            // customer's code drives the installments; otherwise the new customer's own code does.
            string codCli = (_llFPagCliFi && !string.IsNullOrWhiteSpace(lcCliFinal)) ? lcCliFinal : toClienteNuevo._Codigo;
            // Installments are reloaded only when the referenced document's type is not 1.
            if (this._oDocVentaRef._Cabecera._Tipo_Doc != 1)
            {
                _Albaran_Giros(codCli, _FormaPago);
            }

            this._Banc_Cli = this._Bancli_99(toClienteNuevo, _FormaPago);
            this._TpcRetNoFi = Convert.ToDecimal(toClienteNuevo._Campo("tpcretnofi"));

            if (_llFPagCliFi && !string.IsNullOrWhiteSpace(lcCliFinal))
            {
                // This assignment runs after _Albaran_Giros, so it replaces the full-month flag
                // set there.
                this._GirosMesesCompletos = Convert.ToBoolean(DB.SQLValor("clientes", "codigo", lcCliFinal, "girmescomp", "GESTION"));
            }
            else
            {
                this._GirosMesesCompletos = Convert.ToBoolean(toClienteNuevo._Campo("girmescomp"));
            }

            // With _llRecc off, _lRecc keeps its previous value; in multicurrency mode it is
            // forced to false.
            if (this._llRecc)
            {
                if(!this._Multidivisa)
                {
                    this._lRecc = Convert.ToBoolean(toClienteNuevo._Campo("recc"));
                }
                else
                {
                    this._lRecc = false;
                }
            }
        }

        /// <summary>
        /// Returns 1 for a blank payment method, 99 for a cash payment method, otherwise the code
        /// of the customer's bank row marked orden, or 1 when none exists; if the query fails the
        /// result stays 0.
        /// </summary>
        protected internal int _Bancli_99(Cliente toClienteNuevo, string tcFpag = "")
        {
            int lnBancli = 0;

            if (string.IsNullOrWhiteSpace(tcFpag))
            {
                return 1;
            }

            if (Convert.ToBoolean(DB.SQLValor("fpag", "codigo", tcFpag, "efectivo", "GESTION")))
            {
                return 99;
            }

            // The invoicing customer, when set, takes precedence over the customer's own code.
            string lcCliente = (!string.IsNullOrWhiteSpace(toClienteNuevo._ClienteFactura)) ?
                toClienteNuevo._ClienteFactura : toClienteNuevo._Codigo;
            DataTable ldtBancos = new DataTable();
            if (DB.SQLExec(string.Format($"SELECT codigo FROM {DB.SQLDatabase("gestion", "banc_cli")} WHERE cliente = {DB.SQLString(lcCliente)} " +
                $"and  orden = {DB.SQLString(true)}"), ref ldtBancos))
            {
                if (ldtBancos.Rows.Count > 0)
                {
                    // When several bank rows are marked, the first row returned is used.
                    lnBancli = Convert.ToInt32(ldtBancos.Rows[0]["codigo"]);
                }
                else
                {
                    lnBancli = 1;
                }
            }
            FUNCTIONS._DisposeDatatable(ref ldtBancos);

            return lnBancli;
        }
        protected internal void _Albaran_Giros(string tcCliente, string tcFpag)
        {
            if (string.IsNullOrWhiteSpace(tcCliente))
            {
                return;
            }
            // Both sides are trimmed before comparing, so "30D" and "30D " count as equal.
            string lcFpagCli = Convert.ToString(DB.SQLValor("clientes", "codigo", tcCliente, "fpag", "GESTION")).Trim();
            tcFpag = tcFpag.Trim();
            DataTable ldtGiros = new DataTable();
            bool lMesesCompletos = false;
            // If the requested payment method is the customer's own, the customer's installment
            // table and flag are used; otherwise the payment method's standard ones.
            if (lcFpagCli == tcFpag)
            {
                DB.SQLExec("select giro, prcreparto from " + DB.SQLDatabase("gestion", "giro_cli") +
                    " where cliente=" + DB.SQLString(tcCliente) + " order by giro", ref ldtGiros);

                lMesesCompletos = Convert.ToBoolean(DB.SQLValor("clientes", "codigo", tcCliente, "girmescomp", "GESTION"));
            }
            else
            {
                DB.SQLExec("select giro, prcreparto from " + DB.SQLDatabase("comunes", "fpag_gir") +
                    " where fpag=" + DB.SQLString(tcFpag) + " order by giro", ref ldtGiros);

                lMesesCompletos = Convert.ToBoolean(DB.SQLValor("fpag", "codigo", tcFpag, "girmescomp", "GESTION"));
            }

            // With no installments found, a single installment 0 carrying 100 percent is loaded,
            // so at least one installment is always present.
            if (ldtGiros.Rows.Count == 0)
            {
                DataRow ldrNew = ldtGiros.NewRow();

                ldrNew["giro"] = 0;
                ldrNew["prcreparto"] = 100;

                ldtGiros.Rows.Add(ldrNew);
            }

            this._GirosMesesCompletos = lMesesCompletos;
            this._Load_Giros(ldtGiros);

            FUNCTIONS._DisposeDatatable(ref ldtGiros);
        }
    }
}
