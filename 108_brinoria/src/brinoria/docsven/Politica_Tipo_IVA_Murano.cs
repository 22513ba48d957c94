/*
 * Works out the VAT type code for one item sold to one customer. _Tipo_IVA reads the customer's
 * surcharge flag, VAT type and territory. If the customer has no VAT type, it falls back to the
 * item's or the company's, in an order set by ERP configuration. Each fallback code goes first
 * through _Iva_Articulo_Territorio, which maps it to the code of the same VAT group in the
 * customer's territory. It then goes through Equivalente_Iva_Articulo, which swaps it for its
 * equivalent code when the code's surcharge does not match the customer's. The properties must be
 * set before calling _Tipo_IVA.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.global;

namespace brinoria.docsven
{
    class Politica_Tipo_IVA_Murano : IPolitica_Tipo_IVA_ERP
    {
        private string cEmpresa = string.Empty;
        public string _Empresa
        {
            get
            {
                return cEmpresa;
            }

            set
            {
                cEmpresa = value;
            }
        }
        private string cCliente = string.Empty;
        public string _Cliente
        {
            get
            {
                return cCliente;
            }

            set
            {
                cCliente = value;
            }
        }
        private string cArticulo = string.Empty;
        public string _Articulo
        {
            get
            {
                return cArticulo;
            }

            set
            {
                cArticulo = value;
            }
        }
        private DateTime? dFecha;
        public DateTime? _Fecha
        {
            get
            {
                return dFecha;
            }

            set
            {
                dFecha = value;
            }
        }

        public string _Tipo_IVA()
        {
            string cTipoIva = string.Empty;
            // With no item there is nothing to resolve, so an empty string comes back before any
            // database access.
            if (string.IsNullOrEmpty(_Articulo.Trim()))
            { return ""; }

            int nTerritorio = 0;
            // True only when the configured value converts to -1; it decides whether the item's
            // VAT type is tried before the company's.
            bool lUsarIvaManualArticulo = Convert.ToInt32(EW_GLOBAL._GetConfigERP("IvaVariableArticulo")) == -1 ? true : false;//El iva de linea se puede cambiar manualmente
            bool lRecargo = false;
            if (string.IsNullOrEmpty(_Empresa.Trim()))
            {
                // The global company code is written back into _Empresa, so later calls on the
                // same instance keep using it.
                _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }
            if (!string.IsNullOrEmpty(_Cliente.Trim()))
            {
                Dictionary<string, object> aClientes = new Dictionary<string, object>();
                // The customer row is read as a column-name dictionary. A non-blank tipo_iva here
                // is returned as it is, without territory mapping or surcharge equivalence.
                aClientes = DB.SQLREGValor("CLIENTES", "CODIGO", _Cliente, "GESTION");
                lRecargo = Convert.ToBoolean(aClientes["recargo"]);
                cTipoIva = Convert.ToString(aClientes["tipo_iva"]);
                nTerritorio = Convert.ToInt32(aClientes["territerp"]);
            }
            // Item first, then company; the else branch tries company first, then item.
            if (lUsarIvaManualArticulo)
            {
                if (string.IsNullOrEmpty(cTipoIva.Trim()))
                {
                    if (string.IsNullOrEmpty(cTipoIva.Trim()))
                    {
                        cTipoIva = Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", _Articulo, "TIPO_IVA", "GESTION"));
                        cTipoIva = _Iva_Articulo_Territorio(cTipoIva, nTerritorio);
                        cTipoIva = Equivalente_Iva_Articulo(cTipoIva, lRecargo);
                    }
                    // The company fallback is taken only when a customer code was given, so with
                    // no customer the result can stay empty.
                    if (string.IsNullOrEmpty(cTipoIva.Trim()) && !string.IsNullOrEmpty(_Cliente.Trim()))
                    {
                        cTipoIva = Convert.ToString(DB.SQLValor("EMPRESA", "CODIGO", _Empresa, "TIPO_IVA", "GESTION"));
                        cTipoIva = _Iva_Articulo_Territorio(cTipoIva, nTerritorio);
                        cTipoIva = Equivalente_Iva_Articulo(cTipoIva, lRecargo);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(cTipoIva.Trim()))
                {
                    if (string.IsNullOrEmpty(cTipoIva.Trim()) && !string.IsNullOrEmpty(_Cliente.Trim()))
                    {
                        cTipoIva = Convert.ToString(DB.SQLValor("EMPRESA", "CODIGO", _Empresa, "TIPO_IVA", "GESTION"));
                        cTipoIva = _Iva_Articulo_Territorio(cTipoIva, nTerritorio);
                        cTipoIva = Equivalente_Iva_Articulo(cTipoIva, lRecargo);
                    }
                    if (string.IsNullOrEmpty(cTipoIva.Trim()))
                    {
                        cTipoIva = Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", _Articulo, "TIPO_IVA", "GESTION"));
                        cTipoIva = _Iva_Articulo_Territorio(cTipoIva, nTerritorio);
                        cTipoIva = Equivalente_Iva_Articulo(cTipoIva, lRecargo);
                    }
                }
            }
            return cTipoIva;

        }
        /// <summary>
        /// Example: a surcharge customer with a code whose recarg is 0 gets that code's ivaequierp.
        /// A customer without surcharge whose code has a non-zero recarg also gets ivaequierp. If
        /// ivaequierp is blank, the input code is kept, and a blank input returns unchanged without
        /// a query.
        /// </summary>
        private string Equivalente_Iva_Articulo(string tcTipoIva, bool tlRecargo)
        {
            if (string.IsNullOrWhiteSpace(tcTipoIva))
                return tcTipoIva;
            string tc_Codigo_Iva_eqe = string.Empty;
            Dictionary<string, object> aTipo_iva = new Dictionary<string, object>();
            aTipo_iva = DB.SQLREGValor("TIPO_IVA", "CODIGO", tcTipoIva, "GESTION");
            decimal dRecarg = Convert.ToDecimal(aTipo_iva["recarg"]);
            if ((tlRecargo && dRecarg == 0) || (!tlRecargo && dRecarg != 0))
            {
                tc_Codigo_Iva_eqe = Convert.ToString(aTipo_iva["ivaequierp"]);
                if (!string.IsNullOrWhiteSpace(tc_Codigo_Iva_eqe))
                {
                    return tc_Codigo_Iva_eqe;
                }
            }
            return tcTipoIva;
        }
        private string _Iva_Articulo_Territorio(string tcTipoIva, int tnTerritorio)
        {
                // Example: territory 2 becomes 0, so the code is looked up in territory 0.
                if (tnTerritorio > 1)
                { tnTerritorio = 0; } //Aún no tenemos enumerado las regiones fiscales > Por el momento
                string lcTipoIva_Local = string.Empty;
                lcTipoIva_Local = tcTipoIva;
                DataTable laTipo_Iva = new DataTable();
                // The first query only finds the VAT group of the given code; if the code is not
                // found, the input comes back unchanged.
                DB.SQLExec("SELECT CODIGO, GRUPOIVA FROM " + DB.SQLDatabase("TIPO_IVA") + " WHERE CODIGO = " + DB.SQLString(tcTipoIva), ref laTipo_Iva);
                if (laTipo_Iva != null && laTipo_Iva.Rows.Count > 0)
                {
                    // The table is reused for the second query, which takes the first code with
                    // the same group in the chosen territory. Finding none yields "00" rather than
                    // the input.
                    DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("TIPO_IVA") + " WHERE GRUPOIVA = "+ Convert.ToInt32(laTipo_Iva.Rows[0]["GRUPOIVA"]) + " AND TERRITERP = " + Convert.ToString(tnTerritorio), ref laTipo_Iva);
                    if (laTipo_Iva != null && laTipo_Iva.Rows.Count > 0)
                    { 
                        lcTipoIva_Local = Convert.ToString(laTipo_Iva.Rows[0]["CODIGO"]); 
                    }
                    else
                    { lcTipoIva_Local = "00";}
                }
            

            return lcTipoIva_Local;
        }
    }
}
