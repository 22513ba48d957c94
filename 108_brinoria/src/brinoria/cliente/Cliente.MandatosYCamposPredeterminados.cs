/*
 * Reads, writes and fills in data tied to a customer record. consultarMandatoVigente builds a SQL
 * query over MANDATOS joined to CLIENTES, and also to MANDEMP when the wl_mandemp global is set.
 * It then filters the fetched rows in memory by validity and by company. Other methods load and
 * save withholding settings in ret_emp, load the fiscal identification type from MODIDFIS, and
 * push name, NIF, currency and fiscal type into the Cuenta record with the same code. The
 * remaining helpers read or set fields on the default address, the default bank entry and the
 * phone lists, matching properties by name through reflection.
 */
using System;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using brinoria.contabilidad;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;

namespace brinoria.cliente
{
    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
    {
        #region consultarMandatoVigente
        /// <summary>
        /// Returns a new table of the mandates that pass the filters. tnBancCli -1 means any bank.
        /// tnVigencia 0 keeps rows with estpro 0 and a null or not yet past fecha_fin, 1 keeps
        /// expired or estpro 1 rows, and 2 keeps all rows. If nothing matches, the table is empty
        /// and has no columns.
        /// </summary>
        private DataTable consultarMandatoVigente(int tnBancCli = -1, int tnVigencia = 0, dynamic toDocumento = null)
        {
            DataTable loTablaFiltrada = new DataTable();
            DataTable loTablaEquivalente = new DataTable();
            // With no customer code and the all-mandates mode off, no query runs and an empty
            // table is returned.
            if (!_TodosLosMandatosSiClienteVacio && string.IsNullOrWhiteSpace(this._Codigo))
                return loTablaEquivalente;
            string lcCliFinalSQLString;
            string lcSQLWhereAnd = string.Empty;
            string lcWhereClient = string.Empty;
            string lcWhereBanco = string.Empty;
            string lcSQL = string.Empty;
            string lcClienteCampo = string.Empty;
            // The customer filter uses the document header's _CliFinal when a document is given.
            // Otherwise it uses the "clifinal" field, and falls back to _Codigo when that field is
            // blank.
            if (toDocumento != null && !string.IsNullOrWhiteSpace(toDocumento._Cabecera._CliFinal))
                lcCliFinalSQLString = toDocumento._Cabecera._CliFinal;
            else
            {
                lcCliFinalSQLString = _Campo("clifinal") == null ? "" : _Campo("clifinal").ToString().Trim();
                lcCliFinalSQLString = string.IsNullOrWhiteSpace(lcCliFinalSQLString) ? this._Codigo : lcCliFinalSQLString;
            }
            if (!string.IsNullOrWhiteSpace(lcCliFinalSQLString))
            {
                // lcSQLWhereAnd records that a condition already exists, so each later fragment
                // knows whether it must start with " and ".
                lcCliFinalSQLString = " mand.cliente= " + DB.SQLString(lcCliFinalSQLString);
                lcSQLWhereAnd = " and ";
            }
            else
                lcCliFinalSQLString = "";
            if (tnBancCli != -1)
            {
                // The bank condition gets a leading " and " only when a customer condition was
                // added before it. With no customer it becomes the whole Where text.
                lcWhereBanco = lcSQLWhereAnd + " mand.banc_cli = " + DB.SQLString(tnBancCli);
                lcSQLWhereAnd = " and ";
            }
            #region Consulta de todos los mandatos independientemente del cliente
            // In all-mandates mode with a non-blank upper bound and Desde not after Hasta, a
            // customer code range replaces the single-customer condition.
            if (_TodosLosMandatosSiClienteVacio && !string.IsNullOrWhiteSpace(this._TodosLosMandatosSiClienteVacio_ClienteHasta) && String.Compare(this._TodosLosMandatosSiClienteVacio_ClienteDesde, this._TodosLosMandatosSiClienteVacio_ClienteHasta) <= 0)
            {
                lcCliFinalSQLString = " mand.cliente>= " + DB.SQLString(this._TodosLosMandatosSiClienteVacio_ClienteDesde)
                    + " and mand.cliente <= " + DB.SQLString(this._TodosLosMandatosSiClienteVacio_ClienteHasta);
                lcSQLWhereAnd = " and ";
            }
            #endregion

            // The wl_mandemp global picks the query shape. When true, mandates are also joined to
            // their company rows.
            bool lcMandemp = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp"));
            // The column returned as cliente is clienteerp when _Torbetro is set. The join to
            // CLIENTES still uses cli.codigo.
            if (_Torbetro)
                lcClienteCampo = "cli.clienteerp";
            else
                lcClienteCampo = "cli.codigo ";
            if (!lcMandemp)
            {
                lcSQL = "Select mand.mandato, mand.fecha_fin, " + lcClienteCampo + " as cliente, cli.nombre, mand.defecto, mand.estpro, mand.banc_cli as banco From " + DB.SQLDatabase("COMUNES", "MANDATOS");
                lcSQL += " mand Left Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli On mand.cliente=cli.codigo ";
                lcSQL += (string.IsNullOrWhiteSpace(lcCliFinalSQLString + lcWhereBanco) ? "" : "Where " + lcCliFinalSQLString + lcWhereBanco);
            }
            else
            {
                #region Modifica consulta para mandatos por empresa
                // The Nvl turns a missing MANDEMP match into an empty empresa. The fallback filter
                // further down relies on this to find mandates that have no company.
                lcSQL = "Select mand.mandato, mand.fecha_fin, " + lcClienteCampo + " as cliente, cli.nombre, mand.defecto, " + DB.SQLNvl("me.empresa", "''") + " as empresa, mand.estpro, mand.banc_cli as banco From " + DB.SQLDatabase("COMUNES", "MANDATOS");
                lcSQL += " mand Left Join " + DB.SQLDatabase("COMUNES", "MANDEMP") + " me On mand.mandato=me.mandato";
                lcSQL += " Left Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli On mand.cliente=cli.codigo ";
                //Gestionión cuando viene vacío
                lcSQL += (string.IsNullOrWhiteSpace(lcCliFinalSQLString + lcWhereBanco) ? " " : "Where " + lcCliFinalSQLString + lcWhereBanco);
                #endregion
            }

            // With vigencia 0 only rows with estpro 0 are read. Without any earlier condition
            // this appended " mand.estpro = 0" opens the Where clause itself.
            if (tnVigencia == 0)
                lcSQL += (string.IsNullOrEmpty(lcSQLWhereAnd) ? " Where " : lcSQLWhereAnd) + " mand.estpro = 0";

            lcSQL += " ORDER BY mand.mandato, mand.fecha_fin, mand.cliente, cli.nombre";

            // Only the estpro = 0 condition for vigencia 0 is applied in SQL. The date and company
            // filters are applied below to the rows this returns.
            DB.SQLExec(lcSQL, ref loTablaEquivalente);

            if (loTablaEquivalente != null && loTablaEquivalente.Rows.Count > 0)
            {
                string lcVigencia = string.Empty;
                switch (tnVigencia)
                {
                    // The case strings are DataTable.Select expressions evaluated against the
                    // fetched columns, not SQL sent to the server.
                    case 0:
                        lcVigencia = " (" + DB._DBIsnull("fecha_fin") + " or fecha_fin >=" + DB.SQLString(DateTime.Today) + ")";
                        break;
                    case 1:
                        // This branch can see estpro 1 rows only because the SQL adds the estpro =
                        // 0 condition just for vigencia 0.
                        lcVigencia = " ((not (" + DB._DBIsnull("fecha_fin") + ") and fecha_fin < " + DB.SQLString(DateTime.Today) + ") or estpro = 1)";
                        break;
                    case 2:
                        // Select with an empty filter returns every row, so vigencia 2 keeps all
                        // fetched mandates.
                        lcVigencia = "";
                        break;
                }
                if (!lcMandemp)
                {
                    DataRow[] laFilatraBd;
                    laFilatraBd = loTablaEquivalente.Select(lcVigencia);
                    // CopyToDataTable throws on an empty sequence, so the copy is made only when
                    // rows were found.
                    if (laFilatraBd.Count() != 0)
                        loTablaFiltrada = laFilatraBd.CopyToDataTable();
                }
                else
                {
                    #region Controla mandatos por empresa
                    DataRow[] laFilatraBd;
                    String lcFiltroEmpresa = "";
                    //Cuando no se tiene en cuenta vigencia el and no existe
                    lcFiltroEmpresa = " empresa = " + DB.SQLString(_lcEmpresaActiva) + " ";
                    // The joining " and " is added only when a validity filter exists, so for
                    // vigencia 2 the expression is just the company condition.
                    if (!string.IsNullOrWhiteSpace(lcVigencia))
                        lcVigencia += " and ";
                    laFilatraBd = loTablaEquivalente.Select(lcVigencia + lcFiltroEmpresa);
                    if (laFilatraBd.Count() != 0)
                        loTablaFiltrada = laFilatraBd.CopyToDataTable();

                    // If the active company has no matching mandate, mandates with an empty
                    // empresa are used. Example: the active company has no rows but a mandate has
                    // no MANDEMP link, so that mandate is returned.
                    if (loTablaFiltrada == null || loTablaFiltrada.Rows.Count == 0)
                    {
                        lcFiltroEmpresa = " empresa ='' ";
                        laFilatraBd = loTablaEquivalente.Select(lcVigencia + lcFiltroEmpresa);
                        if (laFilatraBd.Count() != 0)
                            loTablaFiltrada = laFilatraBd.CopyToDataTable();
                    }
                    #endregion
                }
            }

            // Only the fetched source table is disposed. The returned rows are an independent copy
            // made by CopyToDataTable.
            FUNCTIONS._DisposeDatatable(loTablaEquivalente);
            return loTablaFiltrada;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Loads the withholding settings for the wc_empresa global company and this customer code.
        /// A false modo_ret maps to SobreFactura and a true one to SobreBase. With no row,
        /// withholding is switched off and the type is cleared. With a row, _RetencionFiscal is
        /// left unchanged.
        /// </summary>
        private void ConsultarRetEmp()
        {
            if (string.IsNullOrWhiteSpace(this._Codigo))
                return;
            DataTable loTabla = new DataTable();
            if (DB.SQLExec(" select modo_ret, tipo_ret, refer_cat " +
                   " from " + DB.SQLDatabase("gestion", "ret_emp") + " " +
                   " where empresa=" + DB.SQLString(System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) +
                   " and cuenta=" + DB.SQLString(_Codigo)
                , ref loTabla)
                && loTabla.Rows.Count > 0)
            {
                if (!System.Convert.ToBoolean(loTabla.Rows[0]["modo_ret"]))
                {
                    this._RetencionBaseFactura = TipoRetencion.SobreFactura;
                }
                else
                {
                    this._RetencionBaseFactura = TipoRetencion.SobreBase;
                }
                this._RetencionTipo = System.Convert.ToString(loTabla.Rows[0]["tipo_ret"]);
                string lRefCatastral = System.Convert.ToString(loTabla.Rows[0]["refer_cat"]);
                // A blank refer_cat leaves the current _ReferCatastral as it is.
                if (!string.IsNullOrWhiteSpace(lRefCatastral))
                    this._ReferCatastral = lRefCatastral;
            }
            else
            {
                this._RetencionFiscal = false;
                this._RetencionTipo = "";
            }
            FUNCTIONS._DisposeDatatable(loTabla);
        }

        /// <summary>
        /// Saves the withholding settings to ret_emp in the tcEjercicio database for the active
        /// company. When withholding is on and a type is set, the row is inserted or updated;
        /// otherwise it is deleted. Nothing happens without a customer code.
        /// </summary>
        private void ActualizarRetEmp(string tcEjercicio = "GESTION")
        {
            DataTable loTabla = new DataTable();
            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                if (this._RetencionFiscal && !string.IsNullOrWhiteSpace(this._RetencionTipo))
                {
                    DB.SQLExec(" select cuenta " +
                    " from " + DB.SQLDatabase(tcEjercicio, "ret_emp") + " " +
                    " where empresa=" + DB.SQLString(this._lcEmpresaActiva) +
                    " and cuenta=" + DB.SQLString(this._Codigo), ref loTabla);

                    // Whether a row already exists for this company and customer decides between
                    // insert and update.
                    bool lNewRet = loTabla.Rows.Count == 0;
                    FUNCTIONS._DisposeDatatable(loTabla);
                    bool lEjercicioACtualizar = true;
                    // modo_ret is stored as false for SobreFactura and true for any other mode,
                    // the reverse of the mapping ConsultarRetEmp reads back.
                    if (this._RetencionBaseFactura == TipoRetencion.SobreFactura)
                    {
                        lEjercicioACtualizar = false;
                    }


                    if (lNewRet)
                    {
                        DB.SQLExec(" insert into " + DB.SQLDatabase(tcEjercicio, "ret_emp") +
                            " (empresa, cuenta, modo_ret, tipo_ret, refer_cat) values (" +
                             DB.SQLString(this._lcEmpresaActiva) + ", " +
                             DB.SQLString(this._Codigo) + ", " +
                             DB.SQLString(lEjercicioACtualizar) + ", " +
                             DB.SQLString(this._RetencionTipo) + "," +
                             DB.SQLString(this._ReferCatastral) +
                             ")");
                    }
                    else
                    {
                        DB.SQLExec(" update " + DB.SQLDatabase(tcEjercicio, "ret_emp") +
                            " set modo_ret=" + DB.SQLString(lEjercicioACtualizar) + ", " +
                            " tipo_ret =" + DB.SQLString(this._RetencionTipo) + ", " +
                            " refer_cat =" + DB.SQLString(this._ReferCatastral) +
                            " where empresa=" + DB.SQLString(this._lcEmpresaActiva) +
                            " and cuenta=" + DB.SQLString(this._Codigo));
                    }
                }
                else
                {
                    DB.SQLExec(" delete from " + DB.SQLDatabase(tcEjercicio, "ret_emp") +
                        " where empresa=" + DB.SQLString(this._lcEmpresaActiva) +
                            " and cuenta=" + DB.SQLString(this._Codigo));
                }
            }
        }

        /// <summary>
        /// Loads the fiscal identification type stored for this code. A missing row gives Vacio.
        /// The loaded value is also kept as the initial type.
        /// </summary>
        private void ConsultarDatosFiscalesCuenta()
        {
            if (string.IsNullOrWhiteSpace(this._Codigo))
                return;
            DataTable loTabla = new DataTable();
            if (DB.SQLExec("SELECT CUENTA, ID_FISCAL FROM " + DB.SQLDatabase("GESTION", "MODIDFIS") + "  WHERE CUENTA = " + DB.SQLString(this._Codigo), ref loTabla)
                && loTabla.Rows.Count > 0)
            {
                // The stored ID_FISCAL integer is cast directly to the enum, so it must match one
                // of its values.
                this._TipoIdentificacionFiscal = (TipoIdentificacionFiscal)Convert.ToInt32(loTabla.Rows[0]["ID_FISCAL"]);
            }
            else
            {
                this._TipoIdentificacionFiscal = TipoIdentificacionFiscal.Vacio;
            }
            this._oTipoIdentificacionFiscalInicial = this._TipoIdentificacionFiscal;
        }

        /// <summary>
        /// Copies name, observations, NIF, currency and fiscal type into the Cuenta with this
        /// customer's code and saves it. This is skipped when the code is blank or _VeDeCuentas is
        /// set.
        /// </summary>
        private void actualizarCuentas()
        {
            if (!string.IsNullOrWhiteSpace(this._Codigo) && !_VeDeCuentas)
            {
                Cuenta loCuenta = new Cuenta(this._Codigo);
                // Marks the account as driven from the customer side before it is created or
                // saved.
                loCuenta._VeDeClientProveidor = true;
                // A new account gets its code and _New before the fields are copied. An account in
                // any state other than new or shown is left untouched.
                if (loCuenta._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    loCuenta._Codigo = "";
                    loCuenta._Codigo = this._Codigo;
                    loCuenta._New();
                    loCuenta._Nombre = this._Nombre;
                    loCuenta._Observacio = this._Observaciones;
                    loCuenta._CIF = this._NIF;
                    loCuenta._Moneda = this._Moneda;
                    loCuenta._DatosFiscales._TipoIdentificacionFiscal = this._TipoIdentificacionFiscal;
                    loCuenta._Save();
                }
                else if (loCuenta._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    loCuenta._Nombre = this._Nombre;
                    loCuenta._Observacio = this._Observaciones;
                    loCuenta._CIF = this._NIF;
                    loCuenta._Moneda = this._Moneda;
                    loCuenta._DatosFiscales._TipoIdentificacionFiscal = this._TipoIdentificacionFiscal;
                    loCuenta._Save();
                }
            }
        }

        /// <summary>
        /// Sets the public property whose name matches tcPropiedad exactly, case included. An
        /// unknown name does nothing. A property without a setter, or a value of the wrong type,
        /// makes SetValue throw.
        /// </summary>
        private void asignarPropiedad(object loObjeto, string tcPropiedad, object toValor)
        {
            PropertyInfo[] loInfo = loObjeto.GetType().GetProperties();
            PropertyInfo loPropertyInfo = null;
            foreach (PropertyInfo lo in loInfo)
            {
                if (lo.Name == tcPropiedad)
                {
                    loPropertyInfo = lo;
                    break;
                }
            }
            if (loPropertyInfo != null)
            {
                loPropertyInfo.SetValue(loObjeto, toValor, null);
            }
        }

        private void setCampoDireccPredet(string tcCampo, object toValor)
        {
            int llEnv_cli = this._Env_cli;
            Direcciones.Direccion Direccion = null;
            if (this._TRelDirecciones._Items.Count != 0)
            {
                foreach (Direcciones.Direccion lo in this._TRelDirecciones._Items)
                {
                    if (lo._Linia == llEnv_cli)
                    {
                        Direccion = lo;
                        break;
                    }
                }
                if (Direccion == null)
                {
                    Direccion = this._TRelDirecciones._Items[0];
                }
            }
            if (Direccion != null)
            {
                asignarPropiedad(Direccion, tcCampo, toValor);
            }
            else
            {
                // With no addresses at all, a new one is created and becomes the default through
                // _Env_cli = 1. It also receives the customer's non-empty country, phone and fax.
                Direcciones.Direccion direccion = this._TRelDirecciones._NewItem();
                if (direccion != null)
                {
                    asignarPropiedad(direccion, tcCampo, toValor);
                    this._Env_cli = 1;

                    if (!string.IsNullOrEmpty(this._Pais))
                        asignarPropiedad(direccion, "_Pais", this._Pais);
                    if (!string.IsNullOrEmpty(this._Telefono))
                        asignarPropiedad(direccion, "_Telefono", this._Telefono);
                    if (!string.IsNullOrEmpty(this._Fax))
                        asignarPropiedad(direccion, "_Fax", this._Fax);
                }
            }
        }

        /// <summary>
        /// The default bank entry is the first one with _Orden true. If there is none, a new entry
        /// is created with the field set and is marked as the default.
        /// </summary>
        private void setCampoBancoPredet(string tcCampo, object toValor)
        {
            DatosBancarios.DatoBancario DatoBancario = this._TRelDatosBancarios._Items.ToList().Find(p => p._Orden);
            if (DatoBancario != null)
            {
                asignarPropiedad(DatoBancario, tcCampo, toValor);
            }
            else
            {
                DatosBancarios.DatoBancario datoBancario = this._TRelDatosBancarios._NewItem();
                if (datoBancario != null)
                {
                    asignarPropiedad(datoBancario, tcCampo, toValor);
                    asignarPropiedad(datoBancario, "_Orden", true);
                }
            }
        }

        /// <summary>
        /// For Torbetro, phones are matched by a trimmed _Texto label; otherwise by a contact phone
        /// whose _Observa matches exactly. An empty string means no match.
        /// </summary>
        private string getCampoTelefonoTorbetro(string tcNumTelefono)
        {
            string lTelefono = "";
            if (_Torbetro)
            {
                // Unlike the setter below, both the label and the argument are trimmed before
                // comparing here.
                Telefonos.Telefono telefono = this._TRelTelefonos._Items.ToList().Find(p => p._Texto.Trim() == tcNumTelefono.Trim());
                if (telefono != null)
                {
                    lTelefono = telefono._Telefono;
                }
            }
            else
            {
                ContacTelefs.ContacTelef contacTelef = this._TRelContacTelefs._Items.ToList().Find(p => p._Observa == tcNumTelefono);
                if (contacTelef != null)
                {
                    lTelefono = contacTelef._Telefono;
                }
            }
            return lTelefono;
        }

        /// <summary>
        /// Sets or adds a phone by label. With _Torbetro the label is matched against _Texto
        /// without trimming, and a missing entry is always created, even with an empty number.
        /// Otherwise the label is matched against _Observa.
        /// </summary>
        private void setCampoTelefonoTorbetro(string tcNumTelefono, string tcTelefono = "")
        {
            if (_Torbetro)
            {
                Telefonos.Telefono telefono = this._TRelTelefonos._Items.ToList().Find(p => p._Texto == tcNumTelefono);
                if (telefono != null)
                {
                    telefono._Telefono = tcTelefono;
                }
                else
                {
                    Telefonos.Telefono llTelefono = this._TRelTelefonos._NewItem();
                    llTelefono._Texto = tcNumTelefono;
                    llTelefono._Telefono = tcTelefono;
                }
            }
            else
            {
                ContacTelefs.ContacTelef contacTelef = this._TRelContacTelefs._Items.ToList().Find(p => p._Observa == tcNumTelefono);
                if (contacTelef != null)
                {
                    contacTelef._Telefono = tcTelefono;
                }
                else
                {
                    // In the contact-phone branch, a new entry is added only when the label or the
                    // number is non-blank.
                    if(!string.IsNullOrWhiteSpace(tcTelefono) || !string.IsNullOrWhiteSpace(tcNumTelefono))
                    {
                        ContacTelefs.ContacTelef oContactTelem = this._TRelContacTelefs._NewItem();
                        if (oContactTelem != null)
                        {
                            oContactTelem._Observa = tcNumTelefono;
                            oContactTelem._Telefono = tcTelefono;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Reads a property by exact name from the default bank entry, the first with _Orden true.
        /// It returns null when there is no default entry or no property with that name.
        /// </summary>
        private object getCampoBancoPredet(string tcCampo)
        {
            object loValor = null;
            DatosBancarios.DatoBancario DatoBancario = this._TRelDatosBancarios._Items.ToList().Find(p => p._Orden);
            if (DatoBancario != null)
            {
                PropertyInfo[] loInfo = DatoBancario.GetType().GetProperties();
                foreach (PropertyInfo lo in loInfo)
                {
                    if (lo.Name == tcCampo)
                    {
                        loValor = lo.GetValue(DatoBancario, null);
                        break;
                    }
                }
            }
            return loValor;
        }
        #endregion
    }
}
