using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.db;
using brinoria.ewbase;
using brinoria.objetos;
using System.Drawing;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public class SEPA
    {
        /// <summary>
        /// Actualiza el campo mandato de las cuotas del cliente.
        /// </summary>
        public static void _ActualizarMandatoCuota(string tcCliente, string tcCuota, DateTime? tdFIniCuo, DateTime? tdFFinCuo, string tcMandato)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DataTable ldt = new DataTable();
            string lcCondIniCuo = "";
            string lcCondFinCuo = "";
            // A missing start date filters on fecha_ini being null, and a missing end date on
            // fecha_fin being null.
            if (!tdFIniCuo.HasValue)
            {
                lcCondIniCuo = "fecha_ini is null";
            }
            else
            {
                lcCondIniCuo = "fecha_ini>=" + DB.SQLString(tdFIniCuo);
            }
            if (!tdFFinCuo.HasValue)
            {
                lcCondFinCuo = "fecha_fin is null";
            }
            else
            {
                lcCondFinCuo = "fecha_fin<=" + DB.SQLString(tdFFinCuo);
            }

            // Only fees with a blank mandate are candidates. This keeps fees that already carry a
            // mandate from being overwritten.
            DB.SQLExec("select linea from " + DB.SQLDatabase("comunes", "cuotas") + " where empresa=" + DB.SQLString(lcEmpresa) + " and cliente=" + DB.SQLString(tcCliente) + " and concepto=" + DB.SQLString(tcCuota)
                + " and " + lcCondIniCuo + " and " + lcCondFinCuo + " and mandato=' '", ref ldt);
            if (ldt.Rows.Count > 0)
            {
                // Only the first matching line is updated, even when several lines meet the
                // conditions.
                int lnLinea = Convert.ToInt32(ldt.Rows[0]["linea"]);
                // The update repeats the blank-mandate condition, so a line that gained a mandate
                // after the select is left alone.
                DB.SQLExec("update " + DB.SQLDatabase("comunes", "cuotas") + " set mandato=" + DB.SQLString(tcMandato)
                 + " where empresa=" + DB.SQLString(lcEmpresa) + " and cliente=" + DB.SQLString(tcCliente) + " and linea = " + DB.SQLString(lnLinea)
                + " and concepto=" + DB.SQLString(tcCuota) + " and mandato=' '");
            }
            FUNCTIONS._DisposeDatatable(ldt);
        }

        /// <summary>
        /// Obtiene un datatable con los mandatos pendientes de procesar para un determinado cliente
        /// </summary>
        /// <param name="toCliente">Cliente</param>
        public static DataTable _MandatosPendiProcCliente(Cliente toCliente)
        {
            DataTable ldtRes = new DataTable();
            ldtRes.Columns.Add(new System.Data.DataColumn("Mandato", typeof(string)));
            ldtRes.Columns.Add(new System.Data.DataColumn("Fecha_fin", typeof(DateTime)));
            ldtRes.Columns.Add(new System.Data.DataColumn("Cliente", typeof(string)));
            ldtRes.Columns.Add(new System.Data.DataColumn("Cli_nomb", typeof(string)));

            // A missing client or blank code returns the empty table with the same four columns,
            // so callers can bind it without a null check.
            if (toCliente == null || String.IsNullOrWhiteSpace(toCliente._Codigo))
            {
                return ldtRes;
            }
            List<Cliente.MandatosCliente.MandatoCliente> loListaMandatos = toCliente._TRelMandatos._Items.Where(x => !x._Procesado).ToList();
            // Narrowing to current mandates only happens when there are two or more unprocessed
            // ones. A single mandate is returned even if it has expired, and if none are current,
            // all unprocessed ones are kept.
            if (loListaMandatos.Count > 1)
            {
                //Seleccionar los mandatos vigentes.
                List<Cliente.MandatosCliente.MandatoCliente> loMandatosVigentes = loListaMandatos.Where(x => !x._FechaFin.HasValue || x._FechaFin >= DateTime.Today).ToList();
                if (loMandatosVigentes.Count > 0)
                {
                    loListaMandatos = loMandatosVigentes;
                }
            }

            if (loListaMandatos.Count > 0)
            {
                //Crear el datatable con estas claves externas.
                ldtRes = loListaMandatos.Select(p => new { Mandato = p._Mandato, Fecha_fin = p._FechaFin, Cliente = p._Cliente, Cli_nomb = p._CliNombre }).__CopyToDataTable();
            }

            return ldtRes;
        }

        /// <summary>
        /// Spanish Ñ/Ç are normalised in the caller's string even when the result is false.
        /// Char.IsLetterOrDigit also accepts other non-ASCII letters such as accented vowels.
        /// </summary>
        public static bool _CodigoMandatoFormatoValido(ref string tcMandato)
        {
            if (String.IsNullOrWhiteSpace(tcMandato))
            {
                return false;
            }
            // The input is changed through ref before validation, so the caller keeps the folded
            // text.
            tcMandato = tcMandato.Replace("Ñ", "N");
            tcMandato = tcMandato.Replace("ñ", "n");
            tcMandato = tcMandato.Replace("Ç", "C");
            tcMandato = tcMandato.Replace("ç", "c");
            // Only these punctuation characters and the space are accepted besides letters and
            // digits.
            string lcCadenaControlCaracteres = "/-?:().,'+ ";
            return tcMandato.All(c => Char.IsLetterOrDigit(c) || lcCadenaControlCaracteres.IndexOf(c) >= 0);
        }

        /// <summary>
        /// Obtiene el código de un mandato nuevo para un cliente determinado. Se utiliza según el formato seleccionado.
        /// </summary>
        /// <param name="tcCliente">Código de cliente</param>
        /// <param name="teFormatoCodigoMandato">Formato del código del mandato seleccionado</param>
        public static string _ObtenerCodigoNuevoMandato(string tcCliente = "", Cliente toCliente = null, string tcCif = "",
            string tcPais = "", Cliente.MandatosCliente.MandatosFormatosCodigo teFormatoCodigoMandato = Cliente.MandatosCliente.MandatosFormatosCodigo.CodigoEstandar)
        {
            string lcCodcli = "", lcCod = "", lcDigCon = "", lcNuevoMandato = "";
            bool llRetHistorico = false;
            string lcWc_emppais = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais"));
            int lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            int lnMaxContador = 0;
            int lnUltMandato = 0;

            // Si no se proporcionó el cliente, lo creamos con el código proporcionado
            if (toCliente == null)
            {
                toCliente = new Cliente(tcCliente);
            }
            else if (String.IsNullOrWhiteSpace(toCliente._Codigo))
            {
                toCliente._Codigo = tcCliente;
            }


            Cliente.MandatosCliente loMandatosCliente;

            switch (teFormatoCodigoMandato)
            {
                case Cliente.MandatosCliente.MandatosFormatosCodigo.CodigoEstandar:
                    
                    // Si el país no está vacío, lo asignamos a tcPais
                    tcPais = tcPais.Trim();
                    if (!String.IsNullOrWhiteSpace(tcPais))
                    {
                        // A three-character country is treated as a country code and swapped for
                        // its letter code. Any other non-blank value is used as given and only
                        // padded.
                        if(tcPais.Length == 3)
                        {
                            Paises loPaises = new Paises(tcPais);
                            tcPais = loPaises._Letra.Trim();
                        }
                    }
                    else
                    {
                        // Si el campo "país" está vacío, hay que asignarle el país del cliente o el de la empresa
                        tcPais = toCliente._Pais;
                        if (String.IsNullOrWhiteSpace(tcPais))
                        {
                            tcPais = lcWc_emppais;
                        }
                        // An empty client country falls back to the company country. If the lookup
                        // gives no letters, the code further down uses "ES".
                        Paises loPaises = new Paises(tcPais);
                        tcPais = loPaises._Letra.Trim();
                    }

                    if (String.IsNullOrWhiteSpace(tcPais))
                    {
                        tcPais = "ES";
                    }
                    else
                    {
                        // Padding to 2 keeps a one-letter country from shifting every later
                        // position in the mandate code.
                        tcPais = tcPais.Trim().PadRight(2, ' ');
                    }

                    // Revisar el CIF
                    if (String.IsNullOrWhiteSpace(tcCif))
                    {
                        tcCif = toCliente._NIF;
                    }

                    // Quitar signos y espacios del CIF
                    revisarCif(ref tcCif);

                    // Calcular el dígito de control
                    llRetHistorico = false;
                    lcDigCon = calcular_DigCon_Mod9710(tcPais, tcCif, ref llRetHistorico);
                    
                    // Obtener el código de cliente a partir de la quinta posición
                    lcCodcli = toCliente._Codigo.Substring(4);

                    //Obtener el último número de referencia del código de mandato para el cliente.
                    loMandatosCliente = toCliente._TRelMandatos;

                    // Obtener el contador más alto de los mandatos del cliente
                    lnMaxContador = loMandatosCliente._ObtenerMaxContadorMandatosCliente();

                    // Comenzar la generación del siguiente código
                    bool llMandatoExiste = false;
                    // -1 marks the first pass. The loop starts at the highest stored counter and
                    // steps by one until the generated code is not already among the client's
                    // mandates.
                    lnUltMandato = -1;
                    do
                    {
                        // Inicializamos el contador con el número máximo si es la primera vez que entramos al bucle
                        if (lnUltMandato == -1)
                        {
                            lnUltMandato = lnMaxContador;
                        }
                        else
                        {
                            // Incrementar el contador para buscar el siguiente número disponible
                            lnUltMandato++;
                        }

                        // Completar el código de mandato según SEPA
                        lcCod = lcCodcli + Convert.ToString(lnUltMandato).Trim().PadLeft((19 - lcCodcli.Length), '0');
                        // The layout is country(2) + check(2) + "000" + CIF padded to 9 with '0' +
                        // reference. The check digits are computed from the CIF without the zero
                        // padding.
                        lcNuevoMandato = tcPais + lcDigCon + "000" + tcCif.Trim().PadRight(9, '0') + lcCod;

                        // Verificar si este número de mandato ya existe en los mandatos del cliente
                        llMandatoExiste = loMandatosCliente._Items.Where(x => x._Mandato == lcNuevoMandato).FirstOrDefault() != null;
                    } while (llMandatoExiste);

                    break;

                case Cliente.MandatosCliente.MandatosFormatosCodigo.UtilizarCodCli:

                    // Obtener el cliente mandato que tenga el mayor número inicial de lnDigitos dígitos en el campo Mandato
                    List<Cliente.MandatosCliente.MandatoCliente> ltListaMandatosCli = toCliente._TRelMandatos._Items.Where(x => x._Mandato.Trim().Length >= 20 - lnDigitos && 
                    x._Mandato.Trim().Substring(0, 20 - lnDigitos).All(char.IsDigit)).ToList();
                    
                    
                    if (ltListaMandatosCli.Count > 0) 
                    { 
                        // Max is taken over the prefix strings, not over numbers. Since all
                        // prefixes have the same width and contain only digits, string order
                        // matches numeric order. The prefix is not trimmed, so it reads the
                        // untrimmed mandate.
                        lnUltMandato = Convert.ToInt32(ltListaMandatosCli.Select(x => x._Mandato.Substring(0, 20 - lnDigitos)).ToList().Max());
                        lnUltMandato++;
                    }
                    else
                    {
                        // With no numbered mandates the counter starts at 0, so the first code is
                        // the zero prefix followed by the client code.
                        lnUltMandato = 0;
                    }

                    // Generamos el código de acuerdo con el criterio de los primeros lnDigitos dígitos numéricos + el código del cliente
                    lcNuevoMandato = Convert.ToString(lnUltMandato).Trim().PadLeft((20 - lnDigitos), '0') + toCliente._Codigo;

                    break;
            }

            return lcNuevoMandato;
        }
        /// <summary>
        /// Devuelve el ID de la empresa de acuerdo con su CIF y país
        /// </summary>
        /// <param name="tcPaisEmpresa">País de la empresa</param>
        /// <param name="tcCifEmpresa">Cif de la empresa</param>
        /// <returns>Código de empresa4</returns>
        public static string _CodAcreedorSepaEmpresa(string tcPaisEmpresa, string tcCifEmpresa)
        {
            string lcDigCon = "";
            bool llRetHis = false;

            if (String.IsNullOrWhiteSpace(tcPaisEmpresa))
            {
                // A blank company country defaults to country code "034". If the lookup returns no
                // letters, the country is still "ES".
                tcPaisEmpresa = "034"; //Cogemos el de España por defecto.
            }

            Paises loPaises = new Paises(tcPaisEmpresa);
            if (!String.IsNullOrWhiteSpace(loPaises._Letra))
            {
                tcPaisEmpresa = loPaises._Letra.Trim().PadRight(2, ' ');
            }
            else
            {
                tcPaisEmpresa = "ES";
            }

            revisarCif(ref tcCifEmpresa);
            tcCifEmpresa = tcCifEmpresa.Trim();

            lcDigCon = calcular_DigCon_Mod9710(tcPaisEmpresa, tcCifEmpresa, ref llRetHis);

            // The creditor identifier is country + check digits + "ZZZ" + CIF padded to 9 with
            // '0'. The check digits are computed from the CIF before the padding.
            string lcCodigo = tcPaisEmpresa + lcDigCon + "ZZZ" + tcCifEmpresa.Trim().PadRight(9, '0');

            return lcCodigo;
        }

        /// <summary>
        /// Actualiza el campo num_banco de la previsiones de cobro del mandato del cliente indicado.
        /// </summary>
        /// <param name="toCliente">Cliente</param>
        /// <param name="tcMandato">Mandato</param>
        /// <param name="tnBanc_Cli">Banco del cliente</param>
        public static void _Actualizar_BancCli_Documentos(Cliente toCliente, string tcMandato, int tnBanc_Cli)
        {
            string lcClienteFactura = "";
            // When the client has an invoicing client, forecasts under either code are updated.
            if (!String.IsNullOrWhiteSpace(toCliente._ClienteFactura))
            {
                lcClienteFactura = " (cliente=" + DB.SQLString(toCliente._Codigo) + " or cliente=" + DB.SQLString(toCliente._ClienteFactura) + ") ";
            }
            else
            {
                lcClienteFactura = " cliente=" + DB.SQLString(toCliente._Codigo) + " ";
            }

            // Only forecasts with no accounting entry (blank asi) and not yet remitted are
            // touched. Bank 99 is excluded, and rows already on the target bank are skipped.
            lcClienteFactura += " and asi=" + DB.SQLString(new string(' ', 20)) + " and remesa = 0 AND mandato=" + DB.SQLString(tcMandato)
                + " and num_banco!=" + DB.SQLString(tnBanc_Cli) + " and num_banco != 99 ";

            DataTable ldtPrevis = new DataTable();

            DB.SQLExec("select empresa, factura, orden, cliente, periodo, impagado, pendiente, num_banco as banc_cli from " + DB.SQLDatabase("comunes", "previ_cl") + " where " + lcClienteFactura, ref ldtPrevis);

            // The select only decides whether the update runs. The rows it returns are not used.
            if (ldtPrevis.Rows.Count > 0)
            {
                DB.SQLExec("update " + DB.SQLDatabase("comunes", "previ_cl") + " set num_banco=" + DB.SQLString(tnBanc_Cli) + " where " + lcClienteFactura);
            }

            
            // Delivery notes are matched on the client's own code only, and only those not yet
            // invoiced (blank factura).
            lcClienteFactura = " cliente=" + DB.SQLString(toCliente._Codigo) + " and factura=" + DB.SQLString(new string(' ', 10)) + " and mandato=" + DB.SQLString(tcMandato)
                + " and banc_cli!=" + DB.SQLString(tnBanc_Cli) + " ";

            DataTable ldtAlbaranes = new DataTable();

            DB.SQLExec("select empresa, numero, letra, mandato, banc_cli  from " + DB.SQLDatabase("gestion", "c_albven") + " where " + lcClienteFactura, ref ldtAlbaranes);

            if (ldtAlbaranes.Rows.Count > 0)
            {
                DB.SQLExec("update " + DB.SQLDatabase("gestion", "c_albven") + " set banc_cli=" + DB.SQLString(tnBanc_Cli) + " where " + lcClienteFactura);
            }
        }

        /// <summary>
        /// Actualiza o borra el mandato de previsiones de cobro, cuotas y albaranes de venta
        /// </summary>
        /// <param name="toCliente">Cliente</param>
        /// <param name="tcMandato">Mandato a cambiar</param>
        /// <param name="tnBanc_Cli">Banco del cliente del mandato a cambiar</param>
        /// <param name="tcNuevoMandato">Nuevo mandato a aplicar en los documentos</param>
        /// <param name="tnNuevoBanc_Cli">Banco del cliente del nuevo mandato</param>
        public static void _Actualizar_Mandatos_Documentos(Cliente toCliente, string tcMandato, int tnBanc_Cli, string tcNuevoMandato = "", int? tnNuevoBanc_Cli = null)
        {
            actualizar_Mandatos_Documentos(toCliente, tcMandato, tnBanc_Cli, tcNuevoMandato, tnNuevoBanc_Cli, null);
        }

        /// <summary>
        /// Actualiza o borra el mandato de previsiones de cobro, cuotas y albaranes de venta, guardando los documentos cambiados
        /// </summary>
        /// <param name="toCliente">Cliente</param>
        /// <param name="toDicDatosCambiados">Diccionario donde se almacenan los documentos cambiados</param>
        /// <param name="tcMandato">Mandato a cambiar</param>
        /// <param name="tnBanc_Cli">Banco del cliente del mandato a cambiar</param>
        /// <param name="tcNuevoMandato">Nuevo mandato a aplicar en los documentos</param>
        /// <param name="tnNuevoBanc_Cli">Banco del cliente del nuevo mandato</param>
        public static void _Actualizar_Mandatos_Documentos(Cliente toCliente, Dictionary<string, DataTable> toDicDatosCambiados, string tcMandato, int tnBanc_Cli, string tcNuevoMandato = "",
            int? tnNuevoBanc_Cli = null)
        {
            actualizar_Mandatos_Documentos(toCliente, tcMandato, tnBanc_Cli, tcNuevoMandato, tnNuevoBanc_Cli, toDicDatosCambiados);
        }

        private static void actualizar_Mandatos_Documentos(Cliente toCliente, string tcMandato, int tnBanc_Cli, string tcNuevoMandato = "",  
            int? tnNuevoBanc_Cli = null, Dictionary<string, DataTable> toDicDatosCambiados = null)
        {
            string lcClienteFactura = "";

            //Datatable con previsiones de cobro
            if (!String.IsNullOrWhiteSpace(toCliente._ClienteFactura))
            {
                lcClienteFactura = " (p.cliente=" + DB.SQLString(toCliente._Codigo) + " or p.cliente=" + DB.SQLString(toCliente._ClienteFactura) + ") and p.mandato=" +
                    DB.SQLString(tcMandato) + " " ;
            }
            else
            {
                lcClienteFactura = " p.cliente=" + DB.SQLString(toCliente._Codigo) + " and p.mandato=" + DB.SQLString(tcMandato) + " ";
            }

            DataTable ldtPrevis = new DataTable();

            // sel starts false on every row so the selection form can mark rows. The same column
            // later decides which rows are written and saved.
            DB.SQLExec("select " + DB.SQLFalse() + " As sel, p.empresa, p.periodo, p.factura, p.orden, p.emision, p.importe, p.vencim, p.banco, p.remesa, p.mandato," +
                "p.impagado, p.pendiente, p.num_banco as banc_cli, " + DB.SQLNvl("b.banco", DB.SQLString(new string(' ', 40))) + " as banconombre from " +
                DB.SQLDatabase("comunes", "previ_cl") + " p left join " + DB.SQLDatabase("gestion", "banc_cli") + " b on p.cliente=b.cliente and p.num_banco=b.codigo where " +
                lcClienteFactura + " and asi=" + DB.SQLString(new string(' ', 20)) + "  and remesa=0", ref ldtPrevis);

            // NoVisible hides these columns in the selection grid. They still have to stay in the
            // table because the update key reads impagado and pendiente from them.
            ldtPrevis.Columns["remesa"].ExtendedProperties.Add("NoVisible", true);
            ldtPrevis.Columns["banco"].ExtendedProperties.Add("NoVisible", true);
            ldtPrevis.Columns["banc_cli"].ExtendedProperties.Add("NoVisible", true);
            ldtPrevis.Columns["impagado"].ExtendedProperties.Add("NoVisible", true);
            ldtPrevis.Columns["pendiente"].ExtendedProperties.Add("NoVisible", true);
            
            //Datatable con albaranes de venta.
            lcClienteFactura = " c.cliente=" + DB.SQLString(toCliente._Codigo) + " and c.mandato=" + DB.SQLString(tcMandato) + " ";
            DataTable ldtAlbaranes = new DataTable();
            DB.SQLExec("select " + DB.SQLFalse() + " as sel, c.empresa, c.letra, c.numero, c.fecha, c.totaldoc as importe, c.mandato, c.banc_cli, " + DB.SQLNvl("b.banco", DB.SQLString(new string(' ', 40)))
                + " as banconombre from " + DB.SQLDatabase("gestion", "c_albven") + " c left join " + DB.SQLDatabase("gestion", "banc_cli") + " b on c.cliente=b.cliente and c.banc_cli=b.codigo where " +
                lcClienteFactura + " and factura=" + DB.SQLString(new string(' ', 10)), ref ldtAlbaranes);

            ldtAlbaranes.Columns["banc_cli"].ExtendedProperties.Add("NoVisible", true);

            //DataTable con las cuotas
            lcClienteFactura = " cliente=" + DB.SQLString(toCliente._Codigo) + " and mandato=" + DB.SQLString(tcMandato) + " ";
            DataTable ldtCuotas = new DataTable();
            DB.SQLExec("select " + DB.SQLFalse() + " As sel, empresa, concepto, " + DB.SQLNvl("co.nombre", DB.SQLString(new string(' ', 30)))
                + " as nombre, importe, fecha_ini, fecha_fin, mandato, linea from " + DB.SQLDatabase("comunes", "cuotas") + " cu left join "
                + DB.SQLDatabase("comunes", "concep") + " co on cu.concepto = co.codigo where " + lcClienteFactura + " and (fecha_fin is null or fecha_fin>=getdate())", ref ldtCuotas);
            ldtCuotas.Columns["linea"].ExtendedProperties.Add("NoVisible", true);


            //Si no hay datos en las tablas de documentos, no hace falta hacer nada más.
            if (ldtPrevis.Rows.Count == 0 && ldtAlbaranes.Rows.Count == 0 && ldtCuotas.Rows.Count == 0)
            {
                return;
            }

            string lcDocumentos = "";
            if (ldtPrevis.Rows.Count > 0)
            {
                lcDocumentos += "previsiones de cobro, ";
            }
            if (ldtAlbaranes.Rows.Count > 0)
            {
                lcDocumentos += "albaranes de venta, ";
            }
            if (ldtCuotas.Rows.Count > 0)
            {
                lcDocumentos += "cuotas";
            }
            lcDocumentos = lcDocumentos.Trim();
            // The list ends with ", " when fees are absent. Trim leaves a trailing comma, which
            // this removes.
            if (lcDocumentos.Substring(lcDocumentos.Length - 1) == ",")
            {
                lcDocumentos = lcDocumentos.Substring(0, lcDocumentos.Length - 1);
            }

            // The default button is No, so pressing Enter leaves the documents unchanged.
            if (FUNCTIONS._MessageBox("Actualmente hay documentos (" + lcDocumentos + ") que tienen asignado el mandato " + tcMandato + "." +
                Environment.NewLine + Environment.NewLine + "¿Desea asignar un nuevo mandato a los documentos?", "Mandatos de cliente",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null) != DialogResult.Yes)
            {
                return;
            }

            //Si no hay el mandato nuevo y el banco nuevo, preguntar por el mandato a asignar a los documentos.
            if (String.IsNullOrWhiteSpace(tcNuevoMandato) || !tnNuevoBanc_Cli.HasValue)
            {
                //Utilizar el DataView para seleccionar los mandatos pendientes de procesar y que la fecha de caducidad sea superior o igual a hoy.
                DataTable ldtMandatosCli = DBfunctions._Crear_DtTable(new object[,] { { "mandato", "string", 35, "y" }, { "procesado", "boolean", 0, "y" }, { "banc_cli", "int", 0, "y" },
                { "ctabanco", "string", 100, "y" }, { "fecha_fin", "datetime", 0, "y" } });

                string lcNombanc = "";
                string lcCtabanco = "";

                foreach (var loMandato in toCliente._TRelMandatos._Items)
                {
                    DataRow loDataRow = ldtMandatosCli.NewRow();
                    loDataRow["mandato"] = loMandato._Mandato;
                    loDataRow["procesado"] = loMandato._Procesado;
                    loDataRow["banc_cli"] = loMandato._Banc_Cli;
                    // The bank line is matched by _Linia against the mandate's _Banc_Cli. If
                    // nothing matches, the account column is left empty.
                    var loDatoBanc = toCliente._TRelDatosBancarios._Items.Where(x => x._Linia == loMandato._Banc_Cli).FirstOrDefault();
                    if (loDatoBanc != null)
                    {
                        lcNombanc = loDatoBanc._Banco.Trim();
                        if (lcNombanc.Length > 10)
                        {
                            lcNombanc = lcNombanc.Substring(0, 10);
                        }
                        // A 20-or-more-character account is shown in groups of four. For example,
                        // "21000418450200051332" becomes "2100 0418 4502 0005 1332" followed by an
                        // empty tail.
                        lcCtabanco = lcNombanc + " " + loDatoBanc._Iban + " " + (loDatoBanc._CuentaIban.Trim().Length >= 20 ? loDatoBanc._CuentaIban.Substring(0, 4) + " " + loDatoBanc._CuentaIban.Substring(4, 4) + " "
                                         + loDatoBanc._CuentaIban.Substring(8, 4) + " " + loDatoBanc._CuentaIban.Substring(12, 4) + " " + loDatoBanc._CuentaIban.Substring(16, 4) + " " + loDatoBanc._CuentaIban.Substring(20).Trim() : "");
                    }
                    else
                    {
                        lcCtabanco = "";
                    }
                    loDataRow["ctabanco"] = lcCtabanco;
                    if (!loMandato._FechaFin.HasValue)
                    {
                        loDataRow["fecha_fin"] = DBNull.Value;
                    }
                    else
                    {
                        loDataRow["fecha_fin"] = loMandato._FechaFin;
                    }
                    ldtMandatosCli.Rows.Add(loDataRow);
                }

                ldtMandatosCli.Columns["procesado"].ExtendedProperties.Add("NoVisible", true);
                ldtMandatosCli.Columns["banc_cli"].ExtendedProperties.Add("NoVisible", true);

                DataView ldvMandatosOtros = ldtMandatosCli.DefaultView;
                // The filter lists unprocessed mandates that have not expired, other than the one
                // being replaced. Quotes in the mandate are doubled so the RowFilter expression
                // stays valid.
                ldvMandatosOtros.RowFilter = "procesado=false and mandato<>'" + (tcMandato ?? "").Replace("'", "''") + "' and (fecha_fin is null or fecha_fin>=#" + DateTime.Today.ToString("yyyy-MM-dd") + "#)";
                
                DataTable ldtMandatosSeleccionObtenidos = ldvMandatosOtros.ToTable();

                if (ldtMandatosSeleccionObtenidos.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox("No hay mandatos vigentes. Cree un nuevo mandato si es necesario, para asignar a los documentos con el mandato " + tcMandato + "." +
                Environment.NewLine + Environment.NewLine + "Desmarque el mandato como procesado y vuelva a marcarlo para seleccionar el nuevo mantado y actualizar los documentos.",
                        "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                }
                else
                {
                    //Mostrar los mandatos vigentes
                    Seleccionar loFormSeleccionarMandato = new Seleccionar();
                    loFormSeleccionarMandato._Boto_Aceptar = true;
                    loFormSeleccionarMandato.MinimumSize = new Size(400, 250);
                    loFormSeleccionarMandato.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
                    loFormSeleccionarMandato._Ajustar_Alto_A_Registros = true;
                    loFormSeleccionarMandato._HeightMin = 250;
                    loFormSeleccionarMandato._Texto_Cancelar = "&Salir";
                    loFormSeleccionarMandato._ReadOnly = true;
                    loFormSeleccionarMandato._Solo_lectura = true;
                    loFormSeleccionarMandato._Redimensionable = false;
                    loFormSeleccionarMandato._MultipleSeleccion = false;
                    loFormSeleccionarMandato._Titulo = "Selección nuevo mandato a aplicar en previsiones de cobro, albaranes de venta y cuotas";
                    loFormSeleccionarMandato._Texto_Aceptar = "&Aceptar";
                    loFormSeleccionarMandato._DataTable = ldtMandatosSeleccionObtenidos;
                    loFormSeleccionarMandato._AfterLoadEvent += loFormSeleccionarMandato__AfterLoadEvent;
                    loFormSeleccionarMandato._ShowDialog();
                    // If the user cancels or selects nothing, the new values stay unset and the
                    // code below reports that nothing was updated.
                    if (DialogResult.OK == loFormSeleccionarMandato.DialogResult)
                    {
                        if (loFormSeleccionarMandato._DataRowSelect != null)
                        {
                            tcNuevoMandato = Convert.ToString(loFormSeleccionarMandato._DataRowSelect["mandato"]);
                            tnNuevoBanc_Cli = Convert.ToInt32(loFormSeleccionarMandato._DataRowSelect["banc_cli"]);
                        }
                    }
                }
            }

            if (!String.IsNullOrWhiteSpace(tcNuevoMandato) && tnNuevoBanc_Cli.HasValue)
            {
                //Actualizar los mandatos en las previsiones de cobro.
                bool llOkPrevis = true;
                bool llOkAlbaranes = true;
                bool llOkCuotas = true;

                string lcCadena = "";
                if (ldtPrevis.Rows.Count > 0)
                {
                    llOkPrevis = _Actualizar_Mandatos_Documento(toCliente._Codigo, "previ_cl", ldtPrevis, tcMandato, tnBanc_Cli, tcNuevoMandato, tnNuevoBanc_Cli);

                    //En caso de que el proceso haya sido correcto almacenar los datos originales en el diccionario para mostrarlo al final del proceso de guardado
                    //con la finalidad de reprocesar los documentos eliminados de los conceptos de factura.
                    if (llOkPrevis && toDicDatosCambiados != null)
                    {
                        // The key ends with " | " around the new bank, unlike the other
                        // separators. Dictionary.Add throws if the same key is added twice.
                        lcCadena = toCliente._Codigo + "|previ_cl|" + tcMandato + "|" + Convert.ToString(tnBanc_Cli).Trim() + "|" + tcNuevoMandato + " | " + Convert.ToString(tnNuevoBanc_Cli).Trim();
                        DataView loVistaPrevis = new DataView(ldtPrevis) { RowFilter = "sel=true" };
                        DataTable ldtDatosPrevis = loVistaPrevis.ToTable();

                        if (ldtDatosPrevis.Rows.Count > 0)
                        {
                            toDicDatosCambiados.Add(lcCadena, ldtDatosPrevis);
                        }
                    }
                }
                //Actualizar los mandatos en los albaranes de venta.
                if (ldtAlbaranes.Rows.Count > 0)
                {
                    llOkAlbaranes = _Actualizar_Mandatos_Documento(toCliente._Codigo, "c_albven", ldtAlbaranes, tcMandato, tnBanc_Cli, tcNuevoMandato, tnNuevoBanc_Cli);

                    //En caso de que el proceso haya sido correcto almacenar los datos originales en el diccionario para mostrarlo al final del proceso de guardado
                    //con la finalidad de reprocesar los documentos eliminados de los conceptos de factura.
                    if (llOkAlbaranes && toDicDatosCambiados != null)
                    {
                        lcCadena = toCliente._Codigo + "|c_albven|" + tcMandato + "|" + Convert.ToString(tnBanc_Cli).Trim() + "|" + tcNuevoMandato + " | " + Convert.ToString(tnNuevoBanc_Cli).Trim();
                        DataView loVistaAlbaranes = new DataView(ldtAlbaranes) { RowFilter = "sel=true" };
                        DataTable ldtDatosAlbaran = loVistaAlbaranes.ToTable();

                        if (ldtDatosAlbaran.Rows.Count > 0)
                        {
                            toDicDatosCambiados.Add(lcCadena, ldtDatosAlbaran);
                        }
                    }
                }
                //Actualizar los mandatos en las cuotas.
                if (ldtCuotas.Rows.Count > 0)
                {
                    // Fees have no bank column, so 0 is passed for both banks. The key still
                    // records the real banks.
                    llOkCuotas = _Actualizar_Mandatos_Documento(toCliente._Codigo, "cuotas", ldtCuotas, tcMandato, 0, tcNuevoMandato, 0);

                    //En caso de que el proceso haya sido correcto almacenar los datos originales en el diccionario para mostrarlo al final del proceso de guardado
                    //con la finalidad de reprocesar los documentos eliminados de los conceptos de factura.
                    if (llOkCuotas && toDicDatosCambiados != null)
                    {
                        lcCadena = toCliente._Codigo + "|cuotas|" + tcMandato + "|" + Convert.ToString(tnBanc_Cli).Trim() + "|" + tcNuevoMandato + " | " + Convert.ToString(tnNuevoBanc_Cli).Trim();
                        DataView loVistaCuotas = new DataView(ldtCuotas) { RowFilter = "sel=true" };
                        DataTable ldtDatosCuotas = loVistaCuotas.ToTable();

                        if (ldtDatosCuotas.Rows.Count > 0)
                        {
                            toDicDatosCambiados.Add(lcCadena, ldtDatosCuotas);
                        }
                    }

                    //Cambiar el mandato de las cuotas del cliente
                    if (llOkCuotas && !String.IsNullOrWhiteSpace(tcNuevoMandato))
                    {
                        // Fees kept in memory are changed to match the database so that saving the
                        // client later does not restore the old mandate. The date test uses
                        // DateTime.Now, while the SQL uses getdate().
                        foreach (var loCuota in toCliente._TRelCuotas._Items)
                        {
                            if (loCuota._Mandato == tcMandato && (!loCuota._FechaFin.HasValue || loCuota._FechaFin >= DateTime.Now))
                            {
                                loCuota._Mandato = tcNuevoMandato;
                            }
                        }
                    }
                }

                // Each table's update is independent. A failure in one does not undo the others,
                // and only a single combined message reports it.
                if (!llOkPrevis || !llOkAlbaranes || !llOkCuotas)
                {
                    FUNCTIONS._MessageBox("Se ha producido un error en la actualización de los mandatos en los documentos indicados.",
                            "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, null);
                }
                else
                {
                    FUNCTIONS._MessageBox("Se han actualizado los mandatos en los documentos indicados.",
                            "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                }
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha actualizado el mandato en ningún documento.",
                            "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
            }

            FUNCTIONS._DisposeDatatable(ldtAlbaranes);
            FUNCTIONS._DisposeDatatable(ldtPrevis);
            FUNCTIONS._DisposeDatatable(ldtCuotas);
        }

        /// <summary>
        /// Actualiza el mandato de los documentos recibidos sin preguntar qué documentos se han de cambiar
        /// </summary>
        /// <param name="tcCliente">Cliente</param>
        /// <param name="tcTabla">Tabla de los documentos</param>
        /// <param name="tdtDatosTabla">Documentos a actualizar</param>
        /// <param name="tlNoPreguntar">No se pregunta nada y se asignan los recibidos en tcNuevoMandato y tnNuevoBanc_Cli</param>
        /// <param name="tcMandato">Mandato a cambiar</param>
        /// <param name="tnBanc_Cli">Banco del cliente del mandato a cambiar</param>
        /// <param name="tcNuevoMandato">Nuevo mandato a aplicar en los documentos</param>
        /// <param name="tnNuevoBanc_Cli">Banco del cliente del nuevo mandato</param>
        public static bool _Actualizar_Mandatos_Documento(string tcCliente, string tcTabla, DataTable tdtDatosTabla, bool tlNoPreguntar, string tcMandato, int tnBanc_Cli, string tcNuevoMandato = "", int? tnNuevoBanc_Cli = null)
        {
            // The flag passed here is always true, whatever tlNoPreguntar holds, so this overload
            // never shows the form.
            return actualizar_Mandatos_Documento(tcCliente, tcTabla, tdtDatosTabla, true, tcMandato, tnBanc_Cli, tcNuevoMandato, tnNuevoBanc_Cli);
        }

        /// <summary>
        /// Actualiza el mandato de los documentos que se seleccionen en un form
        /// </summary>
        /// <param name="tcCliente">Cliente</param>
        /// <param name="tcTabla">Tabla de los documentos</param>
        /// <param name="tdtDatosTabla">Documentos a mostrar</param>
        /// <param name="tcMandato">Mandato a cambiar</param>
        /// <param name="tnBanc_Cli">Banco del cliente del mandato a cambiar</param>
        /// <param name="tcNuevoMandato">Nuevo mandato a aplicar en los documentos</param>
        /// <param name="tnNuevoBanc_Cli">Banco del cliente del nuevo mandato</param>
        public static bool _Actualizar_Mandatos_Documento(string tcCliente, string tcTabla, DataTable tdtDatosTabla, string tcMandato, int tnBanc_Cli, string tcNuevoMandato = "", int? tnNuevoBanc_Cli = null)
        {
            return actualizar_Mandatos_Documento(tcCliente, tcTabla, tdtDatosTabla, false, tcMandato, tnBanc_Cli, tcNuevoMandato, tnNuevoBanc_Cli);
        }

        /// <summary>
        /// Actualiza o borra el mandato de previsiones de cobro, cuotas y albaranes de venta
        /// </summary>
        /// <param name="tcCliente">Cliente</param>
        /// <param name="tcTabla">Tabla de los documentos</param>
        /// <param name="tdtDatosTabla">Documentos</param>
        /// <param name="tlNoPreguntar">Si es false se pregunta en un form que datos desea asignar, en caso contrario no se pregunta nada y se asignan los recibidos en tcNuevoMandato y tnNuevoBanc_Cli</param>
        /// <param name="tcMandato">Mandato a cambiar</param>
        /// <param name="tnBanc_Cli">Banco del cliente del mandato a cambiar</param>
        /// <param name="tcNuevoMandato">Nuevo mandato a aplicar en los documentos</param>
        /// <param name="tnNuevoBanc_Cli">Banco del cliente del nuevo mandato</param>
        private static bool actualizar_Mandatos_Documento(string tcCliente, string tcTabla, DataTable tdtDatosTabla, bool tlNoPreguntar, string tcMandato, int tnBanc_Cli, string tcNuevoMandato = "", int? tnNuevoBanc_Cli = null)
        {
            bool llResultado = true;
            string lcTitulo = "";
            string lcTabla = "";
            string lcCondicionesSQL = "";
            string lcBancoTabla = "";
            switch (tcTabla)
            {
                case "c_albven":
                    lcTabla = DB.SQLDatabase("gestion", "c_albven");
                    lcCondicionesSQL = " and factura=" + DB.SQLString(new string(' ', 10)) + " ";
                    lcTitulo = "Selección de albaranes de venta del cliente a cambiar mandato";
                    lcBancoTabla = "banc_cli";
                    // The amount mask is only set when the form is shown. The table must contain
                    // an "importe" column at that point.
                    if (!tlNoPreguntar)
                    {
                        tdtDatosTabla.Columns["importe"].ExtendedProperties.Add("Mascara", new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)))._Mascara_Net);
                    }
                    break;
                case "previ_cl":
                    lcTabla = DB.SQLDatabase("comunes", "previ_cl");
                    lcCondicionesSQL = " and asi=" + DB.SQLString(new string(' ', 20)) + " and remesa = 0 ";
                    lcTitulo = "Selección de previsiones de cobro del cliente a cambiar mandato";
                    lcBancoTabla = "num_banco";
                    if (!tlNoPreguntar)
                    {
                        tdtDatosTabla.Columns["importe"].ExtendedProperties.Add("Mascara", new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)))._Mascara_Net);
                    }
                    break;
                case "cuotas":
                    lcTabla = DB.SQLDatabase("comunes", "cuotas");
                    lcTitulo = "Selección de cuotas del cliente a cambiar mandato";
                    lcCondicionesSQL = " and (fecha_fin is null or fecha_fin >= getdate()) ";
                    // A blank lcBancoTabla stops any bank column from being added to the update
                    // for cuotas.
                    lcBancoTabla = "";
                    if (!tlNoPreguntar)
                    {
                        tdtDatosTabla.Columns["importe"].ExtendedProperties.Add("Mascara", new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)))._Mascara_Net);
                    }
                    break;
            }

            bool llAceptar = false;
            if (!tlNoPreguntar)
            {
                Seleccionar loFormSeleccionarDocs = new Seleccionar();
                loFormSeleccionarDocs._Boto_Aceptar = true;
                loFormSeleccionarDocs.MinimumSize = new Size(400, 250);
                loFormSeleccionarDocs.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
                loFormSeleccionarDocs._Ajustar_Alto_A_Registros = true;
                loFormSeleccionarDocs._HeightMin = 250;
                loFormSeleccionarDocs._Texto_Cancelar = "&Salir";
                loFormSeleccionarDocs._ReadOnly = true;
                // Solo_lectura false allows the sel column to be edited. The AfterLoad handler
                // locks every other column.
                loFormSeleccionarDocs._Solo_lectura = false;
                loFormSeleccionarDocs._Redimensionable = false;
                loFormSeleccionarDocs._MultipleSeleccion = false;
                loFormSeleccionarDocs._Titulo = lcTitulo;
                loFormSeleccionarDocs._Texto_Aceptar = "&Aceptar";
                loFormSeleccionarDocs._DataTable = tdtDatosTabla;
                // Tag carries the table name so the AfterLoad handler can choose the header texts.
                loFormSeleccionarDocs.Tag = tcTabla;
                loFormSeleccionarDocs._AfterLoadEvent += loFormSeleccionarDocs__AfterLoadEvent;
                loFormSeleccionarDocs.Shown += loFormSeleccionarDocs_Shown;
                loFormSeleccionarDocs._ShowDialog();
                llAceptar = DialogResult.OK == loFormSeleccionarDocs.DialogResult;
            }
            else
            {
                llAceptar = true;
            }

            if (llAceptar)
            {
                string lcBancoActualizar = "";

                if (tnNuevoBanc_Cli.HasValue && !String.IsNullOrWhiteSpace(lcBancoTabla))
                {
                    // The bank number is written as a raw integer, not through SQLString.
                    lcBancoActualizar = "," + lcBancoTabla + " = " + Convert.ToString(tnNuevoBanc_Cli).Trim() + " ";
                }

                string lcActualizarDocs = "update " + lcTabla + " set mandato=" + DB.SQLString(tcNuevoMandato) + " " + lcBancoActualizar + " ";
                bool llActualizado = false;
                string lcCampoClave = "";


                llResultado = true;
                foreach (DataRow ldrFila in tdtDatosTabla.Rows)
                {
                    // The non-short-circuit | still reads sel on every row, so every row needs a
                    // "sel" column even when no form is shown.
                    if (Convert.ToBoolean(ldrFila["sel"]) | tlNoPreguntar)
                    {
                        switch (tcTabla)
                        {
                            case "c_albven":
                                // Each key includes the old mandate, so a row already changed
                                // elsewhere is not touched again. The update reports success even
                                // when no row matches.
                                lcCampoClave = " where empresa=" + DB.SQLString(Convert.ToString(ldrFila["empresa"])) + " and  numero=" + DB.SQLString(Convert.ToString(ldrFila["numero"]))
                                             + " and  letra=" + DB.SQLString(Convert.ToString(ldrFila["letra"])) + " and  cliente=" + DB.SQLString(tcCliente) + " and mandato=" +
                                             DB.SQLString(tcMandato) + " ";
                                break;
                            case "previ_cl":
                                lcCampoClave = " where empresa=" + DB.SQLString(Convert.ToString(ldrFila["empresa"])) + " and  factura=" + DB.SQLString(Convert.ToString(ldrFila["factura"]))
                                             + " and  periodo=" + DB.SQLString(Convert.ToInt32(ldrFila["periodo"])) + " and  orden=" + DB.SQLString(Convert.ToInt32(ldrFila["orden"]))
                                             + " and  impagado=" + DB.SQLString(Convert.ToInt32(ldrFila["impagado"])) + " and  pendiente=" + DB.SQLString(Convert.ToInt32(ldrFila["pendiente"]))
                                             + " and  cliente=" + DB.SQLString(tcCliente) + " and mandato=" + DB.SQLString(tcMandato) + " ";
                                break;
                            case "cuotas":
                                lcCampoClave = " where empresa=" + DB.SQLString(Convert.ToString(ldrFila["empresa"])) + " and  cliente=" + DB.SQLString(tcCliente)
                                             + " and  linea=" + DB.SQLString(Convert.ToInt32(ldrFila["linea"])) + " and  concepto=" + DB.SQLString(Convert.ToString(ldrFila["concepto"]))
                                             + " and  cliente=" + DB.SQLString(tcCliente) + " and mandato=" + DB.SQLString(tcMandato) + " ";
                                break;
                        }
                        // The table-specific conditions (not invoiced, not remitted, or fee still
                        // running) are added to every row's update as a final check.
                        llActualizado = DB.SQLExec(lcActualizarDocs + " " + lcCampoClave + " " + lcCondicionesSQL);
                        // One failed row marks the whole result as failed, but rows already
                        // updated stay changed.
                        llResultado = llResultado && llActualizado;

                    }
                }

            }
            return llResultado;
        }

        static void loFormSeleccionarDocs_Shown(object sender, EventArgs e)
        {
            Seleccionar loFormSeleccionarDocs = (Seleccionar)sender;
            ewcheckbox logsel = new ewcheckbox();
            logsel.Text = "Seleccionar todos";
            logsel.Name = "ewchSelTodos";
            logsel.Enabled = true;
            logsel.Visible = true;
            logsel.AutoSize = true;
            // The check box is placed relative to the accept button found by name. If no control
            // has that name, lnSeleccionar is null and Top throws.
            var lnSeleccionar = loFormSeleccionarDocs._FindControl("btDocAceptar1");

            logsel.Location = new Point(10, lnSeleccionar.Top + 10);
            loFormSeleccionarDocs.Controls.Add(logsel);
            logsel.BringToFront();
            logsel.Click += ewchSelTodos_Click;
        }

        //Marcar todos los documentos como seleccionados.

        private static void ewchSelTodos_Click(object sender, EventArgs e)
        {
            ewcheckbox logchk = (ewcheckbox)sender;

            var loFormSel = (FormBase)logchk.FindForm();

            if (loFormSel != null)
            {
                foreach (DataRow loLinea in ((Seleccionar)loFormSel)._DataTable.Rows)
                {
                    // This writes straight into the bound table, so rows selected here are updated
                    // even if the grid is not refreshed.
                    loLinea["sel"] = logchk.Checked;
                }
            }
        }


        /// <summary>
        /// Configuración de algunas columnas del form que carga la lista de documentos
        /// </summary>
        /// <param name="sender">form</param>
        static void loFormSeleccionarDocs__AfterLoadEvent(object sender)
        {
            Seleccionar loFormSeleccionarDocs = (Seleccionar)sender;
            foreach (DataGridViewColumn loDataGridViewColumn in loFormSeleccionarDocs._Grid.Columns)
            {
                loDataGridViewColumn.ReadOnly = loDataGridViewColumn.Name == "sel" ? false : true;
                if (loFormSeleccionarDocs.Tag is string)
                {
                    string lcTag = (string)loFormSeleccionarDocs.Tag;
                    switch (lcTag)
                    {
                        case "c_albven":
                            loFormSeleccionarDocs._Grid.Columns["numero"].HeaderText = "Número";
                            loFormSeleccionarDocs._Grid.Columns["banconombre"].HeaderText = "Banco";
                            break;
                        case "previ_cl":
                            loFormSeleccionarDocs._Grid.Columns["emision"].HeaderText = "Emisión";
                            loFormSeleccionarDocs._Grid.Columns["banconombre"].HeaderText = "Banco";
                            loFormSeleccionarDocs._Grid.Columns["vencim"].HeaderText = "Vencimiento";
                            break;
                        case "cuotas":
                            loFormSeleccionarDocs._Grid.Columns["fecha_ini"].HeaderText = "Fecha inicial";
                            loFormSeleccionarDocs._Grid.Columns["fecha_fin"].HeaderText = "Fecha final";
                            break;
                    }
                }
            }

        }
        private static void loFormSeleccionarMandato__AfterLoadEvent(object sender)
        {
            Seleccionar loFormSeleccionarMandato = (Seleccionar)sender;
            loFormSeleccionarMandato._Grid.Columns["ctabanco"].HeaderText = "Cuenta bancaria";
            loFormSeleccionarMandato._Grid.Columns["fecha_fin"].HeaderText = "Fecha fin";
        }

        /// <summary>
        /// Comprueba si un mandato pertenece a alguna empresa. Si el mandato no tiene ninguna empresa retorna false.
        /// </summary>
        /// <param name="tcMandato">Mandato a consultar</param>
        /// <returns>Retorna true si el mandato pertenece a al menos una empresa.</returns>
        public static bool _EsMandatoPorEmpresa(string tcMandato)
        {
            if (String.IsNullOrWhiteSpace(tcMandato))
            {
                return false;
            }
            Cliente.EmpresasMandato loEmpMandato = new Cliente.EmpresasMandato(tcMandato);
            loEmpMandato._Load();

            return loEmpMandato._Items.Count > 0;
        }

        /// <summary>
        /// Comprueba si un mandato pertenece a alguna empresa. Si el mandato no tiene ninguna empresa retorna false.
        /// </summary>
        /// <param name="toCliente">Cliente en el que se está trabajando.</param>
        /// <param name="tcMandato">Mandato a consultar</param>
        /// <returns>Retorna true si el mandato pertenece a al menos una empresa.</returns>
        public static bool _EsMandatoPorEmpresa(Cliente toCliente, string tcMandato)
        {
            if (toCliente == null)
            {
                return false;
            }
            if (String.IsNullOrWhiteSpace(tcMandato))
            {
                return false;
            }
            bool llPorEmpresa = false;

            Cliente.MandatosCliente.MandatoCliente loRegMandCli = toCliente._TRelMandatos._GetRegMandato(tcMandato);
            if (loRegMandCli != null)
            {
                // Only the first related company is checked for a non-blank code.
                llPorEmpresa = loRegMandCli._TRelEmpresasMandato._Items.Count > 0 && !String.IsNullOrWhiteSpace(loRegMandCli._TRelEmpresasMandato._Items[0]._Empresa);
            }
            return llPorEmpresa;
        }

        /// <summary>
        /// Comprueba si el mandato recibido es valido para la empresa recibida.
        /// Si el mandato tiene relacionadas empresas, debe estar asociado a la empresa recibida para ser válido. Si el mandato no tiene asignada ninguna empresa es válido.
        /// Además si la variable wl_mandemp está a false todos los mandatos se retornan válidos por el momento.
        /// </summary>
        /// <param name="tcMandato">Mandato a comprobar</param>
        /// <param name="tcEmpresa">Empresa con la que se trabaja</param>
        /// <returns>Retorna si el mandato es valido para trabajar con él en la empresa actual.</returns>
        public static bool _MandatoValidoParaEmpresa(string tcMandato, string tcEmpresa)
        {
            if (String.IsNullOrWhiteSpace(tcMandato) || String.IsNullOrWhiteSpace(tcEmpresa))
            {
                return false;
            }
            // When company mandates are turned off, every non-blank mandate and company is
            // accepted.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp")))//No se utiliza el campo mandemp para las empresas.
            {
                return true;
            }

            // SQLValor looks up the mandemp row for this mandate and company. Any non-blank result
            // means the pair exists.
            if (!String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("mandemp", "mandato=" + DB.SQLString(tcMandato) + 
                    " and empresa", tcEmpresa, "mandato", "comunes"))))
            {
                return true;//El mandato pertenece a la empresa recibida.
            }

            DataTable ldt = new DataTable();
            DB.SQLExec("select empresa from " + DB.SQLDatabase("comunes", "mandemp") + " where mandato=" +
                DB.SQLString(tcMandato) + " and empresa!=' '", ref ldt);

            // Blank company rows do not count, so a mandate with only blank rows is valid for any
            // company.
            return ldt.Rows.Count == 0;//El mandato es válido si no está asociado a ninguna empresa.
        }

        /// <summary>
        /// Comprueba si el mandato recibido para el cliente recibido está relacionado con albaranes de venta, previsiones de cobro o cuotas.
        /// </summary>
        /// <param name="tcCliente">Cliente</param>
        /// <param name="tcMandato">Mandato</param>
        /// <param name="tlTodosEjercicios">Si se ha de comprobar en todos los ejercicios.</param>
        /// <returns>Retorna si el mandato está en algun albaran de venta, previsión de cobro o cuota</returns>
        public static bool _MandatoEnAlgunDocumento(string tcCliente, string tcMandato, bool tlTodosEjercicios = false)
        {

            //Para evitar resultados erróneos.
            if (String.IsNullOrWhiteSpace(tcMandato) || String.IsNullOrWhiteSpace(tcCliente))
            {
                return false;
            }

            //Comprobar en albaranes
            if (!tlTodosEjercicios)
            {
                if (!String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("c_albven", "cliente=" + DB.SQLString(tcCliente) + " and mandato", tcMandato, "mandato", "GESTION"))))
                {
                    return true;
                }
            }
            else
            {
                DataTable ldtAlbvenEjer = new DataTable();

                // An empty database name lets SQLExecEjer run the same query against each year's
                // alias.
                string ltSQL = "select mandato from " + DB.SQLDatabase("", "c_albven") + " where cliente=" + DB.SQLString(tcCliente) + " and mandato=" + DB.SQLString(tcMandato);

                List<string> loListaNombres = new List<string>();
                foreach (var loClave in DB._oAliasDBEjer.Keys)
                {
                    loListaNombres.Add(loClave);
                }

                DB.SQLExecEjer(ltSQL, ref ldtAlbvenEjer, loListaNombres.ToArray());

                if (ldtAlbvenEjer.Rows.Count > 0)
                {
                    return true;
                }
            }

            //Comprobar en previsiones de cobro
            if (!String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("previ_cl", "cliente=" + DB.SQLString(tcCliente) + " and mandato", tcMandato, "mandato", "comunes"))))
            {
                return true;
            }

            //Comprobar en cuotas
            if (!String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("cuotas", "cliente=" + DB.SQLString(tcCliente) + " and mandato", tcMandato, "mandato", "comunes"))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Comprueba si el mandato recibido para el cliente indicado está remesado en alguna previsión de cobro.
        /// </summary>
        /// <param name="tcCliente">Cliente</param>
        /// <param name="tcMandato">Mandato</param>
        public static bool _MandatoRemesado(string tcCliente, string tcMandato)
        {
            //Para evitar resultados erróneos.
            if (String.IsNullOrWhiteSpace(tcMandato) || String.IsNullOrWhiteSpace(tcCliente))
            {
                return false;
            }

            //Comprobar en previsiones de cobro
            if (!String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("previ_cl", "cliente=" + DB.SQLString(tcCliente) + 
                " and remesa > 0 and mandato", tcMandato, "mandato", "comunes"))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Comprueba si el mandato indicado está remesado en alguna previsión de cobro de la emrpesa recibida.
        /// </summary>
        /// <param name="tcCliente">Cliente</param>
        /// <param name="tcMandato">Mandato</param>
        /// <param name="tcEmpresa">Empresa</param>
        public static bool _MandatoRemesado(string tcCliente, string tcMandato, string tcEmpresa)
        {
            //Para evitar resultados erróneos.
            if (String.IsNullOrWhiteSpace(tcMandato) || String.IsNullOrWhiteSpace(tcCliente))
            {
                return false;
            }

            //Comprobar en previsiones de cobro
            if (!String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("previ_cl", "cliente = " + DB.SQLString(tcCliente) +
                " and empresa = " + DB.SQLString(tcEmpresa) +" and remesa>0 and mandato", tcMandato, "mandato", "comunes"))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Comprueba si el mandato recibido está asignado a otro cliente.
        /// </summary>
        /// <param name="tcMandato">Mandato</param>
        /// <param name="tcCliente">Cliente donde se esta trabajando actualmente y que no interesa obtener si el mandato tambien esta adjudicado a ese cliente.</param>
        /// <param name="tcOtroCliente">Cliente al que pertenece el mandato</param>
        public static bool _MandatoEnOtroCliente(string tcMandato, string tcCliente, out string tcOtroCliente)
        {
            bool llEnOtroCliente = false;
            tcOtroCliente = "";

            //Para evitar resultados erróneos.
            if (String.IsNullOrWhiteSpace(tcMandato) || String.IsNullOrWhiteSpace(tcCliente))
            {
                return false;
            }

            //Comprobar en mandatos.
            DataTable ldtMandatoCli = new DataTable();
            // Blank client codes are excluded so an unassigned mandate is not reported as
            // belonging to another client. Only the first client found is returned.
            DB.SQLExec("select cliente from " + DB.SQLDatabase("comunes", "mandatos") + " where mandato="
                + DB.SQLString(tcMandato) + " and cliente != ''  and cliente != " + DB.SQLString(tcCliente), ref ldtMandatoCli);

            if (ldtMandatoCli.Rows.Count > 0 && !String.IsNullOrWhiteSpace(Convert.ToString(ldtMandatoCli.Rows[0]["cliente"])))
            {
                llEnOtroCliente = true;
                tcOtroCliente = Convert.ToString(ldtMandatoCli.Rows[0]["cliente"]);
            }
            else
            {
                llEnOtroCliente = false;
            }

            return llEnOtroCliente;
        }

        /// <summary>
        /// Borra de los documentos el mandato asignado. 
        /// </summary>
        /// <param name="tcTabla">Tabla donde se ha de borrar el mandato</param>
        /// <param name="tcCliente">Cliente</param>
        /// <param name="tcMandato">Mandato a borrar</param>
        /// <param name="tlTodosEjercicios">Si se ha de borrar en todos los ejercicios.</param>
        public static bool _BorrarMandatoDocumento(string tcTabla, string tcCliente, string tcMandato, bool tlTodosEjercicios = false)
        {
            bool llResult = true;
            string lcActualizarDocs = "";

            //Para evitar resultados erróneos.
            if (String.IsNullOrWhiteSpace(tcMandato) || String.IsNullOrWhiteSpace(tcCliente))
            {
                // Blank input returns true, meaning nothing to clear, unlike the checks above,
                // which return false.
                return true;
            }

            switch (tcTabla)
            {
                case "c_albven":
                    if (!tlTodosEjercicios)
                    {
                        lcActualizarDocs = "update " + DB.SQLDatabase("gestion", "c_albven") + " set mandato=" +
                                          DB.SQLString("") + " where cliente=" + DB.SQLString(tcCliente) + " and mandato=" + DB.SQLString(tcMandato);
                        llResult = DB.SQLExec(lcActualizarDocs);
                    }
                    else
                    {
                        // The "[multiples_ejercicios]" database is replaced per alias by
                        // SQLExecEjer.
                        lcActualizarDocs = "update i set i.mandato=" + DB.SQLString("") + " from [multiples_ejercicios].dbo.c_albven i where i.cliente=" + DB.SQLString(tcCliente) +
                                          " and i.mandato=" + DB.SQLString(tcMandato);
                        List<string> loListaNombres = new List<string>();
                        foreach (var loClave in DB._oAliasDBEjer.Keys)
                        {
                            loListaNombres.Add(loClave);
                        }

                        llResult = DB.SQLExecEjer(lcActualizarDocs, loListaNombres.ToArray());
                    }
                    break;
                case "previ_cl":
                    // Unlike the replacement path, this clears the mandate on every forecast for
                    // the client, including remitted and already accounted ones.
                    lcActualizarDocs = "update " + DB.SQLDatabase("comunes", "previ_cl") + " set mandato=" +
                                          DB.SQLString("") + " where cliente=" + DB.SQLString(tcCliente) + " and mandato=" + DB.SQLString(tcMandato);
                    llResult = DB.SQLExec(lcActualizarDocs);
                    break;
                case "cuotas":
                    //Modificar mandato en las cuotas indicadas.
                    lcActualizarDocs = "update " + DB.SQLDatabase("comunes", "cuotas") + " set mandato=" + DB.SQLString("") + " where cliente="
                        + DB.SQLString(tcCliente) + " and mandato=" + DB.SQLString(tcMandato);
                    llResult = DB.SQLExec(lcActualizarDocs);
                    break;
            }

            return llResult;
        }

        /// <summary>
        /// Sustituye en la cadena recibida las letras por números según el código que establece el estandar SEPA
        /// </summary>
        /// <param name="tcCadena">Cadena a traducir</param>
        private static string sustituir_Letras_Por_Numeros(string tcCadena)
        {
            string lcCadenaSustit = "";
            string lcCodNumerico = "";
            Dictionary<char, string> ldicCodigosLetras = new Dictionary<char, string>();
            //Quitar la Ñ y la Ç
            tcCadena = tcCadena.Replace("Ç", "C");
            tcCadena = tcCadena.Replace("Ñ", "N");
            //Pasar todo a mayúsculas.
            tcCadena = tcCadena.ToUpper();
            //Traduccion de las letras para el código de cada una.
            string lcAbecedario = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // A maps to 10 and each following letter adds one, up to Z = 35. For example, "ES"
            // becomes "1428".
            int lnCodigo = 10;

            foreach (char lcLetra in lcAbecedario)
            {
                ldicCodigosLetras.Add(lcLetra, Convert.ToString(lnCodigo));
                lnCodigo++;
            }

            foreach (char lcletra in tcCadena)
            {
                // Only uppercase ASCII A..Z is substituted. Digits and any other character pass
                // through unchanged, after the earlier ToUpper call and the Ñ/Ç folding.
                if (lcletra >= 65 && lcletra <= 90)//Traducir la letra ASCII a numérico con el diccionario.
                {
                    lcCodNumerico = "";
                    if (ldicCodigosLetras.TryGetValue(lcletra, out lcCodNumerico))
                    {
                        lcCadenaSustit += lcCodNumerico;
                    }
                }
                else//No es una letra, por lo que lo concatenamos sin translación.
                {
                    lcCadenaSustit += lcletra.ToString();
                }
            }

            return lcCadenaSustit;
        }

        /// <summary>
        /// Calcula el dígito de control para el código de cuenta a nivel de país
        /// </summary>
        /// <param name="tcPais">Código de país</param>
        /// <param name="tcCif">CIF de la empresa o del cliente</param>
        private static string calcular_DigCon_Mod9710(string tcPais, string tcCif, ref bool tlOk)
        {
            string lcDigCon = "";
            // The CIF comes first and the country second, with the "00" added later. This matches
            // the order in which the identifier is rebuilt, with the country moved to the end.
            string lcCadenaNum = tcCif + tcPais;
            Int64 lnNumero = 0, lnResult = 0;
            //Sustituir las letras por números
            lcCadenaNum = sustituir_Letras_Por_Numeros(lcCadenaNum);
            // The CIF and country code are joined and their letters are turned into two-digit
            // numbers. The remainder is worked out digit by digit, so the length of the string
            // does not matter. A non-digit left over after substitution, such as a lowercase
            // letter with an accent, throws here.
            //Desplazarlo dos decimales según norma Mod97-10
            lnResult = 0;
            foreach (char lcDigito in lcCadenaNum.Trim() + "00")
            {
                lnResult = (lnResult * 10 + Convert.ToInt64(lcDigito.ToString())) % 97;
            }
            lnNumero = 98 - lnResult;
            // The result is padded to two characters so a remainder of 90 or more still gives a
            // two-digit value. For example, 98 - 97 + 1 is not possible, but 98 - 90 = 8 becomes
            // "08".
            lcDigCon = Convert.ToString(lnNumero).Trim().PadLeft(2, '0');

            // The check digits are appended and the result is verified as value % 97 == 1. tlOk is
            // only set when that conversion succeeds. On overflow it keeps whatever value the
            // caller passed in.
            lcCadenaNum = lcCadenaNum.Trim() + lcDigCon;

            try
            {
                lnNumero = Convert.ToInt64(lcCadenaNum);
                tlOk = lnNumero % 97 == 1;
            }
            catch (Exception)
            {
            }

            return lcDigCon;
        }

        /// <summary>
        /// Quitar signos y espacios del cif.
        /// </summary>
        /// <param name="tcCif">Cif</param>
        private static void revisarCif(ref string tcCif)
        {
            // This list removes punctuation from the CIF before the check-digit calculation. Any
            // character left that is not a digit or a letter would break the numeric conversion in
            // calcular_DigCon_Mod9710.
            string lcEspNomCom = "/-?:().'+,¿!¡&"; //Lista de caracteres especiales
            for (int lnI = 0; lnI < lcEspNomCom.Length; lnI++)
            {
                tcCif = tcCif.Replace(lcEspNomCom.Substring(lnI, 1), ""); //Quita los caracteres especiales
            }
            tcCif = tcCif.Replace("Ñ", "N"); // Reemplaza Ñ por N
            tcCif = tcCif.Replace("ñ", "n"); // Reemplaza ñ por n
            tcCif = tcCif.Replace("Ç", "C"); // Reemplaza Ç por C
            tcCif = tcCif.Replace("ç", "c"); // Reemplaza ç por c
            // Spaces are removed last, so a CIF made only of blanks and signs ends up as an empty
            // string.
            tcCif = tcCif.Replace(" ", "");// Eliminamos todos los espacios                                                                                                            
        }
    }
}
