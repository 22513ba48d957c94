/*
 * Reads and selects client mandate records stored in the MANDATOS table of the COMUNES database. A
 * Mandatos instance, built on ewMante, loads the mandates of the client code in _Codigo into the
 * bindable _Mandatos list through Consulta_Datos_Mandatos and Mandato._Load(DataRow), while
 * _Filter returns a separate filtered list. The static members need no instance. The
 * _MandatoPorDefecto overloads choose a default mandate, either from the database or from a
 * client's in-memory MandatosCliente, and may open frmMandatoDoc so the user can pick one by hand.
 * Other static members validate a mandate, fetch its row or follow its chain of mandatorig
 * revisions. When the global flag wl_mandemp is true, the default-mandate lookups and
 * Consulta_Datos_Mandatos also limit mandates to the company code in wc_empresa.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.formul;
using System.Windows.Forms;
using brinoria.contabilidad;
using static brinoria.cliente.Cliente;
using brinoria.@global;

namespace brinoria.cliente
{
     /// <summary>
     /// Maintenance object for mandate rows. Its instance members work on the client code in
     /// _Codigo, while its static members take the client as an argument.
     /// </summary>
     public class Mandatos : brinoria.ewbase.ewMante
    {  
        /// <summary>
        /// When true, Consulta_Datos_Mandatos leaves out the client condition whatever _Codigo
        /// holds, so _Load and _Filter read the mandates of every client. When false, which is the
        /// default, only the client in _Codigo is read.
        /// </summary>
        public bool _TodosLosMandatosSiClienteVacio;

        /// <summary>
        /// Company code read once, when the instance is built. Consulta_Datos_Mandatos uses this
        /// snapshot for the MANDEMP condition, so an existing instance does not see a later change
        /// to wc_empresa.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Bindable list that _Load refills. Clear and Add raise list-change events, so bound
        /// controls follow each reload.
        /// </summary>
        public BindingList<Mandato> _Mandatos = new BindingList<Mandato>();

        /// <summary>
        /// One mandate row held in memory. _Load copies the columns into plain fields, and the
        /// properties read and write those fields with no checks and no database write.
        /// </summary>
        public class Mandato
        {
            private string _cCliente = "";
            /// <summary>
            /// -1 stands for no bank line. _Filter uses the same value to mean no bank filter.
            /// </summary>
            private Int32 _nBanc_Cli = -1;
            private string _cMandato = "";
            private DateTime? _dFecha_Fin;
            private bool _llEstPro = false;
            private int _nLinea = 0;
            private string _cConcepto = "";
            private bool _lDefecto = false;
            private DateTime? _dFecha_cart = null;
            private string _cCarta = "";
            private string _cPlantilla = "";
            private DateTime? _dFecha_fir = null;
            private int _nTipo = 0;
            private string _cCli_nomb = "";
            private string _cCli_direc = "";
            private string _cCli_poblac = "";
            private string _cCli_provin = "";
            private string _cCli_nif = "";
            private string _cCli_codpos = "";
            private string _cCli_iban = "";
            private string _cCli_bic = "";
            private int _nTipo_pago = 0;
            private string _cMandatoOrig = "";
            private int _nMandCont = 0;
            private string _cPoblacFir = "";
            private int _nNumEfe = 0;
            private int _nNumEfPro = 0;
            private DateTime? _dFecha_creacion = null;
            private string _cPersPago = "";
            private string _cEmprCif = "";
            private string _cEmprNom = "";
            private string _cEmprDirec = "";
            private string _cEmprCodPos = "";
            private string _cEmprPob = "";
            private string _cEmprProv = "";
            private string _cEmprPais = "";
            private string _cEmprNom2 = "";
            string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            public string _Cliente
            {
                get { return this._cCliente; }
                set { this._cCliente = value; }
            }
            public int _Banc_Cli
            {
                get { return this._nBanc_Cli; }
                set { this._nBanc_Cli = value; }
            }
            public string _Mandato
            {
                get { return this._cMandato; }
                set { this._cMandato = value; }
            }
            public DateTime? _Fecha_Fin
            {
                get { return this._dFecha_Fin; }
                set { this._dFecha_Fin = value; }
            }
            public bool _EstPro
            {
                get { return this._llEstPro; }
                set { this._llEstPro = value; }
            }
            public int _Linea
            {
                get { return this._nLinea; }
                set { this._nLinea = value; }
            }
            public string _Concepto
            {
                get { return this._cConcepto; }
                set { this._cConcepto = value; }
            }
            public bool _Defecto
            {
                get { return this._lDefecto; }
                set { this._lDefecto = value; }
            }
            public DateTime? _FechaCarta
            {
                get { return this._dFecha_cart; }
                set { this._dFecha_cart = value; }
            }
            public string _Carta
            {
                get { return this._cCarta; }
                set { this._cCarta = value; }
            }
            public string _Plantilla
            {
                get { return this._cPlantilla; }
                set { this._cPlantilla = value; }
            }
            public DateTime? _FechaFirma
            {
                get { return this._dFecha_fir; }
                set { this._dFecha_fir = value; }
            }
            public int _Tipo
            {
                get { return this._nTipo; }
                set { this._nTipo = value; }
            }
            public string _CliNombre
            {
                get { return this._cCli_nomb; }
                set { this._cCli_nomb = value; }
            }
            public string _CliDireccion
            {
                get { return this._cCli_direc; }
                set { this._cCli_direc = value; }
            }
            public string _CliPoblacion
            {
                get { return this._cCli_poblac; }
                set { this._cCli_poblac = value; }
            }
            public string _CliProvincia
            {
                get { return this._cCli_provin; }
                set { this._cCli_provin = value; }
            }
            public string _CliNIF
            {
                get { return this._cCli_nif; }
                set { this._cCli_nif = value; }
            }
            public string _CliCodPos
            {
                get { return this._cCli_codpos; }
                set { this._cCli_codpos = value; }
            }
            public string _CliIBAN
            {
                get { return this._cCli_iban; }
                set { this._cCli_iban = value; }
            }
            public string _CliBIC
            {
                get { return this._cCli_bic; }
                set { this._cCli_bic = value; }
            }
            public int _TipoPago
            {
                get { return this._nTipo_pago; }
                set { this._nTipo_pago = value; }
            }
            public string _MandatoOrigen
            {
                get { return this._cMandatoOrig; }
                set { this._cMandatoOrig = value; }
            }
            public int _MandatoContador
            {
                get { return this._nMandCont; }
                set { this._nMandCont = value; }
            }
            public string _PoblacionFirma
            {
                get { return this._cPoblacFir; }
                set { this._cPoblacFir = value; }
            }
            public int _NumeroEfectos
            {
                get { return this._nNumEfe; }
                set { this._nNumEfe = value; }
            }
            public int _NumeroEfectosProcesados
            {
                get { return this._nNumEfPro; }
                set { this._nNumEfPro = value; }
            }
            public DateTime? _FechaCreacion
            {
                get { return this._dFecha_creacion; }
                set { this._dFecha_creacion = value; }
            }
            public string _PersonaPago
            {
                get { return this._cPersPago; }
                set { this._cPersPago = value; }
            }
            public string _EmpresaCIF
            {
                get { return this._cEmprCif; }
                set { this._cEmprCif = value; }
            }
            public string _EmpresaNombre
            {
                get { return this._cEmprNom; }
                set { this._cEmprNom = value; }
            }
            public string _EmpresaDireccion
            {
                get { return this._cEmprDirec; }
                set { this._cEmprDirec = value; }
            }
            public string _EmpresaCodPos
            {
                get { return this._cEmprCodPos; }
                set { this._cEmprCodPos = value; }
            }
            public string _EmpresaPoblacion
            {
                get { return this._cEmprPob; }
                set { this._cEmprPob = value; }
            }
            public string _EmpresaProvincia
            {
                get { return this._cEmprProv; }
                set { this._cEmprProv = value; }
            }
            public string _EmpresaPais
            {
                get { return this._cEmprPais; }
                set { this._cEmprPais = value; }
            }
            public string _EmpresaNombre2
            {
                get { return this._cEmprNom2; }
                set { this._cEmprNom2 = value; }
            }
            /// <summary>
            /// The row must contain every column read here, or the indexer throws. String columns
            /// that are NULL become empty text, because Convert.ToString turns DBNull into an empty
            /// string. A NULL in a numeric or boolean column makes Convert throw. Columns read with
            /// ToInt16 accept only -32768 to 32767. The method always returns true, and failures
            /// surface as exceptions.
            /// </summary>
            public bool _Load(DataRow tdRowMandato)
            {
                this._cCliente = Convert.ToString(tdRowMandato["cliente"]);
                this._nBanc_Cli = Convert.ToInt16(tdRowMandato["banc_cli"]);
                this._cMandato = Convert.ToString(tdRowMandato["mandato"]);
                this._llEstPro = Convert.ToBoolean(tdRowMandato["estpro"]);
                this._Linea = Convert.ToInt16(tdRowMandato["linia"]);
                this._cConcepto = Convert.ToString(tdRowMandato["concepto"]);
                this._lDefecto = Convert.ToBoolean(tdRowMandato["defecto"]);
                this._cCarta = Convert.ToString(tdRowMandato["carta"]);
                this._cPlantilla =  Convert.ToString(tdRowMandato["plantilla"]);
                this._nTipo = Convert.ToInt16(tdRowMandato["tipo"]);
                this._cCli_nomb = Convert.ToString(tdRowMandato["cli_nomb"]);
                this._cCli_direc = Convert.ToString(tdRowMandato["cli_direc"]);
                this._cCli_poblac = Convert.ToString(tdRowMandato["cli_poblac"]);
                this._cCli_provin = Convert.ToString(tdRowMandato["cli_provin"]);
                this._cCli_nif = Convert.ToString(tdRowMandato["cli_nif"]);
                this._cCli_codpos = Convert.ToString(tdRowMandato["cli_codpos"]);
                this._cCli_iban = Convert.ToString(tdRowMandato["cli_iban"]);
                this._cCli_bic = Convert.ToString(tdRowMandato["cli_bic"]);
                this._nTipo_pago = Convert.ToInt16(tdRowMandato["tipo_pago"]);
                this._cMandatoOrig = Convert.ToString(tdRowMandato["mandatorig"]);
                this._nMandCont = Convert.ToInt32(tdRowMandato["mandcont"]);
                this._cPoblacFir = Convert.ToString(tdRowMandato["poblac_fir"]);
                this._nNumEfe = Convert.ToInt32(tdRowMandato["numefe"]);
                this._nNumEfPro = Convert.ToInt32(tdRowMandato["numefpro"]);
                this._cPersPago = Convert.ToString(tdRowMandato["perspago"]);
                this._cEmprCif = Convert.ToString(tdRowMandato["emprcif"]);
                this._cEmprNom = Convert.ToString(tdRowMandato["emprnom"]);
                this._cEmprDirec = Convert.ToString(tdRowMandato["emprdirec"]);
                this._cEmprCodPos = Convert.ToString(tdRowMandato["emprcodpos"]);
                this._cEmprPob = Convert.ToString(tdRowMandato["emprpob"]);
                this._cEmprProv = Convert.ToString(tdRowMandato["emprprov"]);
                this._cEmprPais = Convert.ToString(tdRowMandato["emprpais"]);
                this._cEmprNom2 = Convert.ToString(tdRowMandato["emprnom2"]);
                
                // Dates are tested through their text form. DBNull and blank values give
                // whitespace-only text and leave the field null. Any other value must parse as a
                // date, or Convert.ToDateTime throws. The same pattern is repeated for fecha_cart,
                // fecha_fir and fechacreac.
                if (string.IsNullOrWhiteSpace(Convert.ToString(tdRowMandato["fecha_fin"])))
                {
                    this._dFecha_Fin = null;
                }
                else
                {
                    this._dFecha_Fin = Convert.ToDateTime(tdRowMandato["fecha_fin"]);
                }

                if (string.IsNullOrWhiteSpace(Convert.ToString(tdRowMandato["fecha_cart"])))
                {
                    this._dFecha_cart = null;
                }
                else
                {
                    this._dFecha_cart = Convert.ToDateTime(tdRowMandato["fecha_cart"]);
                }

                if (string.IsNullOrWhiteSpace(Convert.ToString(tdRowMandato["fecha_fir"])))
                {
                    this._dFecha_fir = null;
                }
                else
                {
                    this._dFecha_fir = Convert.ToDateTime(tdRowMandato["fecha_fir"]);
                }

                if (string.IsNullOrWhiteSpace(Convert.ToString(tdRowMandato["fechacreac"])))
                {
                    this._dFecha_creacion = null;
                }
                else
                {
                    this._dFecha_creacion = Convert.ToDateTime(tdRowMandato["fechacreac"]);
                }
                
                return true;
            }

            /// <summary>
            /// Loads one mandate by client and mandate code. A blank mandate code returns false
            /// without querying. A failed query or no matching row also returns false and leaves
            /// the fields as they were. When several rows match, only the first one returned is
            /// copied.
            /// </summary>
            public bool _Load(string tcCliente, string tcMandato)
            {
                bool lnReturn = false;
                DataTable ldTable = new DataTable();

                if (string.IsNullOrWhiteSpace(tcMandato)) { return false; }

                lnReturn = DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "MANDATOS") + " WHERE CLIENTE = " + DB.SQLString(tcCliente) + "  AND MANDATO = " + DB.SQLString(tcMandato) ,out ldTable);

                if (lnReturn==true && ldTable != null && ldTable.Rows.Count > 0)
                {
                    lnReturn = _Load(ldTable.Rows[0]);   
                }
                else
                {
                    lnReturn = false;
                }

                return lnReturn;
            }

        }

        /// <summary>
        /// Sets the key column, database and table that the ewMante base works with. This
        /// constructor does not assign _Codigo, so assign it, or turn on
        /// _TodosLosMandatosSiClienteVacio, before calling _Load.
        /// </summary>
        public Mandatos()
        {
            _Clave = "Cliente";
            _DataBase = "Comunes";
            _Tabla = "Mandatos";
        }

        /// <summary>
        /// Same set-up, and also stores the client code that Consulta_Datos_Mandatos places in its
        /// client condition.
        /// </summary>
        public Mandatos(String tcCliente)
        {
            _Clave = "Cliente";
            _DataBase = "Comunes";
            _Tabla = "Mandatos";
            _Codigo = tcCliente;
        }

        /// <summary>
        /// Replaces the contents of _Mandatos with the rows of Consulta_Datos_Mandatos, with no
        /// mandate or bank filter, in linia order. The list is cleared before the result is
        /// checked, so an empty or null result leaves it empty.
        /// </summary>
        public override void _Load()
        {
            DataTable ldTable = new DataTable();
            ldTable = Consulta_Datos_Mandatos();
            _Mandatos.Clear();

            if (ldTable != null && ldTable.Rows.Count > 0)
            {
                foreach (DataRow ldRow in ldTable.Rows)
                {
                    Mandato ldRelacionDato = new Mandato();
                    ldRelacionDato._Load(ldRow);
                    _Mandatos.Add(ldRelacionDato);
                }
            }
        }

        public List<Mandato> _Filter(string tcMandato="", int tnBancCli=-1)
        {
            List<Mandato> loList = new List<Mandato>();
            DataTable ldTable = new DataTable();
            ldTable = Consulta_Datos_Mandatos(tcMandato, tnBancCli);

            if (ldTable != null && ldTable.Rows.Count > 0)
            {
                foreach (DataRow ldRow in ldTable.Rows)
                {
                    Mandato ldRelacionDato = new Mandato();
                    ldRelacionDato._Load(ldRow);
                    loList.Add(ldRelacionDato);
                }
            }
            return loList;
        }

        /// <summary>
        /// Returns the client's default mandate code, or an empty string. The SQL keeps rows not
        /// yet processed (ESTPRO 0) whose FECHA_FIN is null or later than today. The B.ORDEN = 1
        /// condition keeps only mandates whose BANC_CLI row has order 1. A mandate with no matching
        /// BANC_CLI row gets a null ORDEN and is dropped, even though the join is a LEFT JOIN.
        /// </summary>
        public static string _MandatoPorDefecto(string tcCliente)
        {
            string lcMandato = string.Empty;
            DataTable loTable = new DataTable();
            bool llMandEmp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp"));
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            if (DB.SQLExec("SELECT M.MANDATO, M.DEFECTO, M.BANC_CLI, COALESCE(B.ORDEN, 0) AS ORDEN " +
                       "FROM " + DB.SQLDatabase("COMUNES", "MANDATOS") + " M " +
                       "LEFT JOIN " + DB.SQLDatabase("GESTION", "BANC_CLI") + " B " +
                       "ON M.CLIENTE = B.CLIENTE AND M.BANC_CLI = B.CODIGO " +
                       "WHERE M.CLIENTE = " + DB.SQLString(tcCliente) +
                       " AND M.ESTPRO = 0 " +
                       "AND(FECHA_FIN IS NULL OR FECHA_FIN > " + DB.SQLString(DateTime.Today) + ") " +
                       "AND B.ORDEN = 1 ", out loTable) &&
                loTable.Rows.Count > 0)
            {
                // In memory, a row must have DEFECTO true and, when wl_mandemp is on, pass
                // SEPA._MandatoValidoParaEmpresa for the company code. The query has no ORDER BY,
                // so when several rows survive, the first one the database returned wins. Its code
                // is returned with trailing spaces removed.
                var loMandatosOrdenados = loTable
                .AsEnumerable()
                .Cast<DataRow>()
                .ToList()
                .Where(m => m.Field<bool>("DEFECTO") && 
                            (llMandEmp ? SEPA._MandatoValidoParaEmpresa(m.Field<string>("MANDATO"), lcEmpresa) : true))
                .ToList();

                // Coger el mandato asociado a la cuenta del cliente que tenga el primer orden, es decir, el
                // mandato del banco del cliente por defecto

                if (loMandatosOrdenados.Any())
                {
                    lcMandato = Convert.ToString(loMandatosOrdenados.FirstOrDefault()["MANDATO"]).TrimEnd();
                }
            }

            return lcMandato;
        }

        /// <summary>
        /// Same selection for a loaded Cliente. A null client, or one whose _Existe_Registro is
        /// false, gives an empty string at once. When rows come back but none is a usable default,
        /// the user is asked whether to pick one by hand, and on Yes frmMandatoDoc opens. When the
        /// query itself returns no rows, no question is asked and the result is empty.
        /// </summary>
        public static string _MandatoPorDefecto(Cliente toCliente)
        {
            if (toCliente == null || toCliente._Existe_Registro() == false)
            {
                return string.Empty;
            }

            string lcMandato = string.Empty;
            DataTable loTable = new DataTable();
            if (DB.SQLExec("SELECT M.MANDATO, M.DEFECTO, M.BANC_CLI, COALESCE(B.ORDEN, 0) AS ORDEN " +
                       "FROM " + DB.SQLDatabase("COMUNES", "MANDATOS") + " M " +
                       "LEFT JOIN " + DB.SQLDatabase("GESTION", "BANC_CLI") + " B " +
                       "ON M.CLIENTE = B.CLIENTE AND M.BANC_CLI = B.CODIGO " +
                       "WHERE M.CLIENTE = " + DB.SQLString(toCliente._Codigo) +
                       " AND M.ESTPRO = 0 " +
                       "AND(FECHA_FIN IS NULL OR FECHA_FIN > "+ DB.SQLString(DateTime.Today) + ") " +
                       "AND B.ORDEN = 1 ", out loTable) &&
                loTable.Rows.Count > 0)
            {
                var llMandEmp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp"));
                var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                var loMandatosOrdenados = loTable
                        .AsEnumerable()
                        .Cast<DataRow>()
                        .ToList()
                        .Where(m => m.Field<bool>("DEFECTO") && 
                                    (llMandEmp ? SEPA._MandatoValidoParaEmpresa(m.Field<string>("MANDATO"), lcEmpresa) : true))
                        .ToList();

                // Coger el mandato asociado a la cuenta del cliente que tenga el primer orden, es decir, el
                // mandato del banco del cliente por defecto

                if (loMandatosOrdenados.Any())
                {
                    lcMandato = Convert.ToString(loMandatosOrdenados.FirstOrDefault()["MANDATO"]).TrimEnd();
                }
                else if(FUNCTIONS._MessageBox("Actualmente no hay mandatos vigentes por defecto para este cliente. "+Environment.NewLine+Environment.NewLine+"¿Desea seleccionarlo de forma manual? ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                {
                    lcMandato = ShowMandatosCliente(toCliente);
                }
            }

            return lcMandato;
        }
        
        /// <summary>
        /// Shows frmMandatoDoc modally for the client and bank line, and returns whatever its
        /// _Mandato holds after the dialog closes. A bank line of -1 is passed on unchanged.
        /// </summary>
        private static string ShowMandatosCliente(Cliente toCliente, int tnBanc_Cli = -1)
        {
            string lcMandato = string.Empty;
            frmMandatoDoc frmmandatoform = new frmMandatoDoc(toCliente, tnBanc_Cli);
            frmmandatoform._ShowDialog();
            lcMandato = frmmandatoform._Mandato;
            return lcMandato;
        }

        /// <summary>
        /// Chooses the default mandate from the in-memory MandatosCliente instead of the database.
        /// Its _ewMantePrincipal is cast to Cliente, so an owner of any other type throws
        /// InvalidCastException. A tnBanc_Cli of -1 means the client's _BancoPredet_Linia is used.
        /// Setting tlPreguntar to false suppresses both the question and the dialog.
        /// </summary>
        public static string _MandatoPorDefecto(MandatosCliente toManteTRelMandatos, int tnBanc_Cli = -1, bool tlPreguntar=true)
        {
            if (toManteTRelMandatos == null || toManteTRelMandatos._Items.Count == 0)
            {
                return string.Empty;
            }


            string lcMandato = string.Empty;

            int lnBancoCliente = 0;

            if (tnBanc_Cli == -1)
            {
                lnBancoCliente = ((Cliente)toManteTRelMandatos._ewMantePrincipal)._BancoPredet_Linia;
            }
            else
            {
                lnBancoCliente = tnBanc_Cli;
            }

            // Candidates must be unprocessed, on the chosen bank line, and have a _FechaFin that
            // is after today or null. The explicit null test is needed because comparing a null
            // DateTime? with > yields false. With no candidate the method returns empty without
            // asking, even when tlPreguntar is true.
            List<MandatosCliente.MandatoCliente> loListMandatosCliWhere = toManteTRelMandatos._Items.Where(x => x._Procesado == false && (x._FechaFin>DateTime.Today || x._FechaFin==null) && x._Banc_Cli==lnBancoCliente).ToList();

            if (loListMandatosCliWhere.Count == 0) { return lcMandato;}

            bool llMandEmp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp"));
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // Takes the first candidate in list order that is marked default and, when wl_mandemp
            // is on, is valid for the company.
            var loMandatosOrdenados = loListMandatosCliWhere.Where(m => m._Defecto && (llMandEmp ? SEPA._MandatoValidoParaEmpresa(m._Mandato, lcEmpresa) : true)).FirstOrDefault();

            if (loMandatosOrdenados != null)
            {
                lcMandato = loMandatosOrdenados._Mandato.TrimEnd();
            }
            else if (tlPreguntar)
            {
                // Builds the bank part of the question from the client's bank row with the same
                // line number. It starts with the bank name. When the trimmed _CuentaIban has at
                // least 20 characters, it adds _Iban and then the first 20 characters of
                // _CuentaIban in groups of four; for example, 12345678901234567890 is shown as
                // 1234 5678 9012 3456 7890.
                string txtBancPredet = "";
                DatosBancarios.DatoBancario ldDatoBancario = ((Cliente)toManteTRelMandatos._ewMantePrincipal)._TRelDatosBancarios._Items.Where(x => x._Linia == lnBancoCliente).FirstOrDefault();
                if (ldDatoBancario!=null)
                {
                    txtBancPredet = ldDatoBancario._Banco.Trim();
                    if (ldDatoBancario._CuentaIban.Trim().Length >= 20)
                    {
                        txtBancPredet = txtBancPredet+" " + ldDatoBancario._Iban + " " + ldDatoBancario._CuentaIban.Substring(0, 4) + " " + ldDatoBancario._CuentaIban.Substring(4, 4) + " " + ldDatoBancario._CuentaIban.Substring(8, 4) + " " + ldDatoBancario._CuentaIban.Substring(12, 4) + " " + ldDatoBancario._CuentaIban.Substring(16, 4).Trim();
                    }
                }

                // With no bank text, the sentence simply ends with a period. Otherwise the bank
                // text is placed after two line breaks.
                txtBancPredet = string.IsNullOrWhiteSpace(txtBancPredet) ? "." : " y cuenta bancaria "+Environment.NewLine+ Environment.NewLine+txtBancPredet;

                if (FUNCTIONS._MessageBox("Actualmente no hay mandatos vigentes por defecto para este cliente" + txtBancPredet+ Environment.NewLine+Environment.NewLine+"¿Desea seleccionarlo de forma manual? ", "Mandatos cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                       // The dialog receives the same bank line that was used to choose the
                       // candidates.
                       lcMandato = ShowMandatosCliente((Cliente) toManteTRelMandatos._ewMantePrincipal, lnBancoCliente);
                 }
            }

            return lcMandato;
        }


        /// <summary>
        /// Returns the first MANDATOS row with that mandate code, or null. A blank tcCliente drops
        /// the client condition, so the code is matched across all clients. If several clients
        /// share it, whichever row the database returns first is used.
        /// </summary>
        public static DataRow _DatosMandato(string tcCliente, string tcMandato)
        {
            DataTable loTable = new DataTable();
            string tcWhereClienteEXTRA = "";
            if (!string.IsNullOrWhiteSpace(tcCliente))
            {
                tcWhereClienteEXTRA = " and cliente=" + DB.SQLString(tcCliente);
            }
            DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "mandatos") + " where mandato=" + DB.SQLString(tcMandato) + " " + tcWhereClienteEXTRA, out loTable);
            if (loTable.Rows.Count > 0)
            {
                return loTable.Rows[0];
            }
            return null;
        }
        
        /// <summary>
        /// Builds the row from the client's in-memory _TRelMandatos instead of the stored row, so
        /// unsaved edits are included. The mandate code must match exactly, with no trimming, and
        /// no match gives null.
        /// </summary>
        public static DataRow _DatosMandato(Cliente toCliente, string tcMandato)
        {
            var loMandatoCliente = toCliente._TRelMandatos._Items.Where(x=> x._Mandato == tcMandato).FirstOrDefault();
            if (loMandatoCliente != null)
            {
                DataTable loTable = new DataTable();
                // The 1=2 condition returns no rows, only the MANDATOS column layout, which NewRow
                // needs. The new row is never added to the table. Columns not set below keep their
                // default of DBNull, so only the client, account and mandate columns filled here
                // carry data.
                DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "mandatos") + " where cliente=" + DB.SQLString(toCliente._Codigo) + " and 1=2", out loTable);
                DataRow loDataRow = loTable.NewRow();
                loDataRow["Cli_nomb"] = loMandatoCliente._CliNombre;
                loDataRow["Cli_direc"] = loMandatoCliente._CliDireccion;
                loDataRow["Cli_codpos"] = loMandatoCliente._CliCodPos;
                loDataRow["Cli_poblac"] = loMandatoCliente._CliPoblacion;
                loDataRow["Cli_provin"] = loMandatoCliente._CliProvincia;
                loDataRow["Cli_Nif"] = loMandatoCliente._CliNif;
                loDataRow["Cli_pais"] = loMandatoCliente._CliPais;
                loDataRow["Cli_iban"] = loMandatoCliente._CliIbanCtaBancaria;
                loDataRow["Cli_bic"] = loMandatoCliente._CliBicCtaBancaria;
                loDataRow["mandatorig"] = loMandatoCliente._MandatoOrigen;
                loDataRow["mandato"] = loMandatoCliente._Mandato;
                return loDataRow;
            }
            return null;
        }

        /// <summary>
        /// Follows a mandate back through its mandatorig links and returns one row per step, newest
        /// first. For example, if C's origin is B and B's origin is A, and A has a blank origin,
        /// the table holds C, B and A. Returns null when tcMandato is blank or not found. The walk
        /// stops only at a blank origin or at a code with no row for this client.
        /// </summary>
        public static DataTable _HistoricoRevisionesMandato(string tcCliente, string tcMandato)
        {
            DataTable loSelect = new DataTable();
            DataTable loTableResult = null;
            
            while (!string.IsNullOrWhiteSpace(tcMandato))
            {
                // When several rows share the code, the order by makes Rows[0] the one with the
                // latest fechacreac.
                DB.SQLExec("select m.cli_nomb, m.cli_direc, m.cli_nif, m.cli_pais, m.cli_codpos, m.cli_iban, m.cli_bic, m.cli_poblac, m.cli_provin, m.mandato, m.fechacreac, m.mandatorig from " + DB.SQLDatabase("comunes", "mandatos") + " m where m.cliente=" + DB.SQLString(tcCliente) + " and m.mandato=" + DB.SQLString(tcMandato) + "order by m.fechacreac desc", out loSelect);
                if (loSelect.Rows.Count <= 0)
                {
                    break;
                }

                if (loTableResult == null)
                {
                    // Clone copies only the column layout, and ImportRow then copies each row's
                    // values into the result.
                    loTableResult = loSelect.Clone();
                }
                loTableResult.ImportRow(loSelect.Rows[0]);
                // The next step uses this row's origin code. Convert.ToString turns a NULL origin
                // into empty text, which ends the loop.
                tcMandato = Convert.ToString( loSelect.Rows[0]["mandatorig"]);
            }
            return loTableResult;
        }
        
        /// <summary>
        /// Same walk, but over the client's in-memory _TRelMandatos, so it also covers revisions
        /// not yet saved. The result has the column layout of the SQL select, and is null when the
        /// first code is blank or unknown.
        /// </summary>
        public static DataTable _HistoricoRevisionesMandato(Cliente toCliente, string tcMandato)
        {
            DataTable loTemp = new DataTable();
            DataTable loTableResult = null;
            
            // The 1=2 condition returns no rows; only the columns are used, as the template for
            // the result table.
            DB.SQLExec("select m.cli_nomb, m.cli_direc, m.cli_nif, m.cli_pais, m.cli_codpos, m.cli_iban, m.cli_bic, m.cli_poblac, m.cli_provin, m.mandato, m.fechacreac, m.mandatorig from " + DB.SQLDatabase("comunes", "mandatos") + " m where m.cliente=" + DB.SQLString(toCliente._Codigo) + " and 1=2", out loTemp);

            while (!string.IsNullOrWhiteSpace(tcMandato))
            {
                var loMandatoCliente = toCliente._TRelMandatos._Items.Where(x => x._Mandato == tcMandato).FirstOrDefault();

                if (loMandatoCliente == null)
                {
                    break;
                }

                if (loTableResult == null)
                {
                    loTableResult = loTemp.Clone();
                }
                DataRow loRow = loTableResult.NewRow();
                loRow["Cli_nomb"] = loMandatoCliente._CliNombre;
                loRow["Cli_direc"] = loMandatoCliente._CliDireccion;
                loRow["Cli_codpos"] = loMandatoCliente._CliCodPos;
                loRow["Cli_poblac"] = loMandatoCliente._CliPoblacion;
                loRow["Cli_provin"] = loMandatoCliente._CliProvincia;
                loRow["Cli_Nif"] = loMandatoCliente._CliNif;
                loRow["Cli_pais"] = loMandatoCliente._CliPais;
                loRow["Cli_iban"] = loMandatoCliente._CliIbanCtaBancaria;
                loRow["Cli_bic"] = loMandatoCliente._CliBicCtaBancaria;
                loRow["mandatorig"] = loMandatoCliente._MandatoOrigen;
                loRow["mandato"] = loMandatoCliente._Mandato;
                loRow["fechacreac"] = loMandatoCliente._FechaCreac;
                loTableResult.Rows.Add(loRow);
                // Moves on to the origin; a null or blank _MandatoOrigen ends the loop through
                // IsNullOrWhiteSpace.
                tcMandato = loMandatoCliente._MandatoOrigen;
            }
            return loTableResult;
        }

        /// <summary>
        /// Returns the default mandate whose stored CLI_IBAN equals the trimmed account text.
        /// Unlike the other overloads, it does not test ESTPRO, FECHA_FIN or the bank order, so a
        /// processed or expired mandate is not excluded here. It filters by company when wl_mandemp
        /// is on and takes the first row returned.
        /// </summary>
        public static string _MandatoPorDefecto(string tcCliente, string tcCuenta)
        {
            string lcMandato = string.Empty;
            DataTable loTable = new DataTable();
            if (DB.SQLExec("SELECT M.MANDATO, M.DEFECTO, M.BANC_CLI, COALESCE(B.ORDEN, 0) AS ORDEN " +
                       "FROM " + DB.SQLDatabase("COMUNES", "MANDATOS") + " M " +
                       "LEFT JOIN " + DB.SQLDatabase("GESTION", "BANC_CLI") + " B " +
                       "ON M.CLIENTE = B.CLIENTE AND M.BANC_CLI = B.CODIGO " +
                       "WHERE M.CLIENTE = " + DB.SQLString(tcCliente)  +
                       " AND M.DEFECTO = " + DB.SQLTrue() + 
                       " AND M.CLI_IBAN = " + DB.SQLString(tcCuenta.Trim()), out loTable) &&
                loTable.Rows.Count > 0)
            {
                var llMandEmp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp"));
                var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                var loMandatosOrdenados = loTable
                        .AsEnumerable()
                        .Cast<DataRow>()
                        .ToList()
                        .Where(m => (llMandEmp ? SEPA._MandatoValidoParaEmpresa(m.Field<string>("MANDATO"), lcEmpresa) : true))
                        .ToList();

                if (loMandatosOrdenados.Any())
                {
                    lcMandato = Convert.ToString(loMandatosOrdenados.FirstOrDefault()["MANDATO"]).TrimEnd();
                }
            }

            return lcMandato;
        }

        /// <summary>
        /// True when at least one MANDATOS row has this client and mandate code, counted through
        /// DB._ValorSQL.
        /// </summary>
        public static bool _MandatoPerteneceCliente(string tcCliente, string tcMandato)
        {
            string[] laParameters = new string[] { "CLIENTE=" + DB.SQLString(tcCliente) + " AND MANDATO=" + DB.SQLString(tcMandato) };
            var lcCount = Convert.ToInt32(DB._ValorSQL("MANDATOS", laParameters, new string[] { "COUNT(*) AS CONTADOR" }, "COMUNES"));
            return lcCount > 0;
        }

        /// <summary>
        /// Returns an empty string when the mandate is usable, otherwise one message. The checks
        /// run in this order: existence for this client, account match, processed flag, expiry. The
        /// account is compared after trimming both sides. Expiry counts only when llCaducidad is
        /// true and FECHA_FIN is set and earlier than the current time; a FECHA_FIN of today at
        /// midnight, checked at 10:00, already reports the mandate as expired.
        /// </summary>
        public static string _ValidaMandato(string tcCliente, string tcCuenta, string tcMandato, bool llCaducidad=true)
        {
            string lcValidation = "";

            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "MANDATOS")} WHERE CLIENTE = {DB.SQLString(tcCliente)}  AND MANDATO = {DB.SQLString(tcMandato)} ", out DataTable ldTable);
            if (ldTable.Rows.Count > 0)
            {
                // When the client and mandate code match several rows, any one of them whose
                // account matches is enough.
                var ldRow = ldTable.AsEnumerable().Where(loRow => Convert.ToString(loRow["CLI_IBAN"]).Trim() == tcCuenta.Trim()).FirstOrDefault();
                if (ldRow != null)
                {
                    if (Convert.ToBoolean(ldRow["ESTPRO"]))
                    {
                        lcValidation = "El mandato ha sido procesado ";
                    }
                    else
                    {
                        if (llCaducidad == true && !(ldRow.IsNull("FECHA_FIN")) && Convert.ToDateTime(ldRow["FECHA_FIN"]) < DateTime.Now)
                        {
                            lcValidation = "El mandato ha caducado ";
                        }
                    }
                }
                else
                {
                    lcValidation = "El mandato no pertenece a esa cuenta ";
                }

            }
            else
            {
                lcValidation = "El mandato no existe ";
            }

            return lcValidation;
        }
      
        

        private DataTable Consulta_Datos_Mandatos(string tcMandato = "", int tnBancCli = -1)
        {
            DataTable ldTable = new DataTable();

            string lcWhereCliente = "";
            string lcJoin = "";
            string lcWhere = "";

            bool llMandEmp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp"));

            // Each condition after the first is joined by lcWhere, which becomes and once
            // something has been written, so the conditions combine correctly for whichever of
            // them are present.
            if (!_TodosLosMandatosSiClienteVacio)
            {
                lcWhereCliente = " mand.cliente = " + DB.SQLString(_Codigo)+ " ";
                lcWhere = " and ";
            }

            if(llMandEmp)
            {
                // With wl_mandemp on, the LEFT JOIN to MANDEMP keeps mandates linked to this
                // company, plus those whose empresa is null or empty. This includes mandates with
                // no MANDEMP row at all.
                lcJoin = "LEFT JOIN " + DB.SQLDatabase("COMUNES", "MANDEMP") + " me ON mand.mandato = me.mandato ";
                lcWhereCliente = lcWhereCliente + lcWhere + " (me.empresa = " + DB.SQLString(_lcEmpresa) + " OR " + DB.SQLNvl("me.empresa", "''") + " = '' )";
                lcWhere = " and ";
            }
          
            if (tnBancCli != -1)
            {
                lcWhereCliente = lcWhereCliente + lcWhere + " mand.banc_cli = " + DB.SQLString(tnBancCli);
                lcWhere = " and ";
            }

            if (!string.IsNullOrWhiteSpace(tcMandato))
            {
                lcWhereCliente = lcWhereCliente + lcWhere + " mand.mandato = " + DB.SQLString(tcMandato);
                lcWhere = " and ";
            }

            DB.SQLExec("Select mand.cliente, mand.linia,mand.mandato, mand.fecha_fin, mand.concepto,mand.defecto, mand.fecha_cart, mand.carta, mand.plantilla,mand.fecha_fir, mand.poblac_fir, mand.tipo, mand.cli_nomb, mand.cli_direc, mand.cli_nif, mand.cli_pais, mand.cli_codpos, mand.cli_poblac, mand.cli_provin, mand.cli_iban, mand.cli_bic, mand.tipo_pago, mand.mandatorig, mand.mandcont,mand.numefe, mand.numefpro, mand.estpro,  mand.fechacreac, mand.perspago, mand.banc_cli, mand.emprcif, mand.emprnom,mand.emprnom2, mand.emprdirec, mand.emprcodpos, mand.emprpob, mand.emprprov, mand.emprpais FROM " +
                DB.SQLDatabase("COMUNES", "MANDATOS") + " mand INNER JOIN " +
                DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON cli.codigo = mand.cliente " + lcJoin +
                (string.IsNullOrWhiteSpace(lcWhereCliente) ? " " : "WHERE "+ lcWhereCliente + " ") +
                "ORDER BY mand.linia", out ldTable);
            return ldTable;
        }

    }
}
