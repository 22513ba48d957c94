/*
 * Copies a new tax ID (NIF), name and country onto the cash-sale records linked to one invoice,
 * and a new NIF and name onto that invoice's VAT register rows. It first reads the delivery-note
 * headers of the current company that carry the invoice number. For each header it updates the
 * matching CONTADO row of type 1, or inserts one, keyed by company, number and letter. It then
 * updates IVAREPER by invoice number and passes the same changes, written as literal values, to
 * CONTABILIDAD._RevisarActualizRegIvaEjerAnterior. Each step's success is ANDed into one flag, and
 * any exception clears the flag and is logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using brinoria.contabilidad;
using brinoria.functions;
using gardenix.factucert.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.@global;

namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        /// <summary>
        /// Returns true only when every query and statement reports success; each tl flag decides
        /// whether its value is written on update.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool ModifDocuCertifVerifactuUpdateNifNombrePaisContado(string tcFactura, bool tlActualizarNif, string tcNif, bool tlActualizarNombre, string tcNombre, bool tlActualizarPais, string tcPais)
        {
            // Later calls are ANDed into llOk, so one failure makes the result false while the
            // remaining steps still run.
            bool llOk = true;
            string lsSQL = "";
            try
            {
                List<brinoria.interficies.IQueryParams> loSqlParameters = new List<brinoria.interficies.IQueryParams>();
                loSqlParameters.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                loSqlParameters.Add(new QueryParams("@factura", tcFactura, SqlDbType.Char));
                lsSQL = "SELECT EMPRESA, NUMERO, LETRA FROM " + SQLDatabase("GESTION", "C_ALBVEN") + "  WHERE EMPRESA=@empresa AND FACTURA=@factura";
                DataTable ldtFacturas = new DataTable();
                // This result overwrites llOk instead of being ANDed; if nothing comes back, the
                // loop is skipped and only the VAT register step runs.
                llOk = SQLExecParams(lsSQL, ref ldtFacturas, loSqlParameters, 0, false);
                if (ldtFacturas != null && ldtFacturas.Rows.Count > 0)
                {
                    foreach (DataRow ldrFactura in ldtFacturas.Rows)
                    {
                        lsSQL = "";
                        // The list is rebuilt for each row because the update or insert below
                        // appends @cif, @nombre and @pais; without Clear the next row would carry
                        // duplicate parameters.
                        loSqlParameters.Clear();
                        loSqlParameters.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                        loSqlParameters.Add(new QueryParams("@numero", Convert.ToString(ldrFactura["numero"]), SqlDbType.Char));
                        loSqlParameters.Add(new QueryParams("@letra", Convert.ToString(ldrFactura["letra"]), SqlDbType.Char));
                        // Type 1 is used both to find the existing row and for the row inserted
                        // below.
                        loSqlParameters.Add(new QueryParams("@tipo", "1", SqlDbType.Int));
                        lsSQL = "SELECT empresa, numero, letra, tipo FROM " + SQLDatabase("GESTION", "CONTADO") + " WHERE empresa=@empresa AND numero=@numero AND letra=@letra AND TIPO=@tipo";
                        DataTable ldtFacCont = new DataTable();
                        llOk = SQLExecParams(lsSQL, ref ldtFacCont, loSqlParameters, 0, false) && llOk;
                        if (ldtFacCont.Rows.Count > 0)
                        {
                            lsSQL = "";
                            // The SET clause grows from the flags; for example, NIF off with name
                            // and country on gives "NOMBRE=@nombre, PAIS=@pais".
                            if (tlActualizarNif == true)
                            {
                                lsSQL = lsSQL + "CIF=@cif";
                                loSqlParameters.Add(new QueryParams("@cif", tcNif, SqlDbType.Char));
                            }
                            if (tlActualizarNombre == true)
                            {
                                lsSQL = lsSQL + ((!(string.IsNullOrWhiteSpace(lsSQL))) ? ", " : "") + "NOMBRE=@nombre";
                                loSqlParameters.Add(new QueryParams("@nombre", tcNombre, SqlDbType.Char));
                            }
                            if (tlActualizarPais == true)
                            {
                                lsSQL = lsSQL + ((!(string.IsNullOrWhiteSpace(lsSQL))) ? ", " : "") + "PAIS=@pais";
                                loSqlParameters.Add(new QueryParams("@pais", tcPais, SqlDbType.Char));
                            }
                            // With all three flags off, the clause stays empty and no UPDATE is
                            // sent.
                            if (!(string.IsNullOrWhiteSpace(lsSQL)))
                            {
                                lsSQL = "UPDATE " + SQLDatabase("GESTION", "CONTADO") + " SET " + lsSQL + " WHERE empresa=@empresa AND numero=@numero AND letra=@letra AND TIPO=@tipo";
                                llOk = SQLExecParams(lsSQL, loSqlParameters) && llOk;
                            }
                        }
                        else
                        {
                            // The insert ignores the flags and writes all three values, including
                            // those whose flag is false.
                            loSqlParameters.Add(new QueryParams("@cif", tcNif, SqlDbType.Char));
                            loSqlParameters.Add(new QueryParams("@nombre", tcNombre, SqlDbType.Char));
                            loSqlParameters.Add(new QueryParams("@pais", tcPais, SqlDbType.Char));
                            lsSQL = "INSERT INTO " + SQLDatabase("GESTION", "CONTADO") + " (empresa, numero, letra, tipo, nombre, cif, pais) VALUES (@empresa, @numero, @letra, @tipo, @nombre, @cif, @pais) ";
                            llOk = SQLExecParams(lsSQL, loSqlParameters) && llOk;
                        }
                        FUNCTIONS._DisposeDatatable(ldtFacCont);
                    }
                }

                // The list is reset to only company and invoice for the VAT register step.
                loSqlParameters.Clear();
                lsSQL = "";

                loSqlParameters.Add(new QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, SqlDbType.Char));
                loSqlParameters.Add(new QueryParams("@factura", tcFactura, SqlDbType.Char));

                // Only NIF and name are applied to IVAREPER; the country flag has no effect here.
                if (tlActualizarNif == true)
                {
                    lsSQL = lsSQL + "CIF=@cif";
                    loSqlParameters.Add(new QueryParams("@cif", tcNif, SqlDbType.Char));
                }
                if (tlActualizarNombre == true)
                {
                    lsSQL = lsSQL + ((!(string.IsNullOrWhiteSpace(lsSQL))) ? "," : "") + "NOMBRE=@nombre";
                    loSqlParameters.Add(new QueryParams("@nombre", tcNombre, SqlDbType.Char));
                }

                if (!(string.IsNullOrWhiteSpace(lsSQL)))
                {
                    // This is keyed by numfra rather than number and letter, so every VAT row of
                    // the invoice changes at once.
                    lsSQL = "UPDATE " + SQLDatabase("GESTION", "IVAREPER") + " SET " + lsSQL + " WHERE empresa=@empresa AND numfra=@factura";
                    llOk = SQLExecParams(lsSQL, loSqlParameters) && llOk;
                    // The clause is built again with values embedded through SQLString, because
                    // the accounting routine takes plain strings rather than query parameters.
                    string lsSql = "";
                    if (tlActualizarNif == true)
                        lsSql = lsSql + "CIF=" + SQLString(tcNif);
                    if (tlActualizarNombre == true)
                        lsSql = lsSql + ((!(string.IsNullOrWhiteSpace(lsSql))) ? "," : "") + "NOMBRE=" + SQLString(tcNombre);

                    // Runs only when the NIF or the name was changed; its outcome is not added to
                    // llOk.
                    CONTABILIDAD._RevisarActualizRegIvaEjerAnterior("GESTION", "IVAREPER", lsSql, "empresa=" + SQLString(EW_GLOBAL._Empresa._Codigo) + " and " + "numfra = " + SQLString(tcFactura));
                }
                loSqlParameters.Clear();
                FUNCTIONS._DisposeDatatable(ldtFacturas);
            }
            catch (Exception loExcepcion)
            {
                // An exception skips the remaining steps, but statements already executed are not
                // undone by this method.
                llOk = false;
                Registrar_Error(loExcepcion);
            }

            return llOk;
        }
    }
}
