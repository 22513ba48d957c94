/*
 * Imports master data from the rows of the shared dtCSV table. Payment methods, sales agents and
 * cadastral references are each loaded by code, updated from the row and saved.
 * CrearCuentaContable creates the ledger accounts named in client, supplier or investor rows, and
 * GirosTercero rebuilds each client's or supplier's instalment split from its payment method. Each
 * routine builds an ImportManager for codigoGuia and one table layout, then calls SetDataRow
 * before any getValue, so values always come from the current row. A blank code is looked up by
 * name in dtCodigos, and idTablaNegocio decides which kind of third party the last two routines
 * handle.
 */
namespace gardenix.idatos.Negocio.Clases
{
    using brinoria.cliente;
    using brinoria.contabilidad;
    using brinoria.db;
    using brinoria.docscompra;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.images;
    using brinoria.tpv;
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class ImportacionBase
    {
        /// <summary>
        /// Creates or updates one payment method per file row, from the FPAG layout columns.
        /// </summary>
        protected virtual void FormaPago()
        {
            // One manager serves every row, so SetDataRow must run before each group of getValue
            // calls or the values would come from the previous row.
            ImportManager impManager = new ImportManager(this, codigoGuia, "FPAG", "", "");
            foreach (DataRow row in dtCSV.Rows)
            {
                impManager.SetDataRow(row);
                string codigo = impManager.getValue("CODIGO", "");
                string nombre = impManager.getValue("NOMBRE", "");
                string strRecargo = impManager.getValue("REC_FINAN", "");
                string strOrdenSEPA = impManager.getValue("CSB34", "");
                string strEfectivo = impManager.getValue("EFECTIVO", "");
                string strDomiciliaBanc = impManager.getValue("DOMIBANC", "");
                string strFormatoRecibo = impManager.getValue("FRAEFPAG", "");

                // A row that has a name but no code takes the first idasignado in dtCodigos whose
                // idtabla is 70 and whose nombreasignado equals the trimmed name. When nothing
                // matches, FirstOrDefault leaves codigo null.
                if (string.IsNullOrEmpty(codigo) && !string.IsNullOrEmpty(nombre))
                {
                    codigo = dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == 70 && g.Field<string>("nombreasignado") == nombre.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();
                }
                System.Data.DataTable dtEmbalaje = new System.Data.DataTable();
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "FPAG") + " WHERE CODIGO = " + DB.SQLString(codigo), ref dtEmbalaje);

                decimal decRecargo = 0;
                if (!string.IsNullOrEmpty(strRecargo))
                {
                    // Convert.ToDecimal parses with the current culture, and a non-numeric value
                    // throws here, since nothing in this method catches it.
                    decRecargo = Convert.ToDecimal(strRecargo);
                }
                int intOrdenSEPA = 0;
                if (!string.IsNullOrEmpty(strOrdenSEPA))
                {
                    intOrdenSEPA = Convert.ToInt32(strOrdenSEPA);
                }
                bool bEfectivo = false;
                // The flag is true only for the literal ".T." or for a value equal, ignoring case,
                // to cs._BooleanoTrue; an empty column gives false.
                if (strEfectivo == ".T." || strEfectivo.ToUpper().ToUpper() == cs._BooleanoTrue.ToUpper().ToUpper())
                {
                    bEfectivo = true;
                }
                bool bDomiciliaBanc = false;
                if (strDomiciliaBanc == ".T." || strDomiciliaBanc.ToUpper().ToUpper() == cs._BooleanoTrue.ToUpper().ToUpper())
                {
                    bDomiciliaBanc = true;
                }

                // A row whose columns are all empty apart from the code is skipped entirely.
                if (!string.IsNullOrEmpty(nombre) || !string.IsNullOrEmpty(strRecargo) || !string.IsNullOrEmpty(strOrdenSEPA) || !string.IsNullOrEmpty(strEfectivo) ||
                        !string.IsNullOrEmpty(strDomiciliaBanc) || !string.IsNullOrEmpty(strFormatoRecibo)
                    )
                {
                    FormaDePago fpag = new FormaDePago();
                    fpag._Codigo = codigo;
                    // _Load reads the record for the code. Afterwards EditandoRegistro means it
                    // already exists, and EntrandoNuevo means _Save will insert it.
                    fpag._Load();
                    if (fpag._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                    {
                        fpag._Codigo = "";
                    }
                    fpag._Codigo = codigo;
                    // Fields are written and saved only when a name is present. A row with a
                    // surcharge but no name passes the previous check and still saves nothing.
                    if (!string.IsNullOrEmpty(nombre))
                    {
                        if (fpag._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                        {
                            // An existing record whose stored name is exactly "FORMA DE PAGO
                            // IMPORTADA" keeps that name; any other existing name is replaced by
                            // the file's name.
                            if (fpag._Nombre.ToString().Trim() != "FORMA DE PAGO IMPORTADA" && !string.IsNullOrEmpty(nombre))
                            {
                                fpag._Nombre = nombre;
                            }
                        }
                        else
                        {
                            fpag._Nombre = nombre;
                        }
                        // The remaining fields are overwritten unconditionally, so empty columns
                        // reset them to 0, false or an empty string.
                        fpag._Recargo = decRecargo;
                        fpag._TipoOrdenSEPA = intOrdenSEPA;
                        fpag._Efectivo = bEfectivo;
                        fpag._DomiciliacionBancaria = bDomiciliaBanc;
                        fpag._FraeFPag = strFormatoRecibo;
                        // Instalments in whole months is always written as false, whatever the
                        // record held before.
                        fpag._GirosMesesCompletos = false;
                        fpag._Save();
                    }
                }
            }
        }

        /// <summary>
        /// Creates or updates one sales agent per file row, resolving the country against the
        /// PAISES table before saving.
        /// </summary>
        protected virtual void Vendedor()
        {
            ImportManager impManager = new ImportManager(this, codigoGuia, "VENDEDOR", "", "");
            foreach (DataRow row in dtCSV.Rows)
            {
                impManager.SetDataRow(row);
                string codigo = impManager.getValue("CODIGO", "");
                string nombre = impManager.getValue("NOMBRE", "");
                string cpostal = impManager.getValue("CODPOST", "");
                string strDtocom = impManager.getValue("COM_DTO", "");
                string strComision = impManager.getValue("COMISION", "");
                string direccion = impManager.getValue("DIRECCION", "");
                string dni = impManager.getValue("DNI", "");
                string email = impManager.getValue("EMAIL", "");
                string empresa = impManager.getValue("EMPRESA", "");
                string fax = impManager.getValue("FAX", "");
                string matricula = impManager.getValue("MATRICULA", "");
                string memoscomi = impManager.getValue("MENOSCOMI", "");
                string movil = impManager.getValue("MOBIL", "");
                string observa = impManager.getValue("OBSERVACIO", "");
                string pais = impManager.getValue("PAIS", "");
                string poblacion = impManager.getValue("POBLACION", "");
                string provincia = impManager.getValue("PROVINCIA", "");
                string telefono = impManager.getValue("TELEFON", "");

                if (string.IsNullOrEmpty(codigo) && !string.IsNullOrEmpty(nombre))
                {
                    // Same name-to-code fallback as for payment methods, but over dtCodigos rows
                    // with idtabla 4.
                    codigo = dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == 4 && g.Field<string>("nombreasignado") == nombre.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();
                }
                System.Data.DataTable dtEmbalaje = new System.Data.DataTable();
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "VENDEDOR") + " WHERE CODIGO = " + DB.SQLString(codigo), ref dtEmbalaje);

                decimal decComision = 0;
                if (!string.IsNullOrEmpty(strComision))
                {
                    decComision = Convert.ToDecimal(strComision);
                }
                bool bDtoCom = false;
                if (strDtocom == ".T." || strDtocom.ToUpper().ToUpper() == cs._BooleanoTrue.ToUpper().ToUpper())
                {
                    bDtoCom = true;
                }
                bool bMenosComi = false;
                if (memoscomi == ".T." || memoscomi.ToUpper().ToUpper() == cs._BooleanoTrue.ToUpper().ToUpper())
                {
                    bMenosComi = true;
                }

                // A row whose code is still empty after the lookup is not imported.
                if (!string.IsNullOrEmpty(codigo))
                {
                    string strPaisbd = string.Empty;
                    if (!string.IsNullOrEmpty(pais))
                    {
                        // The file country is matched first by an ISO column: a two-character
                        // value such as "ES" is searched in column ISO, any other length in ISO2,
                        // and the result is the PAISES code.
                        strPaisbd = DB.SQLValor("PAISES", (pais.Length == 2 ? "ISO" : "ISO2"), pais, "CODIGO", "COMUNES").ToString();
                        if (string.IsNullOrEmpty(strPaisbd))
                        {
                            // If that fails, the value is tried as a PAISES code. When it matches,
                            // pais is replaced by that country's ISO2 value, and strPaisbd keeps
                            // the code.
                            strPaisbd = DB.SQLValor("PAISES", "CODIGO", pais, "CODIGO", "COMUNES").ToString();
                            if (!string.IsNullOrEmpty(strPaisbd))
                            {
                                pais = DB.SQLValor("PAISES", "CODIGO", strPaisbd, "ISO2", "COMUNES").ToString();
                            }
                        }
                        // An unknown country raises an incident and the agent is not saved.
                        if (!string.IsNullOrEmpty(pais) && string.IsNullOrEmpty(strPaisbd.Trim()))
                        {
                            // The incident text gets the file row held in filaenproceso and the
                            // column position returned by PosColumna.
                            int colum = PosColumna(4, 339, false);
                            incidenc = MensajeIncidencia(filaenproceso.ToString().Trim(), colum.ToString(), pais, ": El vendedor " + codigo + " no ha sido traspasado porque el país informado "
                                                    + pais + " no se encuentra en " + EW_GLOBAL._GetVariable("wc_nameproducto") + ". Debe crearlo en "
                                                    + EW_GLOBAL._GetVariable("wc_nameproducto") + " antes de realizar la importación. ");
                            // The incident is recorded with level 2 and handled at once; continue
                            // then skips the save for this agent only, and the loop goes on with
                            // the next row.
                            RegistrarIncidencia(filaenproceso, incidenc, 2);
                            GestionIncidencias();
                            continue;
                        }
                    }

                    // As with payment methods, an agent is only written when at least one non-code
                    // column has a value.
                    if (!string.IsNullOrEmpty(nombre) || !string.IsNullOrEmpty(cpostal) || !string.IsNullOrEmpty(strDtocom) || !string.IsNullOrEmpty(strComision) ||
                        !string.IsNullOrEmpty(direccion) || !string.IsNullOrEmpty(dni) || !string.IsNullOrEmpty(email) || !string.IsNullOrEmpty(empresa) ||
                        !string.IsNullOrEmpty(fax) || !string.IsNullOrEmpty(matricula) || !string.IsNullOrEmpty(memoscomi) || !string.IsNullOrEmpty(movil) ||
                        !string.IsNullOrEmpty(observa) || !string.IsNullOrEmpty(pais) || !string.IsNullOrEmpty(poblacion) || !string.IsNullOrEmpty(provincia) ||
                        !string.IsNullOrEmpty(telefono)
                       )
                    {
                        Vendedor vend = new Vendedor();
                        vend._Codigo = codigo;
                        vend._Load();
                        if (vend._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                        {
                            vend._Codigo = "";
                        }
                        vend._Codigo = codigo;
                        // Unlike payment methods, a new agent takes the file name even when it is
                        // empty, because this branch has no empty-name check.
                        if (vend._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                        {
                            if (vend._Nombre.ToString().Trim() != "VENDEDOR IMPORTADO" && !string.IsNullOrEmpty(nombre))
                            {
                                vend._Nombre = nombre;
                            }
                        }
                        else
                        {
                            vend._Nombre = nombre;
                        }
                        vend._CPostal = cpostal;
                        vend._Direccion = direccion;
                        vend._DNI = dni;
                        vend._Email = email;
                        vend._Empresa = empresa;
                        vend._Fax = fax;
                        vend._Telefono = telefono;
                        vend._Provincia = provincia;
                        vend._Poblacion = poblacion;
                        // The resolved PAISES code is stored, not the file text. When no country
                        // was given, the agent's country becomes an empty string.
                        vend._Pais = strPaisbd;
                        vend._Observa = observa;
                        vend._Movil = movil;
                        vend._Matricula = matricula;
                        // Commission, the minus-commission flag and the discount flag come from
                        // the parsed values above, so blank columns store 0 and false.
                        vend._ComisionTPC = decComision;
                        vend._MenosComi = bMenosComi;
                        vend._ComDto = bDtoCom;
                        vend._Save();
                    }
                }
            }
        }

        /// <summary>
        /// Creates or updates one cadastral reference per file row from the MODREFEC layout.
        /// </summary>
        protected virtual void ReferenciaCatastral()
        {
            ImportManager impManager = new ImportManager(this, codigoGuia, "MODREFEC", "", "");
            foreach (DataRow row in dtCSV.Rows)
            {
                impManager.SetDataRow(row);
                string codigo = impManager.getValue("CODIGO", "");
                string nombre = impManager.getValue("NOMBRE", "");
                string referencia = impManager.getValue("REFERENCIA", "");
                // SITUACION, TERRITORIO and VIVIENDA go through Convert.ToInt32 and
                // Convert.ToBoolean, so a value these cannot convert throws and stops the import.
                Int32 situacion = Convert.ToInt32(impManager.getValue("SITUACION", 0));
                bool vivienda = Convert.ToBoolean(impManager.getValue("VIVIENDA", false));
                string via = impManager.getValue("VIA", "");
                string nomvia = impManager.getValue("NOMVIA", "");
                string tiponum = impManager.getValue("TIPONUM", "");
                string numero = impManager.getValue("NUMERO", "");
                string califica = impManager.getValue("CALIFICA", "");
                string bloque = impManager.getValue("BLOQUE", "");
                string portal = impManager.getValue("PORTAL", "");
                string escalera = impManager.getValue("ESCALERA", "");
                string piso = impManager.getValue("PISO", "");
                string puerta = impManager.getValue("PUERTA", "");
                string complemen = impManager.getValue("COMPLEMEN", "");
                string localidad = impManager.getValue("LOCALIDAD", "");
                string municipio = impManager.getValue("MUNICIPIO", "");
                string provincia = impManager.getValue("PROVINCIA", "");
                string cpostal = impManager.getValue("CPOSTAL", "");
                string cpostalm = impManager.getValue("CPOSTALM", "");
                Int32 territorio = Convert.ToInt32(impManager.getValue("TERRITORIO", 0));

                if (string.IsNullOrEmpty(codigo) && !string.IsNullOrEmpty(nombre))
                {
                    // Name-to-code fallback over dtCodigos rows with idtabla 356.
                    codigo = dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == 356 && g.Field<string>("nombreasignado") == nombre.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();
                }

                if (!string.IsNullOrEmpty(cpostal))
                {
                    // The postal code is checked through ValidarRegla together with locality and
                    // province. Its result is not tested here, so the record below is saved either
                    // way.
                    ValidarRegla("CodigoPostal", 0, null, codigo, cpostal, null, null, false, localidad, provincia);
                }
                DataTable dtEmbalaje = new DataTable();
                DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "MODREFEC") + " WHERE CODIGO = " + DB.SQLString(codigo), ref dtEmbalaje);

                // Any row with a code is saved. No other column has to be non-empty, so every
                // field is overwritten, including with blanks.
                if (!string.IsNullOrEmpty(codigo))
                {
                    RefCatastral refCatastral = new RefCatastral();
                    refCatastral._Codigo = codigo;
                    refCatastral._Load();
                    if (refCatastral._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                    {
                        refCatastral._Codigo = "";
                    }
                    refCatastral._Codigo = codigo;
                    if (refCatastral._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                    {
                        // For an existing record that does not carry the placeholder name, the
                        // name is replaced even when the file name is empty.
                        if (refCatastral._Nombre.ToString().Trim() != "REF. CATASTRAL IMPORTADA")
                        {
                            refCatastral._Nombre = nombre;
                        }
                    }
                    else
                    {
                        refCatastral._Nombre = nombre;
                    }

                    refCatastral._Referencia = referencia;
                    refCatastral._Situacion = situacion;
                    refCatastral._Vivienda = vivienda;
                    refCatastral._Via = via;
                    refCatastral._Nomvia = nomvia;
                    refCatastral._Tiponum = tiponum;
                    refCatastral._Numero = numero;
                    refCatastral._Califica = califica;
                    refCatastral._Bloque = bloque;
                    refCatastral._Portal = portal;
                    refCatastral._Escalera = escalera;
                    refCatastral._Piso = piso;
                    refCatastral._Puerta = puerta;
                    refCatastral._Complemen = complemen;
                    refCatastral._Localidad = localidad;
                    refCatastral._Municipio = municipio;
                    refCatastral._Provincia = provincia;
                    refCatastral._Cpostal = cpostal;
                    refCatastral._Cpostalm = cpostalm;
                    refCatastral._Territorio = territorio;
                    refCatastral._Save();
                }
            }
        }

        /// <summary>
        /// Creates the ledger accounts referenced by imported clients, suppliers or investors.
        /// Investors are handled one row at a time through fila and an optional associated
        /// supplier; clients and suppliers have all rows scanned.
        /// </summary>
        protected virtual void CrearCuentaContable(string cta = "", string nombreCta = "", int fila = 0, string proveed = "")
        {
            string cod = string.Empty;
            // Maps the business table to the ImportManager layout. Any id other than 107, 60 or
            // 1558 leaves cod empty, and then the loop below creates no account, because its
            // switches also only know 60 and 107.
            switch (idTablaNegocio)
            {
                case 107: // Clientes
                    cod = "CLIENTES";
                    break;
                case 60: // Proveedor
                    cod = "PROVEED";
                    break;
                case 1558: // Partícipes inversores
                    cod = "PARTINVE";
                    break;
            }
            ImportManager impManager = new ImportManager(this, codigoGuia, cod, "", "");

            if (cod == "PARTINVE")
            {
                // Only the row at index fila is read. An index outside dtCSV.Rows throws
                // IndexOutOfRangeException.
                DataRow row = dtCSV.Rows[fila];
                impManager.SetDataRow(row);
                string prov = proveed;

                string cuenta = cta;
                // These columns are read by numeric column id rather than by name, and the same
                // ids are passed to InternalCrearCuentaContable below.
                string ctaFBanco = impManager.getValue(8311, "");
                string ctaFEnServidor = impManager.getValue(8312, "");
                string ctaFFavServidor = impManager.getValue(8313, "");

                // Si hay de proveedor, se trata de un particip inv + prov asociado
                if (!string.IsNullOrEmpty(proveed))
                {
                    // With an associated supplier, only the supplier account is created, using
                    // nombreCta, and cta and the three bank accounts are ignored.
                    InternalCrearCuentaContable(prov, 8698, nombreCta);
                    return;
                }

                // Se puede dar el caso de que las cuentas no estén informadas o que se deba crear nueva
                if (!string.IsNullOrEmpty(cuenta))
                {
                    // The main account is created without an existence check, whereas the three
                    // accounts below are created only when ExisteCuenta finds no matching row.
                    InternalCrearCuentaContable(cuenta, 8290, nombreCta);
                }
                if (!string.IsNullOrEmpty(ctaFBanco) && !ExisteCuenta(ctaFBanco))
                {
                    InternalCrearCuentaContable(ctaFBanco, 8311, "");
                }
                if (!string.IsNullOrEmpty(ctaFEnServidor) && !ExisteCuenta(ctaFEnServidor))
                {
                    InternalCrearCuentaContable(ctaFEnServidor, 8312, "");
                }
                if (!string.IsNullOrEmpty(ctaFFavServidor) && !ExisteCuenta(ctaFFavServidor))
                {
                    InternalCrearCuentaContable(ctaFFavServidor, 8313, "");
                }
            }
            else
            {
                // For clients and suppliers, every row is processed, and each row can create up to
                // two accounts: bank and counterpart.
                foreach (DataRow row in dtCSV.Rows)
                {
                    impManager.SetDataRow(row);
                    string banco = string.Empty;
                    switch (idTablaNegocio)
                    {
                        case 60: // Proveedor
                            // Suppliers take the bank account from BANCO, while clients take it
                            // from BANCO_PREV.
                            banco = impManager.getValue("BANCO", "");
                            break;
                        case 107: // Cliente
                            banco = impManager.getValue("BANCO_PREV", "");
                            break;
                    }

                    string controp = impManager.getValue("CONTRAPAR", "");

                    if (!string.IsNullOrEmpty(banco))
                    {
                        switch (idTablaNegocio)
                        {
                            case 60:
                                InternalCrearCuentaContable(banco, 1088, "");
                                break;
                            case 107:
                                InternalCrearCuentaContable(banco, 4, "");
                                break;
                        }
                    }
                    if (!string.IsNullOrEmpty(controp))
                    {
                        switch (idTablaNegocio)
                        {
                            case 60:
                                // The counterpart account uses id 22 for both suppliers and
                                // clients; only the bank account id differs, 1088 or 4.
                                InternalCrearCuentaContable(controp, 22, "");
                                break;
                            case 107:
                                InternalCrearCuentaContable(controp, 22, "");
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Comprueba si existe la cuenta contable en el plan de amortizaciones.
        /// </summary>
        /// <param name="codigo">Código de la cuenta</param>
        /// <returns>True si la cuenta existe</returns>
        private bool ExisteCuenta(string codigo)
        {
            // Counts PLANAMOR rows whose account code equals codigo once trailing spaces are
            // trimmed from the stored value. codigo itself is passed untrimmed, so trailing spaces
            // in it prevent a match.
            System.Data.DataTable dtCuenta = new System.Data.DataTable();
            DB.SQLExec("SELECT COUNT(*) AS TOTAL FROM " + DB.SQLDatabase("AMORTIZA", "PLANAMOR") + " WHERE RTRIM(CUENTA) = " + DB.SQLString(codigo), ref dtCuenta);
            // An empty result counts as not found. The column is read as "total" while the query
            // names it TOTAL, which works because DataRow falls back to a case-insensitive column
            // lookup.
            return dtCuenta.Rows.Count > 0 && Convert.ToInt32(dtCuenta.Rows[0]["total"]) > 0;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected virtual void GirosTercero()
        {
            // Separate managers read the payment-method and third-party columns from the same row;
            // idTablaNegocio 107 selects client layouts, and any other value selects supplier
            // layouts.
            ImportManager impManFPag = new ImportManager(this, codigoGuia, "FPAG", "", "");
            ImportManager impManGiro = new ImportManager(this, codigoGuia, (idTablaNegocio == 107 ? "GIRO_CLI" : "GIRO_PRO"), "", "");
            ImportManager impManTercero = new ImportManager(this, codigoGuia, (idTablaNegocio == 107 ? "CLIENTES" : "PROVEED"), "", "");
            foreach (DataRow row in dtCSV.Rows)
            {
                impManFPag.SetDataRow(row);
                impManTercero.SetDataRow(row);
                //Asignamos la fila que estamos procesando para que se recoja en las incidencias
                filaenproceso = Convert.ToInt32(row["filafichero"]);

                string codigo = impManTercero.getValue("CODIGO", "");
                if (string.IsNullOrEmpty(codigo))
                {
                    // Without a code in the file, the code is taken from the dtImportar row with
                    // the same filafichero.
                    codigo = dtImportar.AsEnumerable().Where(g => g.Field<int>("filafichero") == filaenproceso).Select(g => g.Field<string>("codigo")).ToList().FirstOrDefault();
                }
                string giro = impManTercero.getValue("NOMBRE", "");

                string codFpago = impManFPag.getValue("CODIGO", "");
                string nomFpago = impManFPag.getValue("NOMBRE", "");
                if (string.IsNullOrEmpty(codFpago) && !string.IsNullOrEmpty(nomFpago))
                {
                    codFpago = dtCodigos.AsEnumerable().Where(g => g.Field<int>("idtabla") == 70 && g.Field<string>("nombreasignado") == nomFpago.Trim()).Select(g => g.Field<string>("idasignado")).ToList().FirstOrDefault();
                }

                // Declared inside the loop, so instalment numbering restarts at 1 for each third
                // party.
                int nGiro = 0;

                // Third parties listed in lstNoImportados are skipped unless lbActualizar is set.
                if (lstNoImportados != null && lstNoImportados.Contains(codigo) && !lbActualizar)
                {
                    continue;
                }

                switch (idTablaNegocio)
                {
                    case 60: //PROVEEDOR
                        // The instalments come from the supplier's own stored payment method, not
                        // from the file columns.
                        Proveedor prov = new Proveedor(codigo);
                        prov._TRelGiros._Load();
                        FormaDePago fPagProveed = new FormaDePago(prov._FormaPago);
                        // When that payment method has no instalments, the supplier's existing
                        // instalments are left untouched.
                        if (fPagProveed._Giros.Count() > 0)
                        {
                            // All existing instalments are deleted, so the list is rebuilt from
                            // scratch on each run.
                            prov._TRelGiros._DeleteItemAll();
                            // If any payment-method instalment carries a non-zero percentage,
                            // percentages are copied as they are; otherwise 100 is split evenly.
                            bool bHayPorcentaje = fPagProveed._GirosFPag._Items.Any(x => x._Porcentaje != 0);
                            decimal dec = 0;
                            decimal decPorcentaje = 0;
                            if (!bHayPorcentaje)
                            {
                                // Even split, rounded to two decimals: for 3 instalments, 100/3
                                // gives 33.33.
                                dec = FUNCTIONS._Round(100m / fPagProveed._Giros.Count(), 2);
                            }
                            foreach (FormaDePago.FPagoGiro fpag in fPagProveed._Giros)
                            {
                                nGiro++;
                                Proveedor.Giros.Giro giroProveed = prov._TRelGiros._NewItem();
                                giroProveed._NumGiro = nGiro;
                                if (bHayPorcentaje)
                                {
                                    giroProveed._Porcentaje = fpag._Porcentaje;
                                }
                                else if (nGiro < fPagProveed._Giros.Count())
                                {
                                    giroProveed._Porcentaje = dec;
                                    decPorcentaje = decPorcentaje + dec;
                                }
                                else
                                {
                                    // The last instalment takes the remainder so the total is
                                    // exactly 100. With 3 instalments, the first two sum to 66.66
                                    // and the last gets 100 - 66.66 = 33.34.
                                    giroProveed._Porcentaje = FUNCTIONS._Round(100 - decPorcentaje, 2);
                                }
                                giroProveed._Giro = fpag._Giro;
                            }
                            // The whole-months setting is copied from the payment method before
                            // the instalments are saved.
                            prov._GirosMesesCompletos = fPagProveed._GirosMesesCompletos;
                            prov._TRelGiros._Save();
                        }
                        break;
                    case 107: //CLIENTES
                        // Clients follow the same rebuild as suppliers: the instalments come from
                        // the client's stored payment method, with the same percentage rules and
                        // remainder on the last instalment.
                        Cliente client = new Cliente(codigo);
                        client._TRelGiros._Load();
                        FormaDePago fPagClient = new FormaDePago(client._FormaPago);
                        if (fPagClient._Giros.Count() > 0)
                        {
                            // Deleting first means a client whose payment method has instalments
                            // always ends with exactly that many instalments.
                            client._TRelGiros._DeleteItemAll();
                            bool bHayPorcentaje = fPagClient._GirosFPag._Items.Any(x => x._Porcentaje != 0);
                            decimal dec = 0;
                            decimal decPorcentaje = 0;
                            if (!bHayPorcentaje)
                            {
                                dec = FUNCTIONS._Round(100m / fPagClient._Giros.Count(), 2);
                            }
                            foreach (FormaDePago.FPagoGiro fpag in fPagClient._Giros)
                            {
                                nGiro++;
                                Cliente.Giros.Giro giroCliente = client._TRelGiros._NewItem();
                                giroCliente._NumGiro = nGiro;
                                if (bHayPorcentaje)
                                {
                                    giroCliente._Porcentaje = fpag._Porcentaje;
                                }
                                else if (nGiro < fPagClient._Giros.Count())
                                {
                                    giroCliente._Porcentaje = dec;
                                    decPorcentaje = decPorcentaje + dec;
                                }
                                else
                                {
                                    giroCliente._Porcentaje = FUNCTIONS._Round(100 - decPorcentaje, 2);
                                }
                                giroCliente._Giro = fpag._Giro;
                            };
                            // As for suppliers, the whole-months setting follows the payment
                            // method, and _Save writes the rebuilt list.
                            client._GirosMesesCompletos = fPagClient._GirosMesesCompletos;
                            client._TRelGiros._Save();
                        }
                        break;
                }
            }
        }
    }
}
