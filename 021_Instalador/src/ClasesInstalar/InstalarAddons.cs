/*
 * Creates a SQL database for each add-on and registers the add-on in the common and management
 * databases. _InstalarAddonsBase runs InstalarAddonsBase, which walks _Instalar._AddonsBase and
 * calls _InstalarAddon with a progress percentage for each entry. _InstalarAddon checks the add-on
 * database does not exist yet, creates it, finds the add-on's base entry, and then calls
 * AjustarDatosAddon and AjustarDatosAddonAdicional. AjustarDatosAddon fills MODULOS, PROGRAMS and
 * PRGS through the helpers below. Those helpers read _Instalar._BdGestion and _Instalar._BdComunes
 * directly, so _InstalarAddon points the writes at each year database by reassigning _BdGestion.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Instalador.Clases.DB;
using static Instalador.Clases.Params;

namespace Instalador.ClasesInstalar
{
    public class InstalarAddons : InstalarBase
    {

        /// <summary>
        /// Para no tener en cuenta que anteriormente se haya creado el addon
        /// </summary>
        public bool _InstalarAddonsBase()
        {
            // Takes the incident count before the run, so the result depends only on entries added
            // during this installation and not on earlier ones.
            int lnIncidencias = _Incidencias.Count;

            // The bool returned here is ignored; success is judged only by comparing the size of
            // _Incidencias before and after.
            InstalarAddonsBase();

            return (_Incidencias.Count == lnIncidencias);
        } // _InstalarAddonsBase

        /// <summary>
        /// Every path returns true, including the ones that stop early. Problems are reported only
        /// through NotificarError, so callers must look elsewhere for them, for example at
        /// _Incidencias as _InstalarAddonsBase does. tnTpc is the progress percentage shown for
        /// this add-on.
        /// </summary>
        public bool _InstalarAddon(ClassAddon toAddon, int tnTpc, List<string> lstbdEjer = null)
        {
            // The name "serveis2" is mapped to "SERVEIS" for naming the database; any other name
            // is only trimmed and keeps its case. For example, " Serveis2 " becomes "SERVEIS".
            string lcAddon = toAddon.Nombre.Trim().ToLower() == "serveis2" ? "SERVEIS" : toAddon.Nombre.Trim();
            //******************************
            // Variables para el asistente
            //******************************
            string lcBd = _ObtenerNombreBdAddon(lcAddon, _Instalar._Sufijo);
            NotificarProgreso("Instalando add-on " + toAddon.Nombre2 + " (" + lcBd + ") ...", false, tnTpc, true, 100, true);

            //***************************************
            // COMPROBAR SI EXISTE LA BD
            //***************************************
            if (_SQLDatabaseExist(lcBd))
            {
                // An existing database is left untouched and no tables are adjusted, so running
                // the installer again skips add-ons that were already installed.
                NotificarError("La base de datos " + lcBd + " a crear del add-on " + lcAddon + " ya existe en el servidor SQL.");
                return true;
            } // _SQLDatabaseExist(lcBd)

            //***************************
            // Crear estructura
            //***************************
            if (!_CrearBaseDatos(lcAddon, lcBd))
            {
                NotificarError("No se podido crear la base de datos " + lcBd + " a crear del add-on " + lcAddon + ".");
                return true;
            } // !_CrearBaseDatos(lcAddon, lcBd)

            // Reverses the mapping made above so the lookup in _AddonsBase uses the listed name
            // again. For example, "SERVEIS" becomes "serveis2". An add-on named "serveis" is also
            // looked up as "serveis2".
            string lcBdNombre = lcAddon.ToLower().Trim() == "serveis" ? "serveis2" : lcAddon;

            //****************************************
            // Recogemos los datos del add-on
            //****************************************
            List<Clases.ClassAddon> lstAddons = _Instalar._AddonsBase.Where((a) => string.Compare(lcBdNombre, a.Nombre, true) == 0).Select((b) => b).ToList();
            // The match is case-insensitive and the first entry found is used. From here on this
            // base entry, not toAddon, is passed to the adjustment methods.
            ClassAddon loAddon = lstAddons.FirstOrDefault();

            if (loAddon == null)
            {
                NotificarError("No existe el add-on para " + lcAddon + ".");
                return true;
            } // (loAddon == null)

            //****************************************
            // Ajustar las tablas MODULOS y PROGRAMS
            //****************************************
            bool llComunes = true;

            // With no list of year databases there is a single pass against the current
            // _BdGestion, and the common-database rows are written in that pass.
            if (lstbdEjer == null)
            {
                AjustarDatosAddon(lcAddon, lcBd, loAddon, llComunes);
            } // lstbdEjer == null
            else
            {
                // The current management database is saved so it can be put back after the loop
                // has reassigned it.
                string lcBdGestion = _Instalar._BdGestion;

                foreach (string lcBdEjer in lstbdEjer)
                {
                    // The helpers read _Instalar._BdGestion, so this assignment sends their
                    // PROGRAMS and MODULOS writes to this year database.
                    _Instalar._BdGestion = lcBdEjer;
                    AjustarDatosAddon(lcAddon, lcBd, loAddon, llComunes);
                    // Only the first year database writes the MODULOS and PRGS rows in _BdComunes.
                    // Those rows are shared, so the later passes only add the management-database
                    // rows.
                    llComunes = false;
                } // lcBdEjer

                _Instalar._BdGestion = lcBdGestion;
            } // lstbdEjer == null

            // Runs once, after every pass, against the add-on's own database lcBd.
            AjustarDatosAddonAdicional(lcAddon, lcBd, loAddon);

            return true;
        } // _InstalarAddon

        #region Private
        private bool InstalarAddonsBase()
        {
            NotificarProgreso("Instalando add-ons base ...", false, 0, true, 0, true);

            //******************************
            // Cálculo del tanto por ciento
            //******************************
            int lnMax = _Instalar._AddonsBase.Count();
		    // Keeps the percentage division below from dividing by zero.
		    lnMax = (lnMax == 0 ? 1 : lnMax);

            int lnTestCnt = 1;

            foreach (ClassAddon loAddon in _Instalar._AddonsBase)
            {
                // With 4 add-ons the percentages sent are 25, 50, 75 and 100. The list of year
                // databases is omitted here, so each add-on takes the single-pass path.
                _InstalarAddon(loAddon, (lnTestCnt * 100 / lnMax));

                lnTestCnt++;
            } // loAddon

            NotificarProgreso("Finalizada la instalación de add-ons base.", false, 100, true, 100, true);

            return true;
        } // InstalarAddonsBase


        private bool AjustarDatosAddonAdicional(string tcDbAlias, string tcBd, ClassAddon toAddon)
        {
            string lcSQL = string.Empty;
            // Only the "factucert" add-on has an extra step; any other alias falls through the
            // switch and does nothing.
            switch (tcDbAlias.ToLower())
            {
                case "factucert":
                    // Only in an update run, all rows of the add-on database's VARIABLE table are
                    // deleted.
                    if (_AssemblyTipo == TipoProceso.Actualizar)
                    {
                        // Borramos la tabla de VARIABLE
                        lcSQL = "DELETE FROM " + SQLDatabaseReal(tcBd, "VARIABLE") + " ";
                        SQLExec(lcSQL);
                    } // _AssemblyTipo
                    break;
            }

            return true;
        } // AjustarDatosAddonAdicional

        private bool AjustarDatosAddon(string tcDbAlias, string tcBd, ClassAddon toAddon, bool tlComunes = false)
        {
            // Se cambian algunos datos

            // El de fiscaldes es "Amortizaciones" como addonst.base.dbf y como será Fiscaldes lo cambiamos en modulos.dbf y programs.dbf
            if (string.Compare(toAddon.Nombre2, "Amortizaciones", true) == 0
                || string.Compare(toAddon.Nombre2, "Informes configurables", true) == 0)
            {
                // These values become the defaults for the SOLUCION and SMALLPROF columns written
                // by AjustarDatosModulos and AjustarDatosPrograms.
                toAddon.Solucion = 1;
                toAddon.Smallprof = 10;
            } // (string.Compare(toAddon.Nombre2, "Amortizaciones", true) == 0

            // Only the first pass writes to the common database.
            if (tlComunes)
            {
                AjustarDatosModulos(tcDbAlias, tcBd, toAddon);
            } // tlComunes

            // Runs on every pass, so each year database receives the add-on's MODULOS rows.
            CopiarTablaModulos(tcBd);

            // tcDbAlias arrives as given by _InstalarAddon, so "serveis2" reaches this switch as
            // "serveis". Aliases not listed here get no PROGRAMS or PRGS row.
            switch (tcDbAlias.ToLower())
            {
                case "amortiza":
                    AjustarDatosPrograms(toAddon, tcNombreComando: tcDbAlias, tcVar: "WNSQLAMORTIZA");
                    break;
                case "edi_doc":
                    AjustarDatosPrograms(toAddon, tcNombreComando: tcDbAlias, tcVar: "WNSQLEDI_DOC");
                    if (tlComunes)
                    {
                        // The "INICI" type makes AjustarDatosPrgs delete the module's existing
                        // PRGS rows before inserting the startup instruction.
                        AjustarDatosPrgs("INICI", tcDbAlias, "EDI_DOC\\PRGS\\prgedi_doc WITH cFicheroIni");
                    } // tlComunes
                    break;
                case "services":
                case "gestdoc":
                case "gaped":
                case "rgpd":
                    // For these aliases the variable passed into the menu command is the alias in
                    // upper case.
                    AjustarDatosPrograms(toAddon, tcNombreComando: tcDbAlias, tcVar: tcDbAlias.ToUpper());
                    if (tlComunes)
                    {
                        // With an empty type, AjustarDatosPrgs removes no earlier PRGS row for the
                        // module before it inserts.
                        AjustarDatosPrgs("", tcDbAlias.ToUpper(), "" );
                    } // tlComunes
                    break;
                case "imexasi":
                    AjustarDatosPrograms(toAddon, "Importación / Exportación de asientos", tcNombreComando: tcDbAlias, tcVar: "wnSQLIMEXASI");
                    if (tlComunes)
                    {
                        AjustarDatosPrgs("", tcDbAlias.ToUpper(), "");
                    } // tlComunes
                    break;
                case "offline":
                    AjustarDatosPrograms(toAddon, tcNombreComando: tcDbAlias, tcVar: "wnSQLOFFLINE");
                    break;
                case "portalcli":
                    // No variable is given, so the menu command built in AjustarDatosPrograms ends
                    // after the .HLP argument.
                    AjustarDatosPrograms(toAddon, tcNombreComando: tcDbAlias);
                    break;
                case "lotes":
                    AjustarDatosPrograms(toAddon, tcNombreComando: tcDbAlias);
                    break;
                case "serveis2":
                case "serveis": // Para 2022
                    // The arguments are positional: the fixed program name, the command name
                    // "SERVICIOS" and the variable.
                    AjustarDatosPrograms(toAddon, "Servicios (Estándar)", "SERVICIOS", "WNSQLSERVEIS");
                    if (tlComunes)
                    {
                        // The PRGS module is "SERVICIOS", not the alias, which matches the command
                        // name used just above.
                        AjustarDatosPrgs("INICI", "SERVICIOS", "SERVEIS\\PRGS\\PRGSERVEIS WITH cFicheroIni");
                    } // tlComunes
                    break;
                case "student":
                    AjustarDatosPrograms(toAddon, tcNombreComando: tcDbAlias, tcVar: "WNSQLSTUDENT");
                    if (tlComunes)
                    {
                        AjustarDatosPrgs("", tcDbAlias.ToUpper(), "");
                    } // tlComunes
                    break;
                case "tuefid":
                    AjustarDatosPrograms(toAddon, tcNombreComando: tcDbAlias, tcVar: "WNSQLTUEFID");
                    break;
                case "tpv":
                    AjustarDatosPrograms(toAddon, tcNombreComando: tcDbAlias, tcVar: "WNSQLTPV");
                    break;
            } // tcDbAlias

            return true;
        } // AjustarDatosAddon

        private bool AjustarDatosModulos(string tcDbAlias, string tcBd, ClassAddon toAddon)
        {
            string lcSQL = string.Empty;
            // The comment records the current local date and time in the machine's default format.
            string lcComentario = "Instalación del addon " + tcDbAlias + "  Fecha: " + DateTime.Now.ToString(); ;
            // The same flag fills both VISIBLE and INSTALADO.
            string lcInstalado = (toAddon.Instalado ? SQLTrue() : SQLFalse());

            //**********************
            // En MODULOS
            //**********************
            lcSQL = "DELETE FROM " + SQLDatabaseReal(_Instalar._BdComunes, "MODULOS") + " where NOMBRE = " + SQLString(tcDbAlias) + "; \r\n";
            // The delete and the insert run in one batch and make reinstalling replace the module
            // row. NOM_CONEX and TABLAS both hold the add-on's database name, INSTALL is always
            // true and REVISION is always '1'.
            lcSQL += "INSERT INTO " + SQLDatabaseReal(_Instalar._BdComunes, "MODULOS") + "\r\n "
                + " (COMENTARIO, NOM_CONEX, NOMBRE, TABLAS, NOMBRE2, LIBRERIA, CLASE, VISIBLE, INSTALADO, INSTALL, TIPO, BASE, REVISION, SOLUCION, SMALLPROF) \r\n "
                    + " VALUES ("
                + SQLString(lcComentario) + ", "
                + SQLString(tcBd) + ", "
                + SQLString(tcDbAlias) + ", "
                + SQLString(tcBd) + ", "
                + SQLString(toAddon.Nombre2) + ", "
                + SQLString(toAddon.Libreria) + ", "
                + SQLString(toAddon.Clase) + ", "
                + lcInstalado + ", "
                + lcInstalado + ", "
                + SQLTrue() + ", "
                + SQLString(toAddon.Tipo) + ", "
                + SQLString(toAddon.Base) + ", "
                + "'1'" + ", "
                + SQLString(toAddon.Solucion) + ", "
                + SQLString(toAddon.Smallprof) + " )";
            SQLExec(lcSQL);

            return true;
        } // AjustarDatosModulos

        private bool AjustarDatosPrograms(ClassAddon toAddon, string tcNombre = "", string tcNombreComando = "", string tcVar = "", string tcExe = "", int tnSolucion = -1, int tnSmallProf = -1)
        {
            // A blank name falls back to the add-on's Nombre2.
            tcNombre = string.IsNullOrWhiteSpace(tcNombre) ? toAddon.Nombre2 : tcNombre;
            tcNombre = tcNombre.Replace("ó", "ó");
            string lcSQL = string.Empty;
            // The new row takes the next free number in PROGRAMS, and that same number is embedded
            // in the menu command.
            int lnPrgNumero = ObtenerNumeroPrograms();
            // For example, with number 42 and alias "amortiza" the command is
            // FPRINCIPAL.MMENU.CANVIARMENUS(42,'AMORTIZA','AMORTIZA','AMORTIZA.HLP'
            // ,WNSQLAMORTIZA).
            string lcPrgComan = "FPRINCIPAL.MMENU.CANVIARMENUS(" + lnPrgNumero.ToString() + ",'" + tcNombreComando.ToUpper() + "','" + tcNombreComando.ToUpper() + "','" + tcNombreComando.ToUpper() + ".HLP' "
                    + (!string.IsNullOrWhiteSpace(tcVar) ? "," + tcVar : "") + ")";

            // A negative value, which is the -1 default, means the add-on's own Solucion and
            // Smallprof are used.
            tnSolucion = tnSolucion < 0 ? toAddon.Solucion : tnSolucion;
            tnSmallProf = tnSmallProf < 0 ? toAddon.Smallprof : tnSmallProf;

            // Must run before the delete below. Otherwise the existing "servicios" row would be
            // deleted by name instead of being renamed and kept.
            AjustarDatosProgramsBefore(tcNombre);

            // Instalamos el addon en PROGRAMS
            lcSQL = "DELETE FROM " + SQLDatabaseReal(_Instalar._BdGestion, "PROGRAMS") + " where NOMBRE = " + SQLString(tcNombre) + "; \r\n";
            lcSQL += "INSERT INTO " + SQLDatabaseReal(_Instalar._BdGestion, "PROGRAMS") + "\r\n "
                + " (NOMBRE, COMANDO, NUMERO, EXE, SOLUCION, SMALLPROF) \r\n "
                    + " VALUES ("
                + SQLString(tcNombre) + ", "
                + SQLString(lcPrgComan) + ", "
                + SQLString(lnPrgNumero) + ", "
                + SQLString(tcExe) + ", "
                + SQLString(tnSolucion) + ", "
                + SQLString(tnSmallProf) + " )";
            SQLExec(lcSQL);

            return true;
        } // AjustarDatosPrograms

        private void AjustarDatosProgramsBefore(string tcNombre)
        {
            string lcSQL = string.Empty;

            // Only a program name equal to "servicios", ignoring case, triggers the rename.
            if (string.Compare(tcNombre, "servicios", true) != 0)
            {
                return;
            } // string.Compare(tcNombre, "servicios", true) != 0

            // Renames an existing "servicios" row whose command references servicios.hlp. It
            // becomes "Servicios (Series)" when a "montajes" program exists and "Servicios
            // (Estándar)" when none does. Because the row is renamed, the following delete by the
            // name "servicios" no longer matches it.
            SQLExec(@"
                    IF EXISTS (SELECT 1 FROM " + SQLDatabaseReal(_Instalar._BdGestion, "PROGRAMS") + @" where LOWER(NOMBRE)='servicios') 
                    AND 
                    (EXISTS (SELECT 1 FROM " + SQLDatabaseReal(_Instalar._BdGestion, "PROGRAMS") + @" where LOWER(NOMBRE)='montajes'))
                    update  " + SQLDatabaseReal(_Instalar._BdGestion, "PROGRAMS") + @" set nombre = 'Servicios (Series)' 
                            where LOWER(NOMBRE)='servicios' and  lower(comando) like '%servicios.hlp%'; 

                    IF EXISTS (SELECT 1 FROM " + SQLDatabaseReal(_Instalar._BdGestion, "PROGRAMS") + @" where LOWER(NOMBRE)='servicios') 
                    AND 
                    (not EXISTS (SELECT 1 FROM " + SQLDatabaseReal(_Instalar._BdGestion, "PROGRAMS") + @" where LOWER(NOMBRE)='montajes'))
                    update  " + SQLDatabaseReal(_Instalar._BdGestion, "PROGRAMS") + @" set nombre = 'Servicios (Estándar)' 
                            where LOWER(NOMBRE)='servicios' and  lower(comando) like '%servicios.hlp%'");
        } // AjustarDatosProgramsBefore

        private bool AjustarDatosPrgs(string tcTipo, string tcModulo, string tcInst)
        {
            // Instalamos el addon en PRGS
            string lcSQL = string.Empty;

            // Only the "INICI" type clears the module's earlier rows; any other type just appends
            // a row.
            if (tcTipo == "INICI")
            {
                // Borramos de la tabla por si se instala de nuevo quitando o poniendo lib
                lcSQL = "DELETE FROM " + SQLDatabaseReal(_Instalar._BdComunes, "PRGS") + " where MODULO = " + SQLString(tcModulo.ToUpper()) + "; \r\n";
            } // tcTipo == "INICI"

            // The module is always stored in upper case, matching the upper-case value used in the
            // delete.
            lcSQL += "INSERT INTO " + SQLDatabaseReal(_Instalar._BdComunes, "PRGS") + "\r\n "
                + " (TIPO, MODULO, INSTRUCCIO) \r\n "
                    + " VALUES ("
                + SQLString(tcTipo) + ", "
                + SQLString(tcModulo.ToUpper()) + ", "
                + SQLString(tcInst) + " )";
            SQLExec(lcSQL);

            return true;
        } // AjustarDatosPrgs

        /// <summary>
        /// Copiamos de la tabla MODULOS de la BD del addon a la de Gestión los datos de MODULOS.dbf
        /// </summary>
        /// <param name="tcBd">Nombre de la base de datos de origen y destino</param>
        /// <returns></returns>
        private bool CopiarTablaModulos(string tcBd)
        {
            // An add-on database without a MODULOS table has nothing to copy and counts as
            // success.
            if (!_SQLExisteTabla("MODULOS", tcBd))
            {
                return true;
            } // !_SQLExisteTabla("MODULOS", tcBd)

            // Only names missing from the management MODULOS table are copied. Repeated runs add
            // no duplicates, and rows that already exist are not updated.
            string lcSQL = @"
                    INSERT INTO " + SQLDatabaseReal(_Instalar._BdGestion, "MODULOS") + @" 
                    (NOMBRE, DESCRIPCIO, FUNCION, EXE)
                    SELECT NOMBRE, DESCRIPCIO, FUNCION, EXE from " + SQLDatabaseReal(tcBd, "MODULOS") + @"
                    WHERE NOMBRE not in (SELECT NOMBRE from " + SQLDatabaseReal(_Instalar._BdGestion, "MODULOS") + ")";
            if (!SQLExec(lcSQL))
            {
                return false;
            } // !SQLExec(lcSQL)

            return true;
        } // CopiarTablaModulos

        private int ObtenerNumeroPrograms()
        {
            int lnMax = 0;
            DataTable ltPrograms = new DataTable();
            // The query returns the largest NUMERO in the current management database's PROGRAMS
            // table.
            SQLExec("select max(numero) as numero from " + SQLDatabaseReal(_Instalar._BdGestion, "PROGRAMS"), ref ltPrograms);
            if (ltPrograms != null && ltPrograms.Rows.Count > 0)
            {
                // The value is read as a 16-bit integer through Convert.ToInt16.
                lnMax = Convert.ToInt16(ltPrograms.Rows[0]["numero"]);
            } // ltPrograms.Rows.Count > 0
            // For example, a maximum of 57 gives 58. If no row comes back, the result is 1.
            lnMax++;

            return lnMax;
        } // ObtenerNumeroPrograms
        #endregion Private
    } // InstalarAddons
} // namespace Instalador.ClasesInstalar
