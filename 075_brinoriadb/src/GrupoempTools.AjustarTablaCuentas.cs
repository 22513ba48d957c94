using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Data.OleDb;
using brinoria.db;
#pragma warning disable 414

namespace brinoria.db
{
    public static partial class GrupoempTools
    {
        /// <summary>
        /// Ajusta la tabla de Cuentas
        /// Borrar cuentas y dejar solo las de clientes
        /// </summary>
        private static void AjustarTablaCuentas_Paso1()
        {
            // With _ConservarClientes, the statement keeps only the accounts whose first three
            // characters equal _PrefijoCli3 or _PrefijoDeudor3. Without it, TRUNCATE empties the
            // table.
            string lcComando = "";

            // *************************************
            // ** Ajustar tabla Cuentas
            // *************************************

            lcComando = (_ConservarClientes ?
                    "DELETE FROM " + DB.SQLDatabaseReal(_DbEjerGrNuevo, "CUENTAS") + " WHERE LEFT(CODIGO,3) != '" + _PrefijoCli3 + "' AND LEFT(CODIGO,3) != '" + _PrefijoDeudor3 + "'"
                    :
                    "TRUNCATE TABLE " + DB.SQLDatabaseReal(_DbEjerGrNuevo, "CUENTAS")
                );
            DB.SQLExec(lcComando);
        }
        /// <summary>
        /// Rebuilds CUENTAS from the template array _CuentasCd and adds supplier and client rows
        /// for the template codes that carry those prefixes. It then makes sure every account the
        /// configuration tables reference exists. All the template inserts are sent as one
        /// concatenated batch.
        /// </summary>
        private static void AjustarTablaCuentas_Paso2()
        {
            string lcComando            = ""     ;
            // Number of zeros inserted in the middle of each 8-character template code. With
            // _LongitudesEstandar the count is 8 - 8 = 0, so codes stay at 8 characters. Otherwise
            // _LenCuenta = 10 gives "00". A _LenCuenta below 8 makes the count negative, which the
            // String constructor rejects with an ArgumentOutOfRangeException.
            string lcCompletar          = new String('0', (_LongitudesEstandar?8:_LenCuenta)- 8 );
            // These hold fully qualified table names built by DB.SQLDatabaseReal; the "tc" prefix
            // is only a naming habit here, not a parameter.
            string tcNombreBaseDatos    = DB.SQLDatabaseReal(_DbEjerGrNuevo, "CUENTAS");
            string tcNombreBdProveed    = DB.SQLDatabaseReal(_DbEjerGrNuevo, "PROVEED");
            string tcNombreBdClientes   = DB.SQLDatabaseReal(_DbEjerGrNuevo, "CLIENTES");
            string lcCuenta2            = "";
            string lcNombre;
            string lcDivisa;
            string lcCongasing;
            string lcConirpf;
            string lcSecundaria;

            // *************************************
            // ** Ajustar tabla Cuentas
            // *************************************

            for(int li_Elemento=0; li_Elemento < _CuentasCd.GetLength(0); li_Elemento ++)
            {
                // Expands the template code by splitting it after the fourth character. For
                // example, "43000001" with lcCompletar "00" becomes "4300" + "00" + "0001" =
                // "4300000001". Template codes therefore need at least 8 characters, or Substring
                // throws.
                lcCuenta2 = _CuentasCd[li_Elemento,0].Substring(0, 4) + lcCompletar + _CuentasCd[li_Elemento,0].Substring(4, 4);

                // --------------------------------------------
                // Preservar clientes 430 y 440 predefinidos
                // --------------------------------------------
                if(_ConservarClientes && ( lcCuenta2.Substring(0,3) == _PrefijoCli3 || lcCuenta2.Substring(0,3) == _PrefijoDeudor3))
                    continue;

                // Name quotes are doubled so the name can sit inside a SQL string literal. The
                // other columns are inserted as they come from _CuentasCd.
                lcNombre     = (_CuentasCd[li_Elemento,1] ?? "").Replace("'", "''");
                // _CuentasCd columns 0 to 5 map by position to codigo, nombre, secundaria, divisa,
                // congasing and conirpf in the insert below.
                lcSecundaria = _CuentasCd[li_Elemento,2];
                lcDivisa     = _CuentasCd[li_Elemento,3];
                lcCongasing  = _CuentasCd[li_Elemento,4];
                lcConirpf    = _CuentasCd[li_Elemento,5];

                // --------------------------------------------
                // Insertar Cuenta
                // --------------------------------------------
                lcComando += "insert into " + tcNombreBaseDatos + " (codigo, nombre, secundaria, divisa, congasing, conirpf) values ('" + lcCuenta2 + "' , '" + lcNombre + "' , '" + lcSecundaria + "' , '" + lcDivisa + "', '" + lcCongasing + "', '" + lcConirpf + "'); "  ;

                // Insertar Proveedor
                if (lcCuenta2.Substring(0, 3) == _PrefijoPro3 || lcCuenta2.Substring(0, 3) == _PrefijoAcr3)
                    lcComando += "insert into " + tcNombreBdProveed + " (codigo, nombre, idioma) values ('" + lcCuenta2 + "' , '" + lcNombre + "', '000'); ";

                // Insertar Cliente
                if (lcCuenta2.Substring(0, 3) == _PrefijoDeudor3)
                    lcComando += "insert into " + tcNombreBdClientes + " (codigo, nombre, idioma) values ('" + lcCuenta2 + "' , '" + lcNombre + "', '000'); ";
            }

            // The whole batch runs in one call, so the proveed and clientes inserts go out
            // together with the cuentas insert for the same code.
            DB.SQLExec(lcComando);

            // --------------------------------------------
            // Comprobar si existen todas las cuentas de
            // las tablas  derivadas
            // --------------------------------------------
            AjustarTablaCuentas_Paso2_TipoIva();
            AjustarTablaCuentas_Paso2_TipoRet();
            AjustarTablaCuentas_Paso2_CuentasDolar();

            // Contrapar is only checked when clients were kept, because otherwise CLIENTES holds
            // only the debtor rows inserted above with no contrapar set.
            if(_ConservarClientes)
            {
                AjustarTablaCuentas_Paso2_Contrapar();
            }
        }
        /// <summary>
        /// Comprobar que existen las cuentas en readquiridas
        /// en la tabla Tipo_Iva
        /// </summary>
        private static void AjustarTablaCuentas_Paso2_TipoIva()
        {
            // Every row of tipo_iva is scanned, and each of its ten account columns goes through
            // AjustarTablaCuentas_Paso2_ActualizarCuenta. Blank values are skipped there.
            DataTable       dtt     = new DataTable();

            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_DbEjerGrNuevo, "tipo_iva"), ref dtt);

