/*
 * Chooses the VAT type code for a sales document's freight charges. When _llTorbetro is false, the
 * company's general type comes first, then the customer's type, then the company's freight type.
 * Otherwise a VAT group is read from the tpv configerp option GrupoIVA_Portes, and the first
 * tipo_iva code in that group that matches the customer's surcharge setting is taken. The result
 * can be an empty string.
 */
using System.Data;
using System.Linq;
using brinoria.interficies;
using static brinoria.db.DB;
using static brinoria.@global.EW_GLOBAL;
using System;
using CallaBex.Controls;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class ewPortesVenta : IPortes
    {
        /// <summary>
        /// A non-blank tcCliente replaces the document header's customer; blank means the header's
        /// customer is used.
        /// </summary>
        private string Iva_Portes(string tcCliente = "")
        {
            string lcTipoIva = string.Empty, lcCliente = string.Empty;
            DataTable laDatos = new DataTable();
            bool llReqAplicaRecargo = false;

            // Without _llTorbetro the company-wide type wins; customer and shipping defaults are
            // consulted only when it is blank.
            if (_llTorbetro == false)
            {
                lcTipoIva = brinoria.@global.EW_GLOBAL._Empresa._TipoIVA;

                if (string.IsNullOrWhiteSpace(lcTipoIva))
                {
                    // A document counts as present only when both its company and number are set;
                    // otherwise the freight default is used directly.
                    if (_oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocVentaRef._Numero))
                    {
                        lcCliente = string.IsNullOrWhiteSpace(tcCliente) ? _oDocVentaRef._Cabecera._Cliente : tcCliente;

                        // A customer other than the loaded customer object has its type read from
                        // the clientes table in GESTION; the loaded customer reuses its own type.
                        if (lcCliente != _oDocVentaRef._Cabecera._oCliente._Codigo)
                        {
                            lcTipoIva = Convert.ToString(SQLValor("clientes", "codigo", lcCliente, "tipo_iva", "GESTION"));
                        }
                        else
                        {
                            lcTipoIva = _oDocVentaRef._Cabecera._oCliente._TipoIVA;
                        }

                        if (string.IsNullOrWhiteSpace(lcTipoIva))
                        {
                            lcTipoIva = brinoria.@global.EW_GLOBAL._Empresa._TipoIvaPortes;
                        }
                    }
                    else
                    {
                        lcTipoIva = brinoria.@global.EW_GLOBAL._Empresa._TipoIvaPortes;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(tcCliente))
                {
                    lcCliente = tcCliente;
                }
                else if (_oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocVentaRef._Numero))
                {
                    lcCliente = _oDocVentaRef._Cabecera._Cliente;
                }

                SQLExec("select valor from " + SQLDatabase("tpv", "configerp")
                                   + " where empresa=" + SQLString(_Empresa, 0, ' ', false)
                                   + " and opcion=" + SQLString("GrupoIVA_Portes", 0, ' ', false)
                                  , ref laDatos, 0, false);

                int iGrupo = 0;
                // Without the option row no type is looked up, so the method returns an empty
                // string.
                if (laDatos.Rows.Count > 0)
                {
                    // A value that is not numeric falls back to group 0; for example "abc" gives
                    // 0.
                    try
                    {
                        iGrupo = Convert.ToInt32(laDatos.Rows[0]["valor"]);
                    }
                    catch
                    {
                        iGrupo = 0;
                    }
                    // lcCliente is still empty here if neither the argument nor the document
                    // supplied a customer.
                    llReqAplicaRecargo = Convert.ToBoolean(SQLValor("clientes", "codigo", lcCliente, "recargo", "GESTION"));


                    DataTable laTiposIVA = new DataTable();

                    // Surcharge customers need a type with nonzero recarg and others a type with
                    // recarg 0; only the first row found is used.
                    SQLExec("select codigo from " + SQLDatabase(EjercicioDB, "tipo_iva")
                           + " where grupoiva=" + SQLString(iGrupo, 0, ' ', false) + " and " + (llReqAplicaRecargo ? "recarg!=0" : "recarg=0")
                          , ref laTiposIVA, 0, false);
                    if (laTiposIVA.Rows.Count > 0)
                    {
                        lcTipoIva = Convert.ToString(laTiposIVA.Rows[0]["codigo"]);
                    }
                }
            }

            return lcTipoIva;
        }
    }
}
