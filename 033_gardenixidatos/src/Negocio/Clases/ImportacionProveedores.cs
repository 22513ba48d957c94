/*
 * Imports supplier records from a CSV-derived table into the PROVEED table of the GESTION
 * database, building on ImportacionBase. The full constructor loads lookup tables of existing
 * suppliers and cadastral references, then calls the inherited Importar with supplier-specific
 * ids; the remaining methods override base-class hooks. PrepararDtImportar and
 * RegistroTablaRelacionada map guide fields to dtImportar columns and raise flags for related data
 * such as IBAN accounts, giros, mandates, addresses and phones. ImportarNegocio drops rows with
 * unknown currencies, creates addresses, loads or creates one Proveedor per row, copies the
 * columns into it and saves it. It then runs follow-up rules chosen by those flags, passing them
 * the shared lstNoImportados list of rejected codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.docscompra;
using brinoria.objetos;
using brinoria.ewbase;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Supplier-specific import. Much of the state it uses is inherited from ImportacionBase,
    /// including dtImportar, dtCSVLines, lstNoImportados, lbActualizar, lbInsertar, incidenc and
    /// historicoGuia, and some of it is reached statically through ImportacionBase.
    /// </summary>
    class ImportacionProveedores : ImportacionBase
    {
        /// <summary>
        /// Snapshot of CODIGO/NOMBRE pairs from GESTION.PROVEED, taken once in the constructor
        /// before the import runs. ComprobarExiste compares codes against it.
        /// </summary>
        DataTable dtAuxProveedores;
        /// <summary>
        /// Codes and names from COMUNES.MODREFEC, loaded in the constructor next to the supplier
        /// snapshot.
        /// </summary>
        DataTable dtAuxCatastral;

        /// <summary>
        /// Field lengths are read from the global length dictionary when the instance is created.
        /// lnLenProveedor and lnLenDigitos both read the wn_digitos entry. lnLenProveedor limits
        /// supplier codes in AsignoTextosLongitud and sets the padded length in CodigoDeProveedor.
        /// </summary>
        int lnLenProveedor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        int lnLenFormaPago = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_fpag));
        int lnLenRuta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_ruta));
        int lnLenVendedor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));
        int lnLenDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// These flags record which related data the guide contains. PrepararDtImportar and
        /// RegistroTablaRelacionada set them, and InicializarVariables clears them. ImportarNegocio
        /// reads them to pick the follow-up rules and to size the progress bar.
        /// </summary>
        bool cuentaIBAN = false;
        bool lbMandatos = false;
        bool lbDireccFac = false;
        bool lbDireccAdi = false;
        bool lbTelefPre = false;
        bool lbTelefAdi = false;

        #region constructores
        /// <summary>
        /// Builds an instance without loading lookup tables or running an import. The other
        /// constructor does both.
        /// </summary>
        public ImportacionProveedores()
            : base()
        {

        }
        /// <summary>
        /// Runs the whole import before returning. The lookup tables are loaded first, then
        /// Importar is called with the supplier ids below. The bar argument becomes the progress
        /// bar that ImportarNegocio sizes and steps.
        /// </summary>
        public ImportacionProveedores(DataTable dtcsv, string codigoGuia, List<CargarDatos.stInfoFields> _infoFields, DataTable dtcsvlines, string tcFichero, int tnModo = 0, ewprogressbar bar = null)
        {
            // Passed to Importar as they stand. idMante 1079 is the supplier-code field id that
            // CodigoDeProveedor also looks up in the guide, and idTextoLongitud is the field used
            // for length texts.
            String cCampoCodigo = "CodigoTercero%";
            Int32 idMante = 1079;
            Int32 idTextoLongitud = 1081;
            // Passed to Importar as an empty list.
            List<Int32> lIdsTablasKeyunicas79 = new List<Int32>();

            ewprogressbar = bar;
            // The snapshot has to exist before Importar runs, because ComprobarExiste reads
            // dtAuxProveedores during the import.
            dtAuxProveedores = PrepararDtAux("PROVEED", "GESTION", "CODIGO", "NOMBRE");
            dtAuxCatastral = PrepararDtAux("MODREFEC", "COMUNES", "CODIGO", "NOMBRE");
            PrepararDtColumns();

            Importar(dtcsv, codigoGuia, _infoFields, dtcsvlines, tcFichero, cCampoCodigo, idMante, idTextoLongitud, lIdsTablasKeyunicas79, tnModo);
        }
        #endregion

        private void PrepararDtColumns()
        {
        }


        /// <summary>
        /// Counts matching rows in GESTION.PROVEED at the time of the call rather than using the
        /// dtAuxProveedores snapshot. The code is quoted with DB.SQLString before it is
        /// concatenated. The method returns false if the query yields no row.
        /// </summary>
        private Boolean ExisteProveedor(String codigo)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT COUNT(*) AS TOTAL " +
                        "FROM " + DB.SQLDatabase("GESTION", "PROVEED") + " " +
                        "WHERE CODIGO = " + DB.SQLString(codigo), ref dt);
            // The column is read as "total". DataRow lookup by name ignores case by default, so
            // this matches the TOTAL alias.
            return dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["total"]) > 0;
        }

        /// <summary>
        /// Adds display texts for tables 70, 60 and 356 to the caller's dictionary. It returns the
        /// maximum length for idMante: the payment-form length for 70, the supplier length for 107,
        /// 25 for 356, and 0 for any other id. Dictionary.Add throws if one of these keys is
        /// already present, so the caller must pass a dictionary without them.
        /// </summary>
        protected override Int32 AsignoTextosLongitud(Dictionary<Int32, String> textos, Int32 idMante)
        {
            int lengMax = 0;
            textos.Add(70, "Formas de pago");
            textos.Add(60, "Proveedores");
            textos.Add(356, "Referencias catastrales de inmuebles");
            switch (idMante)
            {
                case 70:
                    lengMax = lnLenFormaPago;
                    break;
                case 107:
                    lengMax = lnLenProveedor;
                    break;
                case 356:
                    lengMax = 25;
                    break;
            }
            return lengMax;
        }

        /// <summary>
        /// A code counts as existing when it is in the PROVEED snapshot, which also sets the
        /// inherited lbExiste_S50. Failing that, it counts as existing when it already appears in
        /// dtImportar, where rows with an empty CODIGO are skipped. Snapshot and dtImportar codes
        /// are trimmed before comparing; the argument is compared as given.
        /// </summary>
        protected override Boolean ComprobarExiste(String codigo)
        {
            bool existe = false;
            if (!dtAuxProveedores.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().Contains(codigo))
            {
                if (dtImportar.Rows.OfType<DataRow>().Where(dr => !String.IsNullOrEmpty(dr.Field<string>("CODIGO"))).Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().Contains(codigo))
                {
                    existe = true;
                }
            }
            else
            {
                existe = true;
                lbExiste_S50 = true;
            }
            return existe;
        }

        /// <summary>
        /// Runs the base pass, then works on dtImportar in four stages: currency filtering,
        /// optional account and address creation, one create-or-update per row, and follow-up
        /// rules. Each rejected row is handled the same way. An incidence is registered and
        /// processed, the row's original CSV line is written out through WriteCSVOut, and its code
        /// is added once to lstNoImportados, which later rules receive.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override void ImportarNegocio()
        {
            base.ImportarNegocio();
            List<String> valorespreexistentes = new List<String>();

            //Eliminamos del dt todos aquellos proveedores que no pueden añadirse o modificarse debido al tipo de divisa
            int cColumnaCod = PosColumna(60, 1079);
            int fila = -1;
            if (dtImportar != null && dtImportar.Rows.Count > 0)
            {
                fila = fila + 1;

                Int32 x = dtImportar.Rows.Count;
                Boolean lbEliminado = false;
                if (x > 0)
                {
                    // Walks the rows from last to first. This keeps the remaining indexes valid
                    // whether Delete removes a row at once (rows in Added state) or only marks it,
                    // in which case AcceptChanges below removes all marked rows together.
                    while (x > 0)
                    {
                        x--;
                        DataRow dr = dtImportar.Rows[x];

                        String cCodigo = Convert.ToString(dr["CODIGO"]).Trim();
                        String cDivisa = Convert.ToString(dr["IDIOMA"]).Trim();
                        int nFilaFichero = Convert.ToInt32(dr["filafichero"]);
                        // The default "000" means no currency check. An empty IDIOMA or "000"
                        // keeps datoreglas non-empty, so the row stays. Any other value goes
                        // through the Divisa rule. For example, IDIOMA "XYZ" with no matching
                        // currency returns an empty string, and the row is reported and deleted.
                        string datoreglas = "000";

                        if (!String.IsNullOrEmpty(cDivisa) && cDivisa != "000")
                        {
                            datoreglas = ValidarRegla("Divisa", 0, null, null, cDivisa, null, "", false);
                        }
                        if (String.IsNullOrEmpty(datoreglas))
                        {
                            incidenc = MensajeIncidencia(nFilaFichero.ToString(), "", cCodigo, " No ha sido traspasado porque la divisa informada " + cDivisa + " no se encuentra en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + ".Debe crear las divisas en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " antes de realizar la importación. ");
                            RegistrarIncidencia(nFilaFichero, incidenc, 3);
                            GestionIncidencias();
                            // nFilaFichero is one-based, so the original CSV line is read from
                            // index nFilaFichero - 1 of dtCSVLines.
                            WriteCSVOut(dtCSVLines.Rows[nFilaFichero - 1]["LINE"].ToString());

                            dr.Delete();
                            lbEliminado = true;
                            // A code is listed only once, even when several rows share it.
                            if (!lstNoImportados.Contains(cCodigo))
                            {
                                lstNoImportados.Add(cCodigo);
                            }
                        }

                    }
                }
                if (lbEliminado)
                    dtImportar.AcceptChanges();
            }

            // lbCrearCuenta is inherited. The account rule runs once for the whole table, before
            // any supplier is saved.
            if (lbCrearCuenta)
            {
                ValidarRegla("CrearCuentaContable", 0, null, "");
            }
            fila = -1;
            // Addresses are created by row index over the rows left after currency filtering, all
            // before the save loop begins.
            if (lbDireccFac || lbDireccAdi)
            {
                if (dtImportar != null && dtImportar.Rows.Count > 0)
                {
                    fila = -1;
                    foreach (DataRow dr in dtImportar.Rows)
                    {
                        fila = fila + 1;

                        CrearDireccion(lstNoImportados, fila);
                    }
                }
            }

            // The bar gets one step per remaining row plus one for each enabled follow-up phase.
            ewprogressbar.Maximum = dtImportar.Rows.Count;
            if (lbFormaPago) ewprogressbar.Maximum++;
            if (lbTelefPre || lbTelefAdi) ewprogressbar.Maximum++;
            if (cuentaIBAN) ewprogressbar.Maximum++;
            if (lbGiros) ewprogressbar.Maximum++;
            if (lbMandatos) ewprogressbar.Maximum++;
            if (lbCatastral) ewprogressbar.Maximum++;

            fila = -1;
            foreach (DataRow dr in dtImportar.Rows)
            {
                fila = fila + 1;
                // The step is taken before any check, so rejected rows still advance the bar.
                ewprogressbar.PerformStep();

                String cCodigo = dr["CODIGO"].ToString();
                String cNombreProveedor = dr["NOMBRE"].ToString().Trim();
                Int32 nFilaFichero = Convert.ToInt32(dr["filafichero"]);

                if (!valorespreexistentes.Contains(cCodigo))
                {
                    // Existence is checked against the database. An existing code is rejected
                    // unless lbActualizar allows updates, and a missing code is rejected unless
                    // lbInsertar allows inserts. For example, with lbActualizar false and
                    // lbInsertar true, an existing code is reported as already present and a new
                    // code goes on to be saved.
                    if (ExisteProveedor(cCodigo) && !lbActualizar)
                    {
                        incidenc = MensajeIncidencia(nFilaFichero.ToString(), (cColumnaCod + 1).ToString(), cCodigo, "El proveedor no ha sido traspasado porque ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                        if (!lstNoImportados.Contains(cCodigo)) { lstNoImportados.Add(cCodigo); }
                        RegistrarIncidencia(nFilaFichero, incidenc, 3);
                        GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[nFilaFichero - 1]["LINE"].ToString());

                        continue;
                    }
                    else if (!ExisteProveedor(cCodigo) && !lbInsertar)
                    {
                        incidenc = MensajeIncidencia(nFilaFichero.ToString(), (cColumnaCod + 1).ToString(), cCodigo, "El proveedor no ha sido actualizado porque no existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                        if (!lstNoImportados.Contains(cCodigo)) { lstNoImportados.Add(cCodigo); }
                        RegistrarIncidencia(nFilaFichero, incidenc, 3);
                        GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[nFilaFichero - 1]["LINE"].ToString());

                        continue;
                    }
                    else
                    {
                        // The Proveedor is disposed at the end of each row, including rows left
                        // early through continue. Its state decides how ImportarCampo treats the
                        // values.
                        using (Proveedor proveedor = new Proveedor())
                        {
                            proveedor._Codigo = cCodigo;

                            // Si el proveedor existe se carga y modifica
                            // Si no existe se crea
                            proveedor._Load();
                            Boolean lbRecuperar = false;

                            // A code that loads in Borrado state is handled as a new entry. Its
                            // code is cleared (the CODIGO case below puts it back), it is counted
                            // as imported, and lbRecuperar restores Borrado just before saving.
                            // Any other state is switched to editing and counted as updated.
                            if (proveedor._Estado == ewMante._EstadosMantenimiento.Borrado)
                            {
                                proveedor._Codigo = "";
                                proveedor._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
                                historicoGuia._Importados++;
                                lbRecuperar = true;
                            }
                            else
                            {
                                proveedor._Codigo = cCodigo;
                                proveedor._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
                                historicoGuia._Actualizados++;
                            }

                            // Captured once, so ImportarCampo sees the same state for every column
                            // of this row.
                            ewMante._EstadosMantenimiento tnEstado = proveedor._Estado;

                            // Only columns present in dtImportar are copied. A column whose name
                            // has no case here is ignored.
                            foreach (DataColumn dc in dtImportar.Columns)
                            {
                                String lcCampo = dc.ColumnName.Trim();
                                switch (lcCampo)
                                {
                                    case "CODIGO":
                                        if (String.IsNullOrEmpty(proveedor._Codigo)) proveedor._Codigo = cCodigo;
                                        break;
                                    case "NOMBRE":
                                        // NOMBRE and IDIOMA pass through ImportarCampo, which
                                        // decides from the value and the state whether to
                                        // overwrite. Most other columns are assigned directly.
                                        if (ImportarCampo(dr["NOMBRE"].ToString(), "NOMBRE", tnEstado)) proveedor._Nombre = dr["NOMBRE"].ToString();
                                        break;
                                    case "IDIOMA":
                                        if (ImportarCampo(dr["IDIOMA"].ToString(), "IDIOMA", tnEstado))
                                        {
                                            String cDivisa = dr["IDIOMA"].ToString();
                                            String csDivisa = "000";
                                            // Applies the same currency rule as the filter above.
                                            // The filter already deleted the rows for which this
                                            // rule returned an empty string.
                                            if (!String.IsNullOrEmpty(cDivisa) && cDivisa != "000")
                                            {
                                                csDivisa = ValidarRegla("Divisa", 0, null, null, cDivisa, null, "", false);
                                            }
                                            proveedor._Moneda = csDivisa;
                                        }
                                        break;
                                    case "CIF":
                                        proveedor._NIF = dr["CIF"].ToString();
                                        break;
                                    case "DIAPAG":
                                        // An empty numeric cell becomes 0. A non-empty one goes
                                        // through Convert, which throws on text that is not a
                                        // number; the same pattern applies to DESCU1, DESCU2,
                                        // PRONTO, DIAPAG2 and DIAS_ENT.
                                        if (!String.IsNullOrEmpty(dr["DIAPAG"].ToString().Trim()))
                                            proveedor._DiaPago1 = Convert.ToInt32(dr["DIAPAG"].ToString());
                                        else
                                            proveedor._DiaPago1 = 0;
                                        break;
                                    case "DESCU1":
                                        if (!String.IsNullOrEmpty(dr["DESCU1"].ToString().Trim()))
                                            proveedor._Dto1 = Convert.ToDecimal(dr["DESCU1"].ToString());
                                        else
                                            proveedor._Dto1 = decimal.Zero;
                                        break;
                                    case "DESCU2":
                                        if (!String.IsNullOrEmpty(dr["DESCU2"].ToString().Trim()))
                                            proveedor._Dto2 = Convert.ToDecimal(dr["DESCU2"].ToString());
                                        else
                                            proveedor._Dto2 = decimal.Zero;
                                        break;
                                    case "PRONTO":
                                        if (!String.IsNullOrEmpty(dr["PRONTO"].ToString().Trim()))
                                            proveedor._ProntoPago = Convert.ToDecimal(dr["PRONTO"].ToString());
                                        else
                                            proveedor._ProntoPago = decimal.Zero;
                                        break;
                                    case "PAIS":
                                        // An empty country keeps three spaces. When the Pais rule
                                        // returns "-1", an incidence is logged and the CSV line is
                                        // written out. The continue then moves on to the next
                                        // column of this same row, so _Pais keeps its loaded value
                                        // and the supplier is still saved.
                                        string cPais = dr["PAIS"].ToString().Trim();
                                        string csPais = "   ";
                                        if (!String.IsNullOrEmpty(cPais))
                                        {
                                            csPais = ValidarRegla("Pais", 0, null, null, cPais, null, "", false);
                                        }
                                        if (csPais == "-1")
                                        {
                                            incidenc = MensajeIncidencia(nFilaFichero.ToString(), "", cCodigo, "El código ISO del país " + cPais + " no ha sido traspasado porque no se encuentra en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + ". Debe crearlo en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " y asignar al proveedor. ");
                                            RegistrarIncidencia(nFilaFichero, incidenc, 3);
                                            GestionIncidencias();
                                            WriteCSVOut(dtCSVLines.Rows[nFilaFichero - 1]["LINE"].ToString());
                                            continue;
                                        }
                                        proveedor._Pais = csPais;
                                        break;
                                    case "FPAG":
                                        proveedor._FormaPago = dr["FPAG"].ToString();
                                        break;
                                    case "RECC":
                                        // Boolean columns accept ".T." or the configured true
                                        // text, the latter compared without regard to case. Any
                                        // other value, including an empty one, sets false. RECARGO
                                        // follows the same rule.
                                        if (dr["RECC"].ToString().Trim() == ".T." || dr["RECC"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                            proveedor._RECC = true;
                                        else
                                            proveedor._RECC = false;
                                        break;
                                    case "HTTP":
                                        proveedor._PaginaWeb = dr["HTTP"].ToString();
                                        break;
                                    case "NOMBRE2":
                                        proveedor._RazonComercial = dr["NOMBRE2"].ToString();
                                        break;
                                    case "DIAPAG2":
                                        if (!String.IsNullOrEmpty(dr["DIAPAG2"].ToString().Trim()))
                                            proveedor._DiaPago2 = Convert.ToInt32(dr["DIAPAG2"].ToString());
                                        else
                                            proveedor._DiaPago2 = 0;
                                        break;
                                    case "RECARGO":
                                        if (dr["RECARGO"].ToString().Trim() == ".T." || dr["RECARGO"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                            proveedor._Recargo = true;
                                        else
                                            proveedor._Recargo = false;
                                        break;
                                    case "TWITTER":
                                        proveedor._Twitter = dr["TWITTER"].ToString();
                                        break;
                                    case "GUID_ID":
                                        proveedor._Guid_Id = dr["GUID_ID"].ToString();
                                        break;
                                    case "CODPOST":
                                        // When updating, address fields (CODPOST, DIRECCION,
                                        // POBLACION, PROVINCIA) are filled only if the loaded
                                        // supplier has them empty. Otherwise they are always
                                        // overwritten. For example, an existing postcode "28001"
                                        // is kept on update even if the CSV carries a different
                                        // one.
                                        if (!ImportacionBase.lbActualizar || (ImportacionBase.lbActualizar && string.IsNullOrEmpty(proveedor._CodPost)))
                                            proveedor._CodPost = dr["CODPOST"].ToString();
                                        break;
                                    case "EMAIL":
                                        proveedor._Email = dr["EMAIL"].ToString();
                                        break;
                                    case "BANCO":
                                        proveedor._FactBanco = dr["BANCO"].ToString();
                                        break;
                                    case "SKYPE":
                                        proveedor._Skype = dr["SKYPE"].ToString();
                                        break;
                                    case "DIAS_ENT":
                                        if (!String.IsNullOrEmpty(dr["DIAS_ENT"].ToString().Trim()))
                                            proveedor._DiasEntrega = Convert.ToInt32(dr["DIAS_ENT"].ToString());
                                        else
                                            proveedor._DiasEntrega = 0;
                                        break;
                                    case "TIPO_IVA":
                                        proveedor._TipoIVA = dr["TIPO_IVA"].ToString();
                                        break;
                                    case "TIPO_RET":
                                        // TIPO_RET and RETPORCENP both set the withholding type,
                                        // and each first switches withholding off. Whichever of
                                        // the two columns comes later in dtImportar wins, and an
                                        // empty later column leaves withholding off.
                                        proveedor._RetencionFiscal = false;
                                        if (!String.IsNullOrWhiteSpace(dr["TIPO_RET"].ToString()))
                                        {
                                            proveedor._RetencionTipo = dr["TIPO_RET"].ToString();
                                            proveedor._RetencionFiscal = true;

                                            // regla 299 FacturaSujetaRetencion
                                            DataTable dtDplinterD = new DataTable();
                                            // Reads the guide's default value for field 1095 of
                                            // table 60. A single row holding ".T." or the true
                                            // text sets withholding over the invoice, and any
                                            // other single value sets it over the base. Zero rows
                                            // or several rows leave _RetencionBaseFactura as it
                                            // was loaded.
                                            DB.SQLExec("SELECT a.val_def FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " a  WHERE a.CODIGO = " + DB.SQLString(ImportacionBase.codigoGuia) + " AND a.IDTABLA = " + DB.SQLString(60) + " AND a.IDCAMPO = " + DB.SQLString(1095), ref dtDplinterD);
                                            if (dtDplinterD != null && dtDplinterD.Rows.Count == 1)
                                            {
                                                if (dtDplinterD.Rows[0]["VAL_DEF"].ToString().Trim() == ".T." || dtDplinterD.Rows[0]["VAL_DEF"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                                {
                                                    proveedor._RetencionBaseFactura = Proveedor.TipoRetencion.SobreFactura;
                                                }
                                                else
                                                {
                                                    proveedor._RetencionBaseFactura = Proveedor.TipoRetencion.SobreBase;
                                                }
                                            }
                                        }
                                        break;
                                    case "RETPORCENP":
                                        proveedor._RetencionFiscal = false;
                                        if (!String.IsNullOrWhiteSpace(dr["RETPORCENP"].ToString()))
                                        {
                                            proveedor._RetencionTipo = dr["RETPORCENP"].ToString();
                                            proveedor._RetencionFiscal = true;

                                            // regla 299 FacturaSujetaRetencion
                                            DataTable loData = new DataTable();
                                            DB.SQLExec("SELECT a.val_def FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " a  WHERE a.CODIGO = " + DB.SQLString(ImportacionBase.codigoGuia) + " AND a.IDTABLA = " + DB.SQLString(60) + " AND a.IDCAMPO = " + DB.SQLString(1095), ref loData);
                                            if (loData != null && loData.Rows.Count == 1)
                                            {
                                                if (loData.Rows[0]["VAL_DEF"].ToString().Trim() == ".T." || loData.Rows[0]["VAL_DEF"].ToString().Trim().ToUpper() == cs._BooleanoTrue.ToUpper())
                                                {
                                                    proveedor._RetencionBaseFactura = Proveedor.TipoRetencion.SobreFactura;
                                                }
                                                else
                                                {
                                                    proveedor._RetencionBaseFactura = Proveedor.TipoRetencion.SobreBase;
                                                }
                                            }
                                        }
                                        break;
                                    case "CONTRAPAR":
                                        proveedor._Contrapartida = dr["CONTRAPAR"].ToString();
                                        break;
                                    case "IVAPORCEN":
                                        proveedor._TipoIVA = dr["IVAPORCEN"].ToString();
                                        break;
                                    case "DIRECCION":
                                        if (!ImportacionBase.lbActualizar || (ImportacionBase.lbActualizar && string.IsNullOrEmpty(proveedor._Direccion)))
                                            proveedor._Direccion = dr["DIRECCION"].ToString();
                                        break;
                                    case "POBLACION":
                                        if (!ImportacionBase.lbActualizar || (ImportacionBase.lbActualizar && string.IsNullOrEmpty(proveedor._Poblacion)))
                                            proveedor._Poblacion = dr["POBLACION"].ToString();
                                        break;
                                    case "PROVINCIA":
                                        if (!ImportacionBase.lbActualizar || (ImportacionBase.lbActualizar && string.IsNullOrEmpty(proveedor._Provincia)))
                                            proveedor._Provincia = dr["PROVINCIA"].ToString();
                                        break;
                                    case "TELEFONO":
                                        proveedor._Telefono = dr["TELEFONO"].ToString();
                                        break;
                                    case "FACEBOOK":
                                        proveedor._Facebook = dr["FACEBOOK"].ToString();
                                        break;
                                    case "OBSERVACIO":
                                        proveedor._Observaciones = dr["OBSERVACIO"].ToString();
                                        break;
                                    case "REFER_CAT":
                                        if ( !string.IsNullOrWhiteSpace(dr["REFER_CAT"].ToString()) )
                                        {
                                            // Resolved through DB.SQLValor on COMUNES.MODREFEC
                                            // using the right-trimmed CSV value. A blank cell
                                            // leaves the loaded reference untouched.
                                            proveedor._ReferCatastral = DB.SQLValor("MODREFEC", "REFERENCIA", dr["REFER_CAT"].ToString().TrimEnd(), "CODIGO", "COMUNES").ToString();
                                            break;
                                        }
                                        break;
                                }
                            }

                            String lcpcCodpost = String.Empty;
                            // Updates skip the GUID check. For new entries, a GUID_ID that
                            // DB.SQLValor finds in CLIENTES of GESTION rejects the row. The
                            // continue then leaves this row without saving, after the Proveedor
                            // has been disposed.
                            if (ImportacionBase.lbActualizar)
                            {
                                bImportar = true;
                            }
                            else if (!String.IsNullOrEmpty(proveedor._Guid_Id) && !String.IsNullOrEmpty(DB.SQLValor("CLIENTES", "GUID_ID", proveedor._Guid_Id.ToString().Trim(), "GUID_ID", "GESTION").ToString().Trim()))
                            {
                                incidenc = MensajeIncidencia(nFilaFichero.ToString(), (cColumnaCod + 1).ToString(), proveedor._Codigo, "El proveedor no ha sido traspasado porque su GUID_ID: " + proveedor._Guid_Id + ", ya existe.");
                                RegistrarIncidencia(nFilaFichero, incidenc, 3);
                                GestionIncidencias();
                                WriteCSVOut(dtCSVLines.Rows[nFilaFichero - 1]["LINE"].ToString());
                                if (!lstNoImportados.Contains(proveedor._Codigo))
                                {
                                    lstNoImportados.Add(proveedor._Codigo);
                                }
                                continue;
                            }

                            // A cadastral reference is kept only when withholding is on. Otherwise
                            // it is cleared before the save.
                            if ( !String.IsNullOrWhiteSpace(proveedor._ReferCatastral) && !proveedor._RetencionFiscal)
                            {
                                proveedor._ReferCatastral = String.Empty;
                            }

                            if ( lbRecuperar )
                            {
                                proveedor._Estado = ewMante._EstadosMantenimiento.Borrado;
                            }

                            // A failed save is reported like any other rejection, and the loop
                            // goes on with the next row. bImportar becomes true once a save
                            // succeeds, or for any row that reaches this point while updating.
                            if (proveedor._Save())
                            {
                                bImportar = true;
                            }
                            else
                            {
                                incidenc = MensajeIncidencia(nFilaFichero.ToString(), (cColumnaCod + 1).ToString(), proveedor._Codigo, "El proveedor no ha sido traspasado. Error al salvar.");
                                RegistrarIncidencia(nFilaFichero, incidenc, 3);
                                GestionIncidencias();
                                WriteCSVOut(dtCSVLines.Rows[nFilaFichero - 1]["LINE"].ToString());
                                if (!lstNoImportados.Contains(proveedor._Codigo))
                                {
                                    lstNoImportados.Add(proveedor._Codigo);
                                }
                            }
                        }
                    }
                }
            }

            //Valores que no se pueden modificar una vez modificado un proveedor
            ewprogressbar.PerformStep();
            // The follow-up rules run in this order, only after all suppliers have been saved.
            // Rules that receive lstNoImportados get the codes rejected above. GirosTercero runs
            // when giros are off, or when giros are on and updating is allowed.
            if (lbFormaPago)
            {
                ValidarRegla("FormaPago", 0, null, "");
                ewprogressbar.PerformStep();
                if (!lbGiros ||
                    (lbGiros && ImportacionBase.lbActualizar))
                {
                    ValidarRegla("GirosTercero", 0, lstNoImportados);
                    ewprogressbar.PerformStep();
                }
            }
            if (lbCatastral)
            {
                ValidarRegla("ReferenciaCatastral", 0);
                ewprogressbar.PerformStep();
            }
            // 270806 Telefonos contacto
            if (lbTelefPre || lbTelefAdi)
            {
                ValidarRegla("CrearTelefonoContacto", 0, lstNoImportados);
                ewprogressbar.PerformStep();
            }
            if (cuentaIBAN)
            {
                ValidarRegla("CuentaBancaria", 0);
                ewprogressbar.PerformStep();
            }
            if (lbGiros)
            {
                ValidarRegla("CrearGiros", 0, lstNoImportados);
                ewprogressbar.PerformStep();
            }
            if (lbMandatos)
            {
                ValidarRegla("CrearMandato", 0);
                ewprogressbar.PerformStep();
            }

        }
        /// <summary>
        /// Resets only the six flags declared in this class. The inherited lbGiros, lbFormaPago and
        /// lbCatastral are not touched here.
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
        /// Passes the call to the base unchanged.
        /// </summary>
        protected override string NewCodigoEspecial(string nombreTabla, string nombreBBDD, int size)
        {
            return base.NewCodigoEspecial(nombreTabla, nombreBBDD, size);
        }
        /// <summary>
        /// Registers one general incidence against row 0, processes it, and sets the history result
        /// to 2.
        /// </summary>
        protected override void NoImportarNegocio()
        {
            incidenc = MensajeIncidencia("", "", "", "LLos proveedores ya existen en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
            RegistrarIncidencia(0, incidenc, 3);
            GestionIncidencias();
            historicoGuia._Resultado = 2;
        }

        /// <summary>
        /// Maps a guide field to its dtImportar column name and raises flags before handing it to
        /// the base. For table 60, the column is first added under its original name; field 1089 is
        /// then renamed FPAG_GIRO, with lbGiros set, when the guide's PLINTER_D1 also has field
        /// 50007. For other tables, the checks run in order, so field 60004 of table 73 sets
        /// cuentaIBAN but ends up named TAB_VIR.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override DataTable PrepararDtImportar(int idTablaCampo, Boolean linfadi, int idCampo, String nombre)
        {
            if (idTablaCampo == 60)
            {
                if (!ImportacionBase.dtImportar.Columns.Contains(nombre))
                {
                    ImportacionBase.dtImportar.Columns.Add(nombre);
                }
                if (idCampo == 1089)
                {
                    DataTable dt = new DataTable();
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE codigo = " + DB.SQLString(ImportacionBase.codigoGuia) + " AND IDCAMPO = 50007", ref dt);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        nombre = "FPAG_GIRO";
                        lbGiros = true;
                    }
                }

            }
            else
            {
                if (idCampo == 50006 ||
                    idTablaCampo == 73 && idCampo == 60004)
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
                if (idCampo == 60004 || idCampo == 60005 || idCampo == 60006 || idCampo == 60007)
                {
                    nombre = "TAB_VIR";
                }
            }
            return base.PrepararDtImportar(idTablaCampo, linfadi, idCampo, nombre);
        }
        /// <summary>
        /// Sets flags from the related table id. Tables 107 and 72 each raise both cuentaIBAN and
        /// lbGiros. Every call, including one with an unknown id, advances fila by one and clears
        /// ltablaImportar.
        /// </summary>
        protected override void RegistroTablaRelacionada(RegistroPlinter_D registroD, ref int fila, ref string codImportar, ref string valorColumnaCSV, ref bool ltablaImportar, ref int colDt)
        {
            switch (registroD._Idtabla)
            {
                case 107: //formas de pago
                case 72: //bancos
                    cuentaIBAN = true;
                    lbGiros = true;
                    break;
                case 1534: //MANDATOS
                    lbMandatos = true;
                    break;
                case 60004: //direccion de facturacion
                    lbDireccFac = true;
                    break;
                case 60005: //direccion de envios
                    lbDireccAdi = true;
                    break;
                // 270806 Telefonos contacto
                case 60006: //Tlf.Contacto Predeterminados
                    lbTelefPre = true;
                    break;
                case 60007: //Tlf.Contacto Adicionales
                    lbTelefAdi = true;
                    break;
            }

            fila = fila + 1;
            ltablaImportar = false;
        }

        /// <summary>
        /// Only the CodigoTercero rule is handled here. It generates a code through CrearCodigo
        /// using the instance's valorespreexistentes in place of the list passed in. Every other
        /// rule goes to the base with all arguments unchanged.
        /// </summary>
        protected override string ValidarRegla(string regla, int idTabla = 0, List<string> valorespreexistentes = null, string codigo = "", string valor = "", DataTable dtImportar = null, string nombreNegocio = "", bool nombreValDef = false, string valor2 = "", string valor3 = "", int fila = 0)
        {
            string datoreglas = string.Empty;

            if (regla.Trim() == "CodigoTercero")
            {
                valorespreexistentes = this.valorespreexistentes;
                datoreglas = CrearCodigo(idTabla, valorespreexistentes, true, "", false, true, nombreNegocio, nombreValDef);

            }
            else
            {
                datoreglas = base.ValidarRegla(regla, idTabla, valorespreexistentes, codigo, valor, dtImportar, nombreNegocio, nombreValDef, valor2, valor3, fila);
            }
            return datoreglas;
        }
        /// <summary>
        /// Passes the call to the base unchanged.
        /// </summary>
        protected override DataTable ValoresDtAux(String nombreTabla, ref DataTable dtMomen)
        {
            return base.ValoresDtAux(nombreTabla, ref dtMomen);
        }
        /// <summary>
        /// Passes the call to the base unchanged, so NOMBRE and IDIOMA follow the base rules.
        /// </summary>
        protected override Boolean ImportarCampo(String valor, String nombre, ewMante._EstadosMantenimiento loEstado)
        {
            return base.ImportarCampo(valor, nombre, loEstado);
        }
        /// <summary>
        /// Rewrites the supplier-code column of dtCSV in place. The guide's PLINTER_D row for field
        /// 1079 gives the CSV column. Codes shorter than lnLenProveedor are zero-padded after a
        /// three-character prefix, codes that are too long are reported, and blank cells get
        /// generated codes at the end. aElim collects every padded or generated code.
        /// </summary>
        protected void CodigoDeProveedor()
        {
            bool lbAplica = true;

            DataTable dtDplinter = new DataTable();
            DataTable dt = new DataTable();

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(ImportacionBase.codigoGuia), ref dtDplinter);

            if (dtDplinter != null && dtDplinter.Rows.Count > 0)
            {

                // First throws if the guide has no row for field 1079.
                DataRow dr = dtDplinter.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 1079).First();
                String dtc = dr["COLUMNA"].ToString().Trim();

                DataTable dtAuxProv = new DataTable();
                String valori = String.Empty; ;
                String linea = String.Empty;
                Int32 fila = 0;

                List<DataRow> aBorrar = new List<DataRow>();
                List<String> aElim = new List<String>();


                int columna = ImportacionBase.posicionColumna(dtc);
                foreach (DataRow dr2 in ImportacionBase.dtCSV.Rows)
                {
                    linea = dr2.ItemArray[columna].ToString();

                    // Blank cells are collected and filled only after all other rows, so
                    // CrearCodigo receives the padded codes already gathered in aElim.
                    if (String.IsNullOrWhiteSpace(linea))
                    {
                        aBorrar.Add(dr2);
                    }
                    else
                    {
                        // The first three characters are looked up as a level-3 supplier account.
                        // lbAplica is set for each row from the result of this lookup.
                        string codter = linea.Substring(0, Math.Min(3, linea.Length));

                        dtAuxProv.Clear();
                        DB.SQLExec("SELECT CODIGO, PROVEEDOR " +
                                      " FROM " + DB.SQLDatabase("gestion", "nivel3") +
                                      " WHERE PROVEEDOR=1" +
                                      " AND CODIGO=" + DB.SQLString(codter) +
                                      " ORDER BY 1", ref dtAuxProv);
                        lbAplica = dtAuxProv.Rows.Count > 0;

                        // Example with lnLenProveedor 10: "400123", whose prefix "400" is a
                        // supplier account, has length 6 and becomes "400" + "0000" + "123" =
                        // "4000000123". A code of exactly 10 characters is left as is. A longer
                        // one logs an error and is also left as is.
                        int fil = linea.Length;
                        if (lbAplica==true)
                        {
                            if (fil < lnLenProveedor)
                            {
                                linea = linea.Substring(0, 3) + new string('0', lnLenProveedor - fil) + linea.Substring(3);
                                dr2[columna] = linea;
                                aElim.Add(linea);
                            }
                            else
                            {
                                if (fil > lnLenProveedor)
                                {
                                    valori = MensajeIncidencia(fila.ToString(), columna.ToString(), linea, "La longitud del campo es mayor del tamaño que la del campo destino. Campo ampliable mediante configuración de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                                    RegistrarIncidencia(fila, valori, (int)TipoIncidencia.Error);
                                    GestionIncidencias();
                                }
                            }
                        }
                        else{
                         // When the prefix is not a supplier account, "400" is put in front and
                         // the gap is zero-filled. With length 10, "123" (3 + 3 = 6, below 10)
                         // becomes "4000000123". If fil + 3 reaches the length, an error is logged
                         // only when fil itself is still below it; for example, "1234567" logs an
                         // error. In that case the value stays unchanged.
                         if (fil+3 < lnLenProveedor)
                            {
                                linea = "400" + new string('0', lnLenProveedor - (fil+3)) + linea;
                                dr2[columna] = linea;
                                aElim.Add(linea);
                            }
                            else
                            {
                                if (fil < lnLenProveedor)
                                {
                                    valori = MensajeIncidencia(fila.ToString(), columna.ToString(), linea, "La longitud del campo es mayor del tamaño que la del campo destino. Campo ampliable mediante configuración de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                                    RegistrarIncidencia(fila, valori, (int)TipoIncidencia.Error);
                                    GestionIncidencias();
                                }
                            }
                        }
                    }
                }

                // valores desconocidos los calculamos
                foreach (DataRow drBorrar in aBorrar)
                {
                    // Each generated code is added to aElim before the next call, so the following
                    // CrearCodigo call receives it as well.
                    linea = CrearCodigo(60, aElim, true, "", false, true, "", false);
                    drBorrar[columna] = linea;
                    aElim.Add(linea);
                }
            }
        }
    }
}