            foreach(DataRow dr in dtt.Rows)
            {
                // Convert.ToString turns a DBNull column into an empty string, which the called
                // method then ignores.
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["CTA_IV_SOP"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["CTA_IV_REP"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["CTA_RE_SOP"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["CTA_RE_REP"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["PENDEVREP"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["PENDEDSOP"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["RECSOPCDEV"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["RECREPCDEV"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["PRTIVSOPND"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["PRTIVSNDPD"]));
            }
        }
        /// <summary>
        /// Comprobar que existen las cuentas en readquiridas
        /// en la tabla Tipo_Ret
        /// </summary>
        private static void AjustarTablaCuentas_Paso2_TipoRet()
        {
            // Same pattern as the tipo_iva check, applied to the two surcharge/retention account
            // columns of every tipo_ret row.
            DataTable       dtt     = new DataTable();

            DB.SQLExec("select * from " + DB.SQLDatabaseReal(_DbEjerGrNuevo, "tipo_ret"), ref dtt);

            foreach(DataRow dr in dtt.Rows)
            {
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["CTA_RE_SOP"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["CTA_RE_REP"]));
            }
        }
        /// <summary>
        /// Comprobar que existen las cuentas en readquiridas
        /// en la tabla Factucnf
        /// </summary>
        private static void AjustarTablaCuentas_Paso2_CuentasDolar()
        {
            DataTable       dtt     = new DataTable();

            // Reads the two dollar accounts of the new group's company only.
            DB.SQLExec("select C_CTA_DOL, V_CTA_DOL from " + DB.SQLDatabaseReal(_DbEjerGrNuevo, "factucnf") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtt);

            // Only the first matching row is used. If the company has no factucnf row, nothing is
            // checked.
            if(dtt.Rows.Count > 0)
            {
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dtt.Rows[0]["C_CTA_DOL"]));
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dtt.Rows[0]["V_CTA_DOL"]));
            }
        }
        /// <summary>
        /// Comprobar que existen las cuentas referenciadas
        /// en el campo contrapar de cada cuenta de cliente
        /// para no provocar errores de clave externa.
        /// </summary>
        private static void AjustarTablaCuentas_Paso2_Contrapar()
        {
            DataTable       dtt     = new DataTable();

            // In SQL Server, string comparison ignores trailing spaces, so this filter also drops
            // empty contrapar values. DISTINCT means each referenced account is checked once.
            DB.SQLExec("select distinct contrapar from " + DB.SQLDatabaseReal(_DbEjerGrNuevo, "clientes") + " where contrapar!=' '", ref dtt);

            foreach(DataRow dr in dtt.Rows)
            {
                AjustarTablaCuentas_Paso2_ActualizarCuenta(Convert.ToString(dr["contrapar"]));
            }
        }
        /// <summary>
        /// Insertar cuenta en la tabla de cuentas del ejercicio destino
        /// en caso de no existir esta como cuenta primaria
        /// </summary>
        /// <param name="tcCuenta">La cuenta a verificar si existe en la tabla de cuentas</param>
        private static void AjustarTablaCuentas_Paso2_ActualizarCuenta(string tcCuenta)
        {
            // Comprobar si viene informada
            if(String.IsNullOrWhiteSpace(tcCuenta))
                return;

            // The padding count here uses _LenCuenta - 8 directly, without the _LongitudesEstandar
            // switch used in Paso2. With _LenCuenta = 10, "43000001" becomes "4300000001".
            string lcCompletar  = new String('0', _LenCuenta - 8);
            string lcEjercicio  = DB.SQLDatabaseReal(_DbEjerGrNuevo, "cuentas");
            // lcCuenta is used only to look up the account's name in the origin group. The
            // existence test and the insert both use tcCuenta as received.
            string lcCuenta     = tcCuenta.Substring(0, 4) + lcCompletar + tcCuenta.Substring(4, 4);
            string lcNombre     = "";
            DataTable  dtt          = new DataTable();
            
            // Comprobar si existe como cuenta primaria
            DB.SQLExec("select codigo from " + lcEjercicio + " where codigo='" + tcCuenta + "'", ref dtt);

            // Si no se encuentra, actualizar
            if (dtt.Rows.Count == 0)
            {
                // The name is taken from the origin group's CUENTAS when the expanded code exists
                // there.
                DB.SQLExec("select codigo,nombre from " + DB.SQLDatabaseReal(_DbEjerGrOrigen, "cuentas") + " where codigo='" + lcCuenta + "'", ref dtt);
             
                if(dtt.Rows.Count > 0)
                {
                    lcNombre = Convert.ToString(dtt.Rows[0]["nombre"]);
                }
                else
                {   
                    // When the origin group has no such account, a generic name made from the code
                    // is used. For example, "5720001" gives "CUENTA CONTABLE 5720001".
                    lcNombre = "CUENTA CONTABLE " + tcCuenta;
                }
             
                // The account is inserted as a non-secondary account (secundaria 'N'). The name
                // has its quotes doubled, but tcCuenta goes in unchanged.
                DB.SQLExec("insert into " + lcEjercicio + " (codigo, nombre, secundaria) values ('" + tcCuenta + "','" + lcNombre.Replace("'", "''") + "','N')");
            }
        }
        /// <summary>
        /// Ajustar los datos de la table indicada del add-on indicado
        /// </summary>
        /// <param name="tcTabla">Nombre de la tabla</param>
        /// <param name="tcNombreAddon">Nombre del add-on</param>
        /// <param name="tcNombreBaseDatos">Nombre de la base de datos de add-on indicada</param>
        /// <remarks>
        ///     En el aspecto de ajustar los datos, se procede a ejecutar un TRUNCATE sobre una
        ///     lista de tablas. No obstante, mediante esta función se efectuarán ajustes sobre
        ///     datos para garantizar el funcionamiento de los programas y evitar errores.
        /// </remarks>
        private static bool CrearGrupo_AjustarDatos_TablaAddon(string tcTabla, string tcNombreBaseDatos, string tcNombreAddon)
        {
            // The result is always true. Errors raised by DB.SQLExec propagate to AjustarDatos_Bd,
            // which catches and logs them per table.
            string  lcComando       = "";
            string  lcCuenta        = "";
            DataTable   dtt             = new DataTable();
            
            // ----------------------------------------------
            // TIPOS DE ADD-ON POSIBLES
            // ----------------------------------------------
            //  TPV           BDTPV
            //  INFORAUT      BDINFAUT   --------> IDATOSW
            //  LOTES         BDLOT
            //  IDATOS        BDIDATOS
            // ----------------------------------------------
            switch(tcNombreAddon)
            {
                // ******************************************
                //  ADD-ON TPV : TPV
                // ******************************************
                case "TPV":
                    // Any TPV table without a case here is left with its data. AjustarDatos_Bd
                    // still refreshes its GUID_ID, CREATED and MODIFIED columns.
                    switch (tcTabla)
                    {
                        case "CAJAS":
                            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CAJAS"));
                            // Cash account made of "555" padded with zeros to _LenCuenta. For
                            // example, _LenCuenta = 8 gives "55500000". The pago, reposicion and
                            // retirado codes put their final digit in the last position, as in
                            // "55500001".
                            lcCuenta = "555" + new String('0', _LenCuenta - 3);
                            string lcCuentaPago       = "555" + new String('0', _LenCuenta - 4) + "1";
                            string lcCuentaReposicion = "555" + new String('0', _LenCuenta - 4) + "2";
                            string lcCuentaRetirado   = "555" + new String('0', _LenCuenta - 4) + "2";
                            string lcCliente          = _PrefijoCli3 + new String('0', _LenCuenta - 4) + "1";
                            // One default till '0001' is created, with operator and salesperson
                            // '01' and a client code made from _PrefijoCli3 and ending in 1.
                            lcComando = "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CAJAS") + " (CODIGO,NOMBRE, COBRO, PAGO, REPOSICION, RETIRADO, OPERARIO, VENDEDOR, CLIENTE, TIPO_DOC) VALUES ('0001','CAJA 0001','" +
                                lcCuenta + "','" + lcCuentaPago + "','" + lcCuentaReposicion + "','" + lcCuentaRetirado + "','01','01','" +
                                lcCliente + "',1)";
                            DB.SQLExec(lcComando);
                            break;
                        case "CAJ_FCOB":
                            // The three payment-method links for till '0001' use forms '01', '02'
                            // and '03'. Their accounts (the _PrefijoCaj3 account, the _PrefijoBan3
                            // account and the "414" account) match the F_COBROS rows created in
                            // that case.
                            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CAJ_FCOB"));

                            lcCuenta = _PrefijoCaj3 + new String('0', _LenCuenta - 3);
                            lcComando = "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CAJ_FCOB") + " (EMPRESA,CAJA, FORMA_COB, CUENTA) VALUES ('" + _EmpresaGrNuevo + "','0001','01','" + lcCuenta + "')";
                            DB.SQLExec(lcComando);

                            lcCuenta = _PrefijoBan3 + new String('0', _LenCuenta - 3);
                            lcComando = "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CAJ_FCOB") + " (EMPRESA,CAJA, FORMA_COB, CUENTA) VALUES ('" + _EmpresaGrNuevo + "','0001','02','" + lcCuenta + "')";
                            DB.SQLExec(lcComando);

                            lcCuenta = "414" + new String('0', _LenCuenta - 3);
                            lcComando = "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CAJ_FCOB") + " (EMPRESA,CAJA, FORMA_COB, CUENTA) VALUES ('" + _EmpresaGrNuevo + "','0001','03','" + lcCuenta + "')";
                            DB.SQLExec(lcComando);
                            break;
                        case "CONFTICK":
                            // Removes other companies' ticket configuration and creates the new
                            // company's row if it is missing. The counters are then reset to zero.
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFTICK") + " WHERE EMPRESA!='" + _EmpresaGrNuevo + "'");
                            DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFTICK") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtt);

