/*
 * Stores presale order data for Sage 50 by building SQL text and running it with ExecuteDBCommand.
 * Text values go through EscaparSql and decimals are written as dot-decimal literals. Every row is
 * keyed by company code, order number, letter and current fiscal year. The header and line writers
 * delete any matching row before inserting, so handling the same order again replaces its row
 * instead of adding a second one. The down-payment path loads the Sage 50 accounting library at
 * run time and posts an entry through it; only after a successful save does it record that entry
 * in ENTRE_PV.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Sage.Data.Exchange.Data;
using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.Model;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Sage.Data.Exchange.TordeTix
{
    public partial class HandleSdiPresalesOrder : VerbBase
    {

        /// <summary>
        /// Adds no checks of its own, so validation is whatever the base verb does.
        /// </summary>
        protected override void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            base.OnValidateVerb(errorList, schema, data);
        }

        //Duplica las comillas simples para usar el valor dentro de un literal SQL
        private static string EscaparSql(string valor)
        {
            // Null passes through unchanged; for example O'Neil becomes O''Neil, so the quote
            // inside no longer ends the SQL literal.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Writes the C_PVPREVE header for one order, storing order_id and the amount as IMP_PEND,
        /// with IMP_SERV starting at 0.
        /// </summary>
        protected void InsertarDatosPedidoPreventa(string S50AppPath, string order_id, string letra, string numPed, decimal importe)
        {
            //Borrar los datos pedido preventa que hubiera
            string sqlCmd = "DELETE FROM " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "C_PVPREVE") + " WHERE EMPRESA = '{0}' AND NUMERO = '{1}' AND LETRA = '{2}' AND EJERCICIO = '{3}'";
            sqlCmd = string.Format(sqlCmd, GetCurrentCodigoEmpresaS50(S50AppPath), EscaparSql(numPed), EscaparSql(letra), GetCurrentEjercicioS50());
            ExecuteDBCommand(S50AppPath, sqlCmd);

            // decimal.ToString uses the current culture, so a value shown as 12,50 becomes 12.50
            // for SQL; the default format has no group separators, so only the decimal comma needs
            // replacing. PREVENTA is set to 1 and the three timestamps come from the database
            // server clock.
            sqlCmd = "INSERT INTO " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "C_PVPREVE") + "(EMPRESA, NUMERO, LETRA, PREVENTA, RECIBIDO, ORDER_ID, CREATED, MODIFIED, EJERCICIO, IMP_PEND, IMP_SERV ) VALUES ( '" + GetCurrentCodigoEmpresaS50(S50AppPath) + "', '" + EscaparSql(numPed) + "', '" + EscaparSql(letra) + "', 1, GETDATE(), '" + EscaparSql(order_id) + "', GETDATE(), GETDATE(), '" + GetCurrentEjercicioS50() + "', " + importe.ToString().Replace(',', '.') + ", 0)";
            ExecuteDBCommand(S50AppPath, sqlCmd);
        }

        /// <summary>
        /// Writes one D_PVPREVE line, also keyed by LINIA, keeping the original price and discount
        /// in PVP_PREVE and DTO_PREVE and orderLine_id in LINE_ID.
        /// </summary>
        protected void InsertarDatosLineaPedidoPreventa(string S50AppPath, string orderLine_id, string letra, string numPed, int linea, decimal precioOri, decimal dtoOri)
        {
            //Borrar los datos de la línea de pedido preventa que hubiera
            string sqlCmd = "DELETE FROM " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "D_PVPREVE") + " WHERE EMPRESA = '{0}' AND NUMERO = '{1}' AND LETRA = '{2}' AND LINIA = '{3}' AND EJERCICIO = '{4}'";
            // The line number goes into a quoted literal here but is written unquoted in the
            // insert below.
            sqlCmd = string.Format(sqlCmd, GetCurrentCodigoEmpresaS50(S50AppPath), EscaparSql(numPed), EscaparSql(letra), linea, GetCurrentEjercicioS50());
            ExecuteDBCommand(S50AppPath, sqlCmd);

            sqlCmd = "INSERT INTO " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "D_PVPREVE") + "(EMPRESA, NUMERO, LETRA, LINIA, PREVENTA, RECIBIDO, LINE_ID, CREATED, MODIFIED, EJERCICIO, PVP_PREVE, DTO_PREVE ) VALUES ( '" + GetCurrentCodigoEmpresaS50(S50AppPath) + "', '" + EscaparSql(numPed) + "', '" + EscaparSql(letra) + "', " + linea.ToString() + ", 1, GETDATE(), '" + EscaparSql(orderLine_id) + "', GETDATE(), GETDATE(), '" + GetCurrentEjercicioS50() + "', " + precioOri.ToString().Replace(',', '.') + ", " + dtoOri.ToString().Replace(',', '.') + " )";
            ExecuteDBCommand(S50AppPath, sqlCmd);
        }

        /// <summary>
        /// Removes both the header and the lines of one order for the current company and fiscal
        /// year.
        /// </summary>
        protected void BorrarDatosPedidoPreventa(string S50AppPath, string letra, string numPed)
        {
            //Borrar los datos pedido preventa que hubiera
            string sqlCmd = "DELETE FROM " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "C_PVPREVE") + " WHERE EMPRESA = '{0}' AND NUMERO = '{1}' AND LETRA = '{2}' AND EJERCICIO = '{3}'";
            sqlCmd = string.Format(sqlCmd, GetCurrentCodigoEmpresaS50(S50AppPath), EscaparSql(numPed), EscaparSql(letra), GetCurrentEjercicioS50());
            ExecuteDBCommand(S50AppPath, sqlCmd);

            // There is no LINIA filter here, so every line of the order is deleted at once.
            sqlCmd = "DELETE FROM " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "D_PVPREVE") + " WHERE EMPRESA = '{0}' AND NUMERO = '{1}' AND LETRA = '{2}' AND EJERCICIO = '{3}'";
            sqlCmd = string.Format(sqlCmd, GetCurrentCodigoEmpresaS50(S50AppPath), EscaparSql(numPed), EscaparSql(letra), GetCurrentEjercicioS50());
            ExecuteDBCommand(S50AppPath, sqlCmd);

        }

        /// <summary>
        /// Posts the down payment as a journal entry in Sage 50 and records it. If the entry cannot
        /// be created or saved, VerbExecutionException is thrown before anything is written to
        /// ENTRE_PV.
        /// </summary>
        protected void InsertarDatosEntregaCuentaPreventa(string S50AppPath, string order_id, string letra, string numPed, decimal importe, decimal importeDiv, string codCli50, string cuenta_entregas, DateTime fechaPedido)
        {
            // Example: letra "A " and numPed " 15" give "...Preventa A-15"; an empty or blank
            // letter drops the dash, giving "...Preventa 15".
            string concepto = "Entrega a cuenta del Pedido de Preventa " + letra.Trim() + (!string.IsNullOrWhiteSpace(letra)?"-":"")+ numPed.Trim();


            TordeTixDebugWritter.WriteDebugLine("Procesando entrega a cuenta del Pedido");
            // fileNameLibreriaContabilidad is resolved relative to the Sage 50 install path.
            Assembly assem = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaContabilidad));

            // The class is only known by name at run time, so the instance is held as dynamic and
            // its members are bound when they are called.
            dynamic o_asi = Activator.CreateInstance(assem.GetType("brinoria.contabilidad.Asientos"));
            if (o_asi == null)
            {
                throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase de Asientos en Sage50", ""), false);
            }
            o_asi._Empresa = GetCurrentCodigoEmpresaS50(S50AppPath);


            // The plus sign is how reflection names a type nested in Asientos. Both enum values
            // are parsed from that type because the library's enum cannot be referenced at compile
            // time.
            Type tDebeHaber = assem.GetType("brinoria.contabilidad.Asientos+DebeHaber");
            dynamic DebeOption = Enum.Parse(tDebeHaber, "Debe");
            dynamic HaberOption = Enum.Parse(tDebeHaber, "Haber");

            //Apuntamos el debe
            o_asi._Add(cuenta_entregas, concepto + " " + codCli50, DebeOption, importe);

            //Apuntamos el Haber
            o_asi._Add(codCli50, concepto, HaberOption, importe);


            // Both lines carry the same importe, so debit and credit balance; a false return from
            // _Save stops the process with an exception.
            if (!o_asi._Save())
            {
                throw new VerbExecutionException(new NotificationMessage("No se pudo Generar el asiento de la entrega a cuenta en Sage50", ""), false);
            }
            // The _Asi value of the first saved line is what ENTRE_PV stores in ASI.
            string asi = o_asi._Lineas[0]._Asi;

            //Insertamos los datos de la entrega a cuenta para poder anularla si es necesario
            string sqlCmd = "INSERT INTO " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "ENTRE_PV") + "(ASI, CUENTA, EMPRESA, FECHA, IMPORTE, IMPORTEDIV, LETRA, LINIA, NUMERO, USUARIO, CONCEPTO )" + 
                            " VALUES ( '" + EscaparSql(asi) + "', '" + EscaparSql(cuenta_entregas) + "', '" + GetCurrentCodigoEmpresaS50(S50AppPath) + "', '" + fechaPedido.ToShortDateString() + "', '" + importe.ToString().Replace(',', '.') + "', '" + importeDiv.ToString().Replace(',', '.') + "', '" + EscaparSql(letra) + "', 1, '" + EscaparSql(numPed) + "', 'PREVENTA', 'Entrega a cuenta Preventa' )";
            // The date is written as the current culture's short date text, and both amounts are
            // written as quoted strings rather than numeric literals; LINIA is fixed at 1.
            ExecuteDBCommand(S50AppPath, sqlCmd);
        }
        
        //Obtiene el código de articulo a partir del GUID de la combinación de propiedades de artículo (talla/color) de SDI
        private string GetCodigoArticuloConIDCombinacionPropiedadesSDIS50(string S50AppPath,  string GUID_Propiedades_Articulo, out string propiedad1, out string propiedad2)
        {
            // ARTICULO, TALLA and COLOR are read with three separate queries against the same
            // GUID_ID.
            string sqlCmd = "SELECT [ARTICULO] FROM "+ GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "tall_colo") +" WHERE [GUID_ID] = '" + EscaparSql(GUID_Propiedades_Articulo) + "'";
            string codArticulo = GetDBQueryValue(S50AppPath, sqlCmd, true);
            // An unknown GUID is only logged: both properties become empty strings and the blank
            // or null code is returned for the caller to handle.
            if (string.IsNullOrWhiteSpace(codArticulo))
            {
                propiedad1 = propiedad2 = "";
                TordeTixDebugWritter.WriteDebugLine("No se han encontrado propiedades para el GUID " + GUID_Propiedades_Articulo );
                
            }
            else
            {
                sqlCmd = "SELECT [TALLA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "tall_colo") + " WHERE [GUID_ID] = '" + EscaparSql(GUID_Propiedades_Articulo) + "'";
                propiedad1 = GetDBQueryValue(S50AppPath, sqlCmd, true);
                sqlCmd = "SELECT [COLOR] FROM " + GetDBGetQualifiedTableName(S50AppPath, "PREVENTA", "tall_colo") + " WHERE [GUID_ID] = '" + EscaparSql(GUID_Propiedades_Articulo) + "'";
                propiedad2 = GetDBQueryValue(S50AppPath, sqlCmd, true);
                TordeTixDebugWritter.WriteDebugLine("Encontradas las propiedades " + propiedad1 + " / " + propiedad2);
            }
            
            // Both out parameters are assigned on every branch, as the compiler requires before
            // returning.
            return (codArticulo);
        }
    }
}
