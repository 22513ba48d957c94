/*
 * Imports customer records from a parsed CSV into the customer master and its related tables. The
 * full constructor loads the lookup tables and then hands the CSV, the guide code and the field
 * list to base.Importar. That base class is extended through the overridden hooks below:
 * PrepararDtImportar renames virtual columns and raises flags, RegistroTablaRelacionada flags
 * related tables, and ComprobarExiste and ValoresDtAux answer lookups from the preloaded tables.
 * ImportarNegocio drops rows with an unknown currency, writes addresses and saves one Cliente per
 * row of dtImportar. It then runs one follow-up rule per raised flag. Those flags are instance
 * fields, so the earlier hooks must have set them before ImportarNegocio reads them.
 */
using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos;
using gardenix.idatos.Negocio;
using gardenix.idatos.Visual.UserControls;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using static brinoria.cliente.Cliente;
using System.Diagnostics.CodeAnalysis;
using Microsoft.SqlServer.Server;

namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Holds one preloaded lookup table per referenced master, a set of flags that decide which
    /// follow-up steps ImportarNegocio runs, and the field lengths read once from configuration
    /// when the instance is created.
    /// </summary>
    public class ImportacionClientes : ImportacionBase
    {
        #region "Variables"
        /// <summary>
        /// Existing customer codes and names, loaded once in the constructor and never refreshed.
        /// ComprobarExiste checks incoming codes against it, and ValoresDtAux returns it for the
        /// name CLIENTES.
        /// </summary>
        DataTable dtAuxClientes;
        /// <summary>
        /// This table and the lookups after it are filled by PrepararDtAux before the import
        /// starts. ValoresDtAux hands each one out under its table name. Zones and MODREFEC come
        /// from COMUNES, and the rest come from GESTION or TPV.
        /// </summary>
        DataTable dtAuxAgencia;
        DataTable dtAuxCanal;
        DataTable dtAuxFormaPago;
        DataTable dtAuxRuta;
        DataTable dtAuxTipoFacturacion;
        DataTable dtAuxVendedor;
        DataTable dtAuxZona;
        /// <summary>
        /// Set when the guide maps the virtual IBAN field 50006 or the related table 64.
        /// ImportarNegocio then adds a progress step and runs the CuentaBancaria rule.
        /// </summary>
        bool cuentaIBAN;
        DataTable dtAuxCatastral;
        /// <summary>
        /// Raised by virtual field 1534 or related table 1534. It makes ImportarNegocio run the
        /// CrearMandato rule as its last step.
        /// </summary>
        bool lbMandatos;
        /// <summary>
        /// Raised by related tables 60000 and 60001. Either one makes ImportarNegocio call
        /// CrearDireccion once for each remaining row.
        /// </summary>
        bool lbDireccFac;
        bool lbDireccAdi;
        /// <summary>
        /// Raised by related tables 60002 and 60003. Either one adds a single progress step and one
        /// CrearTelefonoContacto rule call.
        /// </summary>
        bool lbTelefPre;
        bool lbTelefAdi;
        /// <summary>
        /// Maximum customer code length, read from the digit-count setting when the instance is
        /// built. CodigoDeCliente pads codes up to it, and AsignoTextosLongitud reports it for
        /// table 107.
        /// </summary>
        readonly int lnLenCliente = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        readonly int lnLenFormaPago = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_fpag));
        readonly int lnLenRuta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_ruta));
        readonly int lnLenVendedor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));
        /// <summary>
        /// Read from the same setting key as lnLenCliente, so both hold the same value.
        /// </summary>
        readonly int lnLenDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Fixed at 3, unlike the other lengths, which come from configuration.
        /// AsignoTextosLongitud reports it for table 129.
        /// </summary>
        readonly int lnLenAgencia = 3;
        readonly int lnLenZona = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_zona));

        #endregion

        #region "Constructor"
        /// <summary>
        /// Leaves every lookup table null and runs no import. Members that read those tables, such
        /// as ComprobarExiste or ValoresDtAux, find null on an instance built this way.
        /// </summary>
        public ImportacionClientes() : base()
        {
        }

        /// <summary>
        /// Prepares the lookups and the progress bar, then starts the import through base.Importar
        /// with the customer settings. tnModo and the CSV tables are passed on unchanged.
        /// </summary>
        public ImportacionClientes(DataTable dtcsv, string codigoGuia, List<CargarDatos.stInfoFields> _infoFields, DataTable dtcsvlines, string tcFichero, int tnModo = 0, ewprogressbar bar = null) : base()
        {
            // Pattern passed to base.Importar. CodigoCliente is one of the rule names that the
            // ValidarRegla override in this class handles itself.
            string cod = "CodigoCliente%";
            // Field 18 is the customer code and field 76 the customer name. CrearCuentaIBAN,
            // CodigoDeCliente and CrearMandato look up these same ids in the guide.
            int colReferencia = 18;
            int colReferencia2 = 76;//Nombre
            // Empty list, so no extra column positions are handed to the base import.
            List<int> lstCols = new List<int> { };
            // The lookups are loaded before base.Importar because overrides such as
            // ComprobarExiste and ValoresDtAux read them while the import runs. Zones use their
            // own key and description columns, ZONA and DESCRIPCIO.
            dtAuxClientes = PrepararDtAux("CLIENTES", "GESTION", "CODIGO", "NOMBRE");
            dtAuxAgencia = PrepararDtAux("AGENCIA", "GESTION", "CODIGO", "NOMBRE");
            dtAuxCanal = PrepararDtAux("CANALES", "TPV", "CODIGO", "NOMBRE");
            dtAuxFormaPago = PrepararDtAux("FPAG", "GESTION", "CODIGO", "NOMBRE");
            dtAuxRuta = PrepararDtAux("RUTAS", "GESTION", "CODIGO", "NOMBRE");
            dtAuxTipoFacturacion = PrepararDtAux("TIPO_FAC", "GESTION", "CODIGO", "NOMBRE");
            dtAuxVendedor = PrepararDtAux("VENDEDOR", "GESTION", "CODIGO", "NOMBRE");
            dtAuxZona = PrepararDtAux("ZONAS", "COMUNES", "ZONA", "DESCRIPCIO");
            dtAuxCatastral = PrepararDtAux("MODREFEC", "COMUNES", "CODIGO", "NOMBRE");
            // ImportarNegocio sets Maximum and calls PerformStep on this bar directly, so a
            // non-null bar is needed by the time that step runs.
            ewprogressbar = bar;
            PrepararDtColumns();
            // Starts the import. The lookups and the bar set above must already be in place when
            // this call is made.
            base.Importar(dtcsv, codigoGuia, _infoFields, dtcsvlines, tcFichero, cod, colReferencia, colReferencia2, lstCols, tnModo);
        }
        private void PrepararDtColumns()
        {
        }
        #endregion

        #region "Funciones Privadas"

        /// <summary>
        /// Asks the database directly, not the cached dtAuxClientes, so it also sees customers
        /// saved earlier in the same run. It returns true when COUNT is above zero. Reading "total"
        /// matches the TOTAL alias because DataTable column names are matched without regard to
        /// case.
        /// </summary>
        private bool ExisteCliente(string codigo)
        {
            DataTable dtTmp = new DataTable();
            DB.SQLExec("SELECT COUNT(*) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "CLIENTES") +
                " WHERE CODIGO = " + DB.SQLString(codigo), ref dtTmp);
            return dtTmp.Rows.Count > 0 && Convert.ToInt32(dtTmp.Rows[0]["total"]) > 0;
        }

        //Con el TRel_Datos_Bancarios sacado en la Opcion 08598, para todos los registros que tenemos en el fichero con los IBAN de clientes, creamos uno nuevo para actualizar o para insertar un nuevo registro en caso de que no exista.
        private void CrearCuentaIBAN()
        {
            #region "Datatables"
            // PLINTER_D holds the guide's column mappings and PLINTER_D1 holds its virtual-field
            // rows. Both are filtered by the current guide code.
            DataTable dtPlinter_D = new DataTable();
            DataTable dtPlinter_D1 = new DataTable();
            #endregion

            #region "Carga de Datatables con consulta sql"
            DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D")
                       + " WHERE CODIGO = "
                       + DB.SQLString(codigoGuia), ref dtPlinter_D);
            #endregion


            if (dtPlinter_D != null || dtPlinter_D.Rows.Count > 0)
            {
                // First throws InvalidOperationException if the guide has no row for field 18,
                // field 76 or table 64. The guide must therefore map the customer code, the name
                // and the IBAN before this runs.
                string colReferencia = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 18)
                    .First()["COLUMNA"].ToString().Trim(); // Cliente
                string columNombreCliente = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 76)
                    .First()["COLUMNA"].ToString().Trim();
                string columnaIban = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDTABLA"]) == 64)
                    .First()["COLUMNA"].ToString().Trim(); // IBAN

                if (columnaIban == null)
                {
                    return;
                }

                DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1")
                           + " WHERE CODIGO = "
                           + DB.SQLString(codigoGuia), ref dtPlinter_D1);


                // With no virtual-field rows there are no IBAN columns to read, so no bank data is
                // written.
                if (dtPlinter_D1 == null || dtPlinter_D1.Rows.Count == 0)
                {
                    return;
                }

                #region "Datatable list"
                /*
                 * listado de columnas
                 * columnas = listado de datatable de los valores del csv
                 */

                List<string> idDAPlinter_D = new List<string>();

                try
                {
                    // Collects the ID_D of every virtual row for field 50006. If a row's IDCAMPO
                    // or ID_D cannot be read, the empty catch leaves the list empty, and the
                    // method returns early below.
                    idDAPlinter_D = dtPlinter_D1.Rows.OfType<DataRow>()
                    .Where(F => Convert.ToInt32(F["IDCAMPO"]) == 50006).Select(dr => dr.Field<string>("ID_D").Trim()).ToList(); //IBAN
                }
                catch
                {
                }

                List<string> columnas = new List<string>();

                if (idDAPlinter_D.Count() > 0)
                {
                    foreach (var loColumnBarras in idDAPlinter_D)
                    {
                        // Each ID_D is matched to the PLINTER_D row whose ID_RELA equals it, which
                        // gives one CSV column name per IBAN mapping. A guide may map several IBAN
                        // columns, and each one is processed for every row.
                        columnas.Add(dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == loColumnBarras)
                            .First()["COLUMNA"].ToString().Trim().ToString());
                    }
                }

                if (columnas.Count == 0)
                {
                    return;
                }

                #endregion
                
                #region "Crear IBAN Cliente"
                // Each CSV row is handled on its own. The customer code is resolved first, then
                // every IBAN column of that row is written into the customer's bank data.
                foreach (DataRow dfRow in dtCSV.Rows)
                {
                    int validador = 0;
                    int posCodigoCliente = 0;
                    string codigoCliente = string.Empty;
                    string nombreCliente = string.Empty;

                    // posicionColumna turns the guide's column name into an index into the row's
                    // ItemArray.
                    posCodigoCliente = posicionColumna(colReferencia);
                    codigoCliente = dfRow.ItemArray[posCodigoCliente].ToString();
                    try
                    {
                        // FirstOrDefault yields the matching code string, and the query then
                        // counts its characters. validador is therefore the length of the matched
                        // code, for example 4 for C001. With no match the source is null, the
                        // query throws, and the empty catch leaves validador at 0.
                        validador = (from p in dtImportar.Rows.OfType<DataRow>().Where(dr => dr.Field<string>("CODIGO").Trim().ToUpper() == codigoCliente.Trim().ToUpper()).ToList().Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().FirstOrDefault() select p).Count();
                    }
                    catch
                    {
                    }

                    // The name is read only when the customer column name is set. It is used only
                    // in the dtCodigos lookup below.
                    if (!string.IsNullOrWhiteSpace(colReferencia))
                    {

                        int posNombreCliente = posicionColumna(columNombreCliente);
                        nombreCliente = dfRow.ItemArray[posNombreCliente].ToString();
                    }

                    // A blank code, or one not found in dtImportar, is looked up in dtCodigos.
                    // That table pairs a proposed code and name for table idTablaNegocio with the
                    // code actually assigned.
                    if (string.IsNullOrEmpty(codigoCliente) || validador == 0)
                    {
                        string codigoNeg = string.Empty;

                        //Se busca en dtCodigos si el nombre y el codigo coinciden
                        codigoNeg = (from g in dtCodigos.AsEnumerable()
                                     where g.Field<int>("idtabla") == idTablaNegocio &&
                                           g.Field<string>("idpropuesto") == codigoCliente.Trim() &&
                                           g.Field<string>("nombrepropuesto") == nombreCliente.Trim()
                                     select g.Field<string>("idasignado")).FirstOrDefault();

                        // codigoCliente is replaced even when nothing matched and then becomes
                        // null. validador stays 0, so the row is skipped.
                        codigoCliente = codigoNeg;
                        if (!String.IsNullOrEmpty(codigoNeg))
                        {
                            validador = 1;
                        }
                    }

                    if (validador > 0)
                    {
                        // The Cliente is built from the resolved code. Its _TRelDatosBancarios
                        // items are the bank rows that each CSV value is compared against.
                        Cliente oTrEL = new Cliente(codigoCliente);

                        if (columnas.Count > 0)
                        {
                            foreach (var item in columnas)
                            {
                                int posIBAN = posicionColumna(item);
                                string IBAN_CSV = dfRow.ItemArray[posIBAN].ToString().Trim();
                                
                                // Only values of 24 or more characters are split, and anything
                                // after position 24 is ignored. A shorter non-empty value raises
                                // an incidence, and a blank value is skipped without one.
                                if (IBAN_CSV.Length >= 24)
                                {
                                    // The copy gives positional indexes into the item list.
                                    // indexList stops at the position of the first account whose
                                    // trimmed _CtaCuenta matches.
                                    List<DatosBancarios.DatoBancario> lstDaBan = new List<DatosBancarios.DatoBancario>(oTrEL._TRelDatosBancarios._Items);
                                    bool existe = false;
                                    bool ordenList = false;
                                    int indexList = 0;
                                    foreach (var ibanDb in lstDaBan)
                                    {   
                                        // Accounts are matched only by the ten characters at
                                        // positions 14 to 23. A value with a different bank or
                                        // branch but the same account number therefore updates the
                                        // existing row.
                                        if (ibanDb._CtaCuenta.Trim() == IBAN_CSV.Substring(14, 10))
                                        {
                                            existe = true;
                                            ordenList = ibanDb._Orden;
                                            break;
                                        }
                                        indexList++;
                                    }

                                    DatosBancarios.DatoBancario datoBancario = null;
                                    if (existe)
                                    {
                                        datoBancario = lstDaBan[indexList];
                                    }
                                    else
                                    {
                                        // A new item is typed IBAN. An existing item keeps
                                        // whatever type it already had.
                                        datoBancario = oTrEL._TRelDatosBancarios._NewItem();
                                        datoBancario._TipoCta = "IBAN";
                                    }

                                    // Worked split of a 24-character value laid out as
                                    // CCkkBBBBSSSSDDNNNNNNNNNN. _Iban gets CCkk, _CtaBanco gets
                                    // BBBB, _CtaSucur gets SSSS and _DigCon gets DD. _CtaCuenta
                                    // gets the ten N characters, and _CuentaIban gets the twenty
                                    // characters after CCkk.
                                    datoBancario._Iban = IBAN_CSV.Substring(0, 4);
                                    datoBancario._CtaBanco = IBAN_CSV.Substring(4, 4);
                                    datoBancario._CtaSucur = IBAN_CSV.Substring(8, 4);
                                    datoBancario._DigCon = IBAN_CSV.Substring(12, 2);
                                    datoBancario._CtaCuenta = IBAN_CSV.Substring(14, 10);
                                    datoBancario._CuentaIban = IBAN_CSV.Substring(4, 20);
                                    // This is a non-short-circuit OR. The first account of a
                                    // customer with no bank rows gets true, and a matched account
                                    // keeps its own flag. A new account added beside existing ones
                                    // gets false.
                                    datoBancario._Orden = (lstDaBan.Count == 0) | ordenList;
                                    datoBancario._Direccion = "";

                                    // Saves after each IBAN column, so a row with several IBAN
                                    // columns causes one save per column.
                                    oTrEL._TRelDatosBancarios._Save();
                                }
                                else if (IBAN_CSV.Length != 0)
                                {
                                    //se genera la incidencia en caso de que el numero de cifras del IBAN no sea 24
                                    incidenc =
                                        "La cuenta bancaria IBAN " + IBAN_CSV.ToString() + " indicada para el cliente " + codigoCliente +
                                        " no tiene el formato correcto. " + Environment.NewLine;
                                    // The message is in incidenc when GestionIncidencias runs. The
                                    // loop continues, so the other IBAN columns of the same row
                                    // are still processed.
                                    GestionIncidencias();
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Writes one contact phone per CSV row for the customer named in that row's CLIENTES code
        /// column. tlAdicional picks the field set: 60003 for additional phones and 60002 for the
        /// main one.
        /// </summary>
        protected void CrearTelefonoContactoCliente2(bool tlAdicional = false)
        {
            int idCampo = tlAdicional ? 60003 : 60002;

            // context reads the phone fields from the CONTLF_CLI mapping, and ic reads the
            // customer code from the CLIENTES mapping. Both are pointed at the same CSV row before
            // each read.
            ImportManager context = new ImportManager(this, codigoGuia, "CONTLF_CLI");
            ImportManager ic = new ImportManager(this, codigoGuia, "CLIENTES");
            // If the guide has no phone mapping there is nothing to write, so the method returns
            // without touching any customer.
            if (context.Empty()) { return; }

            foreach (DataRow dfRow in dtCSV.Rows)
            {

                context.SetDataRow(dfRow);
                ic.SetDataRow(dfRow);

                // The last argument to getValue is the default value it is given. Every field here
                // gets an empty string as its default.
                string cliente = ic.getValue("CODIGO", "");
                string telefono = context.getValue("TELEFONO", idCampo, "");
                string cargo = context.getValue("CARGO", idCampo, "");
                string observacion = context.getValue("OBSERVA", idCampo, "");
                string email = context.getValue("EMAIL", idCampo, "");
                string facebook = context.getValue("FACEBOOK", idCampo, "");
                string skype = context.getValue("SKYPE", idCampo, "");
                string twitter = context.getValue("TWITTER", idCampo, "");
                string persona = context.getValue("PERSONA", idCampo, "");

                Cliente oCliente = new Cliente(cliente);
                //Este Load es porque con el New, si existia algun teléfono para ese cliente, no lo carga puesto que es un elemento nuevo.
                oCliente._TRelContacTelefs._Load();
                // This is a copy of the loaded items. indexList stops at the first entry with the
                // same trimmed phone and person, so those two values together identify an existing
                // contact.
                List<brinoria.cliente.Cliente.ContacTelefs.ContacTelef> listContacTelef = new List<brinoria.cliente.Cliente.ContacTelefs.ContacTelef>(oCliente._TRelContacTelefs._Items);
                bool existe = false;
                int indexList = 0;
                //Sacamos el primer cliente que coincida con el telefono y su persona de contacto
                foreach (var tele in listContacTelef)
                {
                    if (tele._Telefono.Trim() == telefono.Trim() && tele._Persona.Trim() == persona.Trim())
                    {
                        existe = true;
                        break;
                    }
                    indexList++;
                }

                brinoria.cliente.Cliente.ContacTelefs.ContacTelef contacTelef = null;
                int linia = 1;

                if (existe)
                {
                    contacTelef = listContacTelef[indexList];
                    // An existing contact keeps its own line number. A new one gets the current
                    // count plus one, for example 3 when the customer already had two.
                    linia = contacTelef._Linia;
                }
                else
                {
                    contacTelef = oCliente._TRelContacTelefs._NewItem();
                    linia = listContacTelef.Count + 1;

                    // In update mode, a new main phone (field 60002) for a customer who already
                    // has phones raises an incidence. Additional phones never raise it.
                    if (lbActualizar && idCampo != 60003 && listContacTelef.Count > 0)
                    {
                        incidenc =
                            " Se ha dado de alta un nuevo teléfono y/o contacto para el cliente " + cliente +
                            ", pero no se ha podido definir como predeterminado porque ya tenía un teléfono o contacto definido como predeterminado. Revise los teléfonos y contactos del cliente para modificarlo manualmente si lo desea." + Environment.NewLine;
                        GestionIncidencias();
                    }

                }

                contacTelef._Cliente = cliente;
                contacTelef._Cargo = cargo;
                contacTelef._Email = email;
                contacTelef._Facebook = facebook;
                contacTelef._Observa = observacion;
                contacTelef._Persona = persona;
                contacTelef._Skype = skype;
                contacTelef._Telefono = telefono;
                contacTelef._Twitter = twitter;
                contacTelef._Linia = linia;
                // _Predet is set only on new entries: true for main phones and false for
                // additional ones. Matched entries keep their stored value.
                if (!existe)
                {
                    contacTelef._Predet = !tlAdicional;
                }

                // Saves once per CSV row, so two rows for the same customer produce two saves.
                oCliente._TRelContacTelefs._Save();
            }
        }

        /// <summary>
        /// Forwards tlAdicional unchanged to CrearTelefonoContactoCliente2.
        /// </summary>
        protected void CrearTelefonoContactoCliente(bool tlAdicional = false)
        {
            CrearTelefonoContactoCliente2(tlAdicional);
        }

        /// <summary>
        /// Normalises the customer-code column of dtCSV in place and generates codes for rows that
        /// have none. Codes are padded to lnLenCliente around a three-character parent prefix. Each
        /// resulting code is collected in listCodigos, and the whole set is passed to every later
        /// code generation.
        /// </summary>
        protected void CodigoDeCliente()
        {
            #region "Variables"
            bool lbReglaCodigoBarras = true;
            #endregion

            #region "Datatables"
            DataTable dtPlinter_D = new DataTable();
            DataTable dtCodigos = new DataTable();
            #endregion

            #region "Carga de Datatables con consulta sql"
            DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D")
                       + " WHERE CODIGO = "
                       + DB.SQLString(codigoGuia), ref dtPlinter_D);
            #endregion

            if (dtPlinter_D != null || dtPlinter_D.Rows.Count > 0)
            {
                // First throws if the guide has no mapping for field 18.
                string colReferencia = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 18)
                    .First()["COLUMNA"].ToString().Trim(); // Cliente

                DataTable dtClientes = new DataTable();


                //si hay alguna de nivel3 cliente activa se crea el codigo de cliente con el cliente, en caso de no estar activa crearemos el codigo cliente con padres 
                string codCliente = string.Empty;
                string codigoCliente = string.Empty;
                int contador = 0;
                string tcCampo = "CODIGO";
                // Rows with a blank code are set aside here. They get generated codes only after
                // all explicit codes have been collected.
                List<DataRow> listaSeriesAnadidos = new List<DataRow>();
                List<string> listCodigos = new List<string>();
                int posReferencia = posicionColumna(colReferencia);

                foreach (DataRow dr in dtCSV.Rows)
                {
                    codigoCliente = dr.ItemArray[posReferencia].ToString();

                    if (string.IsNullOrWhiteSpace(codigoCliente))
                    {
                        listaSeriesAnadidos.Add(dr);
                    }
                    else
                    {
                        // The first three characters are taken as the parent account. A code
                        // shorter than three characters is taken whole.
                        string codPadre = codigoCliente.Length > 3 ? codigoCliente.Substring(0, 3) : codigoCliente;
                        dtClientes.Clear();
                        // Looks in nivel3 for a code equal to the prefix with CLIENTE=1. The
                        // result decides which of the two padding branches below applies.
                        DB.SQLExec("SELECT " + tcCampo + ", CLIENTE  FROM " + DB.SQLDatabase("gestion", "nivel3") + ""
                            + " WHERE CLIENTE=1 AND CODIGO=" + DB.SQLString(codPadre) + " ORDER BY 1", ref dtClientes);

                        // The flag is set again for each row, so a parent missing from nivel3
                        // makes only this row take the "430" branch below.
                        lbReglaCodigoBarras = true;
                        if (dtClientes.Rows.Count == 0)
                        {
                            lbReglaCodigoBarras = false;
                        }

                        int lenCod = codigoCliente.Length;

                        #region "Dar formato a codigo para evitar error"
                        // With a known parent, zeros are placed between the three-character prefix
                        // and the rest. Example with lnLenCliente 10: 4301234 has 7 characters, so
                        // it becomes 430 + 000 + 1234 = 4300001234, written back into the CSV row.
                        if (lbReglaCodigoBarras)
                        {
                            if (lenCod < lnLenCliente)
                            {
                                codigoCliente = codigoCliente.Substring(0, 3) + new string('0', lnLenCliente - lenCod) + codigoCliente.Substring(3);
                                dr[posReferencia] = codigoCliente;
                                listCodigos.Add(codigoCliente);
                            }
                            else if (lenCod > lnLenCliente)
                            {
                                // A code longer than lnLenCliente is left as is and reported at
                                // level 2. A code of exactly that length is left unchanged and not
                                // reported.
                                codCliente = MensajeIncidencia(contador.ToString(), posReferencia.ToString(), codigoCliente,
                                    @"La longitud del campo es mayor del tamaño que la del campo destino. Campo ampliable mediante configuración de "
                                    + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                                RegistrarIncidencia(contador, codCliente, 2);
                                GestionIncidencias();
                            }

                        }
                        else
                        {
                            // Without a known parent the code is prefixed with 430 and
                            // zero-padded. Example with lnLenCliente 10: 1234 gets 10 - 4 - 3 = 3
                            // zeros and becomes 4300001234. A code whose length plus 3 reaches
                            // lnLenCliente, but whose length does not exceed it, is left
                            // unchanged.
                            if (lenCod + 3 < lnLenCliente)
                            {
                                codigoCliente = "430" + new string('0', lnLenCliente - lenCod - 3) + codigoCliente;
                                dr[posReferencia] = codigoCliente;
                                listCodigos.Add(codigoCliente);
                            }
                            else if (lenCod > lnLenCliente)
                            {
                                codCliente = MensajeIncidencia(contador.ToString(), posReferencia.ToString(), codigoCliente,
                                    @"La longitud del campo es mayor del tamaño que la del campo destino.Campo ampliable mediante configuración de "
                                    + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                                RegistrarIncidencia(contador, codCliente, 2);
                                GestionIncidencias();
                            }

                        }
                        #endregion
                        // Adds the final code once, including an oversized one. The padded
                        // branches have already added theirs, and Contains keeps it from being
                        // added a second time.
                        if (!listCodigos.Contains(codigoCliente)) listCodigos.Add(codigoCliente);
                    }

                }

                #region "Series mayores al ultimo número del padre"
                // Each blank row gets a code from CrearCodigo for table 107, passing the codes
                // collected so far. The new code is appended before the next call, so later calls
                // receive it too.
                foreach (DataRow loDr in listaSeriesAnadidos)
                {
                    codigoCliente = CrearCodigo(107, listCodigos, true, "", false, true, "", false, false);
                    loDr[posReferencia] = codigoCliente;
                    listCodigos.Add(codigoCliente);
                }
                #endregion
            }
        }

        /// <summary>
        /// Writes customer addresses from address tables 60000 and 60001 straight into ENV_CLI,
        /// with one pass over dtCSV per table. It returns the codes rejected for an unknown
        /// country. fila selects the CSV line that is copied out when a row is rejected.
        /// </summary>
        List<string> Direccion_old(int fila)
        {

            List<string> cliErrores = new List<string>();
            string codigoCliente = string.Empty;
            string clienteReferencia = string.Empty;
            string nombreReferencia = string.Empty;
            DataTable dtPlinter_D = new DataTable();
            DataTable dtEnv_cli = new DataTable();
            DataTable dtPlinter_D1 = new DataTable();
            DataTable dtCampos = new DataTable();      
            CargarDatos CargarDatosFx = new CargarDatos(true);
            // All COMUNES.CAMPOS rows are loaded and indexed by idcampo. When an id repeats, the
            // first row wins and the later ones are skipped.
            DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("COMUNES", "CAMPOS"), ref dtCampos);

            Dictionary<int, DataRow> dccCampos = new Dictionary<int, DataRow>();
            foreach (DataRow dr in dtCampos.Rows)
            {
                int idCampo = Convert.ToInt32(dr["idcampo"]);
                if (dccCampos.ContainsKey(idCampo)) continue;
                dccCampos.Add(Convert.ToInt32(dr["idcampo"]), dr);
            }

            DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D")
                       + " WHERE CODIGO = "
                       + DB.SQLString(codigoGuia), ref dtPlinter_D);
            if (dtPlinter_D != null || dtPlinter_D.Rows.Count > 0)
            {
                clienteReferencia = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 18)
                    .First()["COLUMNA"].ToString().Trim(); // Cliente
                nombreReferencia = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 76)
                    .First()["COLUMNA"].ToString().Trim();
                // Only the virtual rows of the two address tables are read. If there are none, the
                // empty list is returned.
                DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1")
                           + " WHERE CODIGO = "
                           + DB.SQLString(codigoGuia)
                           + " AND (IDTABLA = 60000 OR IDTABLA = 60001)", ref dtPlinter_D1);

                if (dtPlinter_D1 == null || dtPlinter_D1.Rows.Count == 0)
                {
                    return (cliErrores);
                }

                // Table 60000 is written with type 2, or 0 for a new address in update mode, and
                // table 60001 is written with type 3. Otherwise the loop body is the same for
                // both.
                foreach (int idTablaCampo in new int[] { 60000, 60001 })
                {
                    DataView campos_d = new DataView(dtPlinter_D1);
                    campos_d.RowFilter = "idtabla = " + idTablaCampo;
                    // Maps each destination field name to the triple type, CSV column and field.
                    // Add throws if one table maps the same field twice.
                    Dictionary<string, ArrayList> cmpsCols = new Dictionary<string, ArrayList>();
                    foreach (DataRowView dr in campos_d)
                    {
                        int idCampo = Convert.ToInt32(dr["idcampo"]);
                        // idTablaVirtual maps the virtual table to the table whose column types
                        // obtenerTipoColumna reads.
                        int idTable = CargarDatosFx.idTablaVirtual(Convert.ToInt32(dr["idtabla"]));
                        string campo = Convert.ToString(dccCampos[idCampo]["campo"]).Trim();
                        string tipo = CargarDatosFx.obtenerTipoColumna(idTable, campo);
                        string id_d = dr["ID_D"].ToString().Trim();
                        string columna = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == id_d)
                            .First()["COLUMNA"].ToString().Trim().ToString();
                        ArrayList original = new ArrayList();
                        original.Add(tipo);
                        original.Add(columna);
                        original.Add(campo);
                        cmpsCols.Add(campo, original);
                    }

                    Dictionary<string, object> camposValor = new Dictionary<string, object>();
                    // fila2 indexes dtImportar and advances only after an address insert is
                    // attempted. It therefore counts written addresses, not CSV rows.
                    int fila2 = 0;

                    string codigoNeg;
                    string nombreCliente;
                    int validador;

                    #region "Cliente"
                    foreach (DataRow dfRow in dtCSV.Rows)
                    {
                        validador = 0;
                        int posClaveReferencia = 0;
                        codigoCliente = string.Empty;
                        nombreCliente = string.Empty;

                        posClaveReferencia = posicionColumna(clienteReferencia);
                        codigoCliente = dfRow.ItemArray[posClaveReferencia].ToString();
                        try
                        {
                            // This is the same character-count test as in CrearCuentaIBAN.
                            // validador is non-zero only when the code is found in dtImportar.
                            validador = (from p in dtImportar.Rows.OfType<DataRow>().Where(dr => dr.Field<string>("CODIGO").Trim().ToUpper() == codigoCliente.Trim().ToUpper())
                             .ToList().Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().FirstOrDefault() select p).Count();
                        }
                        catch
                        {
                        }

                        if (!string.IsNullOrWhiteSpace(clienteReferencia))
                        {
                            int posNombreCliente = posicionColumna(nombreReferencia);
                            nombreCliente = dfRow.ItemArray[posNombreCliente].ToString();
                        }

                        if (string.IsNullOrEmpty(codigoCliente) || validador == 0)
                        {
                            //Se busca en dtCodigos si el nombre y el codigo coinciden
                            codigoNeg = (from g in dtCodigos.AsEnumerable()
                                         where g.Field<int>("idtabla") == idTablaNegocio &&
                                               g.Field<string>("idpropuesto") == codigoCliente.Trim() &&
                                               g.Field<string>("nombrepropuesto") == nombreCliente.Trim()
                                         select g.Field<string>("idasignado")).FirstOrDefault();

                            codigoCliente = codigoNeg;
                            if (!String.IsNullOrEmpty(codigoNeg))
                            {
                                validador = 1;
                            }
                        }

                        if (validador > 0)
                        {
                            #region "Direccion"
                            camposValor.Clear();
                            foreach (var campo in cmpsCols)
                            {
                                string tipo = campo.Value[0].ToString();
                                object valorcsv = dfRow[posicionColumna(campo.Value[1].ToString())];
                                string campoDestino = campo.Value[2].ToString();

                                // Each value is converted to its field's declared type, and
                                // Convert.ChangeType throws on text that does not parse. Fields of
                                // any other type are left out of camposValor.
                                switch (tipo)
                                {
                                    case "memo":
                                    case "caracter":
                                        camposValor.Add(campoDestino, Convert.ChangeType(valorcsv, typeof(string)));
                                        break;
                                    case "logico":
                                        camposValor.Add(campoDestino, Convert.ChangeType(valorcsv, typeof(bool)));
                                        break;
                                    case "entero":
                                        camposValor.Add(campoDestino, Convert.ChangeType(valorcsv, typeof(Int32)));
                                        break;
                                    case "fecha":
                                        camposValor.Add(campoDestino, Convert.ChangeType(valorcsv, typeof(DateTime)));
                                        break;
                                    case "numerico":
                                        camposValor.Add(campoDestino, Convert.ChangeType(valorcsv, typeof(double)));
                                        break;
                                }
                            }

                            // A country value must resolve through PaisCta and ValidarRegla, where
                            // -1 marks an unknown country. The customer is then rejected, its CSV
                            // line is copied out, and the loop skips to the next row.
                            if (camposValor.ContainsKey("PAIS"))
                            {
                                string paisCodigo = string.Empty;
                                string pa = (string)(camposValor.ContainsKey("PAIS") ? camposValor["PAIS"] : string.Empty);
                                if (!string.IsNullOrEmpty(pa))
                                {
                                    paisCodigo = ValidarRegla(PaisCta(pa), 0); //Asegurarse de que existe, si no crearlo automaticamente
                                    if (paisCodigo == "-1")
                                    {
                                        cliErrores.Add(codigoCliente);
                                        incidenc = "El cliente " + codigoCliente + " no ha sido traspasado porque el país informado " + pa +
                                                                                                          @" no se encuentra en "
                                                                                                          + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) +
                                                                                                          @". Debe crearlo en "
                                                                                                          + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + @" antes de realizar la importación. " + Environment.NewLine;
                                        GestionIncidencias();
                                        WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());
                                        continue;
                                    }
                                }
                                // The PAIS column is created on first use. Only table 60000 writes
                                // the resolved code, into the dtImportar row at fila2.
                                if (!dtImportar.Columns.Contains("PAIS"))
                                {
                                    dtImportar.Columns.Add("PAIS");
                                }

                                if (idTablaCampo == 60000)
                                {
                                    dtImportar.Rows[fila2]["PAIS"] = paisCodigo;
                                }
                            }

                            // When a postcode is mapped, CodigoPostal is called with it and with
                            // the town and province if they are mapped, or empty strings if they
                            // are not.
                            if (camposValor.ContainsKey("CODPOS"))
                            {
                                string codpos = (string)(camposValor.ContainsKey("CODPOS") ? camposValor["CODPOS"] : string.Empty);
                                string poblacion = (string)(camposValor.ContainsKey("POBLACION") ? camposValor["POBLACION"] : string.Empty);
                                string provincia = (string)(camposValor.ContainsKey("PROVINCIA") ? camposValor["PROVINCIA"] : string.Empty);
                                CodigoPostal(codpos, poblacion, provincia);
                            }
                            #endregion

                            #region "Direccions clientes"
                            if (camposValor.ContainsKey("DIRECCION"))
                            {
                                int tipo = 2; // por defecto a Alternativa
                                int linea = 1;
                                if (idTablaCampo == 60001)
                                {
                                    tipo = 3; // Busines
                                }


                                // Reads the customer's existing addresses. The next line number is
                                // their count plus one, for example 3 when two already exist.
                                DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("GESTION", "ENV_CLI")
                                   + " WHERE CLIENTE = "
                                   + DB.SQLString(codigoCliente), ref dtEnv_cli);

                                if (dtEnv_cli != null)
                                {
                                    linea = Convert.ToInt32(dtEnv_cli.Rows.Count) + 1;
                                }
                                string cliente = codigoCliente;
                                string tcDireccion = (string)(camposValor.ContainsKey("DIRECCION") ? camposValor["DIRECCION"] : string.Empty);
                                string tcCodPos = (string)(camposValor.ContainsKey("CODPOS") ? camposValor["CODPOS"] : string.Empty);
                                string tcPoblacion = (string)(camposValor.ContainsKey("POBLACION") ? camposValor["POBLACION"] : string.Empty);
                                string tcProvincia = (string)(camposValor.ContainsKey("PROVINCIA") ? camposValor["PROVINCIA"] : string.Empty);
                                string tcHorario = (string)(camposValor.ContainsKey("HORARIO") ? camposValor["HORARIO"] : string.Empty);
                                string tcPais = (string)(camposValor.ContainsKey("PAIS") ? camposValor["PAIS"] : string.Empty);

                                bool existe = false;
                                // In update mode, an address with the same trimmed address,
                                // postcode, town, province and country counts as existing. It is
                                // rewritten with the current type instead of being inserted.
                                if (lbActualizar)
                                {
                                    existe = dtEnv_cli.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["DIRECCION"]).Trim() == tcDireccion &&
                                        Convert.ToString(F["CODPOS"]).Trim() == tcCodPos &&
                                        Convert.ToString(F["POBLACION"]).Trim() == tcPoblacion &&
                                        Convert.ToString(F["PROVINCIA"]).Trim() == tcProvincia &&
                                        Convert.ToString(F["PAIS"]).Trim() == tcPais).ToList().Count > 0;

                                    if (existe)
                                    {
                                        DB.SQLExecParams("UPDATE " + DB.SQLDatabase("env_cli") +
                                            " SET cliente   = " + DB.SQLString(cliente) +
                                            ", direccion = " + DB.SQLString(tcDireccion) +
                                            ", codpos    = " + DB.SQLString(tcCodPos) +
                                            ", poblacion = " + DB.SQLString(tcPoblacion) +
                                            ", provincia = " + DB.SQLString(tcProvincia) +
                                            ", pais      = " + DB.SQLString(tcPais) +
                                            ", tipo      = " + DB.SQLString(tipo) +
                                            " WHERE cliente = @cliente AND direccion = @direccion AND codpos = @codpos" +
                                            " AND poblacion = @poblacion AND provincia = @provincia AND pais = @pais",
                                            new List<DB.QueryParams> { new DB.QueryParams("@cliente", cliente, SqlDbType.VarChar),
                                                new DB.QueryParams("@direccion", tcDireccion, SqlDbType.VarChar), new DB.QueryParams("@codpos", tcCodPos, SqlDbType.VarChar),
                                                new DB.QueryParams("@poblacion", tcPoblacion, SqlDbType.VarChar), new DB.QueryParams("@provincia", tcProvincia, SqlDbType.VarChar),
                                                new DB.QueryParams("@pais", tcPais, SqlDbType.VarChar) });
                                    }
                                }

                                if (!existe)
                                {
                                    // A new billing address in update mode is stored with type 0
                                    // and raises an incidence. The continue then moves to the next
                                    // CSV row without advancing fila2.
                                    if (lbActualizar && idTablaCampo == 60000)
                                    {
                                        tipo = 0;
                                    }
                                    try
                                    {
                                        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("env_cli") +
                                            "(cliente, linea, direccion, codpos, poblacion, provincia, horario, pais, tipo " +
                                            ") VALUES(" + DB.SQLString(cliente) + ", " + DB.SQLString(linea) + ", " + DB.SQLString(tcDireccion) +
                                            ", " + DB.SQLString(tcCodPos) + ", " + DB.SQLString(tcPoblacion) + ", " + DB.SQLString(tcProvincia) +
                                            ", " + DB.SQLString(tcHorario) + ", " + DB.SQLString(tcPais) + ", " + DB.SQLString(tipo) + ")");

                                        if (lbActualizar && idTablaCampo == 60000)
                                        {
                                        incidenc =
                                            "Se ha dado de alta nueva dirección para el cliente, pero no se ha podido definir como tipo facturación porque ya tenía una dirección definida con ese tipo. Revise las direcciones del cliente para modificarlo manualmente si lo desea." + Environment.NewLine;
                                        GestionIncidencias();
                                        WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());

                                        continue;
                                        }

                                    }
                                    catch
                                    {
                                    }

                                    // Insert failures are swallowed by the empty catch, and fila2
                                    // still advances past them.
                                    fila2++;
                                }
                            }
                            #endregion
                        }
                    }
                    #endregion

                }

            }
            return (cliErrores);
        }
        /// <summary>
        /// Adjusts the column name the base class will create for a guide field, and raises the
        /// flags that later enable follow-up steps. For table 107 the original name is added to
        /// dtImportar before any renaming. For other tables only virtual fields are renamed.
        /// </summary>
        protected override DataTable PrepararDtImportar(int idTablaCampo, bool linfadi, int idCampo, string nombre)
        {
            if (idTablaCampo == 107)   // Crear codigo y Validar campos de numeros
            {
                if (!dtImportar.Columns.Contains(nombre))
                {
                    dtImportar.Columns.Add(nombre);
                }
                // Payment-form field 54 is renamed FPAG_GIRO, and lbGiros is raised, when the
                // guide also maps field 50007.
                if (idCampo == 54)
                {
                    DataTable dtTipoPago = new DataTable();
                    DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1")
                       + " WHERE codigo = "
                       + DB.SQLString(codigoGuia) + " AND IDCAMPO = 50007", ref dtTipoPago);
                    if (dtTipoPago != null && dtTipoPago.Rows.Count > 0) // Form pagos y giros
                    {
                        nombre = "FPAG_GIRO";
                        lbGiros = true;
                    }
                }
                // Route or zone becomes ZONARUTA only when exactly two guide rows carry field 669
                // or 451. One row alone, or more than two, leaves the name unchanged.
                if (idCampo == 100 || idCampo == 117) // Rutas y zonas
                {
                    DataTable dtTipoPago = new DataTable();
                    DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1")
                       + " WHERE codigo = "
                       + DB.SQLString(codigoGuia) + " AND (IDCAMPO = 669 OR IDCAMPO = 451)", ref dtTipoPago);

                    if (dtTipoPago != null && dtTipoPago.Rows.Count == 2)
                    {
                        nombre = "ZONARUTA";
                        lbRutaZona = true;
                    }
                }
            }
            else
            {
                // Virtual fields get fixed column names: 50006 becomes CTAIBAN, 50007 becomes
                // FPAG_GIRO and 1534 becomes MANDATO. The four address and phone fields all share
                // TAB_VIR.
                if (idCampo == 50006)
                {
                    nombre = "CTAIBAN";
                    cuentaIBAN = true;
                }
                if (idCampo == 50007)
                {
                    nombre = "FPAG_GIRO";
                    lbGiros = true;
                }
                if (idCampo == 1534)
                {
                    nombre = "MANDATO";
                    lbMandatos = true;
                }
                if (idCampo == 60000 || idCampo == 60001 ||
                    idCampo == 60002 || idCampo == 60003)
                {
                    nombre = "TAB_VIR";
                }
            }

            // The base class receives the possibly renamed column, not the name the caller passed
            // in.
            return base.PrepararDtImportar(idTablaCampo, linfadi, idCampo, nombre);
        }
        /// <summary>
        /// Resets only the flags declared in this class. Base flags such as lbGiros and lbFormaPago
        /// are not touched here.
        /// </summary>
        protected override void InicializarVariables(DataTable dtPlinter_D)
        {
            cuentaIBAN = false;
            lbMandatos = false;
            lbDireccFac = false;
            lbDireccAdi = false;
            lbTelefPre = false;
            lbTelefAdi = false;
        }
        /// <summary>
        /// Returns true when the code is already a customer, which also sets lbExiste_S50.
        /// Otherwise it returns true when the code appears among the non-empty codes in dtImportar.
        /// The stored codes are trimmed, so the argument must already be trimmed to match.
        /// </summary>
        protected override bool ComprobarExiste(string codigo)
        {
            bool lbInsertar = false;
            if (!dtAuxClientes.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().Contains(codigo))
            {
                if (dtImportar.Rows.OfType<DataRow>().Where(dr => !string.IsNullOrEmpty(dr.Field<string>("CODIGO"))).Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().Contains(codigo))
                {
                    lbInsertar = true;
                }
            }
            else
            {
                lbInsertar = true;
                lbExiste_S50 = true;
            }

            return lbInsertar;
        }
        
        /// <summary>
        /// Raises the flag for each known related table, and table 64 enables both the IBAN and the
        /// giros steps. For every table, known or not, fila advances by one and ltablaImportar is
        /// cleared.
        /// </summary>
        protected override void RegistroTablaRelacionada(RegistroPlinter_D registroD, ref int fila, ref string codImportar, ref string valorColumnaCSV, ref bool ltablaImportar, ref int colDt)
        {
            switch (registroD._Idtabla)
            {
                case 64: //CUENTA BANCARIA
                    cuentaIBAN = true;
                    lbGiros = true;
                    break;
                case 1534:
                    lbMandatos = true;
                    break;
                case 60000: //DIRECIONS CLIENTS
                    lbDireccFac = true;
                    break;
                case 60001:  //DIRECIONS CLIENTS
                    lbDireccAdi = true;
                    break;
                case 60002: //TLEFONOS CLIENTES
                    lbTelefPre = true;
                    break;
                case 60003: //TLEFONOS CLIENTES
                    lbTelefAdi = true;
                    break;
            }
            fila++;
            ltablaImportar = false;
        }
        /// <summary>
        /// Hands out the preloaded lookup for a known table name. Any other name leaves dtMomen as
        /// the caller passed it. The base method then receives the result and has the final say.
        /// </summary>
        protected override DataTable ValoresDtAux(string nombreTabla, ref DataTable dtMomen)
        {
            switch (nombreTabla)
            {
                case "CLIENTES":
                    dtMomen = dtAuxClientes;
                    break;
                case "AGENCIA":
                    dtMomen = dtAuxAgencia;
                    break;
                case "CANALES":
                    dtMomen = dtAuxCanal;
                    break;
                case "FPAG":
                    dtMomen = dtAuxFormaPago;
                    break;
                case "RUTAS":
                    dtMomen = dtAuxRuta;
                    break;
                case "TIPO_FAC":
                    dtMomen = dtAuxTipoFacturacion;
                    break;
                case "VENDEDOR":
                    dtMomen = dtAuxVendedor;
                    break;
                case "ZONAS":
                    dtMomen = dtAuxZona;
                    break;
                case "MODREFEC":
                    dtMomen = dtAuxCatastral;
                    break;
            }

            return base.ValoresDtAux(nombreTabla, ref dtMomen);
        }

        /// <summary>
        /// Fills textos with captions and returns the field length for idMante, or 0 when none
        /// applies. Dictionary.Add throws if a key is already present, so textos must not yet hold
        /// any of these ids.
        /// </summary>
        protected override int AsignoTextosLongitud(Dictionary<int, string> textos, int idMante)
        {
            int longitud = 0;
            textos.Add(70, "Formas de pago");
            textos.Add(18, "Rutas");
            textos.Add(4, "Vendedores");
            textos.Add(107, "Clientes");
            textos.Add(129, "Agencias");
            textos.Add(1538, "Canal");
            textos.Add(291, "Letras");
            textos.Add(356, "Referencias catastrales de inmuebles");

            switch (idMante)
            {
                case 70:
                    longitud = lnLenFormaPago;
                    break;
                case 18:
                    longitud = lnLenRuta;
                    break;
                case 4:
                    longitud = lnLenVendedor;
                    break;
                case 107:
                    longitud = lnLenCliente;
                    break;
                case 129:
                    longitud = lnLenAgencia;
                    break;
                case 291:
                    // Some lengths are fixed: 2 for 291 and 25 for 356. Id 286 has a length but no
                    // caption, and 1538 has a caption but length 0.
                    longitud = 2;
                    break;
                case 356:
                    longitud = 25;
                    break;
                case 286:
                    longitud = lnLenZona;
                    break;
                case 1538:
                    break;

            }
            return longitud;
        }

        // Función que copia al plinter el codigo devuelto por la regla
        protected override string ValidarRegla(string regla, int idTabla = 0, List<string> valorespreexistentes = null, string codigo = "", string valor = "", DataTable dtImportar = null, string nombreNegocio = "", bool nombreValDef = false, string valor2 = "", string valor3 = "", int fila = 0)
        {
            string codigoActual = string.Empty;

            #region "Variables"
            // CodigoCliente and CodigoTercero ignore the valorespreexistentes argument and use the
            // instance list instead. CrearMandato runs the mandate import and returns an empty
            // string. Every other rule goes to the base class.
            switch (regla.Trim())
            {
                case "CodigoCliente": //"CrearCodigo"
                case "CodigoTercero": //"CrearCodigo"
                    valorespreexistentes = this.valorespreexistentes;
                    codigoActual = CrearCodigo(idTabla, valorespreexistentes, true, "", false, true, nombreNegocio, nombreValDef);
                    break;
                case "CrearMandato":
                    CrearMandato();
                    break;
                default:
                    codigoActual = base.ValidarRegla(regla, idTabla, valorespreexistentes, codigo, valor, dtImportar, nombreNegocio, nombreValDef, valor2, valor3, fila);
                    break;
            }
            #endregion

            return codigoActual;
        }

        /// <summary>
        /// Creates or updates one COMUNES.MANDATOS row per CSV row that has a mandate reference and
        /// a resolvable customer. The ImportManager reads the guide's MANDATOS mapping, and CSV
        /// rows are read through it.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected void CrearMandato()
        {
            ImportManager context = new ImportManager(this, codigoGuia, "MANDATOS");
            if (context.ldPlid_D != null || context.ldPlid_D.Rows.Count > 0)
            {
                string colReferencia = context.nombreColumna(18); // Cliente
                string cols2 = context.nombreColumna(76); // NOMBRECLIENTE

                // Nothing is done unless the guide maps field 1534 and also has virtual rows.
                if (context.nombreColumna(1534) != null)
                {
                    if (context.ldPlid_D1 == null || context.ldPlid_D1.Rows.Count == 0)
                    {
                        return;
                    }

                    //vinculamos los campos con los que estan en csv o en sage
                    context.AddItem("MANDATO", 217);
                    // Each AddItem links a key used below in context.campos to a guide field id.
                    // CLI_IBAN reads the virtual IBAN field 50006.
                    context.AddItem("DEFECTO", 220);
                    context.AddItem("FECHA_FIN", 218);
                    context.AddItem("TIPO_PAGO", 233);
                    context.AddItem("TIPO", 225);
                    context.AddItem("CLI_IBAN", 50006); //Campo virtual //entidad del banco juntament con la cuenta
                    context.AddItem("FECHA_CART", 221);
                    context.AddItem("FECHA_FIR", 224);
                    context.AddItem("POBLAC_FIR", 236);
                    context.AddItem("PERSPAGO", 243);
                    context.AddItem("NUMEFPRO", 238);
                    context.AddItem("NUMEFE", 237);
                    context.AddItem("ESTPRO", 239);
                    context.AddItem("MANDATORIG", 234);
                    
                    foreach (DataRow dfRow in dtCSV.Rows)
                    {
                        int validador = 0;
                        string codigoCliente = string.Empty;
                        string nombreCliente = string.Empty;

                        //Obtenemos el codigo del cliente del csv
                        codigoCliente = valorEnCSV(dfRow, colReferencia);
                        try
                        {
                            // Same character-count test as in CrearCuentaIBAN: validador is
                            // non-zero only when the code is present in dtImportar.
                            validador = (from p in dtImportar.Rows.OfType<DataRow>().Where(dr => dr.Field<string>("CODIGO").Trim().ToUpper() == codigoCliente.Trim().ToUpper())
                             .ToList().Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().FirstOrDefault() select p).Count();
                        }
                        catch
                        {
                        }

                        nombreCliente = valorEnCSV(dfRow, cols2);

                        if (string.IsNullOrEmpty(codigoCliente) || validador == 0)
                        {
                            string codigoNeg = string.Empty;

                            //Se busca en dtCodigos si el nombre y el codigo coinciden
                            codigoNeg = (from g in dtCodigos.AsEnumerable()
                                         where g.Field<int>("idtabla") == idTablaNegocio &&
                                               g.Field<string>("idpropuesto") == codigoCliente.Trim() &&
                                               g.Field<string>("nombrepropuesto") == nombreCliente.Trim()
                                         select g.Field<string>("idasignado")).FirstOrDefault();

                            codigoCliente = codigoNeg;
                            if (!String.IsNullOrEmpty(codigoNeg))
                            {
                                validador = 1;
                            }
                        }

                        if (validador > 0)
                        {
                            //Se recorre la lista de Campos de la SugerenciaImportar para cojer los valores del fichero csv 
                            foreach (KeyValuePair<string, actItem> s in context.campos)
                            {
                                // SetDataRow points the manager at the current CSV row, so the
                                // campos values read below come from that row.
                                context.SetDataRow(dfRow);
                            }

                            //Buscamos los valores del Mandato
                            string mandato = context.campos["MANDATO"].ToString("");
                            bool mandatoDefecto = ValorMandato(context);
                            DateTime? fechaFin = null;
                            if (!string.IsNullOrWhiteSpace(context.campos["FECHA_FIN"].ToString("")))
                            {
                                fechaFin = context.campos["FECHA_FIN"].ToDateTime(null);
                            }

                            DateTime? fechaFir = null;
                            if (!string.IsNullOrWhiteSpace(context.campos["FECHA_FIR"].ToString("")))
                            {
                                fechaFir = context.campos["FECHA_FIR"].ToDateTime(null);
                            }

                            DateTime? fechaCart = null;
                            if (!string.IsNullOrWhiteSpace(context.campos["FECHA_CART"].ToString("")))
                            {
                                fechaCart = context.campos["FECHA_CART"].ToDateTime(null);
                            }

                            string mandatoOrigen = context.campos["MANDATORIG"].ToString("");
                            string poblAqui = context.campos["POBLAC_FIR"].ToString("");
                            string typePaperson = context.campos["PERSPAGO"].ToString("");
                            // Missing values fall back to the defaults passed in: 1 for TIPO_PAGO
                            // and TIPO, 0 for the two effect counts, and false for ESTPRO. Blank
                            // dates stay null.
                            int tipoPago = context.campos["TIPO_PAGO"].ToInt32(1);
                            int tipo =  context.campos["TIPO"].ToInt32(1);
                            string cliIban = context.campos["CLI_IBAN"].ToString(""); //Entidad + Cuenta -- CONCATENACIÓN de dos campos Entidad + Cuenta
                            int numefe = context.campos["NUMEFE"].ToInt32(0);
                            int numefPro = context.campos["NUMEFPRO"].ToInt32(0);
                            bool estPro = context.campos["ESTPRO"].ToBoolean(false);
                            
                            // Rows without a mandate reference are skipped, even when the customer
                            // resolved.
                            if (!string.IsNullOrEmpty(mandato))
                            {
                                DataTable dtPlinter = new DataTable();
                                // The customer's bank row is found by comparing IBAN + CUENTAIBAN
                                // with CLI_IBAN. bancoCli stays 0 when no row matches.
                                DB.SQLExec(@"SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "BANC_CLI")
                                + " WHERE CLIENTE = " + DB.SQLString(codigoCliente) + " AND (IBAN + CUENTAIBAN) = "
                                + DB.SQLString(cliIban), ref dtPlinter);

                                int bancoCli = 0;

                                if (dtPlinter != null && dtPlinter.Rows.Count > 0)
                                {
                                    bancoCli = Convert.ToInt32(dtPlinter.Rows[0]["CODIGO"]);
                                }

                                DataTable dtTmp = new DataTable();

                                DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("COMUNES", "MANDATOS")
                                + " WHERE CLIENTE = " + DB.SQLString(codigoCliente) + " And MANDATO = "
                                + DB.SQLString((mandato.ToString()).Trim()), ref dtTmp);

                                // Customer and mandate identify the row. A new row is inserted
                                // with LINIA 1. The update of an existing row also requires
                                // BANC_CLI to equal the code just found, so a row stored with
                                // another bank code is left unchanged.
                                if (dtTmp == null || dtTmp.Rows.Count == 0)
                                {  
                                    DB.SQLExec(@"Insert Into " + DB.SQLDatabase("COMUNES", "MANDATOS") + "(CLIENTE, LINIA, MANDATO, DEFECTO, FECHA_FIN, FECHA_CART, FECHA_FIR, MANDATORIG, POBLAC_FIR, PERSPAGO, TIPO, CLI_IBAN, TIPO_PAGO, NUMEFE, NUMEFPRO, ESTPRO, BANC_CLI) Values (" + DB.SQLString(codigoCliente) + "," + 1.ToString() + "," + DB.SQLString(mandato) + "," + DB.SQLString(mandatoDefecto) + "," + DB.SQLString(fechaFin) + "," + DB.SQLString(fechaCart) + "," + DB.SQLString(fechaFir) + "," + DB.SQLString(mandatoOrigen) + "," + DB.SQLString(poblAqui) + "," + DB.SQLString(typePaperson) + "," + DB.SQLString(tipo) + "," + DB.SQLString(cliIban) + "," + DB.SQLString(tipoPago) + "," + DB.SQLString(numefe) + "," + DB.SQLString(numefPro) + "," + DB.SQLString(estPro) + ", " + DB.SQLString(bancoCli)+")");
                                }
                                else
                                {
                                    DB.SQLExec(@"Update " + DB.SQLDatabase("COMUNES", "MANDATOS")
                                    + " Set FECHA_FIN = " + DB.SQLString(fechaFin) + ", DEFECTO = " + DB.SQLString(mandatoDefecto)
                                    + ", FECHA_CART = " + DB.SQLString(fechaCart) + ", FECHA_FIR = " + DB.SQLString(fechaFir)
                                    + ", MANDATORIG = " + DB.SQLString(mandatoOrigen)
                                    + ", POBLAC_FIR = " + DB.SQLString(poblAqui) + ", PERSPAGO = " + DB.SQLString(typePaperson) 
                                    + ", TIPO = " + DB.SQLString(tipo) + ", CLI_IBAN = " + DB.SQLString(cliIban) + ", TIPO_PAGO = " + DB.SQLString(tipoPago)
                                    + ", NUMEFE = " + DB.SQLString(numefe) + ", NUMEFPRO = " + DB.SQLString(numefPro) + ", ESTPRO = " + DB.SQLString(estPro)
                                    + " WHERE CLIENTE = " + DB.SQLString(codigoCliente)
                                    + " AND MANDATO = " + DB.SQLString(mandato) + " AND BANC_CLI = " + DB.SQLString(bancoCli));
                                }                         
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads DEFECTO. .T. and .F., in any case, mean true and false. Any other text, or an
        /// empty value, goes through ToBoolean with true as the fallback passed in.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool ValorMandato(ImportManager im)
        {
            bool mandatoDefecto = false;
            string signo = im.campos["DEFECTO"].ToString("");
            if (!string.IsNullOrEmpty(signo))
            {
                if (signo.Trim().Equals(".T.", StringComparison.OrdinalIgnoreCase)) mandatoDefecto = true;
                else if (signo.Trim().Equals(".F.", StringComparison.OrdinalIgnoreCase)) mandatoDefecto = false;
                else mandatoDefecto = im.campos["DEFECTO"].ToBoolean(true);
            }
            else
            {
                mandatoDefecto = im.campos["DEFECTO"].ToBoolean(true);
            }

            return mandatoDefecto;
        }

        [ExcludeFromCodeCoverage]
        protected override void ImportarNegocio()
        {
            // The base import runs first, and every step below works on the dtImportar it leaves
            // behind.
            base.ImportarNegocio();

            List<String> listaErrorCliente = new List<String>();

            // Column position of the customer code. Messages show it plus one, as a column number
            // counted from 1.
            int colCliente = PosColumna(107, 18, false);
            int fila = -1;

            #region "Junk"
            if (dtImportar != null && dtImportar.Rows.Count > 0)
            {
                fila++;
                int index = dtImportar.Rows.Count;
                bool ltBorrado = false;
                if (index > 0)
                {

                    // Walks dtImportar backwards, so deleting a row does not shift the indexes
                    // still to be visited.
                    while (index > 0)
                    {
                        index--;
                        DataRow dr = dtImportar.Rows[index];


                        string codigoCliente = Convert.ToString(dr["CODIGO"]).Trim();
                        string codigoDivisa = Convert.ToString(dr["IDIOMA"]).Trim();
                        // filafichero counts from 1 while dtCSVLines indexes from 0, which is why
                        // fi - 1 is used when copying the line out.
                        int fi = Convert.ToInt32(dr["filafichero"]);
                        string result = string.Empty;
                        if (!string.IsNullOrEmpty(codigoDivisa) && codigoDivisa != "000")
                        {
                            //asegurarse de que existe la divisa 
                            result = ValidarRegla("Divisa", 0, null, null, codigoDivisa);
                        }
                        // An empty result for a currency that was checked drops the row.
                        if (!string.IsNullOrEmpty(codigoDivisa) && codigoDivisa != "000" && string.IsNullOrEmpty(result))
                        {
                            incidenc = MensajeIncidencia(fi.ToString(), (colCliente + 1).ToString(), codigoCliente,
                    @"No ha sido traspasado porque la divisa informada " + codigoDivisa + @" no se encuentra en "
                    + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) +
                    @". Debe crear las divisas en "
                    + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"))
                    + @" antes de realizar la importación. ");
                            RegistrarIncidencia(fi, incidenc);
                            GestionIncidencias();
                            WriteCSVOut(dtCSVLines.Rows[fi - 1]["LINE"].ToString());
                            if (!lstNoImportados.Contains(codigoCliente)) lstNoImportados.Add(codigoCliente);
                            dr.Delete();
                            ltBorrado = true;
                        }
                    }
                }

                // AcceptChanges commits the deletions, so the loops below do not meet rows in the
                // Deleted state.
                if (ltBorrado)
                {
                    dtImportar.AcceptChanges();

                }

            }

            fila = -1;
            // CrearDireccion runs once per remaining row, receiving the row's index and the list
            // of skipped codes.
            if (lbDireccFac || lbDireccAdi)
            {
                if (dtImportar != null && dtImportar.Rows.Count > 0)
                {
                    fila = -1;
                    foreach (DataRow unused in dtImportar.Rows)
                    {
                        fila++;
                        CrearDireccion(lstNoImportados, fila);
                    }
                }
            }

            if (lbCrearCuenta)
            {
                ValidarRegla("CrearCuentaContable");
            }
            #endregion

            fila = -1;
            // One step per row, plus one per enabled follow-up step. Phones count once for main
            // and additional together.
            ewprogressbar.Maximum = dtImportar.Rows.Count;
            if (lbFormaPago) ewprogressbar.Maximum++;
            if (lbVendedor) ewprogressbar.Maximum++;
            if (lbTelefPre || lbTelefAdi) ewprogressbar.Maximum++;
            if (cuentaIBAN) ewprogressbar.Maximum++;
            if (lbGiros) ewprogressbar.Maximum++;
            if (lbMandatos) ewprogressbar.Maximum++;
            if (lbCatastral) ewprogressbar.Maximum++;

            foreach (DataRow dr in dtImportar.Rows)
            {
                fila++;
                ewprogressbar.PerformStep();
                string codigo = dr["CODIGO"].ToString();
                string nombre = dr["NOMBRE"].ToString().Trim();
                int fi = Convert.ToInt32(dr["filafichero"]);
                if (listaErrorCliente.Contains(codigo)) continue;
                // An existing customer is rejected unless update mode is on, and a missing one is
                // rejected unless insertion is allowed. ExisteCliente queries the database on each
                // call, so each of these tests is a separate query.
                if (ExisteCliente(codigo) && !lbActualizar)
                {
                    incidenc = MensajeIncidencia(fi.ToString(), (colCliente + 1).ToString(), codigo,
            @"El cliente no ha sido traspasado porque ya existe en "
            + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                    if (!lstNoImportados.Contains(codigo)) lstNoImportados.Add(codigo);
                    RegistrarIncidencia(fi, incidenc);
                    GestionIncidencias();
                    WriteCSVOut(dtCSVLines.Rows[fi - 1]["LINE"].ToString());
                }
                else if (!ExisteCliente(codigo) && !lbInsertar)
                {
                    incidenc = MensajeIncidencia(fi.ToString(), (colCliente + 1).ToString(), codigo,
            @"El cliente no ha sido actualizado porque no existe en "
            + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                    if (!lstNoImportados.Contains(codigo)) lstNoImportados.Add(codigo);
                    RegistrarIncidencia(fi, incidenc);
                    GestionIncidencias();
                    WriteCSVOut(dtCSVLines.Rows[fi - 1]["LINE"].ToString());
                }
                else
                {
                    using (Cliente nueva = new Cliente())
                    {
                        nueva._Codigo = codigo;
                        nueva._Load();
                        bool lbBorrado = false;
                        // A record that loads in the Borrado state is entered as new, with its
                        // code cleared, and counts as imported. Any other record is edited and
                        // counts as updated.
                        if (nueva._Estado == ewMante._EstadosMantenimiento.Borrado)
                        {
                            nueva._Codigo = "";
                            nueva._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
                            historicoGuia._Importados++;
                            lbBorrado = true;
                        }
                        else
                        {
                            nueva._Codigo = codigo;
                            nueva._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
                            historicoGuia._Actualizados++;
                        }
                        ewMante._EstadosMantenimiento estado = nueva._Estado;
                        // Each dtImportar column is copied to the matching Cliente property. A
                        // continue inside this switch skips to the next column, not to the next
                        // row.
                        foreach (DataColumn dc in dtImportar.Columns)
                        {
                            string csCampo = dc.ColumnName.Trim();
                            switch (csCampo)
                            {
                                case "CODIGO":
                                    if (string.IsNullOrEmpty(nueva._Codigo)) nueva._Codigo = codigo;
                                    break;
                                case "NOMBRE":
                                    // ImportarCampo can veto a field for the current state. When
                                    // it does, the field keeps its loaded value.
                                    if (!this.ImportarCampo(dr["NOMBRE"].ToString(), "NOMBRE", estado)) continue;
                                    nueva._Nombre = dr["NOMBRE"].ToString();
                                    break;
                                case "CIF":
                                    nueva._NIF = dr["CIF"].ToString();
                                    break;
                                case "IDIOMA":
                                    if (!this.ImportarCampo(dr["IDIOMA"].ToString(), "IDIOMA", estado)) continue;
                                    string codigoDivisa = dr["IDIOMA"].ToString();
                                    string divisaCodigo = "000";
                                    // A currency of 000, or a blank one, is stored as 000 without
                                    // running the Divisa rule.
                                    if (!string.IsNullOrEmpty(codigoDivisa) && codigoDivisa != "000")
                                    {
                                        //asegurarse de que existe la divisa
                                        divisaCodigo = ValidarRegla("Divisa", 0, null, null, codigoDivisa);
                                    }
                                    nueva._Moneda = divisaCodigo;
                                    break;
                                case "FRAESI":
                                    nueva._ImprimirFacturaElectronica = false;
                                    // Boolean columns count as true for .T. or, ignoring case, for
                                    // the configured cs._BooleanoTrue text. Any other value means
                                    // false.
                                    if (dr["FRAESI"].ToString().Trim() == @".T." ||
                                    dr["FRAESI"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                        nueva._ImprimirFacturaElectronica = true;
                                    break;
                                case "DIAPAG":
                                    if (string.IsNullOrEmpty(dr["DIAPAG"].ToString().Trim())) nueva._DiaPago1 = 0;
                                    else nueva._DiaPago1 = Convert.ToInt32(dr["DIAPAG"].ToString());
                                    break;
                                case "F_ALTA":
                                    DateTime ld_tmp;
                                    string ls_tmp = dr["F_ALTA"].ToString().Trim();
                                    // A blank date or DATE() becomes today. The format
                                    // description's a and m are replaced by y and M, so dd/mm/aaaa
                                    // would become dd/MM/yyyy, and Convert.ToDateTime then parses
                                    // the formatted text back.
                                    if (string.IsNullOrEmpty(ls_tmp) || ls_tmp == "DATE()")
                                    {
                                        string formato = FUNCTIONS._GetEnumDescription((FormatosFecha)cs._FormatoFechas).ToString().Replace("a", "y").Replace("m", "M");
                                        ld_tmp = DateTime.Now;
                                        ls_tmp = ld_tmp.ToString(formato);
                                    }
                                    nueva._FechaAlta = Convert.ToDateTime(ls_tmp);
                                    break;
                                case "DESCU1":
                                    if (string.IsNullOrEmpty(dr["DESCU1"].ToString().Trim())) nueva._Dto1 = 0;
                                    else nueva._Dto1 = Convert.ToDecimal(dr["DESCU1"].ToString());
                                    break;
                                case "DESCU2":
                                    if (string.IsNullOrEmpty(dr["DESCU2"].ToString().Trim())) nueva._Dto2 = 0;
                                    else nueva._Dto2 = Convert.ToDecimal(dr["DESCU2"].ToString());
                                    break;
                                case "PRONTO":
                                    if (string.IsNullOrEmpty(dr["PRONTO"].ToString().Trim())) nueva._ProntoPago = 0;
                                    else nueva._ProntoPago = Convert.ToDecimal(dr["PRONTO"].ToString());
                                    break;
                                case "PVERDE":
                                    if (dr["PVERDE"].ToString().Trim() == @".T." ||
                                        dr["PVERDE"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                        nueva._NoApli_Impuesto_Artic = true;
                                    else nueva._NoApli_Impuesto_Artic = false;
                                    break;
                                case "PAIS":
                                    string pais = dr["PAIS"].ToString().Trim();
                                    // A blank country is stored as three spaces and skips the Pais
                                    // rule.
                                    string paisCodigo = "   ";
                                    if (!string.IsNullOrEmpty(pais))
                                    {
                                        //Asegurarse de que existe el pais
                                        paisCodigo = ValidarRegla("Pais", 0, null, null, pais); //Asegurarse de que existe, si no crearlo automaticamente
                                    }

                                    // A result of -1 means the country is unknown. An incidence is
                                    // logged and the CSV line is copied out, but the customer
                                    // keeps its loaded country and is still saved.
                                    if (paisCodigo == "-1")
                                    {
                                        incidenc = MensajeIncidencia(fi.ToString(), "", codigo, "El código ISO del país " + pais +
                                            @" no ha sido traspasado porque no se encuentra en "
                                            + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"))
                                            + @". Debe crearlo en "
                                            + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + @" y asignar al proveedor. ");

                                        RegistrarIncidencia(fi, incidenc, 2);
                                        GestionIncidencias();
                                        WriteCSVOut(dtCSVLines.Rows[fi - 1]["LINE"].ToString());
                                        continue;
                                    }

                                    nueva._Pais = paisCodigo;

                                    break;
                                case "FPAG":
                                    nueva._FormaPago = dr["FPAG"].ToString();
                                    break;
                                case "RUTA":
                                    nueva._Ruta = dr["RUTA"].ToString();
                                    break;
                                case "ZONA":
                                    nueva._Zona = dr["ZONA"].ToString();
                                    break;
                                case "RECC":
                                    nueva._RECC = false;
                                    if (dr["RECC"].ToString().Trim() == @".T." ||
                                        dr["RECC"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                        nueva._RECC = true;
                                    break;
                                case "HTTP":
                                    nueva._PaginaWeb = dr["HTTP"].ToString();
                                    break;
                                case "NOMBRE2":
                                    nueva._RazonComercial = dr["NOMBRE2"].ToString();
                                    break;
                                case "RECARGO":
                                    nueva._Recargo = false;
                                    if (dr["RECARGO"].ToString().Trim() == @".T." ||
                                        dr["RECARGO"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                        nueva._Recargo = true;
                                    break;
                                case "EMAIL_F":
                                    nueva._EmailFacturacion = dr["EMAIL_F"].ToString();
                                    break;
                                case "DIAPAG2":
                                    if (string.IsNullOrEmpty(dr["DIAPAG2"].ToString().Trim())) nueva._DiaPago2 = 0;
                                    else nueva._DiaPago2 = Convert.ToInt32(dr["DIAPAG2"].ToString());
                                    break;
                                case "CONTADO":
                                    nueva._ClienteContado = false;
                                    if (dr["CONTADO"].ToString().Trim() == @".T." ||
                                        dr["CONTADO"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                        nueva._ClienteContado = true;
                                    break;
                                case "AGENCIA":
                                    nueva._Agencia = dr["AGENCIA"].ToString();
                                    break;
                                case "COPIA_FRA":
                                    if (string.IsNullOrEmpty(dr["COPIA_FRA"].ToString().Trim()))
                                        nueva._ImprimirCopiasFRA = 0;
                                    else nueva._ImprimirCopiasFRA = Convert.ToInt32(dr["COPIA_FRA"].ToString());
                                    break;
                                case "TIPOFAC":
                                    nueva._TipoFacturacion = dr["TIPOFAC"].ToString();
                                    break;
                                case "IVAPORCEN":
                                    // IVAPORCEN and TIPO_IVA both write _TipoIVA, and whichever
                                    // comes later in the column order wins.
                                    nueva._TipoIVA = dr["IVAPORCEN"].ToString();
                                    break;
                                case "TIPO_IVA":
                                    nueva._TipoIVA = dr["TIPO_IVA"].ToString();
                                    break;
                                case "VENDEDOR":
                                    nueva._Vendedor = dr["VENDEDOR"].ToString();
                                    break;
                                case "RECARFIN":
                                    nueva._RecargoFinanciero = Convert.ToDecimal(dr["RECARFIN"].ToString());
                                    break;
                                case "CREDITO":
                                    if (string.IsNullOrEmpty(dr["CREDITO"].ToString().Trim())) nueva._Credito = 0;
                                    else nueva._Credito = Convert.ToDecimal(dr["CREDITO"].ToString());
                                    break;
                                case "TWITTER":
                                    nueva._Twitter = dr["TWITTER"].ToString();
                                    break;
                                case "GUID_ID":
                                    nueva._Guid_Id = dr["GUID_ID"].ToString();
                                    break;
                                case "DIRECCION":
                                    // In update mode, address parts are filled only when the
                                    // stored value is empty. New customers always take the CSV
                                    // value.
                                    if (lbActualizar && string.IsNullOrEmpty(nueva._Direccion))
                                        nueva._Direccion = dr["DIRECCION"].ToString();
                                    else if (!lbActualizar)
                                        nueva._Direccion = dr["DIRECCION"].ToString();
                                    break;
                                case "CODPOST":
                                    if (lbActualizar && string.IsNullOrEmpty(nueva._CodPost))
                                        nueva._CodPost = dr["CODPOST"].ToString();
                                    else if (!lbActualizar)
                                        nueva._CodPost = dr["CODPOST"].ToString();
                                    break;
                                case "POBLACION":
                                    if (lbActualizar && string.IsNullOrEmpty(nueva._Poblacion))
                                        nueva._Poblacion = dr["POBLACION"].ToString();
                                    else if (!lbActualizar)
                                        nueva._Poblacion = dr["POBLACION"].ToString();
                                    break;
                                case "PROVINCIA":
                                    if (lbActualizar && string.IsNullOrEmpty(nueva._Provincia))
                                        nueva._Provincia = dr["PROVINCIA"].ToString();
                                    else if (!lbActualizar)
                                        nueva._Provincia = dr["PROVINCIA"].ToString();
                                    break;
                                case "TELEFONO":
                                    nueva._Telefono = dr["TELEFONO"].ToString();
                                    break;
                                case "EMAIL":
                                    nueva._Email = dr["EMAIL"].ToString();
                                    break;
                                case "SKYPE":
                                    nueva._Skype = dr["SKYPE"].ToString();
                                    break;
                                case "FACEBOOK":
                                    nueva._Facebook = dr["FACEBOOK"].ToString();
                                    break;
                                case "TIPO_RET":
                                    // A blank retention type leaves retention off. Otherwise
                                    // retention is switched on, and its base comes from the guide
                                    // default for table 107 field 70: .T. or the true text gives
                                    // SobreFactura, anything else SobreBase. If there is not
                                    // exactly one default row, the base keeps its loaded value.
                                    nueva._RetencionFiscal = false;
                                    if (string.IsNullOrWhiteSpace(dr["TIPO_RET"].ToString().ToString()))
                                        continue;
                                    nueva._RetencionTipo = dr["TIPO_RET"].ToString();
                                    nueva._RetencionFiscal = true;
                                    DataTable dtPlinter = new DataTable();
                                    DB.SQLExec(@"SELECT a.val_def FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2")
                                               + " a "
                                               + " WHERE a.CODIGO = " + DB.SQLString(codigoGuia) + " AND a.IDTABLA = " +
                                               DB.SQLString(107) + " AND a.IDCAMPO = " + DB.SQLString(70), ref dtPlinter);
                                    if (dtPlinter == null || dtPlinter.Rows.Count != 1)
                                        continue;
                                    if (dtPlinter.Rows[0]["VAL_DEF"].ToString().Trim() == @".T." ||
                                       dtPlinter.Rows[0]["VAL_DEF"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                        nueva._RetencionBaseFactura = TipoRetencion.SobreFactura;
                                    else nueva._RetencionBaseFactura = TipoRetencion.SobreBase;
                                    break;
                                case "OBSERVACIO":
                                    nueva._Observaciones = dr["OBSERVACIO"].ToString();
                                    break;
                                case "LETDEFRECT":
                                    nueva._SerieRectificativaDefecto = dr["LETDEFRECT"].ToString();
                                    break;
                                case "LETDEFVEN":
                                    nueva._SerieDefecto = dr["LETDEFVEN"].ToString();
                                    break;
                                case "BANCO_PREV":
                                    nueva._BancoPrevisto = dr["BANCO_PREV"].ToString();
                                    break;
                                case "RETPORCEN":
                                    // Same handling as TIPO_RET, but the type is read from
                                    // RETPORCEN. When both columns are present, the later one
                                    // decides.
                                    nueva._RetencionFiscal = false;
                                    if (string.IsNullOrWhiteSpace(dr["RETPORCEN"].ToString().ToString()))
                                        continue;
                                    nueva._RetencionTipo = dr["RETPORCEN"].ToString();
                                    nueva._RetencionFiscal = true;
                                    DataTable dtPlinter2 = new DataTable();
                                    DB.SQLExec(@"SELECT a.val_def FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2")
                                               + " a "
                                               + " WHERE a.CODIGO = " + DB.SQLString(codigoGuia) + " AND a.IDTABLA = " +
                                               DB.SQLString(107) + " AND a.IDCAMPO = " + DB.SQLString(70), ref dtPlinter2);
                                    if (dtPlinter2 == null || dtPlinter2.Rows.Count != 1)
                                        continue;
                                    if (dtPlinter2.Rows[0]["VAL_DEF"].ToString().Trim() == @".T." ||
                                        dtPlinter2.Rows[0]["VAL_DEF"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                        nueva._RetencionBaseFactura = TipoRetencion.SobreFactura;
                                    else nueva._RetencionBaseFactura = TipoRetencion.SobreBase;
                                    break;
                                case "CONTRAPAR":
                                    nueva._Contrapartida = dr["CONTRAPAR"].ToString();
                                    break;
                                case "SERCONFIG":
                                    break;
                                case "CANAL":
                                    nueva._Canal = dr["CANAL"].ToString();
                                    break;
                                case "REFER_CAT":
                                    if (string.IsNullOrWhiteSpace(dr["REFER_CAT"].ToString()))
                                        continue;
                                    // Stores the MODREFEC CODIGO whose REFERENCIA equals the CSV
                                    // value with trailing spaces removed. A blank value leaves the
                                    // field unchanged.
                                    nueva._ReferCatastral = DB.SQLValor("MODREFEC", "REFERENCIA", dr["REFER_CAT"].ToString().TrimEnd(), "CODIGO", "COMUNES").ToString();
                                    break;
                                default:
                                    break;
                            }
                        }
                        // In update mode the GUID check is skipped. For new imports, a GUID_ID
                        // already present in CLIENTES rejects the row before it is saved.
                        if (lbActualizar)
                        {
                            bImportar = true;
                        }
                        else if (!string.IsNullOrEmpty(nueva._Guid_Id) &&
                                 !string.IsNullOrEmpty(DB.SQLValor("CLIENTES", "GUID_ID", nueva._Guid_Id.ToString().Trim(), "GUID_ID", "GESTION").ToString().Trim()))
                        {
                            incidenc = MensajeIncidencia(fi.ToString(), (colCliente + 1).ToString(), nueva._Codigo,
                                @"El cliente no ha sido traspasado porque su GUID_ID: " + nueva._Guid_Id + @", ya existe.");
                            RegistrarIncidencia(fi, incidenc);
                            GestionIncidencias();
                            WriteCSVOut(dtCSVLines.Rows[fi - 1]["LINE"].ToString());
                            if (!lstNoImportados.Contains(nueva._Codigo)) lstNoImportados.Add(nueva._Codigo);
                            continue;
                        }

                        // A record that loaded as Borrado is put back in that state before _Save.
                        if (lbBorrado)
                        {
                            nueva._Estado = ewMante._EstadosMantenimiento.Borrado;
                        }

                        // Only a failed _Save raises an incidence, and the code then goes to
                        // lstNoImportados.
                        if (nueva._Save())
                        {
                            bImportar = true;
                        }
                        else
                        {
                            incidenc = MensajeIncidencia(fi.ToString(), (colCliente + 1).ToString(), nueva._Codigo,
                             "El cliente no ha sido traspasado. Error al salvar.");
                            RegistrarIncidencia(fi, incidenc);
                            GestionIncidencias();
                            WriteCSVOut(dtCSVLines.Rows[fi - 1]["LINE"].ToString());

                            if (!lstNoImportados.Contains(nueva._Codigo)) lstNoImportados.Add(nueva._Codigo);
                            continue;
                        }
                    }
                }
            }

            if (lbFormaPago)
            {
                //asegurarse de que existe la forma de pago 
                ValidarRegla("FormaPago");
                ewprogressbar.PerformStep();

                // Leftover giros per customer are processed when no giros column is mapped, or
                // when update mode is on.
                if (!lbGiros || (lbGiros && lbActualizar))
                {
                    #region giros por tercero sobrantes
                    ValidarRegla("GirosTercero", 0, lstNoImportados);
                    ewprogressbar.PerformStep();
                    #endregion
                }
            }

            if (lbVendedor)
            {
                //asegurarse de que existe Vendedor
                ValidarRegla("Vendedor");
                ewprogressbar.PerformStep();
            }

            if (lbCatastral)
            {
                //asegurarse de que existe la referencia catstral 
                ValidarRegla("ReferenciaCatastral");
                ewprogressbar.PerformStep();
            }

            // Main and additional phones share a single rule call, which receives the list of
            // skipped codes.
            if (lbTelefPre || lbTelefAdi)
            {
                //asegurarse de que exista o crear el telefono
                ValidarRegla("CrearTelefonoContacto", 0, lstNoImportados);
                ewprogressbar.PerformStep();
            }

            if (cuentaIBAN)
            {
                //Crear la cuenta bancaria-cuenta Iban 
                ValidarRegla("CuentaBancaria");
                ewprogressbar.PerformStep();
            }

            if (lbGiros)
            {
                #region giros por tercero CSV
                ValidarRegla("CrearGiros", 0, lstNoImportados);
                ewprogressbar.PerformStep();
                #endregion
            }

            // Mandates are the last step, and the CrearMandato rule is handled by this class's
            // ValidarRegla.
            if (lbMandatos)
            {
                //import mandatos
                ValidarRegla("CrearMandato");
                ewprogressbar.PerformStep();
            }
        }
        /// <summary>
        /// Logs one incidence stating that the customers already exist and sets the run's result to
        /// 2.
        /// </summary>
        protected override void NoImportarNegocio()
        {
            incidenc = MensajeIncidencia("", "",
                "", "Los clientes ya existen en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
            RegistrarIncidencia(0, incidenc);
            GestionIncidencias();
            historicoGuia._Resultado = 2;
        }
        /// <summary>
        /// Hands the check to the base class unchanged.
        /// </summary>
        protected override bool ImportarCampo(string valor, string nombre, ewMante._EstadosMantenimiento loEstado)
        {
            return base.ImportarCampo(valor, nombre, loEstado);
        }


        /// <summary>
        /// Este metodo se llamara en un caso muy específico que sera cuando no se pueda llamar directamente al idcampo de la tabla virtual.
        /// </summary>
        private void RegistrosTablasVir(int IdCampoVir)
        {   
            // Reads the guide mappings and the virtual-field rows for the table id given in
            // IdCampoVir.
            DataTable dtPlinter_D = new DataTable();
            DataTable dtPlinter_D1 = new DataTable();

            DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D")
                       + " WHERE CODIGO = "
                       + DB.SQLString(codigoGuia), ref dtPlinter_D);

            

            if(dtPlinter_D != null || dtPlinter_D.Rows.Count > 0)
            {
                // First throws if field 18 is not mapped in the guide.
                string codigoCliente = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 18)
                    .First()["COLUMNA"].ToString().Trim();

                DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1")
                           + " WHERE CODIGO = "
                           + DB.SQLString(codigoGuia), ref dtPlinter_D1);


                if (dtPlinter_D1 == null || dtPlinter_D1.Rows.Count == 0)
                {
                    return;
                }

                #region "Datatable list"
                /*
                 * listado de columnas
                 * columnas = listado de datatable de los valores del csv
                 */

                List<string> idDAPlinter_D1 = new List<string>();

                try
                {
                    // IDTABLA is compared as text with the parameter, so 60002 matches the string
                    // 60002. Read errors leave the list empty.
                    idDAPlinter_D1 = dtPlinter_D1.Rows.OfType<DataRow>()
                        .Where(F => Convert.ToString(F["IDTABLA"]) == Convert.ToString(IdCampoVir)).Select(dr => dr.Field<string>("ID_D").Trim()).ToList(); 
                }
                catch
                {
                }

                List<string> loListColumn = new List<string>();
                List<string> idCamposLoTab = new List<string>();

                if (idDAPlinter_D1.Count() > 0)
                {
                    foreach (var loColumn in idDAPlinter_D1)
                    {
                        // For each virtual row, the CSV column comes from PLINTER_D by ID_RELA and
                        // the field id comes from PLINTER_D1 by ID_D. This keeps the two lists
                        // aligned by index.
                        loListColumn.Add(dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == loColumn)
                            .First()["COLUMNA"].ToString().Trim().ToString());
                        idCamposLoTab.Add(dtPlinter_D1.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_D"]).Trim() == loColumn)
                        .First()["IDCAMPO"].ToString().Trim().ToString());
                    }
                }

                if (loListColumn.Count == 0 && loListColumn == null)
                {
                    return;
                }

                #endregion

                foreach (DataRow dfRow in dtCSV.Rows)
                {

                }

            }

        }


        #endregion
    }

}