                            if (dtt.Rows.Count == 0)
                                DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFTICK") + " (empresa,cobro)  values ('" + _EmpresaGrNuevo + "'," + DB.SQLTrue() + ")");

                            lcComando = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFTICK") + " SET TICKETS=0, ARQUEO=0, FACTICK=0, PEDINT=0 WHERE EMPRESA='" + _EmpresaGrNuevo + "'";
                            DB.SQLExec(lcComando);
                            break;
                        case "CONFTPV":
                            // Same keep-or-create pattern as CONFTICK. The insert fills the new
                            // company's default TPV options, and the update blanks the menu,
                            // reservation, family, tariff and server fields.
                            DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFTPV") + " WHERE EMPRESA!='" + _EmpresaGrNuevo + "'");
                            DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFTPV") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtt);

                            if (dtt.Rows.Count == 0)
                                DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFTPV") + " (empresa, cobcaja, abcaja, tickalb, vendedor, almacen, cantidad, precio, vale, hora_ini, hora_fin, credito, dev_efect) values ('" + _EmpresaGrNuevo + "', " +
                                    DB.SQLTrue() + ", " + DB.SQLTrue() + ",'TRASPASO HACIA ALBARAN', " + DB.SQLTrue() + ", " + DB.SQLTrue() + ", " + DB.SQLTrue() + ", " + DB.SQLTrue() + ", '03', '09:00', '20:00', " + DB.SQLTrue() + ", " + DB.SQLTrue() + ")");

