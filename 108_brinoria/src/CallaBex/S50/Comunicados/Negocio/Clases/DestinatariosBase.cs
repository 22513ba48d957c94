/*
 * Keeps the list of recipients attached to a parent record, either a communication or a recipient
 * group, as a typed line collection built on ewManteTRel. The constructor records the parent kind
 * and calls CrearEstructura, which picks the table and maps line properties to columns. Before the
 * base load, _Load adds an SQL condition that drops blocked entities. The fill methods overwrite
 * each line's _Destino with an email or postal address taken from the database or from the line's
 * own fields. The nested DestinatarioBase line reaches this collection through _Parent and reads
 * its _bIsLoading flag and _ewMantePrincipal to decide whether to validate, normalise or reject a
 * new code or destination. Most public methods return early unless the parent kind is Comunicado.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using brinoria.interficies;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.db;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    #region ...        Documentacion        ...

    ///-------------------------------------------------------------------------------------------------
    /// @class	DestinatariosBase
    ///
    /// @brief	Clase DestinatariosBase.
    ///-------------------------------------------------------------------------------------------------	

    #endregion ...     Documentacion        ...

    public class DestinatariosBase<_LinTRel> : ewManteTRel<_LinTRel, DestinatariosBase<_LinTRel>.Clave>
        where _LinTRel : ILinTRel, 
                            IDestinatario
    {
        #region Miembros de ewManteTRel

#region Herencia

        ///-------------------------------------------------------------------------------------------------
        /// @class  Clave
        ///
        /// @brief  Clase Clave.
        ///-------------------------------------------------------------------------------------------------	
        public class Clave : IClaves
        {
            #region miembros ...

            /// @var clave Empresa
            public ClaveTRel _Empresa { get; set; }

            /// @var clave de control
            public ClaveTRel _CodigoEntidad { get; set; }

            /// @var campo de control
            public ClaveTRel _Linea { get; set; }

            #endregion miembros ...

            #region constructor ...

            ///-------------------------------------------------------------------------------------------------
            /// @fn Clave
            ///
            /// @brief	 Constructor. Inicializar el nuevo campo de control (IClave)
            ///-------------------------------------------------------------------------------------------------
            public Clave()
            {
                // The company key and the entity key are flagged as filters and start empty. The
                // line key is flagged as the line-number field and starts at 0.
                _Empresa = new ClaveTRel();
                _Empresa._EsFiltro = true;
                _Empresa._Valor = "";

                _CodigoEntidad = new ClaveTRel();
                _CodigoEntidad._EsFiltro = true;
                _CodigoEntidad._Valor = "";                

                _Linea = new ClaveTRel();
                _Linea._EsCampoLinea = true;
                _Linea._Valor = 0;
            }

            #endregion constructor ...
        }

#endregion Herencia

        #endregion Miembros de ewManteTRel        
        
        /// <summary>
        /// Read by the DestinatarioBase setters of _Destino and _Codigo. While it is true, a new
        /// destination is stored without the email check. A new code skips normalisation, block
        /// checks and the already-sent check, and rellenarRestoCampos is not called.
        /// </summary>
        protected bool _bIsLoading;
        /// <summary>
        /// This is a field initializer, so the global "wc_empresa" value is read once, when the
        /// collection is created. A later change to the global is not seen. _Load uses this value
        /// to limit the RGPD exclusion to this company.
        /// </summary>
        protected string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Set by each constructor before CrearEstructura runs, because CrearEstructura reads it to
        /// choose the table and the column mapping. Most public methods also check it and do
        /// nothing unless it is Comunicado.
        /// </summary>
        public TipoParentDestinatarios _TipoParentDestinatarios;

        #region Properties Destinatarios

        /// <summary>
        /// Counts only lines with a non-blank code, so an empty filler line in the grid is not
        /// counted. Example: items with codes "C1", "" and "C2" give 2.
        /// </summary>
        public int _NumeroDestinatarios
        {
            get
            {
                return this._Items.Where(x => !string.IsNullOrWhiteSpace(x._Codigo)).Count();
            }
        }

        /// <summary>
        /// For a DateTime? with no value, ToString() returns an empty string, so the second test
        /// means "no send date". The code is not tested, so an empty filler line with no
        /// destination also counts here.
        /// </summary>
        public int _NumeroDestinatariosPendientesSinDestino
        {
            get
            {
                return this._Items.Where(x => string.IsNullOrWhiteSpace(x._Destino) && string.IsNullOrWhiteSpace(x._FechaEnvio.ToString())).Count();
            }
        }

        /// <summary>
        /// Lines that already have a destination but no send date, meaning they are ready but not
        /// yet sent. As in the previous count, the code is not tested.
        /// </summary>
        public int _NumeroDestinatariosPendientes
        {
            get
            {
                return this._Items.Where(x => !string.IsNullOrWhiteSpace(x._Destino) && string.IsNullOrWhiteSpace(x._FechaEnvio.ToString())).Count();
            }
        }

        /// <summary>
        /// Counts lines with both a code and a destination, whether or not they have been sent.
        /// </summary>
        public int _NumeroDestinatariosConDestino
        {
            get
            {
                return this._Items.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && !string.IsNullOrWhiteSpace(x._Destino)).Count();
            }
        }

        /// <summary>
        /// Counts coded lines whose send date has a value. Clearing _FechaEnvio removes a line from
        /// this count.
        /// </summary>
        public int _NumeroDestinatariosEnviados
        {
            get
            {
                return this._Items.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._FechaEnvio.HasValue).Count();
            }
        }

        #endregion Properties Destinatarios

        #region Constructor Destructor

        public DestinatariosBase(TipoParentDestinatarios toTipoParentDestinatarios)
        {
            // The parent kind must be stored before CrearEstructura, which branches on it for the
            // table name and the key columns.
            this._TipoParentDestinatarios = toTipoParentDestinatarios;
            this.CrearEstructura();
        }

        public DestinatariosBase(TipoParentDestinatarios toTipoParentDestinatarios, string tcCodigo)
        {
            // Same order as the other constructor: the parent kind is set first because
            // CrearEstructura depends on it.
            this._TipoParentDestinatarios = toTipoParentDestinatarios;
            this.CrearEstructura();
        }

        #endregion Constructor Destructor

        #region Miembros ...

        /// <summary>
        /// Virtual, so a derived collection can replace the table and the column mapping.
        /// Properties are registered with _AddCampoTRel, giving the line property name, the column
        /// name, the visible, updatable and editable flags, and then an optional caption, grid type
        /// and width.
        /// </summary>
        protected virtual void CrearEstructura()
        {
            // DataBase/Tabla
            this._DataBase = "Gestion";

            // A recipient group uses "d_grude". Any other parent kind, including Comunicado, uses
            // "d_comuni". _Load also uses this name to qualify the clave column in its exclusion
            // subqueries.
            this._Tabla = this._TipoParentDestinatarios == TipoParentDestinatarios.GrupoDestinatarios ? "d_grude" : "d_comuni";

            // Orden y Condicion
            this._OrdenarPor = "";
            // Left empty here. For a Comunicado parent, _Load overwrites it on every load. For
            // other parent kinds it is left as it is.
            this._Condicion = "";

            // Titulo del Mantenimiento en la ventana de Seleccion
            this._Titulo_Browser = "";

            #region campos TRel
            
            // claves
            /// Campo clave '_Empresa'
            if (this._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                // Under a communication, _Empresa maps to its own "Empresa" column and is written
                // back. Under a group, it reads the "Codigo" column and is not written, so it and
                // _CodigoEntidad share that column but only _CodigoEntidad is saved.
                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            }
            else
            {
                this._AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No);
            }
            this._AddCampoTRel("_CodigoEntidad", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            // The line-number column is spelled "Linia" in the communication table and "Linea" in
            // the group table. The column is typed as numeric for the grid.
            this._AddCampoTRel("_Linea", 
                this._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado ? "Linia" : "Linea", 
                ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número);

            // campos no clave        
            if (this._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                // Defaults used when no principal maintenance is attached yet: the email caption
                // with width 15.
                string lcTextoEmail = "Email destino";
                int lnAnchoEnvio = 15;

                // When a principal is attached, it is cast to Comunicados, so under a Comunicado
                // parent the principal must be that type or the cast throws. Email sending keeps
                // the caption "Email destino" and width 15. Any other sending type uses "Dirección
                // destino" and width 25.
                if (this._ewMantePrincipal != null)
                {
                    Comunicados loComunicados = (Comunicados)this._ewMantePrincipal;

                    lcTextoEmail = (loComunicados._TipoEnvio == TipoEnvioComunicados.EMail ? "Email destino" : "Dirección destino");

                    lnAnchoEnvio = (loComunicados._TipoEnvio == TipoEnvioComunicados.EMail ? 15 : 25);
                }

                // The destination is the only visible, editable, updatable text column. Its
                // caption and width depend on the sending type chosen above.
                this._AddCampoTRel("_Destino", "Destino", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, lcTextoEmail, gridColumnsTypes.Texto, null, lnAnchoEnvio);
                this._AddCampoTRel("_FechaEnvio", "F_envio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "F.Envío", gridColumnsTypes.Fecha);

                // Selection and send-result flags are hidden from the grid but still updatable, so
                // their values are saved with the line.
                this._AddCampoTRel("_Sel", "Sel", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Sel", gridColumnsTypes.Lógico);
                this._AddCampoTRel("_Envio_Ok", "Envio_ok", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Envio_Ok", gridColumnsTypes.Lógico);
            }

            // These fields are registered with an empty column name and are not updatable. They
            // are shown in the grid from the line object's values but are not written back. The
            // last argument is the column width.
            this._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto, null, 20);
            this._AddCampoTRel("_Cif", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Cif", gridColumnsTypes.Texto, null, 8);
            this._AddCampoTRel("_Direccion", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Dirección", gridColumnsTypes.Texto, null, 20);
            this._AddCampoTRel("_CodPos", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "C.Postal", gridColumnsTypes.Texto, null, 5);
            this._AddCampoTRel("_Poblacion", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Población", gridColumnsTypes.Texto, null, 20);
            this._AddCampoTRel("_Provincia", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Provincia", gridColumnsTypes.Texto, null, 20);
            this._AddCampoTRel("_Email", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Email", gridColumnsTypes.Texto, null, 20);
            this._AddCampoTRel("_Telefono", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Teléfono", gridColumnsTypes.Texto, null, 10);
            #endregion
        }

        /// <summary>
        /// Assigns consecutive _ColumnOrder values in list order. A name missing from
        /// _ListDefCampos is skipped without using up a position. Example: ["_Nombre", "_X",
        /// "_Cif"] with "_X" unknown gives _Nombre 0 and _Cif 1.
        /// </summary>
        protected void ordenarPropiedades(List<string> tlstPropiedadesOrdenadas)
        {
            ewCampoTRel loCampo;
            int lnPosicion;

            lnPosicion = 0;

            foreach (string lcMiembro in tlstPropiedadesOrdenadas)
            {
                if (this._ListDefCampos.TryGetValue(lcMiembro, out loCampo))
                {
                    loCampo._ColumnOrder = lnPosicion;
                    lnPosicion++;
                }
            }
        }

        /// <summary>
        /// Only for a Comunicado parent, this builds _Condicion before calling the base load. The
        /// order matters: the base load reads the condition, so assigning it after base._Load would
        /// not filter the lines just read.
        /// </summary>
        public override void _Load()
        {            
            if (this._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                bool llRGPD;
                string lcFalse;
                string lcCondicion;
                string lcCamposBloqueadoEnvioComun;
                string lcCodEnti;
                string lcDatabase;
                Comunicados loComunicado;

                // Checked once per load. The RGPD exclusion clauses are added only when this
                // module is active.
                llRGPD = EW_GLOBAL._ModuloActivo("RGPD");
                // Starts the condition with the selected flag equal to SQL true. Every later
                // clause is appended with " and ", so this first term must stay in place for the
                // string to remain valid SQL.
                lcFalse = " sel=" + DB.SQLTrue() + " ";
                // _ewMantePrincipal must be a Comunicados here. The sending type and recipient
                // type used below come from it.
                loComunicado = (Comunicados)this._ewMantePrincipal;
                lcCamposBloqueadoEnvioComun = "";
                // A recipient counts as blocked only when its no-send flag is true, its block date
                // is set, and that date is on or before today. Email uses the email flag and date
                // columns; any other sending type uses the print columns.
                // entidadBloqueadaComunicados applies the same rule to a single code.
                if (loComunicado._TipoEnvio == TipoEnvioComunicados.EMail)
                {
                    lcCamposBloqueadoEnvioComun = " (nocomuema=" + DB.SQLTrue() + " and fbloqnoema is not null and fbloqnoema<=CAST(GETDATE() AS Date)) ";
                }
                else
                {
                    lcCamposBloqueadoEnvioComun = " (nocomucar=" + DB.SQLTrue() + " and fbloqnocar is not null and fbloqnocar<=CAST(GETDATE() AS Date)) ";
                }
                lcCodEnti = "";
                lcCondicion = "";
                lcDatabase = "";
                // Selects the source table per recipient type. The five simple types use one
                // table. CuentasContables checks both the client and supplier tables. Any other
                // type keeps only the selected-flag condition.
                switch (loComunicado._TipoDestinatarios)
                {
                    case TipoDestinatarios.Clientes:
                    case TipoDestinatarios.Proveedores:
                    case TipoDestinatarios.ClientesPotenciales:
                    case TipoDestinatarios.Vendedores: 
                    case TipoDestinatarios.Usuarios:
                        // Picks the database, table and entity code for the simple types. Usuarios
                        // reads from the "comunes" database and has an empty entity code, so the
                        // RGPD clause below is never added for users.
                        switch (loComunicado._TipoDestinatarios)
                        {
                            case TipoDestinatarios.Clientes:
                                lcDatabase = "gestion";
                                lcCondicion = "clientes";
                                lcCodEnti = "00000001";
                                break;
                            case TipoDestinatarios.Proveedores:
                                lcDatabase = "gestion";
                                lcCondicion = "proveed";
                                lcCodEnti = "00000007";
                                break;
                            case TipoDestinatarios.ClientesPotenciales:
                                lcDatabase = "gestion";
                                lcCondicion = "prclient";
                                lcCodEnti = "00000002";
                                break;
                            case TipoDestinatarios.Vendedores:
                                lcDatabase = "gestion";
                                lcCondicion = "vendedor";
                                lcCodEnti = "00000008";
                                break;
                            case TipoDestinatarios.Usuarios:
                                lcDatabase = "comunes";
                                lcCondicion = "usuarios";
                                lcCodEnti = "";
                                break; 
                        }
                        // Excludes lines whose trimmed clave appears among the codes the source
                        // table marks as blocked. Example for Clientes by email: " sel=<true> and
                        // ltrim(rtrim(d_comuni.clave)) not in (select codigo from <clientes> where
                        // (nocomuema=<true> and fbloqnoema is not null and fbloqnoema<=today))".
                        lcFalse += " and ltrim(rtrim(" + this._Tabla.Trim() + ".clave))" + " not in (select codigo " +
                                                                " from " + DB.SQLDatabase(lcDatabase, lcCondicion) + 
                                                                " where " + lcCamposBloqueadoEnvioComun + ")";

                        // Adds a second exclusion from the RGPD TRATAENT table. It matches the
                        // type's entity code and this company, with the send block flag true and a
                        // start date set and not later than today.
                        if (llRGPD && !string.IsNullOrWhiteSpace(lcCodEnti))
                        {
                            lcFalse += " and ltrim(rtrim(" + this._Tabla.Trim() + ".clave))" + " not in (select ltrim(rtrim(codigo)) as codigo " +
                                                                    " from " + DB.SQLDatabase("RGPD", "TRATAENT") +  
                                                                    " where codent=" + DB.SQLString(lcCodEnti) +
                                                                    " and empresa=" + DB.SQLString(this._lcEmpresa) +
                                                                    " and  blqenvco=" + DB.SQLTrue() + 
                                                                    " and fbloqini is not null and fbloqini <= CAST(GETDATE() AS Date) )";
                        }

                        break;
                    // An account code may belong to either a client or a supplier, so the blocked
                    // codes of both tables are combined with a union in a single subquery.
                    case TipoDestinatarios.CuentasContables:
                        lcFalse += " and ltrim(rtrim(" + this._Tabla.Trim() + ".clave))" + " not in " +
                                                                "(select codigo " +
                                                                " from " + DB.SQLDatabase("gestion", "clientes") +
                                                                " where " + lcCamposBloqueadoEnvioComun + 
                                                                "union " +
                                                                " select codigo" +
                                                                " from " + DB.SQLDatabase("gestion", "proveed") +
                                                                " where " + lcCamposBloqueadoEnvioComun + ")";

                        // The RGPD exclusion for accounts matches any of three entity codes, not
                        // just one, and uses the same company and date rule as the simple types.
                        if (llRGPD)
                        {
                            string lcCodEntiCli;
                            string lcCodEntiPro;
                            string lcCodEntiCuentas;

                            lcCodEntiCli = "00000001";
                            lcCodEntiPro = "00000007";
                            lcCodEntiCuentas = "00000003";
                            lcFalse += " and ltrim(rtrim(" + this._Tabla.Trim() + ".clave))" + " not in (select ltrim(rtrim(codigo)) as codigo " +
                                                                    " from " + DB.SQLDatabase("RGPD", "TRATAENT") +
                                                                    " where (codent=" + DB.SQLString(lcCodEntiCli) + " or " +
                                                                    " codent = " + DB.SQLString(lcCodEntiPro) + " or " +
                                                                    " codent = " + DB.SQLString(lcCodEntiCuentas) + ")" +
                                                                    " and  empresa=" + DB.SQLString(this._lcEmpresa) +
                                                                    " and  blqenvco=" + DB.SQLTrue() +
                                                                    " and fbloqini is not null and fbloqini <= CAST(GETDATE() AS Date) )";
                        }
                        break;
                    // Any other recipient type keeps only the selected-flag condition.
                    default:
                        break;
                }

                // Replaces any earlier condition, so each load rebuilds it from the current
                // sending type and recipient type.
                this._Condicion = lcFalse;
            }
            
            // Runs for every parent kind. Only a Comunicado parent has had its condition rebuilt
            // above.
            base._Load();
        }

        public bool _ExisteItem(string tcCodigo)
        {
            // Compares trimmed codes with exact case. tcCodigo must not be null, because Trim is
            // called on it.
            return this._Items.Where(x => x._Codigo.Trim() == tcCodigo.Trim()).Count() > 0;
        }

        public void _NewItem(string tcCodigo)
        {
            // Delegates to newItem, which may reuse a blank current line instead of adding one.
            // The line it returns is discarded.
            this.newItem(tcCodigo);
        }

        public bool _BorrarRegistro(string tcCodigo)
        {
            // Only the first line whose trimmed code matches is removed. Returns false when
            // nothing matches. Example: with two lines coded "C1", one call leaves one "C1" line
            // in place.
            _LinTRel loItem = this._Items.Where(x => x._Codigo.Trim() == tcCodigo.Trim()).FirstOrDefault();

            if (loItem != null)
            {
                return this._Items.Remove(loItem);
            }
            return false;
        }

        /// <summary>
        /// Only meaningful for a communication, where _Destino is a stored column.
        /// </summary>
        public void _BorrarDestinoTodosRegistros()
        {
            if (this._TipoParentDestinatarios != TipoParentDestinatarios.Comunicado)
            {
                return;
            }

            foreach (_LinTRel loItem in this._Items)
            {
                // An empty value passes through the _Destino setter with no validation, so every
                // line is cleared even when no principal is attached.
                loItem._Destino = "";
            }
        }

        public void _BorrarRegistros()
        {
            // Removes every line whatever the parent kind.
            this._Items.Clear();
        }
        
        /// <summary>
        /// Fills _Destino with an email address per line, either from the line's own _Email or
        /// _EmailFactura or, with tlGetEmailsFromBd, from the recipient type's source table. The
        /// result is then copied into _Email.
        /// </summary>
        public void _RellenarColumnaEmailNormal(bool tlEmailFactura, bool tlGetEmailsFromBd) 
        {
            DataTable loTableEmail;

            if (this._TipoParentDestinatarios != TipoParentDestinatarios.Comunicado)
            {
                return;
            }

            loTableEmail = new DataTable();

            // Every query returns the columns codigo, email and email_f so the lookup below works
            // for any type. Tables without an invoice email return space(150) as email_f. Prospect
            // codes are cast to char and trimmed so they can be compared as text against _Codigo.
            if (tlGetEmailsFromBd)
            {
                switch (((IEntidadConDestinatarios)this._ewMantePrincipal)._TipoDestinatarios)
                {
                    case TipoDestinatarios.Clientes:
                        DB.SQLExec("select codigo, email, email_f from " + DB.SQLDatabase("gestion", "clientes") +
                                    " where email!='' or email_f!=''", ref loTableEmail);
                        break;
                    case TipoDestinatarios.Proveedores:
                        DB.SQLExec("select codigo, email, space(150) as email_f from " + DB.SQLDatabase("gestion", "proveed") +
                                    " where email!=''", ref loTableEmail);
                        break;
                    case TipoDestinatarios.ClientesPotenciales:
                        DB.SQLExec("select RTRIM(LTRIM(CAST(codigo as char))) as codigo, email, space(150) as email_f from " + DB.SQLDatabase("gestion", "prclient") +
                                    " where email!=''", ref loTableEmail);
                        break;
                    // "union all" keeps duplicates, so a code found in several of the client,
                    // supplier and account tables gives several rows. Only the first row found is
                    // used below.
                    case TipoDestinatarios.CuentasContables:
                        DB.SQLExec("select codigo, email, email_f from " + DB.SQLDatabase("gestion", "clientes") +
                                    " where email!='' or email_f!='' " +
                                    " union all" +
                                    " select codigo, email, space(150) as email_f from " + DB.SQLDatabase("gestion", "proveed") +
                                    " where email!='' " +
                                    "union all " +
                                    "select codigo, email, space(150) as email_f from " + DB.SQLDatabase("gestion", "cuentas") +
                                    " where email!='' ", ref loTableEmail);
                        break;
                    case TipoDestinatarios.Vendedores:
                        DB.SQLExec("select codigo, email, space(150) as email_f from " + DB.SQLDatabase("gestion", "vendedor") +
                                    " where email!=''", ref loTableEmail);
                        break;
                    case TipoDestinatarios.Usuarios:
                        DB.SQLExec("select codigo, mail as email, space(150) as email_f from " + DB.SQLDatabase("comunes", "usuarios") +
                                   " where mail!=''", ref loTableEmail);
                        break;
                    // An unlisted recipient type runs no query, so the lookup finds nothing and
                    // _Destino keeps its value.
                    default:
                        break;
                }
            }

            foreach (_LinTRel loItem in this._Items)
            {
                if (!tlGetEmailsFromBd)
                {                    
                    // Without the database, the destination comes from the line's own fields,
                    // chosen by tlEmailFactura.
                    loItem._Destino = (tlEmailFactura ? loItem._EmailFactura : loItem._Email);
                }
                else
                {
                    // Looks up the rows for this line's code in the loaded table.
                    DataRow[] laRows = loTableEmail.Select("codigo='" + loItem._Codigo + "'");

                    // With no matching row, _Destino is left unchanged.
                    if (laRows.Count() > 0)
                    {
                        // Uses only the first row. When tlEmailFactura is set and the source
                        // returned space(150) as email_f, the value is all whitespace, and the
                        // _Destino setter stores it without validation.
                        loItem._Destino = Convert.ToString((tlEmailFactura ? laRows[0]["email_f"] : laRows[0]["email"]));
                    }
                }

                // Runs for every line, so _Email ends up equal to _Destino even when no row
                // matched. If the setter rejected an email as malformed, _Email copies the
                // previous destination instead.
                loItem._Email = loItem._Destino;
            }

            //Liberar memoria de la tabla temporal Email
            FUNCTIONS._DisposeDatatable(loTableEmail);
        }

        ///-------------------------------------------------------------------------------------------------
        /// @fn     _RellenarColumnaEmailPorCargo
        ///
        /// @brief	Rellena el email de contacto de acuerdo con el cargo
        ///         seleccionado.  tlTodosRegistros indica si hay que aplicar el email del cargo a toda la
        /// 		columna de emails (true) o bien solamente a la linea actual del grid (false)
        ///-------------------------------------------------------------------------------------------------
        
        public void _RellenarColumnaEmailPorCargo(string tcCargo, bool tlTodosRegistros, object toLinia, string tcCodigo)
        {
            // Working tables: one per source (client contacts and supplier contacts) and one that
            // points at whichever of them is used for the lookup.
            DataTable loTableEmail;
            DataTable loTableEmailCon;
            DataTable loTableEmailPro;

            if (this._TipoParentDestinatarios != TipoParentDestinatarios.Comunicado)
            {
                return;
            }

            // Without a job title (cargo) there is nothing to match, so no line is touched.
            if (string.IsNullOrWhiteSpace(tcCargo))
            {
                return;
            }

            // Both contact tables start empty. For a recipient type with no query below, the empty
            // supplier table is used for the lookup, so every processed line has its destination
            // and email cleared.
            loTableEmail = null;
            loTableEmailCon = new DataTable();
            loTableEmailPro = new DataTable();

            IEntidadConDestinatarios loEntidadPrincipal = (IEntidadConDestinatarios)this._ewMantePrincipal;

            if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.Clientes || loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.CuentasContables)
            {
                // In single-line mode the filter is limited to that client. Example with tcCodigo
                // "C1" and cargo "GER": "where cliente='C1' and cargo='GER' and email!=''". In
                // all-lines mode only the cargo and email terms remain.
                DB.SQLExec("select cliente as codigo, cargo, email from " + DB.SQLDatabase("gestion", "contlf_cli") +
                    " where " + (!tlTodosRegistros ? "cliente=" + DB.SQLString(tcCodigo) : "") + " " + (!tlTodosRegistros ? " and " : " ") +
                    " cargo =" + DB.SQLString(tcCargo) + " and email!='' ", ref loTableEmailCon);
            }

            if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.Proveedores || loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.CuentasContables)
            {
                // Same filter shape for supplier contacts, keyed by proveedor and aliased to
                // codigo so both tables share a column layout.
                DB.SQLExec("select proveedor as codigo, cargo, email from " + DB.SQLDatabase("gestion", "contlf_pro") +
                    " where " + (!tlTodosRegistros ? "proveedor=" + DB.SQLString(tcCodigo) : "") + " " + (!tlTodosRegistros ? " and " : " ") +
                    " cargo =" + DB.SQLString(tcCargo) + " and email!='' ", ref loTableEmailPro);
            }

            if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.CuentasContables)
            {
                // For accounts, supplier contact rows are appended to the client table. Both
                // tables have the same codigo, cargo and email columns, so the merge adds rows,
                // not new columns.
                loTableEmailCon.Merge(loTableEmailPro, true, MissingSchemaAction.Add);
                loTableEmail = loTableEmailCon;
            }
            else if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.Clientes)
            {
                loTableEmail = loTableEmailCon;
            }
            else
            {
                loTableEmail = loTableEmailPro;
            }

            BindingList<_LinTRel> loItems = null;
            // With tlTodosRegistros, every line is processed. Otherwise a one-item list holds
            // toLinia, so the object passed in is the one that gets modified.
            if (tlTodosRegistros)
            {
                loItems = this._Items;
            }
            else
            {
                loItems = new BindingList<_LinTRel>();
                // The dynamic cast binds at run time, so toLinia must be an instance of the line
                // type or the Add call throws.
                loItems.Add((dynamic)toLinia);
            }

            string lcEmailDestinoOrigen;
            string lcEmailCargoOrigen;
            string lcValorActual;
            int lnContadorLinea;

            lcEmailDestinoOrigen = "";
            lcEmailCargoOrigen = "";
            lcValorActual = "";
            lnContadorLinea = 0;

            //Rellenamos email
            foreach (_LinTRel loLinea in loItems)
            {
                // Gets every contact row with this job title for the line's code.
                DataRow[] laRows = loTableEmail.Select("codigo='" + loLinea._Codigo + "'");

                if (laRows.Count() > 0)
                {
                    // The accumulators are reset for each line so addresses from the previous line
                    // do not leak into this one.
                    lcEmailDestinoOrigen = "";
                    lcEmailCargoOrigen = "";
                    lnContadorLinea = 0;
                    foreach (DataRow loRow in laRows)
                    {                        
                        lcValorActual = Convert.ToString((loRow["email"])).Trim();

                        lcEmailDestinoOrigen += lcValorActual + ";";

                        if (lnContadorLinea == 0)
                        {
                            lcEmailCargoOrigen = lcValorActual;
                        }

                        lnContadorLinea++;
                    }

                    if (!string.IsNullOrWhiteSpace(lcEmailDestinoOrigen))
                    {
                        // Drops the trailing ";" left by the loop.
                        lcEmailDestinoOrigen = lcEmailDestinoOrigen.Substring(0, lcEmailDestinoOrigen.Length - 1);

                        loLinea._Destino = lcEmailDestinoOrigen;
                        loLinea._Email = lcEmailCargoOrigen;
                    }
                }
                else
                {
                    // A line with no contact of that job title loses both its destination and its
                    // email.
                    loLinea._Destino = "";
                    loLinea._Email = "";
                }
            }

            //Liberar memoria de la tabla temporal Email
            FUNCTIONS._DisposeDatatable(loTableEmail);
            // The individual contact tables are released as well as the lookup table.
            FUNCTIONS._DisposeDatatable(loTableEmailCon);
            FUNCTIONS._DisposeDatatable(loTableEmailPro);
        }

        /// <summary>
        /// Fills _Destino with a postal address, either composed from the line's own address fields
        /// or, with tlGetDirsFromBd, read from the recipient type's source table.
        /// </summary>
        public void _RellenarColumnaDirPostalNormal(bool tlGetDirsFromBd)
        {
            DataTable loTableDirecciones;

            if (this._TipoParentDestinatarios != TipoParentDestinatarios.Comunicado)
            {
                return;
            }

            loTableDirecciones = new DataTable();

            if (tlGetDirsFromBd)
            {
                switch (((IEntidadConDestinatarios)this._ewMantePrincipal)._TipoDestinatarios)
                {
                    case TipoDestinatarios.Clientes:
                        // Each query returns the same five columns and only rows with at least one
                        // non-empty address part.
                        DB.SQLExec("select codigo, direccion, codpost, poblacion, provincia from " + DB.SQLDatabase("gestion", "clientes") +
                                    " where direccion!='' or codpost!='' or poblacion!='' or provincia!=''", ref loTableDirecciones);
                        break;
                    case TipoDestinatarios.Proveedores:
                        DB.SQLExec("select codigo, direccion, codpost, poblacion, provincia from " + DB.SQLDatabase("gestion", "proveed") +
                                    " where direccion!='' or codpost!='' or poblacion!='' or provincia!=''", ref loTableDirecciones);
                        break;
                    case TipoDestinatarios.ClientesPotenciales:
                        DB.SQLExec("select RTRIM(LTRIM(CAST(codigo as char))) as codigo, direccion, codpost, poblacion, provincia from " + DB.SQLDatabase("gestion", "prclient") +
                                    " where direccion!='' or codpost!='' or poblacion!='' or provincia!=''", ref loTableDirecciones);
                        break;
                    case TipoDestinatarios.CuentasContables:
                        // For accounts, client, supplier and account addresses are combined with
                        // "union", which removes rows that are identical in all five columns.
                        DB.SQLExec("select codigo, direccion, codpost, poblacion, provincia from " + DB.SQLDatabase("gestion", "clientes") +
                                    " where direccion!='' or codpost!='' or poblacion!='' or provincia!='' " +
                                    "union " +
                                    "select codigo, direccion, codpost, poblacion, provincia from " + DB.SQLDatabase("gestion", "proveed") +
                                    " where direccion!='' or codpost!='' or poblacion!='' or provincia!='' " +
                                    "union " +
                                    "select codigo, direccion, codpost, poblacion, provincia from " + DB.SQLDatabase("gestion", "cuentas") +
                                    " where direccion!='' or codpost!='' or poblacion!='' or provincia!=''", ref loTableDirecciones);
                        break;
                    case TipoDestinatarios.Vendedores:
                        DB.SQLExec("select codigo, direccion, codpost, poblacion, provincia from " + DB.SQLDatabase("gestion", "vendedor") +
                                    " where direccion!='' or codpost!='' or poblacion!='' or provincia!=''", ref loTableDirecciones);
                        break;
                    case TipoDestinatarios.Usuarios:
                        DB.SQLExec("select codigo, direccion, codpost, poblacion, provincia from " + DB.SQLDatabase("comunes", "usuarios") +
                                    " where direccion!='' or codpost!='' or poblacion!='' or provincia!=''", ref loTableDirecciones);
                        break;
                    // An unlisted recipient type runs no query, so no line finds a row and every
                    // line keeps its destination.
                    default:
                        break;
                }
            }

            foreach (_LinTRel loItem in this._Items)
            {
                if (!tlGetDirsFromBd)
                {
                    // Joins the trimmed parts with single spaces. Example: "Calle 1", "08001",
                    // "Barcelona", "Barcelona" gives "Calle 1 08001 Barcelona Barcelona".
                    loItem._Destino = loItem._Direccion.Trim() + " " + loItem._CodPos.Trim() + " " + loItem._Poblacion.Trim() + " " + loItem._Provincia.Trim();
                }
                else
                {
                    DataRow[] laRows = loTableDirecciones.Select("codigo='" + loItem._Codigo+ "'");

                    // When no row matches, the line is left unchanged. This differs from
                    // _RellenarColumnaDirPostalPorTipo, which clears the line.
                    if (laRows.Count() > 0)
                    {
                        // The first three parts are trimmed; the province is added as read.
                        loItem._Destino = Convert.ToString((laRows[0]["direccion"])).Trim() + " " + 
                                          Convert.ToString((laRows[0]["codpost"])).Trim() + " " +
                                          Convert.ToString((laRows[0]["poblacion"])).Trim() + " " +
                                          Convert.ToString((laRows[0]["provincia"]));

                        // The four address fields are stored exactly as read from the first
                        // matching row, without trimming.
                        loItem._Direccion = Convert.ToString((laRows[0]["direccion"]));
                        loItem._CodPos = Convert.ToString((laRows[0]["codpost"]));
                        loItem._Poblacion = Convert.ToString((laRows[0]["poblacion"]));
                        loItem._Provincia= Convert.ToString((laRows[0]["provincia"]));
                    }
                }
            }

            //Liberar memoria de la tabla temporal
            FUNCTIONS._DisposeDatatable(loTableDirecciones);
        }

        /// <summary>
        /// Fills _Destino from the delivery address of a given type (tcTipoDireccion). The type is
        /// matched by its description text against the client or supplier address-type enums. Like
        /// the job-title method, it works on all lines or on the single line toLinia.
        /// </summary>
        public void _RellenarColumnaDirPostalPorTipo(string tcTipoDireccion, bool tlTodosRegistros, object toLinia, string tcCodigo)
        {
            DataTable loTablaDirPostal;
            DataTable loTablaDirPostalCli;
            DataTable loTablaDirPostalPro;
            bool llCargadaDirPostalCli = false;
            bool llCargadaDirPostalPro = false;

            if (this._TipoParentDestinatarios != TipoParentDestinatarios.Comunicado)
            {
                return;
            }

            // Without an address type nothing can be matched, so no line changes.
            if (string.IsNullOrWhiteSpace(tcTipoDireccion))
            {
                return;
            }

            loTablaDirPostal = new DataTable();
            loTablaDirPostalCli = new DataTable();
            loTablaDirPostalPro = new DataTable();

            IEntidadConDestinatarios loEntidadPrincipal;
            
            loEntidadPrincipal = (IEntidadConDestinatarios)this._ewMantePrincipal;
            
            if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.Clientes || loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.CuentasContables)
            {
                Nullable<brinoria.cliente.Cliente.Direcciones.TiposDirecciones> lnTipo;
                lnTipo = null;

                // Compares each enum value's description with tcTipoDireccion, case-insensitively
                // after trimming. The first match wins, and the client query runs only if some
                // value matched.
                foreach (brinoria.cliente.Cliente.Direcciones.TiposDirecciones lnTipoAuxiliar in Enum.GetValues(typeof(brinoria.cliente.Cliente.Direcciones.TiposDirecciones)))
                {
                    if (FUNCTIONS._GetEnumDescription(lnTipoAuxiliar).ToUpper().Trim() == tcTipoDireccion.ToUpper().Trim())
                    {
                        lnTipo = lnTipoAuxiliar;
                        llCargadaDirPostalCli = true;
                        break;
                    }
                }

                if (llCargadaDirPostalCli)
                {
                    // Converts the nullable enum to its underlying integer, which is then put into
                    // the filter through DB.SQLString.
                    int nTipo = Convert.ToInt32(lnTipo);

                    // Example in single-line mode with tcCodigo "C1": "where cliente='C1' and
                    // tipo=<n>". In all-lines mode only the tipo term remains.
                    DB.SQLExec("select cliente as codigo, tipo, direccion, codpos, poblacion, provincia from " + DB.SQLDatabase("gestion", "env_cli") +
                        " where " + (!tlTodosRegistros ? "cliente=" + DB.SQLString(tcCodigo) : "") + " " + (!tlTodosRegistros ? " and " : " ") +
                        " tipo=" + DB.SQLString(nTipo) + " ", ref loTablaDirPostalCli);
                }
            }

            if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.Proveedores || loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.CuentasContables)
            {
                Nullable<brinoria.docscompra.Proveedor.Direcciones.TiposDirecciones> lnTipo;
                lnTipo = null;

                // The same description lookup against the supplier address-type enum. For accounts
                // both lookups run, and each loads only when its own enum has a matching
                // description.
                foreach (brinoria.docscompra.Proveedor.Direcciones.TiposDirecciones lnTipoAuxiliar in Enum.GetValues(typeof(brinoria.docscompra.Proveedor.Direcciones.TiposDirecciones)))
                {
                    if (FUNCTIONS._GetEnumDescription(lnTipoAuxiliar).ToUpper().Trim() == tcTipoDireccion.ToUpper().Trim())
                    {
                        lnTipo = lnTipoAuxiliar;
                        llCargadaDirPostalPro = true;
                        break;
                    }
                }

                if (llCargadaDirPostalPro)
                {
                    int nTipo = Convert.ToInt32(lnTipo);

                    DB.SQLExec("select proveedor as codigo, tipo, direccion, codpos, poblacion, provincia from " + DB.SQLDatabase("gestion", "env_pro") +
                        " where " + (!tlTodosRegistros ? "proveedor=" + DB.SQLString(tcCodigo) : "") + " " + (!tlTodosRegistros ? " and " : " ") +
                        " tipo=" + DB.SQLString(nTipo) + " ", ref loTablaDirPostalPro);
                }
            }

            // If the description matched neither enum, or the recipient type is not client,
            // supplier or account, the method returns without touching any line.
            if (!llCargadaDirPostalCli && !llCargadaDirPostalPro)
            {
                return;
            }            

            if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.CuentasContables)
            {
                // For accounts, supplier address rows are appended to the client table. Both have
                // the same six columns.
                loTablaDirPostalCli.Merge(loTablaDirPostalPro, true, MissingSchemaAction.Add);
                loTablaDirPostal = loTablaDirPostalCli;
            }
            else if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.Clientes)
            {
                loTablaDirPostal = loTablaDirPostalCli;
            }
            else
            {
                loTablaDirPostal = loTablaDirPostalPro;
            }

            BindingList<_LinTRel> loItems = null;
            if (tlTodosRegistros)
            {
                loItems = this._Items;
            }
            else
            {
                loItems = new BindingList<_LinTRel>();
                loItems.Add((dynamic)toLinia);
            }

            string lcDireccion;
            string lcPostal;
            string lcPoblacion;
            string lcProvincia;

            lcDireccion = "";
            lcPostal = "";
            lcPoblacion = "";
            lcProvincia = "";

            //Rellenamos Direccion Postal
            foreach (_LinTRel loLinea in loItems)
            {
                // Only the first matching row is used. All four parts are trimmed before being
                // stored.
                DataRow[] laRows = loTablaDirPostal.Select("codigo='" + loLinea._Codigo + "'");

                if (laRows.Count() > 0)
                {
                    lcDireccion = Convert.ToString((laRows[0]["direccion"])).Trim();
                    lcPostal = Convert.ToString((laRows[0]["codpos"])).Trim();
                    lcPoblacion = Convert.ToString((laRows[0]["poblacion"])).Trim();
                    lcProvincia = Convert.ToString((laRows[0]["provincia"])).Trim();

                    // The destination joins the parts with single spaces, and the individual
                    // address fields are updated to match.
                    loLinea._Destino = lcDireccion + " " + lcPostal + " " + lcPoblacion + " " + lcProvincia;
                    loLinea._Direccion = lcDireccion;
                    loLinea._CodPos = lcPostal;
                    loLinea._Poblacion = lcPoblacion;
                    loLinea._Provincia = lcProvincia;
                }
                else
                {
                    // A line with no address of that type has its destination and all address
                    // fields cleared.
                    loLinea._Destino = "";                    
                    loLinea._Direccion = "";
                    loLinea._CodPos = "";
                    loLinea._Poblacion = "";
                    loLinea._Provincia = "";
                }
            }

            //Liberar memoria de las tablas temporales
            FUNCTIONS._DisposeDatatable(loTablaDirPostal);
            // The source tables are released after the lookup table.
            FUNCTIONS._DisposeDatatable(loTablaDirPostalCli);
            FUNCTIONS._DisposeDatatable(loTablaDirPostalPro);
        }
        
        public List<string> _ListaCodigos()
        {
            // Returns the codes of non-blank lines as stored, without trimming, in grid order.
            return this._Items.Where(x => !string.IsNullOrWhiteSpace(x._Codigo)).Select(x => x._Codigo).ToList();
        }

        public System.Type _GetLineBaseTypeLine()
        {
            // Returns the concrete line type this collection was built with.
            return typeof(_LinTRel);
        }

        public List<IDestinatario> _GetListaDestinatarios()
        {
            // Includes blank filler lines. The cast works because the type constraint requires
            // every line to implement IDestinatario.
            return this._Items.Cast<IDestinatario>().ToList();
        }

        public IDestinatario _GetItem(string tcCodigo)
        {           
            // Returns the first line whose trimmed code matches, or null when none does. tcCodigo
            // must not be null.
            return this._Items.Where(x => x._Codigo.Trim() == tcCodigo.Trim()).Cast<IDestinatario>().FirstOrDefault();
        }

        public string _GetFirstCodigo()
        {
            // Returns the trimmed code of the first line even if it is blank. A missing or empty
            // item list gives "".
            if (this._Items != null && this._Items.Count > 0)
            {
                return this._Items[0]._Codigo.Trim();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Reuses the current line when it is a blank filler line; otherwise it adds a new line
        /// through the base _NewItem(-1). Assigning _Codigo runs the full setter, which can reject
        /// the code, so the returned line may not hold tcCodigo.
        /// </summary>
        private _LinTRel newItem(string tcCodigo)
        {
            _LinTRel loLinea = default(_LinTRel);

            if (this._CurrentItem == null || !string.IsNullOrWhiteSpace(this._CurrentItem._Codigo))
            {
                _LinTRel lnUltLinea = this._NewItem(-1);
                lnUltLinea._Codigo = tcCodigo;
                loLinea = lnUltLinea;
            }
            else
            {
                this._CurrentItem._Codigo = tcCodigo;
                loLinea = this._CurrentItem;
            }

            return loLinea;
        }

        #endregion Miembros ...

        /// <summary>
        /// One recipient line. Its _Codigo and _Destino setters validate against the owning
        /// collection and its principal maintenance, and _FechaEnvio protects the sent state.
        /// </summary>
        public class DestinatarioBase : ILinTRel, IDestinatario
        {
            #region Miembros

            // campos originales            
            protected string _cEmpresa = "";
            protected string _cCodigoEntidad = "";
            protected int _nLinea;
            protected DateTime? _dFechaEnvio;
            /// <summary>
            /// New lines start selected, matching the sel condition that _Load puts on
            /// communication reloads.
            /// </summary>
            protected bool _lSel = true;
            protected bool _lEnvio_Ok = false;
            protected string _cDestino = "";
            protected string _cCodigo = "";
            protected string _cNombre = "";
            protected string _cCif = "";
            protected string _cDireccion = "";
            protected string _cCodPos = "";
            protected string _cPoblacion = "";
            protected string _cProvincia = "";
            protected string _cEmail = "";
            protected string _cEmailFactura = "";
            protected string _cTelefono = "";

            #endregion Miembros

            #region Propiedades

            ///-------------------------------------------------------------------------------------------------
            /// @property    _Empresa
            ///
            /// @brief   Obtiene/Establece el campo _Empresa
            ///-------------------------------------------------------------------------------------------------	
            public string _Empresa
            {
                get { return _cEmpresa; }
                set { _cEmpresa = value; }
            }

            ///-------------------------------------------------------------------------------------------------
            /// @property    _CodigoEntidad
            ///
            /// @brief   Obtiene/Establece el campo _CodigoEntidad
            ///-------------------------------------------------------------------------------------------------	
            public string _CodigoEntidad
            {
                get { return _cCodigoEntidad; }
                set { _cCodigoEntidad = value; }
            }

            //(ILinTRel)
            ///-------------------------------------------------------------------------------------------------
            /// @property    _Linea
            ///
            /// @brief   Obtiene/Establece el campo _Linea
            ///-------------------------------------------------------------------------------------------------	
            public int _Linea
            {
                get { return _nLinea; }
                set { _nLinea = value; }
            }
            ///-------------------------------------------------------------------------------------------------
            /// @property    _FechaEnvio
            ///
            /// @brief   Obtiene/Establece el campo _FechaEnvio
            ///-------------------------------------------------------------------------------------------------	
            public DateTime? _FechaEnvio
            {
                get { return _dFechaEnvio; }
                set 
                {
                    // The cast of a null _Parent gives null, so a detached line skips the
                    // duplicate test.
                    DestinatariosBase<_LinTRel> loParent = (DestinatariosBase<_LinTRel>)this._Parent;

                    // While the principal is duplicating, the assignment is ignored, so a copied
                    // line keeps its current date (null for a fresh line) and is not marked as
                    // sent.
                    if (loParent != null && loParent._ewMantePrincipal != null && loParent._ewMantePrincipal._IsDuplicar)
                    {
                        return;
                    }

                    _dFechaEnvio = value;
                    // Clearing the date also resets _Envio_Ok. Setting a date leaves _Envio_Ok
                    // unchanged.
                    if (!value.HasValue)
                    {
                        _lEnvio_Ok = false;
                    }
                }
            }

            ///-------------------------------------------------------------------------------------------------
            /// @property    _Sel
            ///
            /// @brief   Obtiene/Establece el campo _Sel
            ///-------------------------------------------------------------------------------------------------	
            public bool _Sel
            {
                get { return _lSel; }
                set { _lSel = value; }
            }
            ///-------------------------------------------------------------------------------------------------
            /// @property    _Envio_Ok
            ///
            /// @brief   Obtiene/Establece el campo _Envio_Ok
            ///-------------------------------------------------------------------------------------------------	
            public bool _Envio_Ok
            {
                get { return _lEnvio_Ok; }
                set { _lEnvio_Ok = value; }
            }

            
            public string _Destino
            {
                get { return _cDestino; }
                set
                {
                    // A blank value skips every check and is stored, which is how the clearing
                    // methods empty the column.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // A non-blank value on a line with no parent, or whose parent has no
                        // principal, is discarded: the setter returns without storing it.
                        if (this._Parent == null)
                        {
                            return;
                        }

                        DestinatariosBase<_LinTRel> loParent = (DestinatariosBase<_LinTRel>)this._Parent;
                        if (loParent._ewMantePrincipal == null)
                        {
                            return;
                        }

                        // Values assigned while the collection is loading are stored without the
                        // email check.
                        if (loParent._bIsLoading == false)
                        {
                            IEntidadConDestinatarios loMantePrincipal;

                            loMantePrincipal = (IEntidadConDestinatarios)loParent._ewMantePrincipal;

                            // The email check applies only to communications sent by email. Postal
                            // destinations are stored as entered.
                            if (loMantePrincipal._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                            {
                                if (((Comunicados)loParent._ewMantePrincipal)._TipoEnvio == TipoEnvioComunicados.EMail)
                                {
                                    if (value.Trim().IndexOf("@") <= 0 ||
                                        value.Trim().IndexOf(".") == -1 ||
                                        value.Trim().IndexOf(".") == value.Trim().Length - 1)
                                    {
                                        // The rejection is reported through the principal's line
                                        // error message, and the previous destination is kept.
                                        loMantePrincipal._Error_Message_LineaDestinatario = "La dirección Email introducida no tiene un formato válido.";
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    _cDestino = value;
                }
            }

            /// <summary>
            /// Virtual so derived lines can change how a code is accepted. The base setter rejects
            /// by falling back to the current code, which later steps then see as "no change".
            /// </summary>
            public virtual string _Codigo
            {
                get { return _cCodigo; }
                set
                {
                    String lcMensaje;

                    // A line with no parent, or whose parent has no principal, ignores the
                    // assignment, so a code can only be set once the line belongs to a collection.
                    if (this._Parent == null)
                    {
                        return;
                    }

                    DestinatariosBase<_LinTRel> loParent = (DestinatariosBase<_LinTRel>)this._Parent;
                    if (loParent._ewMantePrincipal == null)
                    {
                        return;
                    }

                    IEntidadConDestinatarios loEntidadPrincipal;

                    loEntidadPrincipal = (IEntidadConDestinatarios)loParent._ewMantePrincipal;

                    // While duplicating, the code is copied as given with no normalisation or
                    // checks, and rellenarRestoCampos is not called.
                    if (loParent._ewMantePrincipal._IsDuplicar)
                    {
                        if (_cCodigo != value)
                        {
                            _cCodigo = value;
                        }
                        return;
                    }

                    // None of the normalisation or checks in this block run while the collection
                    // is loading, so codes read from the database are kept as stored.
                    if (loParent._bIsLoading == false)
                    {
                        // Rellenar 000000 para clientes, proveedores y CLAC.
                        if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.Clientes ||
                            loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.Proveedores ||
                            loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.CuentasContables)
                        {
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                // Client, supplier and account codes pass through
                                // FUNCTIONS._Punto_Por_Ceros before any check. A blank value is
                                // left as it is.
                                value = FUNCTIONS._Punto_Por_Ceros(value, 0);
                            }

                            //Hacer comprobación si la CC es incorrecta. Pq tiene menos o más dígitos que las cuentas actuales, borrar valor y mostrar mensaje
                            if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.CuentasContables)
                            {
                                // An account code must belong to a client or a supplier. Otherwise
                                // the error is reported and the previous code is kept.
                                if (!esCuentaContableValida(value))
                                {
                                    loEntidadPrincipal._Error_Message_LineaDestinatario = "No ha introducido una cuenta contable válida.\r\n\r\nLa cuenta introducida tiene que ser una cuenta de tipo cliente o proveedor.";
                                    value = _cCodigo;
                                }
                            }
                        }
                        else if (loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.Vendedores)
                        {
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                // Salesperson codes are trimmed and left-padded with '0' to the
                                // configured field length. Example: with a length of 4, "7"
                                // becomes "0007". A longer value is not cut.
                                int lnCampo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));
                                value = value.Trim().PadLeft(lnCampo, '0');
                            }
                        }

                        if (loEntidadPrincipal._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                        {
                            Comunicados loComunicados = (Comunicados)loEntidadPrincipal;

                            Nullable<DateTime> ltFechaBloqueo = null;
                            bool llBloqueoRgpd = false;
                            // Checked on every non-loading assignment to a communication line. A
                            // blocked code sets the error message and reverts to the previous
                            // code, so the baja check below is skipped.
                            if (this.entidadBloqueadaComunicados(loComunicados._TipoDestinatarios, value, loComunicados._TipoEnvio, out ltFechaBloqueo, out llBloqueoRgpd))
                            {
                                // The sending channel is named only for an entity's own block. An
                                // RGPD block gives the message without it.
                                loEntidadPrincipal._Error_Message_LineaDestinatario = "'" + value.Trim() + "' está bloqueado para" +
                                                                                      " envío de comunicados " +
                                                                                      (!llBloqueoRgpd ? (loComunicados._TipoEnvio == TipoEnvioComunicados.EMail ? "por email " : "impresos ") : "") +
                                                                                      "con fecha " +
                                                                                      Convert.ToDateTime(ltFechaBloqueo).ToString(EW_GLOBAL._CustomFormatDate) + "." +
                                                                                      Environment.NewLine + Environment.NewLine +
                                                                                      "Imposible introducir destinatario '" + value + "'.";

                                value = _cCodigo;
                            }
                            else if (loComunicados._TipoDestinatarios == TipoDestinatarios.Clientes ||
                                    loEntidadPrincipal._TipoDestinatarios == TipoDestinatarios.CuentasContables)
                            {
                                // Only when the communication asks to exclude clients marked as
                                // baja, and only for codes that are client accounts, is the baja
                                // date checked. A client with a baja is rejected.
                                if (loComunicados._ExcluirClientesBaja)
                                {
                                    if (CONTABILIDAD._EsCliente(value))
                                    {
                                        Nullable <DateTime> ltFechaBaja = null;

                                        if (FUNCTIONS._BajaCliente(value, out ltFechaBaja))
                                        {
                                            lcMensaje = "El cliente '" + value.Trim() + "' está dado de baja con fecha " +
                                                                                          Convert.ToDateTime(ltFechaBaja).ToString(EW_GLOBAL._CustomFormatDate) + "." +
                                                                                          Environment.NewLine + Environment.NewLine +
                                                                                          "Imposible introducir destinatario '" + value + "'.";
                                            loEntidadPrincipal._Error_Message_LineaDestinatario = lcMensaje;

                                            value = _cCodigo;
                                        }
                                    }
                                }
                            }
                        }

                        // A line that already has a send date cannot change its code. Only a real
                        // change, comparing trimmed values, triggers this rule.
                        if (_cCodigo.Trim() != value.Trim())
                        {
                            if (_FechaEnvio.HasValue && loEntidadPrincipal._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
                            {
                                loEntidadPrincipal._Error_Message_LineaDestinatario = "No está permitido modificar un destinatario al que ya " +
                                                                                      "se le ha enviado el comunicado.";
                                value = _cCodigo;
                            }
                        }
                    }

                    if (_cCodigo.Trim() != value.Trim())
                    {
                        // After the local checks, a changed code goes to the collection's
                        // CamposTRel_Validar_Valor. When that returns true, the previous code is
                        // kept.
                        if (this.loParent != null && !((ewMante)loEntidadPrincipal)._IsDuplicar)
                        {

                            if (this.loParent.CamposTRel_Validar_Valor("_Codigo", value, this) == true)                            
                            {
                                value = _cCodigo;
                            }
                        }
                    }

                    // The code is stored only when it still differs after every check. A rejected
                    // or unchanged value neither stores nor refreshes.
                    if (_cCodigo.Trim() != value.Trim())
                    {
                        //al final ponemos la propiedad a su valor de DestinatariosBase                        
                        _cCodigo = value;
                        if (((DestinatariosBase<_LinTRel>)this._Parent)._bIsLoading == false)
                        {
                            // After a real change outside loading, the line refreshes its other
                            // fields through rellenarRestoCampos.
                            this.rellenarRestoCampos();
                        }
                    }
                }
            }

            public string _Nombre
            {
                get { return _cNombre; }
                set { _cNombre = value; }
            }
            
            public string _Cif
            {
                get { return _cCif; }
                set { _cCif = value; }
            }

            public string _Direccion
            {
                get { return _cDireccion; }
                set { _cDireccion = value; }
            }

            public string _CodPos
            {
                get { return _cCodPos; }
                set { _cCodPos = value; }
            }

            public string _Poblacion
            {
                get { return _cPoblacion; }
                set { _cPoblacion = value; }
            }

            public string _Provincia
            {
                get { return _cProvincia; }
                set { _cProvincia = value; }
            }

            public string _Email
            {
                get { return _cEmail; }
                set { _cEmail = value; }
            }
            
            public string _EmailFactura
            {
                get { return _cEmailFactura; }
                set { _cEmailFactura = value; }
            }

            public string _Telefono
            {
                get { return _cTelefono; }
                set { _cTelefono = value; }
            }
                        
            //(ILinTRel)
            ///-------------------------------------------------------------------------------------------------
            /// @property    _Parent
            ///
            /// @brief   Obtiene/Establece el Parent (del interface ILinTRel)
            ///-------------------------------------------------------------------------------------------------	
            public virtual object _Parent
            {
                // The setter casts to this collection type, so assigning any other object throws.
                // Null is accepted and detaches the line.
                get { return this.loParent; }
                set { this.loParent = (DestinatariosBase<_LinTRel>)value; }
            }

            protected DestinatariosBase<_LinTRel> loParent;
            
            #endregion Propiedades

            #region Constructor

            ///-------------------------------------------------------------------------------------------------
            /// @fn	 DestinatarioBase
            ///
            /// @brief	 Constructor sin parámetros (por defecto)
            ///-------------------------------------------------------------------------------------------------	
            public DestinatarioBase()
            {
                // no hacer nada
            }
            
            #endregion Constructor

            #region Miembros de la clase

            /// <summary>
            /// A no-op here. A derived line can override it to fill the display fields after its
            /// code changes.
            /// </summary>
            protected virtual void rellenarRestoCampos() { }

            //Comprobar si la cuenta contable es de un cliente o de un proveedor
            private bool esCuentaContableValida(string tcCuenta)
            {
                bool llEsClienteProveedorPossible = false;

                // Tries the client check first and asks about suppliers only when the code is not
                // a client. Either answer makes the account valid.
                bool llEsCliente = CONTABILIDAD._EsCliente(tcCuenta);

                if (!llEsCliente)
                {
                    llEsClienteProveedorPossible = CONTABILIDAD._EsProveedor(tcCuenta);
                }

                return (llEsCliente | llEsClienteProveedorPossible);
            }
            
            /// <summary>
            /// Método privado donde se comprueba si el destinatario está bloqueado para envío de comunicados
            /// </summary>
            /// <param name="toTipoDestinatario">enum con los diferentes tipos de destinatarios que puede tener un comunicado</param>
            /// <param name="tcCodigo">Código de la entidad a comprobar si está bloqueada</param>
            /// <param name="teTipoEnvio">Tipo de envío del comunicado</param>
            /// <param name="tdtFechaBloqueo">Fecha del bloqueo que tiene el destinatario</param>
            /// <param name="tlBloqueoRgpd">Indica si el bloqueo es de un destinatario de RGPD</param>
            /// <returns>Retorna si el destinatario está bloqueado</returns>
            private bool entidadBloqueadaComunicados(TipoDestinatarios toTipoDestinatario, string tcCodigo, TipoEnvioComunicados teTipoEnvio, out Nullable<DateTime> tdtFechaBloqueo, out bool tlBloqueoRgpd)
            {
                // The sending type picks which flag and date columns are read. The out parameters
                // report the block date and whether the block came from RGPD.
                bool llBloqueado = false;
                tdtFechaBloqueo = null;
                tlBloqueoRgpd = false;
                bool llRGPD = EW_GLOBAL._ModuloActivo("RGPD");
                string lcNombreTabla = "";
                string lcDatabase = "";
                string lcCodEnti = "";

                DataTable loTablaEntidadAComprobar;

                switch (toTipoDestinatario)
                {
                    case TipoDestinatarios.Proveedores:
                        lcDatabase = "gestion";
                        lcNombreTabla = "proveed";
                        lcCodEnti = "00000007";
                        break;
                    case TipoDestinatarios.Clientes:
                        lcDatabase = "gestion";
                        lcNombreTabla = "clientes";
                        lcCodEnti = "00000001";
                        break;
                    // An account is looked up as a client when it is a client, otherwise as a
                    // supplier. A code that is neither leaves the database empty and is reported
                    // as not blocked.
                    case TipoDestinatarios.CuentasContables:
                        bool llEsProveedor = false;

                        bool llEsCliente = CONTABILIDAD._EsCliente(tcCodigo);
                        if (!llEsCliente)
                        {
                            llEsProveedor = CONTABILIDAD._EsProveedor(tcCodigo);
                        }

                        if (llEsProveedor)
                        {
                            lcDatabase = "gestion";
                            lcNombreTabla = "proveed";
                            lcCodEnti = "00000007";                            
                        }
                        else if (llEsCliente)
                        {
                            lcDatabase = "gestion";
                            lcNombreTabla = "clientes";
                            lcCodEnti = "00000001";
                        }
                        else
                        {
                            lcDatabase = "";
                            lcNombreTabla = "";
                            lcCodEnti = "";
                        }
                        break;
                    case TipoDestinatarios.Vendedores:
                        lcDatabase = "gestion";
                        lcNombreTabla = "vendedor";
                        lcCodEnti = "00000008";
                        break;
                    case TipoDestinatarios.ClientesPotenciales:
                        lcDatabase = "gestion";
                        lcNombreTabla = "prclient";
                        lcCodEnti = "00000002";
                        break;
                    // Users have no entity code, so only their own flags are checked and never the
                    // RGPD table.
                    case TipoDestinatarios.Usuarios:
                        lcDatabase = "comunes";
                        lcNombreTabla = "usuarios";
                        lcCodEnti = "";
                        break;
                    default:
                        break;
                }

                // An unmapped type, or an account that is neither client nor supplier, is reported
                // as not blocked without running a query.
                if (string.IsNullOrWhiteSpace(lcDatabase) || string.IsNullOrWhiteSpace(lcNombreTabla))
                {
                    return false;
                }

                loTablaEntidadAComprobar = new DataTable();

                // Reads the four block columns for this exact code. Only the first returned row is
                // used.
                DB.SQLExec("select nocomuema, nocomucar, fbloqnoema, fbloqnocar from " + 
                           " " + DB.SQLDatabase(lcDatabase, lcNombreTabla) + 
                           " where codigo=" + DB.SQLString(tcCodigo), ref loTablaEntidadAComprobar);

                // A code with no row in its table is treated as not blocked by its own flags.
                if (loTablaEntidadAComprobar.Rows.Count>0)
                {
                    switch (teTipoEnvio)
                    {
                        case TipoEnvioComunicados.EMail:
                            llBloqueado = Convert.ToBoolean(loTablaEntidadAComprobar.Rows[0]["nocomuema"]);

                            if (loTablaEntidadAComprobar.Rows[0]["fbloqnoema"] == DBNull.Value)
                            {
                                tdtFechaBloqueo = null;
                            }
                            else
                            {
                                tdtFechaBloqueo = Convert.ToDateTime(loTablaEntidadAComprobar.Rows[0]["fbloqnoema"]);
                            }
                            break;
                        case TipoEnvioComunicados.Impreso:
                            llBloqueado = Convert.ToBoolean(loTablaEntidadAComprobar.Rows[0]["nocomucar"]);

                            if (loTablaEntidadAComprobar.Rows[0]["fbloqnocar"] == DBNull.Value)
                            {
                                tdtFechaBloqueo = null;
                            }
                            else
                            {
                                tdtFechaBloqueo = Convert.ToDateTime(loTablaEntidadAComprobar.Rows[0]["fbloqnocar"]);
                            }
                            break;
                        default:
                            break;
                    }                    
                }

                // A flag counts only when its date is set and not later than today. Example: flag
                // true with tomorrow's date, or with no date, gives not blocked with a null date.
                if (llBloqueado)
                {
                    if ((tdtFechaBloqueo == null) || (Convert.ToDateTime(tdtFechaBloqueo).Date > DateTime.Today.Date))
                    {
                        llBloqueado = false;
                        tdtFechaBloqueo = null;
                    }
                }

                // The RGPD table is consulted only when the entity's own flags do not block, the
                // module is active and an entity code exists.
                if (!llBloqueado)
                {
                    if (llRGPD && !string.IsNullOrWhiteSpace(lcCodEnti))
                    {
                        // Reset clears both rows and columns so the table can take the RGPD
                        // query's different columns.
                        loTablaEntidadAComprobar.Reset();

                        // Matches on this line's own _Empresa value together with the entity code
                        // and the code itself.
                        DB.SQLExec("select blqenvco, fbloqini from " +
                                    " " + DB.SQLDatabase("RGPD", "TRATAENT") +
                                    " where codent=" + DB.SQLString(lcCodEnti) +
                                    " and codigo=" + DB.SQLString(tcCodigo) +
                                    " and empresa=" + DB.SQLString(this._cEmpresa), ref loTablaEntidadAComprobar);

                        if (loTablaEntidadAComprobar.Rows.Count > 0)
                        {
                            llBloqueado = Convert.ToBoolean(loTablaEntidadAComprobar.Rows[0]["blqenvco"]);

                            if (loTablaEntidadAComprobar.Rows[0]["fbloqini"] == DBNull.Value)
                            {
                                tdtFechaBloqueo = null;
                            }
                            else
                            {
                                tdtFechaBloqueo = Convert.ToDateTime(loTablaEntidadAComprobar.Rows[0]["fbloqini"]);
                            }

                            // The RGPD block follows the same date rule: it counts only from its
                            // start date onward.
                            if (llBloqueado)
                            {
                                if ((tdtFechaBloqueo == null) || (Convert.ToDateTime(tdtFechaBloqueo).Date > DateTime.Today.Date))
                                {
                                    llBloqueado = false;
                                    tdtFechaBloqueo = null;
                                }
                                else
                                {
                                    // Marks the block as RGPD so the caller leaves the sending
                                    // channel out of its message.
                                    tlBloqueoRgpd = true;
                                }
                            }
                            
                        }
                    }
                }

                //Liberar memoria de la tabla temporal
                FUNCTIONS._DisposeDatatable(loTablaEntidadAComprobar);
                return llBloqueado;
            }

            #endregion Miembros de la clase

            #region IMantamiento ...
            ///-------------------------------------------------------------------------------------------------
            /// @fn Fila_Plena
            ///
            /// @brief Indica si es línea Plena o de relleno de las TRel y las GColumn
            ///-------------------------------------------------------------------------------------------------
            public bool Fila_Plena()
            {
                // A line counts as full when its code, read through the property, is not blank.
                // Blank lines are the grid's filler rows.
                return !string.IsNullOrWhiteSpace(this._Codigo);
            }

            #endregion IMantamiento ...
        }
    }
}
