/*
 * Imports contact phones and bank accounts from the parsed CSV rows (dtCSV) into the client or
 * supplier named by each row, with idTablaNegocio 107 selecting the client path and 60 the
 * supplier path. CrearTelefonoContacto and CuentaBancaria walk every row, read values through
 * ImportManager instances built from codigoGuia, and load, match, update or append lines on the
 * entity before saving. CrearCuentaIBAN splits an IBAN into bank fields once ValidarIBAN accepts
 * it. CodigoPostal adds missing postal codes. Problems go through RegistrarIncidencia followed by
 * GestionIncidencias, using the shared filaenproceso and incidenc fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.functions;
using System.Diagnostics.CodeAnalysis;
using static brinoria.cliente.CPostal;
using gardenix.idatos.DataAccess.Interfaz;

namespace gardenix.idatos.Negocio.Clases
{
    public partial class ImportacionBase
    {
        #region ConsultarSql    

        /// <summary>
        /// Makes two passes over dtCSV, one per contact field code: the first code (60002 or 60006)
        /// marks new lines as default and the second (60003 or 60007) as non-default. Each pass
        /// resets nuevoCliente, so the skip rule for repeated codes only covers rows seen in the
        /// same pass. Codes in lstNoImportados are skipped unless lbActualizar is set.
        /// </summary>
        protected virtual void CrearTelefonoContacto(List<string> lstNoImportados)
        {
            // The contact table (CONTLF_CLI or CONTLF_PRO) gives the phone fields, and the parent
            // table (CLIENTES or PROVEED) gives the entity code and name for the same row.
            ImportManager valores = new ImportManager(this, codigoGuia, idTablaNegocio == 107 ? "CONTLF_CLI" : "CONTLF_PRO");
            ImportManager valoresPadre = new ImportManager(this, codigoGuia, idTablaNegocio == 107 ? "CLIENTES" : "PROVEED");
            // The first element is the default contact and the second the secondary one; the code
            // below compares campo to these literal values, so both places must change together.
            int[] campos = { idTablaNegocio == 107 ? 60002 : 60006, idTablaNegocio == 107 ? 60003 : 60007 };
            string tipoEntidad = idTablaNegocio == 107 ? "cliente " : "proveedor ";
            // Holds the codes that already got a line saved in the current pass. A later row for
            // the same code that matches no line is then skipped unless lbActualizar is set.
            List<string> nuevoCliente = new List<string>();
            foreach (int campo in campos)
            {
                nuevoCliente.Clear();
                // bPredet is true for the secondary field, and a new line stores !bPredet as its
                // default flag: the first field gives _Predet true, the second false.
                bool bPredet = campo == (idTablaNegocio == 107 ? 60002 : 60006) ? false : true;
                foreach (DataRow lin in dtCSV.Rows)
                {
                    // filaenproceso is shared state that PosColumna, MensajeIncidencia and
                    // RegistrarIncidencia read when reporting on this row.
                    filaenproceso = Convert.ToInt32(lin["filafichero"]);
                    bPredet = campo == (idTablaNegocio == 107 ? 60002 : 60006) ? false : true;
                    valores.SetDataRow(lin);
                    valoresPadre.SetDataRow(lin);
                    string sCodigo = valoresPadre.getValue("CODIGO", "");
                    // When the row has no code column value, the code is taken from the dtImportar
                    // row with the same filafichero. It stays null if no such row exists.
                    if (string.IsNullOrEmpty(sCodigo))
                    {
                        sCodigo = dtImportar.AsEnumerable()
                          .Where(g => g.Field<int>("filafichero") == filaenproceso).Select(g => g.Field<string>("codigo")).ToList().FirstOrDefault();
                    }
                    string sNichoS = valoresPadre.getValue("NOMBRE", "");
                    string telefono = valores.getValue("TELEFONO", campo, "");
                    string sCargo = valores.getValue("CARGO", campo, "");
                    string observa = valores.getValue("OBSERVA", campo, "");
                    string email = valores.getValue("EMAIL", campo, "");
                    string facebook = valores.getValue("FACEBOOK", campo, "");
                    string skype = valores.getValue("SKYPE", campo, "");
                    string twitter = valores.getValue("TWITTER", campo, "");
                    string persona = valores.getValue("PERSONA", campo, "");

                    // Cargo and persona are cut to their first 30 characters. For example, a
                    // 35-character cargo keeps characters 0 to 29.
                    if (!string.IsNullOrEmpty(sCargo.Trim()) && sCargo.Trim().Length > 30)
                    {
                        sCargo = sCargo.Substring(0, 30);
                    }
                    if (!string.IsNullOrEmpty(persona.Trim()) && persona.Trim().Length > 30)
                    {
                        persona = persona.Substring(0, 30);
                    }

                    bool bActualiza = false;
                    int nIndex = 0;
                    int nLinia = 1;
                    bool bPredetAnterior = false;
                    bool bActPredet = false;
                    bool bAltaLineasNuevoCliente = true;

                    // A row is processed only if at least one contact value is present; a row with
                    // every field empty adds or changes nothing.
                    if (!string.IsNullOrEmpty(telefono) ||
                       !string.IsNullOrEmpty(sCargo) ||
                       !string.IsNullOrEmpty(observa) ||
                       !string.IsNullOrEmpty(email) ||
                       !string.IsNullOrEmpty(facebook) ||
                       !string.IsNullOrEmpty(skype) ||
                       !string.IsNullOrEmpty(twitter) ||
                       !string.IsNullOrEmpty(persona))
                    {
                        // With lbActualizar set, entities listed as not imported still get their
                        // contacts written.
                        if ((lstNoImportados == null || !lstNoImportados.Contains(sCodigo)) || lbActualizar)
                        {
                            if (idTablaNegocio == 107)
                            {
                                Cliente z_class = new Cliente(sCodigo);
                                z_class._TRelContacTelefs._Load();

                                List<Cliente.ContacTelefs.ContacTelef> lineasTlfCliente = z_class._TRelContacTelefs._Items.ToList();
                                // An entity with no contact lines gets its secondary phone as the
                                // default line. bPredetAnterior also lets that phone fill the
                                // TELEFONO column below.
                                if (lineasTlfCliente.Count == 0 && campo == 60003)
                                {
                                    bPredet = false;
                                    bPredetAnterior = true;
                                }
                                else
                                {
                                    bActualiza = false;
                                    nIndex = 0;
                                    // An existing line is reused when its trimmed phone and person
                                    // both equal the imported ones, or when it is the default line
                                    // with empty phone and person. nIndex ends at the matched
                                    // position.
                                    foreach (Cliente.ContacTelefs.ContacTelef lin2 in lineasTlfCliente)
                                    {
                                        if ((lin2._Telefono.Trim() == telefono.Trim() && lin2._Persona.Trim() == persona.Trim()) || (lin2._Predet && string.IsNullOrEmpty(lin2._Telefono.Trim()) && string.IsNullOrEmpty(lin2._Persona.Trim())))
                                        {
                                            bActualiza = true;
                                            break;
                                        }

                                        nIndex += 1;
                                    }
                                }
                                Cliente.ContacTelefs.ContacTelef lineaTlfCliente = null;
                                nLinia = 1;
                                // A reused line keeps its line number and its default flag, since
                                // _Predet is only assigned when bActualiza is false.
                                if (bActualiza) { lineaTlfCliente = lineasTlfCliente[nIndex]; nLinia = lineaTlfCliente._Linia; }
                                else if (!lbActualizar && lineasTlfCliente.Count > 0 && nuevoCliente.Contains(sCodigo))
                                {
                                    // This skips a row whose code already got a saved line in this
                                    // pass when the entity has lines and lbActualizar is off.
                                    // bAltaLineasNuevoCliente=false stops both the save and the
                                    // TELEFONO update.
                                    bAltaLineasNuevoCliente = false;
                                }
                                else
                                {
                                    lineaTlfCliente = z_class._TRelContacTelefs._NewItem();
                                    // New lines are numbered after the loaded list. For example, 2
                                    // existing lines give the new line number 3.
                                    nLinia = lineasTlfCliente.Count + 1;
                                    // When updating an entity that already has lines, the new
                                    // default-field phone is saved as non-default, so the existing
                                    // default line stays.
                                    if (lineasTlfCliente.Count >= 1 && campo == 60002 && lbActualizar)
                                    {
                                        bActPredet = true;
                                    }
                                    // Reports that the new contact could not become the default.
                                    // PosColumna receives the field code and 171 for clients (1209
                                    // for suppliers) to locate the column in the message.
                                    if (lbActualizar && campo != 60003 && lineasTlfCliente.Count > 0)
                                    {
                                        int pos = PosColumna(campo, 171);
                                        incidenc = MensajeIncidencia(filaenproceso.ToString().Trim(), pos.ToString(), telefono.ToString().Trim(), "Se ha dado de alta un nuevo teléfono y/o contacto para el " + tipoEntidad + sCodigo + ", pero no se ha podido definir como predeterminado porque ya tenía un teléfono o contacto definido como predeterminado. Revise los teléfonos y contactos del cliente para modificarlo manualmente si lo desea.");
                                        RegistrarIncidencia(filaenproceso, incidenc, 2);
                                        GestionIncidencias();
                                    }
                                }
                                if (bAltaLineasNuevoCliente)
                                {
                                    lineaTlfCliente._Cliente = sCodigo;
                                    lineaTlfCliente._Cargo = sCargo;
                                    // An email already on a reused line is kept. The imported
                                    // email is used only when the line has none.
                                    lineaTlfCliente._Email = string.IsNullOrEmpty(lineaTlfCliente._Email) ? email : lineaTlfCliente._Email;
                                    lineaTlfCliente._Facebook = facebook;
                                    lineaTlfCliente._Observa = observa;
                                    lineaTlfCliente._Persona = persona;
                                    lineaTlfCliente._Skype = skype;
                                    lineaTlfCliente._Telefono = telefono;
                                    lineaTlfCliente._Twitter = twitter;
                                    lineaTlfCliente._Linia = nLinia;
                                    if (!bActualiza)
                                    {
                                        if (lbActualizar & bActPredet)
                                        {
                                            lineaTlfCliente._Predet = false;
                                        }
                                        else
                                        {
                                            lineaTlfCliente._Predet = !bPredet;
                                        }
                                    }

                                    // The whole contact collection is saved after one line is
                                    // changed, and the code is recorded so that later rows in this
                                    // pass follow the skip rule above.
                                    z_class._TRelContacTelefs._Save();
                                    if (!nuevoCliente.Contains(sCodigo))
                                    {
                                        nuevoCliente.Add(sCodigo);
                                    }
                                }
                            }
                            else if (idTablaNegocio == 60)
                            {
                                // The supplier path follows the same matching and numbering as the
                                // client path, but only writes person, phone, line number, email
                                // and the default flag.
                                Proveedor z_class = new Proveedor(sCodigo);
                                z_class._TRelContacTelefs._Load();

                                List<Proveedor.ContacTelefs.ContacTelef> lineasTlfCliente = z_class._TRelContacTelefs._Items.ToList();
                                if (lineasTlfCliente.Count == 0 && campo == 60007)
                                {
                                    bPredet = false;
                                    bPredetAnterior = true;
                                }
                                else
                                {
                                    bActualiza = false;
                                    nIndex = 0;
                                    foreach (Proveedor.ContacTelefs.ContacTelef lin2 in lineasTlfCliente)
                                    {
                                        if ((lin2._Telefono.Trim() == telefono.Trim() && lin2._Persona.Trim() == persona.Trim()) || (lin2._Predet && string.IsNullOrEmpty(lin2._Telefono.Trim()) && string.IsNullOrEmpty(lin2._Persona.Trim())))
                                        {
                                            bActualiza = true;
                                            break;
                                        }

                                        nIndex += 1;
                                    }

                                }

                                Proveedor.ContacTelefs.ContacTelef lineaTlfProveedor = null;
                                nLinia = 1;
                                if (bActualiza) { lineaTlfProveedor = lineasTlfCliente[nIndex]; nLinia = lineaTlfProveedor._Linia; }
                                else if (!lbActualizar && lineasTlfCliente.Count > 0 && nuevoCliente.Contains(sCodigo))
                                {
                                    bAltaLineasNuevoCliente = false;
                                }
                                else
                                {
                                    lineaTlfProveedor = z_class._TRelContacTelefs._NewItem();
                                    nLinia = lineasTlfCliente.Count + 1;
                                    if (lineasTlfCliente.Count >= 1 && campo == 60006 && lbActualizar)
                                    {
                                        bActPredet = true;
                                    }
                                    if (lbActualizar && campo != 60007 && lineasTlfCliente.Count > 0)
                                    {
                                        int pos = PosColumna(campo, 1209);
                                        incidenc = MensajeIncidencia(filaenproceso.ToString().Trim(), pos.ToString(), telefono.ToString().Trim(), "Se ha dado de alta un nuevo teléfono y/o contacto para el " + tipoEntidad + sCodigo + ", pero no se ha podido definir como predeterminado porque ya tenía un teléfono o contacto definido como predeterminado. Revise los teléfonos y contactos del cliente para modificarlo manualmente si lo desea.");
                                        RegistrarIncidencia(filaenproceso, incidenc, 2);
                                        GestionIncidencias();
                                    }
                                }
                                if (bAltaLineasNuevoCliente)
                                {
                                    // Cargo, observations and social-network fields read from the
                                    // row are not written to supplier lines.
                                    lineaTlfProveedor._Proveedor = sCodigo;
                                    lineaTlfProveedor._Persona = persona;
                                    lineaTlfProveedor._Telefono = telefono;
                                    lineaTlfProveedor._Linia = nLinia;
                                    lineaTlfProveedor._Email = string.IsNullOrEmpty(lineaTlfProveedor._Email) ? email : lineaTlfProveedor._Email;
                                    if (!bActualiza)
                                    {
                                        if (lbActualizar & bActPredet)
                                        {
                                            lineaTlfProveedor._Predet = false;
                                        }
                                        else
                                        {
                                            lineaTlfProveedor._Predet = !bPredet;
                                        }
                                    }

                                    z_class._TRelContacTelefs._Save();
                                    if (!nuevoCliente.Contains(sCodigo))
                                    {
                                        nuevoCliente.Add(sCodigo);
                                    }
                                }

                            }

                            // The default phone, or the secondary phone that became the default,
                            // is copied into dtImportar. The TELEFONO column is created on first
                            // use.
                            if (((campo == 60002 || campo == 60006) || bPredetAnterior) && bAltaLineasNuevoCliente)
                            {
                                if (!dtImportar.Columns.Contains("TELEFONO"))
                                {
                                    dtImportar.Columns.Add("TELEFONO");
                                }

                                // Single quotes are doubled because the code is embedded in a
                                // DataTable.Select filter string. For example, O'NEIL becomes
                                // CODIGO = 'O''NEIL'.
                                foreach (DataRow fila in dtImportar.Select("CODIGO = '" + sCodigo.ToString().Replace("'", "''") + "'"))
                                {
                                    fila["TELEFONO"] = telefono;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates or updates one bank line for the entity named by codigo from a single IBAN
        /// string and a SWIFT code. Invalid or too short values only produce an incidence or leave
        /// incidenc set by ValidarIBAN.
        /// </summary>
        protected virtual void CrearCuentaIBAN(string codigo, string ctaIban, string swift)
        {
            string sPaisIBAN = "";
            if (!string.IsNullOrEmpty(ctaIban))
            {
                // sPaisIBAN holds the two-letter country prefix that decides the minimum length
                // checked below.
                sPaisIBAN = ctaIban.Substring(0, 2);
            }
            // Spanish IBANs must be at least 24 characters long before any validation is
            // attempted; any other country prefix needs at least the 14 characters read by the
            // fixed-position split below before going to ValidarIBAN.
            if ((sPaisIBAN != "ES" && ctaIban.Length >= 14) || (sPaisIBAN == "ES" && ctaIban.Length >= 24))
            {
                bool bModificar = false;
                bool bPredetAnterior = false;
                int nIndex = 0;
                bool bAltaLineasNuevoIban = true;
                // On failure ValidarIBAN may write its message into incidenc through the ref
                // argument. Nothing is saved here in that case.
                if (ValidarIBAN(ctaIban, ref incidenc))
                {
                    if (idTablaNegocio == 107)
                    {
                        Cliente z_class = new Cliente(codigo);
                        z_class._TRelContacTelefs._Load();
                        // The bank lines are read from _TRelDatosBancarios._Items and compared by
                        // account part.
                        List<Cliente.DatosBancarios.DatoBancario> lineasDatosBancCliente = z_class._TRelDatosBancarios._Items.ToList();
                        foreach (Cliente.DatosBancarios.DatoBancario lin in lineasDatosBancCliente)
                        {
                            // ctaIban is at least 14 characters here because of the format check
                            // above; the match key is the account part that follows the first
                            // 14 characters.
                            if (lin._CtaCuenta.Trim() == ctaIban.Substring(14).Trim())
                            {
                                bModificar = true;
                                // A matched line's _Orden flag is carried over, so an account that
                                // was the main one stays the main one after being rewritten.
                                bPredetAnterior = lin._Orden;
                                break;
                            }

                            nIndex += 1;
                        }
                        Cliente.DatosBancarios.DatoBancario lineaDatosBancCliente = null;
                        // Without a match, an entity that already has bank lines gets no new one
                        // unless lbActualizar is set. With no lines at all, a new IBAN line is
                        // always created.
                        if (bModificar) lineaDatosBancCliente = lineasDatosBancCliente[nIndex];
                        else if (lineasDatosBancCliente.Count > 0 && !lbActualizar)
                        {
                            bAltaLineasNuevoIban = false;
                        }
                        else
                        {
                            lineaDatosBancCliente = z_class._TRelDatosBancarios._NewItem();
                            lineaDatosBancCliente._TipoCta = "IBAN";
                        }
                        
                        if (bAltaLineasNuevoIban)
                        {
                            // The IBAN is split by fixed positions. A 24-character value gives
                            // characters 0-3 as _Iban, 4-7 bank, 8-11 branch, 12-13 control
                            // digits, 14-23 account, and 4-23 as _CuentaIban.
                            lineaDatosBancCliente._Iban = ctaIban.Substring(0, 4);
                            lineaDatosBancCliente._CtaBanco = ctaIban.Substring(4, 4);
                            lineaDatosBancCliente._CtaSucur = ctaIban.Substring(8, 4);
                            lineaDatosBancCliente._DigCon = ctaIban.Substring(12, 2);
                            lineaDatosBancCliente._CtaCuenta = ctaIban.Substring(14);
                            lineaDatosBancCliente._CuentaIban = ctaIban.Substring(4);
                            lineaDatosBancCliente._Swift = swift;
                            // _Orden is true when the entity had no bank lines or the matched line
                            // was already flagged, and false otherwise.
                            lineaDatosBancCliente._Orden = (lineasDatosBancCliente.Count == 0) | bPredetAnterior == true ? true : false;
                            z_class._TRelDatosBancarios._Save();
                        }
                    }
                    else if (idTablaNegocio == 60)
                    {
                        // The supplier path mirrors the client path field for field.
                        Proveedor z_class = new Proveedor(codigo);
                        z_class._TRelContacTelefs._Load();
                        List<Proveedor.DatosBancarios.DatoBancario> lineasDatosBancProveedor = z_class._TRelDatosBancarios._Items.ToList();
                        foreach (Proveedor.DatosBancarios.DatoBancario lin in lineasDatosBancProveedor)
                        {
                            if (lin._CtaCuenta.Trim() == ctaIban.Substring(14).Trim())
                            {
                                bModificar = true;
                                bPredetAnterior = lin._Orden;
                                break;
                            }

                            nIndex += 1;
                        }
                        Proveedor.DatosBancarios.DatoBancario lineaDatosBancProveedor = null;
                        if (bModificar) lineaDatosBancProveedor = lineasDatosBancProveedor[nIndex];
                        else if (lineasDatosBancProveedor.Count > 0 && !lbActualizar)
                        {
                            bAltaLineasNuevoIban = false;
                        }
                        else
                        {
                            lineaDatosBancProveedor = z_class._TRelDatosBancarios._NewItem();
                            lineaDatosBancProveedor._TipoCta = "IBAN";
                        }
                        if (bAltaLineasNuevoIban)
                        {
                            lineaDatosBancProveedor._Iban = ctaIban.Substring(0, 4);
                            lineaDatosBancProveedor._CtaBanco = ctaIban.Substring(4, 4);
                            lineaDatosBancProveedor._CtaSucur = ctaIban.Substring(8, 4);
                            lineaDatosBancProveedor._DigCon = ctaIban.Substring(12, 2);
                            lineaDatosBancProveedor._CtaCuenta = ctaIban.Substring(14);
                            lineaDatosBancProveedor._CuentaIban = ctaIban.Substring(4);
                            lineaDatosBancProveedor._Swift = swift;
                            lineaDatosBancProveedor._Orden = (lineasDatosBancProveedor.Count == 0) | bPredetAnterior == true ? true : false;
                            z_class._TRelDatosBancarios._Save();
                        }
                    }
                }
            }
            else
            {
                // Empty values and too short values reach this branch, so this guard keeps
                // empty values from producing an incidence.
                if(ctaIban.Length > 0)
                {
                    // The entity label is empty for any idTablaNegocio other than 107 or 60. The
                    // message still names the code.
                    string sTipoEnt = "";
                    switch(idTablaNegocio)
                    {
                        case 107:
                            sTipoEnt = "cliente ";
                            break;
                        case 60:
                            sTipoEnt = "proveedor ";
                            break;
                    }
                    incidenc = "Fila " + filaenproceso.ToString().Trim() + ": La cuenta bancaria IBAN " + ctaIban.ToString() + " indicada para el " + sTipoEnt + codigo + " no tiene el formato correcto. " + Environment.NewLine;
                    RegistrarIncidencia(filaenproceso, incidenc, 2);
                    GestionIncidencias();
                }
            }
        }

        /// <summary>
        /// Returns false when the country prefix has a digit, the parts exceed the country's
        /// maximum lengths, the account control digits fail, or the IBAN check digits differ. On
        /// the last two it also sets error. A value whose characters after the prefix are all blank
        /// passes as true.
        /// </summary>
        public bool ValidarIBAN(string IBAN, ref string error)
        {
            string sMensaje = string.Empty;
            bool bCorrectoIBAN = true;

            // Padding to 36 characters keeps every Substring below in range for short input. It
            // also leaves trailing spaces in sCtaCuenta: a 24-character value gives 10 account
            // characters followed by 12 spaces.
            IBAN = IBAN.PadRight(36);

            string sPaisIBAN = IBAN.Substring(0, 2);
            string sDigitoControl = IBAN.Substring(2, 2);
            string sEntidad = IBAN.Substring(4, 4);
            string sSucursal = IBAN.Substring(8, 4);
            string sDigCon = IBAN.Substring(12, 2);
            string sCtaCuenta = IBAN.Substring(14);

            //controlamos que no pueda introducir numeros en campo pais del código IBAN.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[0-9]");
            if (re.IsMatch(sPaisIBAN))
            {
                return false;
            }

            // All validation is skipped when everything after the country prefix is blank, and
            // bCorrectoIBAN stays true.
            if (!string.IsNullOrWhiteSpace(sDigitoControl + sEntidad + sSucursal + sDigCon + sCtaCuenta))
            {
                // Controlamos si la longitud de los campos es correcto según el pais
                if (FUNCTIONS._CtaSuperaLongitudMaxima(sPaisIBAN, sDigitoControl, sEntidad, sSucursal, sDigCon, sCtaCuenta))
                {
                    sMensaje = "La longitud de la cuenta introducida supera la longitud establecida en el país.";
                    return false;
                }

                //// Control D. C. Cuenta para España
                bCorrectoIBAN = FUNCTIONS._Digito_Control_Cta(sPaisIBAN, sEntidad, sSucursal, sDigCon, sCtaCuenta, ref sMensaje);
                if (!bCorrectoIBAN)
                {
                    error = sMensaje;
                    return false;
                }

                bCorrectoIBAN = true;

                //// Control D. C. IBAN
                string sDigitoControlIBAN = FUNCTIONS._Digito_Control_Iban(sPaisIBAN, sEntidad, sSucursal, sDigCon, sCtaCuenta);
                if (sDigitoControlIBAN != sDigitoControl)
                {
                    sMensaje = "El dígito de control IBAN que sigue al código de país es incorrecto. El dígito control IBAN correcto es " + sDigitoControlIBAN + ".";
                    error = sMensaje;
                    return false;
                }

            }

            return bCorrectoIBAN;
        }

        /// <summary>
        /// For every CSV row, runs the postal code rule, then the IBAN rule, then writes bank name,
        /// address, postal code, town and province onto a matching or new bank line. The field
        /// codes differ between clients (107) and suppliers.
        /// </summary>
        protected virtual void CuentaBancaria()
        {
            ImportManager valores = new ImportManager(this, codigoGuia, idTablaNegocio == 107 ? "BANC_CLI" : "BANC_PRO");
            ImportManager valoresPadre = new ImportManager(this, codigoGuia, idTablaNegocio == 107 ? "CLIENTES" : "PROVEED");
            foreach (DataRow lin in dtCSV.Rows)
            {
                valores.SetDataRow(lin);
                valoresPadre.SetDataRow(lin);
                string sCodigo = valoresPadre.getValue("CODIGO", "");
                string sNichoS = valoresPadre.getValue("NOMBRE", "");

                // The field numbers are looked up directly in the bank table's ImportManager, and
                // each pair gives the client code and the supplier code.
                string Iban = valores.getValue(idTablaNegocio == 107 ? 50006 : 50031, "");
                string banco = valores.getValue(idTablaNegocio == 107 ? 121 : 1175, "");
                string swift = valores.getValue(idTablaNegocio == 107 ? 134 : 1187, "");
                string direccion = valores.getValue(idTablaNegocio == 107 ? 122 : 1176, "");
                string cpostal = valores.getValue(idTablaNegocio == 107 ? 123 : 1177, "");
                string poblacion = valores.getValue(idTablaNegocio == 107 ? 124 : 1178, "");
                string sNicho15 = valores.getValue(idTablaNegocio == 107 ? 125 : 1179, "");


                // The postal code and IBAN steps run before the bank-detail lookup below, which
                // loads the entity again for this row.
                if (!string.IsNullOrEmpty(cpostal))
                {
                    ValidarRegla("CodigoPostal", 0, null, sCodigo, cpostal, null, null, false, poblacion, sNicho15);
                }

                if (!string.IsNullOrEmpty(Iban))
                {
                    ValidarRegla("CrearCuentaIBAN", 0, null, sCodigo, Iban, null, null, false, swift);
                }

                // Bank details are written only if at least one of bank, address, postal code,
                // town or province is present. An IBAN alone is handled only by the rule call
                // above.
                if (!string.IsNullOrEmpty(banco) || !string.IsNullOrEmpty(direccion) || !string.IsNullOrEmpty(cpostal) || !string.IsNullOrEmpty(poblacion) || !string.IsNullOrEmpty(sNicho15))
                {
                    bool bModificar = false;
                    bool bPredetAnterior = false;
                    int nIndex = 0;
                    bool bAltaLineasNuevas = true;
                    if (idTablaNegocio == 107)
                    {
                        Cliente z_class = new Cliente(sCodigo);
                        z_class._TRelContacTelefs._Load();
                        List<Cliente.DatosBancarios.DatoBancario> lineasDatosBancCliente = z_class._TRelDatosBancarios._Items.ToList();
                        foreach (Cliente.DatosBancarios.DatoBancario lin2 in lineasDatosBancCliente)
                        {
                            // IBANs shorter than 14 characters are not compared, since they have
                            // no account part.
                            if (!string.IsNullOrEmpty(Iban) && Iban.Length >= 14 && lin2._CtaCuenta.Trim() == Iban.Substring(14))
                            {
                                bModificar = true;
                                bPredetAnterior = lin2._Orden;
                                break;
                            }

                            nIndex += 1;
                        }
                        Cliente.DatosBancarios.DatoBancario lineaDatosBancCliente = null;
                        // The same rule as for IBAN lines applies: with no match and existing
                        // lines, nothing is written unless lbActualizar is set.
                        if (bModificar) lineaDatosBancCliente = lineasDatosBancCliente[nIndex];
                        else if (lineasDatosBancCliente.Count > 0 && !lbActualizar)
                        {
                            bAltaLineasNuevas = false;
                        }
                        else
                        {
                            lineaDatosBancCliente = z_class._TRelDatosBancarios._NewItem();
                            // A new line created here is marked as IBAN type, but only bank and
                            // address fields are filled in. No account number is stored on it.
                            lineaDatosBancCliente._TipoCta = "IBAN";
                        }
                        if (bAltaLineasNuevas)
                        {
                            // The line becomes the main one when the entity had no bank lines or
                            // the matched line was already main.
                            lineaDatosBancCliente._Orden = (lineasDatosBancCliente.Count == 0) | bPredetAnterior == true ? true : false;
                            lineaDatosBancCliente._Banco = banco;
                            lineaDatosBancCliente._Swift = swift;
                            lineaDatosBancCliente._Direccion = direccion;
                            lineaDatosBancCliente._CodPos = cpostal;
                            lineaDatosBancCliente._Poblacion = poblacion;
                            lineaDatosBancCliente._Provincia = sNicho15;
                            z_class._TRelDatosBancarios._Save();
                        }
                    }
                    else if (idTablaNegocio == 60)
                    {
                        // The supplier path mirrors the client path.
                        Proveedor z_class = new Proveedor(sCodigo);
                        z_class._TRelContacTelefs._Load();
                        List<Proveedor.DatosBancarios.DatoBancario> lineasDatosBancProveedor = z_class._TRelDatosBancarios._Items.ToList();
                        foreach (Proveedor.DatosBancarios.DatoBancario lin2 in lineasDatosBancProveedor)
                        {
                            if (!string.IsNullOrEmpty(Iban) && Iban.Length >= 14 && lin2._CtaCuenta.Trim() == Iban.Substring(14))
                            {
                                bModificar = true;
                                bPredetAnterior = lin2._Orden;
                                break;
                            }

                            nIndex += 1;
                        }
                        Proveedor.DatosBancarios.DatoBancario lineaDatosBancProveedor = null;
                        if (bModificar) lineaDatosBancProveedor = lineasDatosBancProveedor[nIndex];
                        else if (lineasDatosBancProveedor.Count > 0 && !lbActualizar)
                        {
                            bAltaLineasNuevas = false;
                        }
                        else
                        {
                            lineaDatosBancProveedor = z_class._TRelDatosBancarios._NewItem();
                            lineaDatosBancProveedor._TipoCta = "IBAN";
                        }
                        if (bAltaLineasNuevas)
                        {

                            lineaDatosBancProveedor._Orden = (lineasDatosBancProveedor.Count == 0) | bPredetAnterior == true ? true : false;
                            lineaDatosBancProveedor._Banco = banco;
                            lineaDatosBancProveedor._Swift = swift;
                            lineaDatosBancProveedor._Direccion = direccion;
                            lineaDatosBancProveedor._CodPos = cpostal;
                            lineaDatosBancProveedor._Poblacion = poblacion;
                            lineaDatosBancProveedor._Provincia = sNicho15;
                            z_class._TRelDatosBancarios._Save();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Saves a new postal code record when the code and town pair is not yet stored. This runs
        /// only when the guide codigoGuia has rows in PLINTER_D1. When the code or town is missing
        /// it registers an incidence instead of saving.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected virtual void CodigoPostal(string valor, string valorPob, string valorProv)
        {
            string cp = valor;
            string pobl = valorPob;
            string prov = valorProv;
            DataTable dtCampos = new DataTable();
            DataTable dtCampos1 = new DataTable();

            // Both guide tables are read by codigoGuia. A missing or empty PLINTER_D1 result ends
            // the method silently.
            DB.SQLExec($"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + $" WHERE CODIGO = {DB.SQLString(codigoGuia)}", ref dtCampos);
            if (dtCampos != null)
            {
                DB.SQLExec($"SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + $" WHERE CODIGO = {DB.SQLString(codigoGuia)}", ref dtCampos1);
                if (dtCampos1 == null || dtCampos1.Rows.Count == 0)
                {
                    return;
                }
                else
                {
                    if (!string.IsNullOrEmpty(cp) && !string.IsNullOrEmpty(pobl))
                    {
                        // Existence is checked for the code and town together, so the same code
                        // with a different town is saved as a new record.
                        DataTable dtCpostal = accesoDatos.ConsultarExisteCodigoPostal(cp, pobl);
                        if (dtCpostal.Rows.Count == 0)
                        {
                            // The province is stored as given, even when it is empty.
                            var datosCP = new CPostal
                            {
                                _Codigo = cp,
                                _Poblacion = pobl,
                                _Provincia = prov
                            };

                            datosCP._Save();
                        }
                    }
                    else
                    {
                        // The column position for the message comes from the first of three
                        // PosColumna lookups that returns non-zero, tried in this order. If all
                        // three return zero, the message reports position 0.
                        int pos = PosColumna(14, 142);
                        if (pos == 0) { pos = PosColumna(14, 142, true); }
                        if (pos == 0) { pos = PosColumna(60004, 1236, true); }
                        incidenc = MensajeIncidencia(filaenproceso.ToString(), pos.ToString(), cp, "No se ha podido comprobar si existe el codigo postal " + cp + ".");
                        RegistrarIncidencia(filaenproceso, incidenc, 2);
                        GestionIncidencias();
                    }
                }
            }
        }


        #endregion
    }
}