                            lcComando = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFTPV") + " SET ART_MENU='', ART_RESERVA='', FAM_POST='', TARIFASUP='', PL_SERVER=''  WHERE EMPRESA='" + _EmpresaGrNuevo + "'";
                            DB.SQLExec(lcComando);
                            break;
                        case "CONFVAL":
                            // Keeps or creates the new company's voucher row, then clears its
                            // message and sets its expiry to 0.
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFVAL") + " WHERE EMPRESA!='" + _EmpresaGrNuevo + "'");
                            DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFVAL") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtt);

                            if (dtt.Rows.Count == 0)
                                DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFVAL") + " (empresa)  values ('" + _EmpresaGrNuevo + "')");

                            lcComando = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFVAL") + " SET MENSAJE='', CADUCIDAD=0 WHERE EMPRESA='" + _EmpresaGrNuevo + "'";
                            DB.SQLExec(lcComando);
                            break;
                        case "F_COBROS":
                            // Recreates three payment methods with currency '000': '01' CONTADO
                            // (cash, effective), '02' TARJETAS and '03' VALES. Their accounts are
                            // those linked to the till in CAJ_FCOB.
                            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "F_COBROS"));
                            lcCuenta = _PrefijoCaj3 + new String('0', _LenCuenta - 3);
                            lcComando = "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "F_COBROS") + " (CODIGO, NOMBRE, MONEDA, CUENTA, EFECTIVO ) VALUES ('01' , 'CONTADO' , '000' , '" + lcCuenta + "'," + DB.SQLTrue() + ")";
                            DB.SQLExec(lcComando);

                            lcCuenta = _PrefijoBan3 + new String('0', _LenCuenta - 3);
                            lcComando = "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "F_COBROS") + " (CODIGO, NOMBRE, MONEDA, CUENTA, EFECTIVO) VALUES ('02' , 'TARJETAS' , '000' , '" + lcCuenta + "'," + DB.SQLFalse() + ")";
                            DB.SQLExec(lcComando);

                            lcCuenta = "414" + new String('0', _LenCuenta - 3);
                            lcComando = "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "F_COBROS") + " (CODIGO, NOMBRE, MONEDA, CUENTA, EFECTIVO ) VALUES ('03', 'VALES' , '000' , '" + lcCuenta + "' ," + DB.SQLFalse() + ")";
                            DB.SQLExec(lcComando);
                            break;
                        case "OPCEMP":
                            // Only other companies' option rows are removed. The new company's
                            // row, if present, keeps its values.
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") + " WHERE EMPRESA!='" + _EmpresaGrNuevo + "'");
                            break;
                    }
                break;

                // ******************************************
                //  ADD-ON INFORAUT : INFORAUT --> IDATOSW
                // ******************************************
                case "INFORAUT":
                    switch (tcTabla)
                    {

                        case "IAOPCEMP" :
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "IAOPCEMP") + " WHERE EMPRESA!='" + _EmpresaGrNuevo + "'");
                            DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "IAOPCEMP") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtt);

                            if (dtt.Rows.Count == 0)
                                DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "IAOPCEMP") + " (empresa)  values ('" + _EmpresaGrNuevo + "')");

                            break;

                        case "LICENCIA" :
                            
                            // No WHERE clause, so every LICENCIA row gets today's date, formatted
                            // by DB.SQLString.
                            lcComando = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "LICENCIA") + " SET INSTAL=" + DB.SQLString(DateTime.Today.Date);
                            DB.SQLExec(lcComando);

                        break;
                        case "IACONFIG" :
                            // Keeps or creates the new company's configuration row. The update
                            // then clears its mail, SMTP and printer settings, sets the timers to
                            // 15 and 240, and turns SSL and encryption off.
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "IACONFIG") + " WHERE EMPRESA!='" + _EmpresaGrNuevo + "'");
                            DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "IACONFIG") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtt);

                            if (dtt.Rows.Count == 0)
                                DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "IACONFIG") + " (empresa)  values ('" + _EmpresaGrNuevo + "')");

                            lcComando = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "IACONFIG") + " SET NOMBREMAIL='', MAIL='', SMTP='', USERMAIL='', CLAVEMAIL='',  IMPRESORA='', PUERTO='', TIEMPOLIS=15, TIEMPOPRO=240, SERVERPORT=0, CIFRADOSSL=" + DB.SQLFalse() + ", ESCRYPT=" + DB.SQLFalse() + " WHERE EMPRESA='" + _EmpresaGrNuevo + "'";
                            DB.SQLExec(lcComando);
                        break;
                    }
                break;

                // ******************************************
                //  ADD-ON LOTES : LOTES
                // ******************************************
                case "LOTES":
                    switch (tcTabla)
                    {
                        case "CONFIGURA":
                            // The table is emptied and one row inserted, so the following UPDATE
                            // without WHERE touches only that new company's row.
                            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFIGURA"));
                            DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFIGURA") + "  (empresa)  values ('" + _EmpresaGrNuevo + "')");

                            lcComando = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONFIGURA") + " SET CONTADOR=0, TIPO_REG='', PRE_CONT='', CONSUMIR=" + DB.SQLTrue() + ", STOCKS2=" + DB.SQLTrue() + ", SINCAD=" + DB.SQLTrue() ;
                            DB.SQLExec(lcComando);

                            break;
                        case "CONTADOR":
                            // Leaves exactly two counter rows for the new company, both on series
                            // 'SF', for document types 1 and 2.
                            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONTADOR"));

                            string lcDatabase = DB.SQLDatabaseReal(tcNombreBaseDatos, "CONTADOR");
                            lcComando = "INSERT INTO " + lcDatabase + " (EMPRESA,SERIE,TIPODOC) VALUES ('" + _EmpresaGrNuevo + "','SF',1);";
                            lcComando += "INSERT INTO " + lcDatabase + " (EMPRESA,SERIE,TIPODOC) VALUES ('" + _EmpresaGrNuevo + "','SF',2);";

                            DB.SQLExec(lcComando);
                            break;
                        case "REVCONF":
                            // Single review-configuration row for the new company, with revpeso
                            // true and revzona false.
                            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "REVCONF"));
                            DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "REVCONF") + " (empresa, revpeso, revzona)  values ('" + _EmpresaGrNuevo + "', " + DB.SQLTrue() + "," + DB.SQLFalse() + ")");
                            break;
                        case "TIPOALM":
                            // Rows are kept or created by comparing CODIGO with the new company
                            // code.
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "TIPOALM") + " WHERE CODIGO!='" + _EmpresaGrNuevo + "'");
                            DB.SQLExec("select codigo from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "TIPOALM") + " where codigo='" + _EmpresaGrNuevo + "'", ref dtt);

                            if (dtt.Rows.Count == 0)
                                DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "TIPOALM") + " (codigo)  values ('" + _EmpresaGrNuevo + "')");

                            break;
                    }
                break;

                
                // ******************************************
                //  ADD-ON IDATOS : IDATOS
                // ******************************************
                case "IDATOS":
                    switch (tcTabla)
                    {
                        case "PLINTER_C":
                            // Each of these four tables keeps only the rows whose REGBASE50 flag
                            // is true. All others are deleted.
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE REGBASE50 = " + DB.SQLFalse());
                            break;
                        case "PLINTER_D":
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE REGBASE50 = " + DB.SQLFalse());
                            break;
                        case "PLINTER_D1":
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE REGBASE50 = " + DB.SQLFalse());
                            break;
                        case "PLINTER_D2":
                            DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE REGBASE50 = " + DB.SQLFalse());
                            break;
                    }
                break;
            }
            return true;
        }
        /// <summary>
        /// Obtener las tablas a filtrar por tipo de aplicación para mantenerlas 
        /// sin borrado en las operaciones de restauración -crear grupo de empresas-
        /// </summary>
        /// <param name="tcTipoBd">Tipo de base de datos a informar.. COMUNES, GESTION o ADDON</param>
        /// <param name="tcNombreAddon">Nombre del add-on (si es tipo ADDON)</param>
        /// <returns>Un objeto List<string> donde cada elemento es una tabla a filtrar en la operación de borrado</returns>
        /// <remarks>Esta función solo debería ser invocada desde programa.</remarks>
        private static List<string> CrearGrupoEjer_Tablas_Especiales(string tcTipoBd, string tcNombreAddon = "")
        {
            // An unknown tcTipoBd returns null, while an unknown add-on name returns an empty
            // list. AjustarDatos_Bd treats a null list as "truncate nothing".
            List<string> tabla = null;

            // Completar según Base de Datos
            switch (tcTipoBd)
            {
                // ***********************************
                // Añadir o modificar tablas para COMUNES
                // ***********************************
                case "COMUNES":
                    // Comunes tables in this list are kept during truncation and passed to
                    // CrearGrupo_AjustarDatos_TablaComunes.
                    tabla = new List<string> { "ACCESOLIC", "CODCOM", "EJERCICI", "FORMULS", "LETRAS", "LICENCIA",
                    "MODULOS", "OPERARIO", "OPC_USER", "OPCEMP", "OPCESPUS", "PERF_USERS", "PRGS",
                    "OPCINDICA", "USRDESKTOP", "USRBROWSER", "USRWIDGET", "USUARIOS", "USROPCPANT", "ACCE_MON","COMPRCNF",
                    "DATA_IV2", "DATA_RE2", "OTROSCFG", "FPAG_GIR", "VARIABLE", "ASINOM", "ASIDEFIN", "PLSEPA_C", "PLSEPA_D",
                    "USRNOTREM", "USRHELP"};
                break;

                // ***********************************
                // Añadir o modificar tablas para GESTION
                // ***********************************
                case "GESTION":
                    // Gestion tables in this list, including CUENTAS and CLIENTES, are kept and
                    // passed to CrearGrupoEjer_AjustarDatos_TablaGestion.
                    tabla = new List<string> { "ACCESOS", "ALMACEN", "CFGFACT", "CODIGOS", "CONTACNF", "CONTADOR", "COTIZA",
                    "DATA_IVA", "DATA_RET", "EMPRESA", "FACTUCNF", "FAMILIAS", "FLAGS", "LLIS_PER", "LLIS_RET",
                    "MARCAS", "MENUS", "MESES", "PLTCOMU", "PROGRAMS", "SERIES", "TIPO_RET", "ACTI_CLI",
                    "ACTIVI", "AGENCIA", "BANC_CLI", "CIA_CRED", "CLIENTES", "CONTLF_CLI", "CONT_CLI", "CUENTAS",
                    "ENV_CLI", "FPAG", "GIRO_CLI", "IDIOMA", "RUTAS", "TELF_CLI", "TIPO_FAC", "VACA_CLI", "VENDEDOR","RET_EMP","TARIFAS",
                    "ASINOM", "ASIDEFIN"};
                break;

                // ***********************************
                // Añadir o modificar tablas para ADD-ON
                // ***********************************
                case "ADDON":
                    switch (tcNombreAddon)
                    {
                        // ***********************************
                        // Añadir o modificar tablas para TPV
                        // ***********************************
                        case "TPV":
                            // CONFIGERP and CONT_TPV are kept here but have no case in
                            // CrearGrupo_AjustarDatos_TablaAddon. They keep their rows and only
                            // get the GUID refresh.
                            tabla = new List<string> { "CAJAS", "CAJ_FCOB", "CONFIGERP", "CONFTICK", "CONFTPV", "CONFVAL", "CONT_TPV", "F_COBROS", "OPCEMP" };
                        break;
                        // ***********************************
                        // Añadir o modificar tablas para INFORAUT
                        // ***********************************
                        case "INFORAUT":
                            tabla = new List<string> { "IAOPCEMP", "LICENCIA", "IACONFIG" };
                        break;
                        // ***********************************
                        // Añadir o modificar tablas para LOTES
                        // ***********************************
                        case "LOTES":
                            tabla = new List<string> { "CONFIGURA", "CONTADOR", "REVCONF", "TIPOALM" };
                        break;
                        // ***********************************
                        // Añadir o modificar tablas para IDATOS
                        // ***********************************
                        case "IDATOS":
                            tabla = new List<string> { "PLINTER_C", "PLINTER_D", "PLINTER_D1", "PLINTER_D2" };
                        break;
                        default:
                            tabla = new List<string> { };
                        break;
                    }
                break;
            }
            return tabla;
        }
        /// <summary>
        /// Vaciar las tablas de la base de datos indicada salvo las de sistema y las especiales,
        /// ajustar los datos de las tablas especiales y regenerar los campos GUID_ID
        /// </summary>
        /// <param name="tcNombreBaseDatos">Nombre de la base de datos origen</param>
        /// <param name="tcTipoBaseDatos">Tipo de base de datos</param>
        /// <param name="tcNombreAddon">Nombre del add-on</param>
        /// <returns>Retorna verdadero, o falso si no se pudieron leer las tablas de sistema</returns>
        private static Boolean AjustarDatos_Bd(string tcNombreBaseDatos, string tcTipoBaseDatos, string tcNombreAddon = "")
        {
            // Entries are compared in upper case. lcTabla, tablasSys and the literal special lists
            // all use upper-case names.
            string lcTabla = "";
            
            // Inicio Log
            if (_Log)
                Guardar_Mensaje("INICIO PROCESO DE AJUSTE DE DATOS EN LA BASE DE DATOS DE " + tcTipoBaseDatos + " [" + tcNombreBaseDatos + "] " + tcNombreAddon  + Environment.NewLine);

            // Obtener las tablas de sistema a preservar
            DataTable dtt2 = new DataTable();
            // For COMUNES and GESTION, the system-table list comes from the new group's comunes
            // database, filtered by basedatos. For an add-on, it comes from that add-on database's
            // own tabsys, with no filter.
            if (!DB.SQLExec("select tabla from " + DB.SQLDatabaseReal((tcTipoBaseDatos == "COMUNES" || tcTipoBaseDatos == "GESTION") ? _DbComunesGrNuevo : tcNombreBaseDatos, "tabsys") + " " + ((tcTipoBaseDatos == "COMUNES" || tcTipoBaseDatos == "GESTION")?"where basedatos='" + tcTipoBaseDatos + "'":""), ref dtt2 ))
            {
                // If tabsys cannot be read, the method stops with false before any table is
                // emptied.
                _Error_Message = "No se pudieron obtener las tablas de sistema de la base de datos de " + tcTipoBaseDatos + " " + tcNombreBaseDatos;
                if (_Log)
                    Guardar_Mensaje(_Error_Message);
                return false;
            }
            // Takes the first column of each tabsys row, trimmed and upper-cased, so it can be
            // matched against the names from INFORMATION_SCHEMA.
            List<string> tablasSys = dtt2.AsEnumerable().Select(x => x[0].ToString().Trim().ToUpper()).ToList();

            // Log
            if (_Log)
                Guardar_Mensaje("Detectadas " + tablasSys.Count.ToString() + " tablas de sistema en la base de datos de " + tcTipoBaseDatos + " (" + tcNombreBaseDatos + ")" + tcNombreAddon + " cuyo contenido no debe borrarse.");
            
            List<string> tabla = null;

            // Cargar lista de tablas especiales
            tabla = CrearGrupoEjer_Tablas_Especiales(tcTipoBaseDatos, tcNombreAddon);

            // Obtener las tablas para la base de datos
            if (_Log)
                Guardar_Mensaje("Consultando tablas existentes en la base de datos  de " + tcTipoBaseDatos + " " + tcNombreAddon + " " + tcNombreBaseDatos);
            DataTable dtt = new DataTable();
            try
            {
                // The database name is bracketed so that names with special characters still
                // resolve. If the query fails, the error is only logged, dtt stays empty, nothing
                // is truncated, and the method still returns true.
                DB.SQLExec("SELECT table_name as tabla  FROM [" + tcNombreBaseDatos + "].INFORMATION_SCHEMA.TABLES ORDER BY table_name ", ref dtt);
            }
            catch (Exception e)
            {
                if (_Log)
                {
                    Guardar_Mensaje("No se pudieron obtener las tablas existentes en la base de datos de " + tcTipoBaseDatos + " " + tcNombreBaseDatos);
                    Guardar_Mensaje(e.Message);
                }
            }
            
            // Each table is either emptied or kept. Kept tables are the system tables and the
            // special tables, plus all tables when the special list is null. Special tables are
            // adjusted first, and every kept table then has its GUID fields refreshed.
            foreach (DataRow drt in dtt.Rows)
            {
                lcTabla = Convert.ToString(drt["tabla"]).Trim().ToUpper();

                // Determinar si debe borrarse el contenido de la tabla.
                if(!String.IsNullOrWhiteSpace(lcTabla) &&
                    !tablasSys.Contains(lcTabla) &&
                    tabla != null && 
                    !tabla.Contains(lcTabla))
                {
                    if(_Log)
                        Guardar_Mensaje("Eliminando contenido de la tabla " + tcNombreBaseDatos + "."  + lcTabla);
                    // TRUNCATE removes all rows without per-row logging.
                    DB.SQLExec("TRUNCATE TABLE  " + DB.SQLDatabaseReal(tcNombreBaseDatos, lcTabla));
                }
                else
                {
                    if(tabla.Contains(lcTabla))
                    {
                        if(_Log)
                            Guardar_Mensaje("Ajustando datos en la tabla de " + tcTipoBaseDatos + " " + tcNombreAddon + " " + tcNombreBaseDatos + "."  + lcTabla);
                        // A failure while adjusting one table is logged and swallowed, so the
                        // remaining tables are still processed.
                        try
                        {
                            switch (tcTipoBaseDatos)
                            {
                                case "COMUNES":
                                    CrearGrupo_AjustarDatos_TablaComunes(lcTabla, tcNombreBaseDatos);
                                    break;
                                case "GESTION":
                                    CrearGrupoEjer_AjustarDatos_TablaGestion(lcTabla, tcNombreBaseDatos);
                                    break;
                                case "ADDON":
                                    CrearGrupo_AjustarDatos_TablaAddon(lcTabla, tcNombreBaseDatos, tcNombreAddon);
                                    break;
                            }
                        }
                        catch(Exception e)
                        {
                            if (_Log)
                            {
                                Guardar_Mensaje("No se pudieron realizar los ajustes en la tabla de la base de datos de " + tcTipoBaseDatos + " " + tcNombreAddon + " " + tcNombreBaseDatos + "."  + lcTabla);
                                Guardar_Mensaje(e.Message);
                            }
                        }
                    }
                    
                    // Actualizar campos guid_id y relacionados
                    Actualizar_CamposGuidId(tcNombreBaseDatos, lcTabla);
                }
            }

            // Fin Log
            if (_Log)
            {
                Guardar_Mensaje(Environment.NewLine);     
                Guardar_Mensaje("FIN PROCESO DE AJUSTE DE DATOS EN LA BASE DE DATOS DE " + tcTipoBaseDatos + " [" + tcNombreBaseDatos + "] " + tcNombreAddon + Environment.NewLine);            
            }

            // True here only means tabsys was read. Failed listings, adjustments and GUID updates
            // are not reflected in the result.
            return true;
        }


        /// <summary>
        /// Runs on every table AjustarDatos_Bd keeps, so those tables are expected to have GUID_ID,
        /// CREATED and MODIFIED columns. The caller does not check the result.
        /// </summary>
        private static Boolean Actualizar_CamposGuidId(string tcNombreBdReal, string tcTabla)
        {
            // SQL Server evaluates NEWID() once per row, so each row receives a distinct GUID. All
            // rows get the current server time in CREATED and MODIFIED.
            return DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcNombreBdReal, tcTabla) + " SET GUID_ID=NEWID(), CREATED=GETDATE(), MODIFIED=GETDATE() ");
        }
    }
}
