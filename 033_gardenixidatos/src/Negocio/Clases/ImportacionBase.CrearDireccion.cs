/*
 * Creates or updates the postal addresses of one imported client or supplier row. The business
 * table id picks the field set: 107 means clients, any other value means suppliers. CrearDireccion
 * reads the row in two passes, one per address table id. Each pass resolves the country text
 * against the shared PAISES table and logs incidences for ambiguous or unknown countries. It then
 * loads the account's address relation and either matches an existing address, fills in a missing
 * country, or adds a new address. It uses class state: dtCSV, dtCSVLines and dtImportar are all
 * indexed by fila, lbActualizar switches between insert-only and update behaviour, and the
 * resolved address values are copied back into dtImportar columns.
 */
using brinoria.cliente;
using brinoria.@global;
using brinoria.docscompra;
using brinoria.db;
using brinoria.ewbase;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.idatos.Negocio.Clases
{
    public partial class ImportacionBase
    {
        /// <summary>
        /// Returns lstPaises, which lists the account codes whose country could not be resolved.
        /// The early returns inside the switch can only be reached while that list is still empty.
        /// lstNoImportados may be null. When the list contains the account code, address work is
        /// skipped unless lbActualizar is set. filaenproceso is overwritten with the row's file
        /// line number, and every incidence raised here reports that number.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected virtual List<string> CrearDireccion(List<string> lstNoImportados, int fila)
        {
            // Account codes whose country was not found. As soon as it holds an entry, the
            // address-writing part is skipped for the rest of the call, in this pass and the next.
            // The Contains check before adding keeps a code from being listed twice.
            List<string> lstPaises = new List<string>();
            // Both managers read the same CSV row. impClientE maps address fields per address
            // table id, and impClientF maps account-level fields such as CODIGO. Table 107 selects
            // the client mappings; any other id selects the supplier ones.
            ImportManager impClientE = new ImportManager(this, codigoGuia, idTablaNegocio == 107 ? "ENV_CLI" : "ENV_PRO", "", "");
            ImportManager impClientF = new ImportManager(this, codigoGuia, idTablaNegocio == 107 ? "CLIENTES" : "PROVEED", "", "");
            // The two address table ids, processed in order: first 60000 or 60004, then 60001 or
            // 60005. Many later branches test these exact values, so any change here must be
            // matched there.
            int[] aux = new int[] { idTablaNegocio == 107 ? 60000 : 60004, idTablaNegocio == 107 ? 60001 : 60005 };
            DataRow drow = dtCSV.Rows[fila];
            // filafichero is the row's line number in the source file, not the DataTable index
            // fila. Incidence messages report it, and the CODIGO fallback lookup matches on it.
            filaenproceso = Convert.ToInt32(drow["filafichero"]);
            // The trailing space matters because the code is concatenated straight after this word
            // in the incidence texts.
            string cuenta = idTablaNegocio == 107 ? "cliente " : "proveedor ";
            // Cleared only when a pass finds no address data. The dtImportar update for the second
            // table id reads it, so a first pass without address data lets a matched
            // communications address be copied.
            bool continuar = true;
            // One-based pass counter. Only on pass 1 does an account that already has addresses
            // trigger the early return in insert mode.
            int i = 0;
            foreach (int idTabla in aux)
            {
                i++;
                // The row is set again on both managers at the start of every pass, before any
                // value is read.
                impClientE.SetDataRow(drow);
                impClientF.SetDataRow(drow);
                // Clients get 2 on the first pass and 3 on the second, while suppliers always
                // start at 1. Later branches may still change it to 0 or 2 before it is stored.
                int tipo = idTablaNegocio == 107 ? (idTabla == 60000 ? 2 : 3) : 1; // 0-Generico, 1-Fact/Proveedor, 2-Direc Envío, 3-Direc Comunicados 
                // Read on every pass, so both passes normally see the same account code.
                string getCodi = impClientF.getValue("CODIGO", "");
                // With no code in the row, the codigo of the dtImportar row with the same file
                // line number is used instead. FirstOrDefault yields null when no such row exists.
                if (string.IsNullOrEmpty(getCodi))
                {
                    getCodi = dtImportar.AsEnumerable().Where(g => g.Field<int>("filafichero") == filaenproceso).Select(g => g.Field<string>("codigo")).ToList().FirstOrDefault();
                }
                impClientF.getValue("NOMBRE", "");
                // Address fields are read with the current table id, so the two passes can pick up
                // different column sets from the same CSV row.
                string getCodp = impClientE.getValue("CODPOS", idTabla, "");
                string getDirecc = impClientE.getValue("DIRECCION", idTabla, "");
                string getFAx = impClientE.getValue("FAX", idTabla, "");
                string getPais = impClientE.getValue("PAIS", idTabla, "");
                string getPoblacion = impClientE.getValue("POBLACION", idTabla, "");
                string getProvincia = impClientE.getValue("PROVINCIA", idTabla, "");
                string getTelefono = impClientE.getValue("TELEFONO", idTabla, "");
                string getNombreDir = impClientE.getValue("NOMBRE", idTabla, "");

                // These five hold the fields of an existing invoice-type address, captured only
                // when updating. When updComuDir ends true they replace the imported values
                // written to dtImportar. If updComuDir is set without any capture, these initial
                // empty strings are what gets written.
                string direccion = "";
                string poblacion = "";
                string provincia = "";
                string codPostal = "";
                string pais = "";
                // Current phone, fax and name of a matched address. After the loop they are
                // compared with the imported values to decide whether rewriting it changes
                // anything.
                string telefono = "";
                string nomCuenta = "";
                string fax = "";
                // Set when the country value matches more than one PAISES row. It is not reset
                // before the second resolution further down, so it carries over there.
                bool paisRepetido = false;

                #region Creacion
                // Country checks run only if at least one of address, postal code, town, province
                // or country is present. Phone, fax and name alone do not trigger them.
                if (!string.IsNullOrEmpty(getDirecc.Trim()) || !string.IsNullOrEmpty(getCodp) || !string.IsNullOrEmpty(getPoblacion) || !string.IsNullOrEmpty(getProvincia) || !string.IsNullOrEmpty(getPais))
                {
                    string pais2 = string.Empty;
                    if (!string.IsNullOrEmpty(getPais)) //Buscamos el pais
                    {
                        // A two-character value is compared with the LETRA column; anything longer
                        // or shorter is compared with ISO2.
                        string tipoComp = getPais.Length == 2 ? "LETRA" : "ISO2";

                        DataTable dt = new DataTable();
                        // Grouping by the compared column and keeping only groups with COUNT(*) >
                        // 1 returns a row only when several countries share the value. An empty
                        // result means zero or one match.
                        DB.SQLExec("SELECT " + tipoComp + ", COUNT(*) AS Total FROM " + DB.SQLDatabase("COMUNES", "PAISES") + " GROUP BY " + tipoComp + " HAVING " + tipoComp + " = " + DB.SQLString(getPais) + " AND COUNT(*) > 1", ref dt);
                        if (dt.Rows.Count > 0)
                        {
                            paisRepetido = true;
                            int numColumna = idTablaNegocio == 107 ? PosColumna(14, 145) : PosColumna(73, 1228);
                            // Reports the ambiguous country with the row's file line and column.
                            // The incidence is then registered and handled, and the raw CSV line
                            // is passed to WriteCSVOut.
                            incidenc = MensajeIncidencia(filaenproceso.ToString().Trim(), numColumna.ToString(), getPais, "El pais del " + cuenta + getCodi + " no han sido traspasado porque existen varios paises con este mismo código en " + EW_GLOBAL._GetVariable("wc_nameproducto") + ". Debe informar en " + EW_GLOBAL._GetVariable("wc_nameproducto") + " el país que corresponda de finalizar la importación.");
                            RegistrarIncidencia(filaenproceso, incidenc, 2);
                            GestionIncidencias();
                            WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());
                            // Clearing getPais stops the unknown-country check below from also
                            // firing for this value. Later steps then see an empty country for
                            // this pass.
                            getPais = "";
                        }
                        if (!paisRepetido)
                        {
                            // Asks for the internal CODIGO of the country, searching in the same
                            // column chosen above.
                            pais2 = DB.SQLValor("PAISES", getPais.Length == 2 ? "LETRA" : "ISO2", getPais, "CODIGO", "COMUNES").ToString();
                        }
                        // Second attempt: the imported value is treated as the internal CODIGO
                        // itself. On success getPais is replaced by that country's ISO2 value,
                        // which is what later gets copied into dtImportar. So a value known only
                        // as a CODIGO leaves this block as ISO2 text.
                        if (string.IsNullOrEmpty(pais2) && !paisRepetido)
                        {
                            pais2 = DB.SQLValor("PAISES", "CODIGO", getPais, "CODIGO", "COMUNES").ToString();
                            if (!string.IsNullOrEmpty(pais2))
                            {
                                getPais = DB.SQLValor("PAISES", "CODIGO", pais2, "ISO2", "COMUNES").ToString();
                            }
                        }
                    }
                    // A country that is non-empty but resolved by neither lookup is reported once
                    // per account code. Adding the code to lstPaises also blocks the
                    // address-writing part that follows.
                    if (!string.IsNullOrEmpty(getPais) && string.IsNullOrEmpty(pais2.Trim()) && (!lstPaises.Contains(getCodi)))
                    {
                        lstPaises.Add(getCodi);
                        int numColumna = idTablaNegocio == 107 ? PosColumna(73, 1236) : PosColumna(14, 158);
                        incidenc = MensajeIncidencia(filaenproceso.ToString().Trim(), numColumna.ToString(), getPais, "El " + cuenta + getCodi + " no han sido traspasado los datos de dirección, porque el país informado " + getPais + " no se encuentra en " + EW_GLOBAL._GetVariable("wc_nameproducto") + ". Debe crearlo en " + EW_GLOBAL._GetVariable("wc_nameproducto") + " antes de realizar la importación.");
                        RegistrarIncidencia(filaenproceso, incidenc, 2);
                        GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());
                    }
                }
                #region HACEMOS CALLBACK Y ACTUALIZAMOS
                // Address writing runs only while no account in this call has an unresolved
                // country. Once pass 1 records one, pass 2 still checks countries but writes
                // nothing.
                if (lstPaises.Count == 0 || lstPaises.Count == 0 & paisRepetido)
                {
                    // Same presence test as above. When it fails, this pass writes nothing and
                    // continuar is cleared.
                    if (!string.IsNullOrEmpty(getDirecc.Trim()) || !string.IsNullOrEmpty(getCodp) || !string.IsNullOrEmpty(getPoblacion) || !string.IsNullOrEmpty(getProvincia) || !string.IsNullOrEmpty(getPais))
                    {
                        // The country is resolved again into pais3, this time without raising
                        // incidences. An ambiguous value was cleared earlier, so pais3 stays empty
                        // for it. getPais may already be the ISO2 text from the first lookup; if
                        // that text has two characters it is now looked up in LETRA.
                        string pais3 = string.Empty;
                        if (!string.IsNullOrEmpty(getPais)) //Buscamos el pais
                        {
                            string tipoComp = getPais.Length == 2 ? "LETRA" : "ISO2";
                            DataTable dt = new DataTable();
                            DB.SQLExec("SELECT " + tipoComp + ", COUNT(*) AS Total FROM " + DB.SQLDatabase("COMUNES", "PAISES") + " GROUP BY " + tipoComp + " HAVING " + tipoComp + " = " + DB.SQLString(getPais) + " AND COUNT(*) > 1", ref dt);
                            if (dt.Rows.Count > 0)
                            {
                                paisRepetido = true;
                            }
                            if (!paisRepetido)
                            {
                                pais3 = DB.SQLValor("PAISES", getPais.Length == 2 ? "LETRA" : "ISO2", getPais, "CODIGO", "COMUNES").ToString();
                            }
                            if (string.IsNullOrEmpty(pais3) && !paisRepetido)
                            {
                                pais3 = DB.SQLValor("PAISES", "CODIGO", getPais, "CODIGO", "COMUNES").ToString();
                                if (!string.IsNullOrEmpty(pais3))
                                {
                                    getPais = DB.SQLValor("PAISES", "CODIGO", pais3, "ISO2", "COMUNES").ToString();
                                }
                            }
                        }
                        // Postal-code validation runs only when a postal code is present, with
                        // town and province passed along. It runs before the account's addresses
                        // are loaded.
                        if (!string.IsNullOrEmpty(getCodp))
                        {         // CALLBACK 9019 - VALIDAR CODIGO POSTAL                  
                            ValidarRegla("CodigoPostal", 0, null, getCodi, getCodp, null, null, false, getPoblacion, getProvincia);
                        }
                        //Probamos dentro del while si existe una dirección tipo factura
                        bool existeDirec = false;
                        // linia starts at 1 for an account without addresses. The loops below move
                        // it to one past the last line, or back to the line of a matched address.
                        int linia = 1;
                        // i2 follows the loop position in the sorted address list. A break on a
                        // match leaves it on the matched index, and that index is later used to
                        // fetch the address.
                        int i2 = 0;
                        // modComDir decides whether the final block writes every imported field
                        // into the target address. Every path that sets updPais also clears it, so
                        // a null target is never written.
                        bool modComDir = true;
                        // comunicados marks a second pass that found no addresses. updComunicados
                        // marks a second-pass match while updating. updPais means only the country
                        // was filled in. updPaisConRel records that the last invoice-type address
                        // seen was type 1. updComuPais means a matched address gets a new phone,
                        // fax or name. updComuDir makes dtImportar take the captured address
                        // values.
                        bool comunicados = false;
                        bool updComunicados = false;
                        bool updPais = false;
                        bool updPaisConRel = false;
                        bool updComuPais = false;
                        bool updComuDir = false;
                        // Accounts listed as not imported are skipped unless running in update
                        // mode. A null list skips nothing.
                        if (lstNoImportados == null || (!lstNoImportados.Contains(getCodi) || lbActualizar))
                        {
                            // Only 107 (clients) and 60 (suppliers) have branches. Any other id
                            // loads nothing and goes straight on to the dtImportar update.
                            switch (idTablaNegocio)
                            {
                                case 107:
                                    #region CLIENTES                                    
                                    // A new Cliente is built and its address relation reloaded on
                                    // every pass. Addresses saved in pass 1 are therefore already
                                    // visible in pass 2.
                                    Cliente direC = new Cliente(getCodi);
                                    direC._TRelDirecciones._Load();
                                    List<Cliente.Direcciones.Direccion> lstDirecc = direC._TRelDirecciones._Items.ToList();
                                    // In insert mode a client that already has addresses is left
                                    // alone: the method returns on the first pass and the second
                                    // pass never runs.
                                    if (lstDirecc.Count() > 0 && !lbActualizar && i == 1)
                                    {
                                        return lstPaises;
                                    }
                                    // A second pass for a client with no addresses stores the
                                    // communications address as type 2 and marks it to be copied
                                    // into dtImportar.
                                    if (lstDirecc.Count() == 0 && idTabla == 60001)
                                    {
                                        tipo = 2; comunicados = true;
                                    }
                                    else
                                    {
                                        // Sorting by line number makes the last address of this
                                        // account set linia to the highest line plus one.
                                        lstDirecc = lstDirecc.OrderBy(x => x._Linia).ToList();
                                        foreach (brinoria.cliente.Cliente.Direcciones.Direccion cliDirec in lstDirecc)
                                        {
                                            //Lo Primero, toldo > cogemos la dirección con la que vamos a comparar
                                            if (cliDirec._Cliente.Trim() == getCodi.Trim())
                                            {
                                                linia = cliDirec._Linia;
                                                linia++;
                                                // A match needs the same address, town, province,
                                                // postal code and resolved country code. Comparisons
                                                // are upper-cased with only the stored side trimmed.
                                                // The second form also accepts a stored address
                                                // whose postal code is empty when the import
                                                // supplies one.
                                                if (cliDirec._Cliente.Trim() == getCodi.Trim() && cliDirec._Direccion.Trim().ToUpper() == getDirecc.ToUpper() && cliDirec._Poblacion.Trim().ToUpper() == getPoblacion.ToUpper() && cliDirec._Provincia.Trim().ToUpper() == getProvincia.ToUpper() && cliDirec._CodPos.Trim().ToUpper() == getCodp.ToUpper() && cliDirec._Pais.Trim().ToUpper() == pais3.ToUpper()
                                                    || (cliDirec._Cliente.Trim() == getCodi.Trim() && cliDirec._Direccion.Trim().ToUpper() == getDirecc.ToUpper() && cliDirec._Poblacion.Trim().ToUpper() == getPoblacion.ToUpper() && cliDirec._Provincia.Trim().ToUpper() == getProvincia.ToUpper() && cliDirec._Pais.Trim().ToUpper() == pais3.ToUpper() && (string.IsNullOrEmpty(cliDirec._CodPos.Trim()) && !string.IsNullOrEmpty(getCodp))) //Excepción de prueba ejecución
                                                    )
                                                {
                                                    existeDirec = true;
                                                    // On a match linia goes back to the matched line, so
                                                    // an update keeps the address in place.
                                                    linia = cliDirec._Linia;
                                                    //Si no estamos actualizando salimos, sino el resto --------------------------------
                                                    if (!lbActualizar)
                                                    {
                                                        break; //Nos salimos del for, porque no hay que hacer nada más
                                                    }
                                                    else
                                                    {
                                                        #region ACTUALIZAR SI INFORMAN TELEF OF o fax "CLIENTES" = 60000 y PROVEED = 60004 AND DIRECCION FACT = true o ENV CLIE o "CLIENTES" = 60000 y PROVEED = 60004 AND DIREC ENV PROV = true
                                                        // Stored phone, fax and name are kept here to
                                                        // compare with the imported ones after the loop.
                                                        telefono = cliDirec._Telefono.ToString().Trim();
                                                        fax = cliDirec._Fax.ToString().Trim();
                                                        nomCuenta = cliDirec._Nombre.ToString().Trim();
                                                        if (idTabla == 60001)
                                                        {
                                                            updComunicados = true;
                                                        }
                                                        //Aquí sólo modificaremos los teléfonos en las direcciones
                                                        if (cliDirec._Tipo == 2 || cliDirec._Tipo == 1) { break; }
                                                        updComuDir = true;
                                                        break;
                                                        #endregion
                                                    }
                                                    //-----------------------------------------------------------------------------------------
                                                }
                                                //Nos hemos encontrado una dirección de facturación. Aquí se consideran tambien las direcciones de envío para que lo informe en la factura
                                                if (cliDirec._Tipo == 2 || cliDirec._Tipo == 1)
                                                {
                                                    //Solo cojemos cuando lbActualizar = true
                                                    if (lbActualizar)
                                                    {
                                                        // In update mode an unmatched invoice or shipping
                                                        // address is remembered as the account's current
                                                        // address. updComuDir makes dtImportar take these
                                                        // values instead of the imported ones.
                                                        direccion = cliDirec._Direccion;
                                                        poblacion = cliDirec._Poblacion;
                                                        provincia = cliDirec._Provincia;
                                                        codPostal = cliDirec._CodPos;
                                                        pais = cliDirec._Pais;
                                                        // Type 1 here makes any address written later be
                                                        // stored as type 2.
                                                        updPaisConRel = cliDirec._Tipo == 1 ? true : false;
                                                        updComuDir = true; //Significa que se actualizará.
                                                        {
                                                            // The country is filled into this existing address
                                                            // only if four things hold: updPais is still false,
                                                            // some of address, postal code, town or province is
                                                            // missing, the stored country is empty, and pais3
                                                            // was resolved. Otherwise the loop moves on. Both
                                                            // branches increment i2 themselves because continue
                                                            // skips the increment at the end of the loop.
                                                            if (updPais || !string.IsNullOrEmpty(getDirecc.Trim()) && !string.IsNullOrEmpty(getCodp) && !string.IsNullOrEmpty(getPoblacion) && !string.IsNullOrEmpty(getProvincia) ||
                                                                (!string.IsNullOrEmpty(cliDirec._Pais.Trim()) || string.IsNullOrEmpty(pais3)))
                                                            {
                                                                i2++;
                                                                continue;
                                                            }
                                                            else
                                                            {
                                                                modComDir = false; //Hacemos una actualización de trel completa, por tanto, no hacemos el save de trel inferior a este
                                                                updPais = true;
                                                                cliDirec._Pais = pais3;
                                                                 // Saves the relation with the new country. modComDir
                                                                 // was cleared, so the final write block does not
                                                                 // save again.
                                                                 direC._TRelDirecciones._Save();
                                                                i2++;
                                                                continue;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (lbActualizar && !updPais)  ///-------ACTÚALIZAMOS PAIS PARA CUENTAS QUE NO TIENEN NI DIRECCIÓN, NI CODPOSTAL, NI POBLACIÓ, NI PROVINCIA ( falta DIRECCION, CODPOSTAL, PROVINCIA, POBLACION)
                                                {
                                                    // Other address types follow the same rule: the
                                                    // country is copied in only when the stored one is
                                                    // empty and pais3 is known. Because updPais then
                                                    // stays true, this happens at most once per pass.
                                                    if (string.IsNullOrEmpty(getDirecc.Trim())
                                                    || string.IsNullOrEmpty(getCodp)
                                                    || string.IsNullOrEmpty(getPoblacion)
                                                    || string.IsNullOrEmpty(getProvincia)
                                                        )
                                                    {
                                                        if (string.IsNullOrEmpty(cliDirec._Pais.Trim()) && !string.IsNullOrEmpty(pais3))
                                                        {
                                                            modComDir = false;
                                                            updPais = true;
                                                            cliDirec._Pais = pais3;
                                                             direC._TRelDirecciones._Save();
                                                        }
                                                    }
                                                }
                                            }
                                            // Counts every address in the list, including those of
                                            // other accounts, so i2 stays a valid index into
                                            // lstDirecc.
                                            i2++;
                                        }
                                    }
                                    //-----------AÑADIMOS DIREC VACIA
                                    if (lbActualizar && lstDirecc.Count() == 0 && !string.IsNullOrEmpty(pais3))  ///-------ACTÚALIZAMOS PAIS PARA CUENTAS QUE NO TIENEN NI DIRECCIÓN, NI CODPOSTAL, NI POBLACIÓ, NI PROVINCIA ( falta DIRECCION, CODPOSTAL, PROVINCIA, POBLACION)
                                    {
                                        // Unlike the supplier branch, province is not part of this
                                        // test. When the test passes, no address is created and
                                        // only the country reaches dtImportar.
                                        if (string.IsNullOrEmpty(getDirecc.Trim())
                                        || string.IsNullOrEmpty(getCodp)
                                        || string.IsNullOrEmpty(getPoblacion)
                                            )
                                        {
                                            updPais = true;
                                            modComDir = false;
                                        }
                                    }
                                    //-----------HASTA AQUÍ-----------
                                    Cliente.Direcciones.Direccion direCid = null;
                                    // updPais means only the country changed, so neither a matched
                                    // address nor a new one is written.
                                    if (!updPais)
                                    {
                                        if (existeDirec)
                                        {
                                            // i2 still points at the matched address because the
                                            // loop broke before incrementing it.
                                            direCid = lstDirecc[i2];
                                            //Si no modificamos ya el campo direccion, no hay que actualizarlo
                                            modComDir = false;
                                            // A matched address is rewritten only in update mode,
                                            // and only when the import brings a non-empty phone,
                                            // fax or name that differs from the stored one.
                                            // Example: stored phone 111 and imported 222 set
                                            // modComDir; an empty imported phone leaves it false.
                                            if (lbActualizar && (((!string.IsNullOrEmpty(getTelefono) && getTelefono != telefono)) || (!string.IsNullOrEmpty(getFAx) && getFAx != fax) || (!string.IsNullOrEmpty(getNombreDir) && getNombreDir != nomCuenta)))
                                            {
                                                modComDir = true;
                                                updComuPais = true;
                                            }
                                        }
                                        else
                                        {
                                            // In insert mode, a first-table pass for an account
                                            // with addresses leaves the switch without creating
                                            // anything.
                                            if (lstDirecc.Count() > 0 && !lbActualizar)
                                            {
                                                if ((idTabla == 60000 || idTabla == 60004))
                                                {
                                                    modComDir = false; //No cargamos = No modificamos
                                                    break;
                                                }
                                            }
                                            // Otherwise a new address item is added to the
                                            // relation. It is filled and saved only if modComDir
                                            // is still true.
                                            direCid = direC._TRelDirecciones._NewItem();
                                            // When updating a client that already has addresses,
                                            // the first-table address is added as type 0 instead
                                            // of taking the invoice type, and updComuDir is set.
                                            if (lstDirecc.Count() > 0 && idTabla == 60000 && lbActualizar)
                                            {
                                                //No sobre escribimos la que existe
                                                tipo = 0;
                                                updComuDir = true;
                                            }
                                        }
                                    }
                                    // Every imported value overwrites the target, empty ones
                                    // included. pais3 (the internal code) is stored, not the
                                    // imported country text. linia is either the matched line or
                                    // one past the last line.
                                    if (modComDir)
                                    {
                                        direCid._Direccion = getDirecc;
                                        direCid._CodPos = getCodp;
                                        direCid._Poblacion = getPoblacion;
                                        direCid._Provincia = getProvincia;
                                        direCid._Pais = pais3;
                                        direCid._Nombre = getNombreDir;
                                        direCid._Telefono = getTelefono;
                                        direCid._Fax = getFAx;
                                        direCid._Tipo = tipo;
                                        direCid._Linia = linia;
                                        // If the last invoice or shipping address seen was type 1,
                                        // the written address is stored as type 2 instead of tipo.
                                        if (updPaisConRel)
                                        {
                                            direCid._Tipo = 2;
                                        }
                                         // Saves the whole relation, including the new or
                                         // rewritten address.
                                         direC._TRelDirecciones._Save();
                                    }
                                    break;
                                #endregion
                                case 60:
                                    #region PROVEEDOR
                                    Proveedor dirProv = new Proveedor(getCodi);
                                    dirProv._TRelDirecciones._Load();
                                    List<Proveedor.Direcciones.Direccion> lstDirecc2 = dirProv._TRelDirecciones._Items.ToList();
                                    // Same insert-mode early return as for clients: a supplier
                                    // with addresses is left unchanged.
                                    if (lstDirecc2.Count() > 0 && !lbActualizar && i == 1)
                                    {
                                        return lstPaises;
                                    }
                                    // A second pass for a supplier with no addresses keeps tipo 1,
                                    // unlike the client branch.
                                    if (lstDirecc2.Count() == 0 && idTabla == 60005)
                                    {
                                        comunicados = true;
                                    }
                                    else
                                    {
                                        // Sorting by line number again leaves linia one past the
                                        // highest line of this supplier.
                                        lstDirecc2 = lstDirecc2.OrderBy(x => x._Linia).ToList();
                                        foreach (Proveedor.Direcciones.Direccion proDirec in lstDirecc2)
                                        {
                                            //Lo Primero, toldo > cogemos la dirección con la que vamos a comparar
                                            if (proDirec._Proveedor.Trim() == getCodi.Trim())
                                            {
                                                linia = proDirec._Linia;
                                                linia++;
                                                // Same match rule as for clients: same address
                                                // fields and resolved country, or a stored address
                                                // with an empty postal code when the import supplies
                                                // one.
                                                if (proDirec._Proveedor.Trim() == getCodi.Trim() && proDirec._Direccion.Trim().ToUpper() == getDirecc.ToUpper() && proDirec._Poblacion.Trim().ToUpper() == getPoblacion.ToUpper() && proDirec._Provincia.Trim().ToUpper() == getProvincia.ToUpper() && proDirec._CodPos.Trim().ToUpper() == getCodp.ToUpper() && proDirec._Pais.Trim().ToUpper() == pais3.ToUpper()
                                                    || (proDirec._Proveedor.Trim() == getCodi.Trim() && proDirec._Direccion.Trim().ToUpper() == getDirecc.ToUpper() && proDirec._Poblacion.Trim().ToUpper() == getPoblacion.ToUpper() && proDirec._Provincia.Trim().ToUpper() == getProvincia.ToUpper() && proDirec._Pais.Trim().ToUpper() == pais3.ToUpper() && (string.IsNullOrEmpty(proDirec._CodPos.Trim()) && !string.IsNullOrEmpty(getCodp))) //Excepción de prueba ejecución
                                                    )
                                                {
                                                    existeDirec = true;
                                                    linia = proDirec._Linia;
                                                    //Si no estamos actualizando salimos, sino el resto --------------------------------
                                                    if (!lbActualizar)
                                                    {
                                                        break; //Nos salimos del for, porque no hay que hacer nada más
                                                    }
                                                    else
                                                    {
                                                        #region ACTUALIZAR SI INFORMAN TELEF OF o fax "CLIENTES" = 60000 y PROVEED = 60004 AND DIRECCION FACT = true o ENV CLIE o "CLIENTES" = 60000 y PROVEED = 60004 AND DIREC ENV PROV = true
                                                        // Stored phone, fax and name are captured for the
                                                        // comparison after the loop.
                                                        telefono = proDirec._Telefono.ToString().Trim();
                                                        fax = proDirec._Fax.ToString().Trim();
                                                        nomCuenta = proDirec._Nombre.ToString().Trim();
                                                        if (idTabla == 60005)
                                                        {
                                                            updComunicados = true;
                                                        }
                                                        //Aquí sólo modificaremos los teléfonos en las direcciones
                                                        if (proDirec._Linia == 1) { break; }
                                                        updComuDir = true;
                                                        break;
                                                        #endregion
                                                    }
                                                    //-----------------------------------------------------------------------------------------
                                                }
                                                //Nos hemos encontrado una dirección de facturación
                                                if (proDirec._Linia == 1 && lbActualizar)
                                                {
                                                    //Solo cojemos cuando lbActualizar = true
                                                    {
                                                        direccion = proDirec._Direccion;
                                                        poblacion = proDirec._Poblacion;
                                                        provincia = proDirec._Provincia;
                                                        codPostal = proDirec._CodPos;
                                                        pais = proDirec._Pais;
                                                        // Type 1 here makes any address written later be
                                                        // stored as type 0.
                                                        updPaisConRel = proDirec._Tipo == 1 ? true : false;
                                                        updComuDir = true; //Significa que se actualizará.
                                                        if (!updPais && (string.IsNullOrEmpty(getDirecc.Trim())
                                                        || string.IsNullOrEmpty(getCodp)
                                                        || string.IsNullOrEmpty(getPoblacion)
                                                        || string.IsNullOrEmpty(getProvincia))
                                                        && (string.IsNullOrEmpty(proDirec._Pais.Trim()) && !string.IsNullOrEmpty(pais3))
                                                        )
                                                        {
                                                            modComDir = false;
                                                            updPais = true;
                                                            proDirec._Pais = pais3;
                                                             dirProv._TRelDirecciones._Save();
                                                        }
                                                    }
                                                }
                                                else if (lbActualizar && !updPais)  ///-------ACTÚALIZAMOS PAIS PARA CUENTAS QUE NO TIENEN NI DIRECCIÓN, NI CODPOSTAL, NI POBLACIÓ, NI PROVINCIA ( falta DIRECCION, CODPOSTAL, PROVINCIA, POBLACION)
                                                {
                                                    // Addresses on other lines follow the same
                                                    // country-only rule as in the client branch.
                                                    if (string.IsNullOrEmpty(getDirecc.Trim())
                                                    || string.IsNullOrEmpty(getCodp)
                                                    || string.IsNullOrEmpty(getPoblacion)
                                                    || string.IsNullOrEmpty(getProvincia)
                                                        )
                                                    {
                                                        if (string.IsNullOrEmpty(proDirec._Pais.Trim()) && !string.IsNullOrEmpty(pais3))
                                                        {
                                                            modComDir = false;
                                                            updPais = true;
                                                            proDirec._Pais = pais3;
                                                             dirProv._TRelDirecciones._Save();
                                                        }
                                                    }
                                                }
                                            }
                                            // Counts every address so i2 stays an index into
                                            // lstDirecc2.
                                            i2++;
                                        }
                                    }
                                    //-----------AÑADIMOS DIREC VACIA
                                    if (lbActualizar && lstDirecc2.Count() == 0 && !string.IsNullOrEmpty(pais3))  ///-------ACTÚALIZAMOS PAIS PARA CUENTAS QUE NO TIENEN NI DIRECCIÓN, NI CODPOSTAL, NI POBLACIÓ, NI PROVINCIA ( falta DIRECCION, CODPOSTAL, PROVINCIA, POBLACION)
                                    {
                                        // Province is part of this test, unlike in the client
                                        // branch.
                                        if (string.IsNullOrEmpty(getDirecc.Trim())
                                        || string.IsNullOrEmpty(getCodp)
                                        || string.IsNullOrEmpty(getPoblacion)
                                        || string.IsNullOrEmpty(getProvincia)
                                            )
                                        {
                                            updPais = true;
                                            modComDir = false;
                                        }
                                    }
                                    //-----------HASTA AQUÍ-----------
                                    Proveedor.Direcciones.Direccion direCid2 = null;
                                    // As for clients, a country-only change suppresses both the
                                    // rewrite and the new address.
                                    if (!updPais)
                                    {
                                        if (existeDirec)
                                        {
                                            // i2 still points at the matched address because the
                                            // loop broke before incrementing it.
                                            direCid2 = lstDirecc2[i2];
                                            modComDir = false; // No modificamos
                                            // Same rule as for clients: rewrite only when a
                                            // non-empty imported phone, fax or name differs from
                                            // the stored one.
                                            if (lbActualizar && (((!string.IsNullOrEmpty(getTelefono) && getTelefono != telefono)) || (!string.IsNullOrEmpty(getFAx) && getFAx != fax) || (!string.IsNullOrEmpty(getNombreDir) && getNombreDir != nomCuenta)))
                                            {
                                                modComDir = true;
                                                updComuPais = true;
                                            }
                                        }
                                        else
                                        {
                                            // Same insert-mode skip as for clients on the first
                                            // table id.
                                            if (lstDirecc2.Count() > 0 && !lbActualizar)
                                            {
                                                if ((idTabla == 60000 || idTabla == 60004))
                                                {
                                                    modComDir = false; //No cargamos = No modificamos
                                                    break;
                                                }
                                            }
                                            direCid2 = dirProv._TRelDirecciones._NewItem();
                                            // Here the type-0 rule needs more than one existing
                                            // address, and the first supplier table id, in update
                                            // mode.
                                            if (lstDirecc2.Count() > 1 && idTabla == 60004 && lbActualizar)
                                            {
                                                //No sobre escribimos la que existe
                                                tipo = 0;
                                                updComuDir = true;
                                            }
                                        }
                                    }
                                    // Writes all imported values, including empty ones, plus
                                    // pais3, tipo and linia, then saves the relation.
                                    if (modComDir)
                                    {
                                        direCid2._Direccion = getDirecc;
                                        direCid2._CodPos = getCodp;
                                        direCid2._Poblacion = getPoblacion;
                                        direCid2._Provincia = getProvincia;
                                        direCid2._Pais = pais3;
                                        direCid2._Nombre = getNombreDir;
                                        direCid2._Telefono = getTelefono;
                                        direCid2._Fax = getFAx;
                                        direCid2._Tipo = tipo;
                                        direCid2._Linia = linia;
                                        if (updPaisConRel)
                                        {
                                            // If a type 1 line-1 address was seen, the written
                                            // address is stored as type 0.
                                            direCid2._Tipo = 0;
                                        }
                                         dirProv._TRelDirecciones._Save();
                                    }
                                    break;
                                    #endregion
                            }

                            // A country-only change copies just the imported country text into a
                            // PAIS column of dtImportar. That text may have been normalised to
                            // ISO2. The column is added on first use.
                            if (updPais)
                            {
                                if (!dtImportar.Columns.Contains("PAIS")) { dtImportar.Columns.Add("PAIS"); }
                                dtImportar.Rows[fila]["PAIS"] = getPais;
                            }
                            else
                            {
                                // Full address values go to dtImportar in three cases. The first
                                // is any first-table pass. The second is a second pass that found
                                // no addresses. The third is a second-pass match while updating
                                // after the first pass had no address data.
                                if (((idTabla == 60000 || idTabla == 60004)) || comunicados || (updComunicados && (idTabla == 60001 || idTabla == 60005) && !continuar))
                                {
                                    // Each column is created only if missing, so later rows and
                                    // passes reuse the same columns.
                                    if (!dtImportar.Columns.Contains("PAIS"))
                                    {
                                        dtImportar.Columns.Add("PAIS");
                                    }
                                    if (!dtImportar.Columns.Contains("DIRECCION"))
                                    {
                                        dtImportar.Columns.Add("DIRECCION");
                                    }
                                    if (!dtImportar.Columns.Contains("CODPOST"))
                                    {
                                        dtImportar.Columns.Add("CODPOST");
                                    }
                                    if (!dtImportar.Columns.Contains("POBLACION"))
                                    {
                                        dtImportar.Columns.Add("POBLACION");
                                    }
                                    if (!dtImportar.Columns.Contains("PROVINCIA"))
                                    {
                                        dtImportar.Columns.Add("PROVINCIA");
                                    }
                                    // With updComuDir set, the values captured from an existing
                                    // address are written; otherwise the imported ones are. The
                                    // imported country is the getPais text, not pais3.
                                    dtImportar.Rows[fila]["PAIS"] = updComuDir ? pais : getPais;         
                                    dtImportar.Rows[fila]["DIRECCION"] = updComuDir ? direccion : getDirecc;                      
                                    dtImportar.Rows[fila]["CODPOST"] = updComuDir ? codPostal : getCodp;                           
                                    dtImportar.Rows[fila]["POBLACION"] = updComuDir ? poblacion : getPoblacion;        
                                    dtImportar.Rows[fila]["PROVINCIA"] = updComuDir ? provincia : getProvincia;                                 
                                }
                                #region Alerta haber direc tipo
                                // Raised in update mode on a first-table pass when the address was
                                // written with tipo 0, and neither a phone, fax or name change nor
                                // a type 1 relation drove the write. Because modComDir must be
                                // true here, the last clause comes down to tipo == 0.
                                if (lbActualizar && (idTabla == 60000 || idTabla == 60004) && (linia > 0 && (modComDir && (!updComuPais && !updPaisConRel))) && (!modComDir || (modComDir && tipo == 0)))
                                {
                                    int numColumna = idTablaNegocio == 107 ? PosColumna(14, 145) : PosColumna(73, 1228);
                                    string tipoDir = idTablaNegocio == 107 ? "facturación" : "envío de comunicados";
                                    // The message says the new address could not take the invoice
                                    // type (clients) or the communications type (suppliers)
                                    // because the account already had one.
                                    incidenc = MensajeIncidencia(filaenproceso.ToString(), numColumna.ToString(), getDirecc, "Se ha dado de alta nueva dirección para el " + cuenta + getCodi + ", pero no se ha podido definir como tipo " + tipoDir + " porque ya tenía una dirección definida con ese tipo. Revise las direcciones del " + cuenta + " para modificarlo manualmente si lo desea.");
                                    RegistrarIncidencia(filaenproceso, incidenc, 2);
                                    GestionIncidencias();
                                    WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());                                    
                                }
                                #endregion
                            }
                        }
                    }
                    else
                    {
                        continuar = false;
                    }
                }
                #endregion
                #endregion
            }
            // Reached after both passes. The list holds the codes of accounts whose country was
            // not found.
            return lstPaises;
        }
    }
}
