/*
 * Runs the database fixes that follow the update to version 7760. _Execute stores the group info
 * and passes the Comunes or Gestion action to a method that maps progress labels to subprocess
 * names, and Execute then calls each named private method by reflection. The Comunes subprocesses
 * rewrite country values in CCAACLI and CCAAFAC and copy guid_id between the empresa tables of two
 * exercise databases. The Gestion subprocesses fill D_ALBCOM.garantia, add and adjust NIVEL4
 * accounts and rename NIVEL4 and NIVEL3 accounts. Most statements are guarded by a WHERE clause or
 * an existence check, so rows already in the target state are left as they are.
 */
using System;
using System.Collections.Generic;
using Instalador.Clases;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Instalador.ProcesosAdicionales
{
    /// <summary>
    ///     Define las acciones a ejecutar después de un proceso de actualización de Sage 50
    /// </summary>
    public class Version7760 : ProcesoAdicionalBase
    {

        /// <summary>
        /// Group being updated. It is assigned on each _Execute call and read by the database-name
        /// properties and by ActualizarEmpresaGuidId, so no subprocess can run before _Execute sets
        /// it.
        /// </summary>
        private InfoGrupo _oInfoGrupo;

        #region Variables privadas

        /// <summary>
        /// Database name of the current exercise, used by every Gestion subprocess for the NIVEL3,
        /// NIVEL4, D_ALBCOM and C_ALBCOM tables.
        /// </summary>
        private string _cDataBaseGestionDestino
        {
            get
            {
                return _oInfoGrupo._EjercicioActual._bd;
            }
        }
        /// <summary>
        /// Name of the shared database that holds CCAACLI, CCAAFAC and PAISES.
        /// </summary>
        private string _cDataBaseComunesDestino
        {
            get
            {
                return this._oInfoGrupo._ComunesInfo._bd;
            }
        }

        #endregion

        #region Propiedades

        public override String _Descripcion { get { return "Procesos actualización versión 7760"; } }

        public override Boolean _EjecutarSiempre { get { return false; } }

        public override TipoProcesoAdicional _TipoProceso { get { return TipoProcesoAdicional.PostProceso; } }

        /// <summary>
        /// A new list is built on each read. It names three actions, but only Comunes and Gestion
        /// do any work in _Execute.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                return new List<AccionProcesoAdicional> { AccionProcesoAdicional.Gestion, AccionProcesoAdicional.Comunes, AccionProcesoAdicional.Addon };
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        ///     Constructor de la clase
        /// </summary>
        public Version7760()
        {
        }
        #endregion

        #region Miembros públicos

        /// <summary>
        ///     Ejecuta los procesos correspondientes a la acción indicada.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            // The group info is kept in a field because the subprocesses read the database names
            // from it; they are invoked by reflection and take no arguments.
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;

            Boolean lbReturn = false;

            // Addon, and any other action, leaves lbReturn false without running any subprocess.
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbReturn = this.ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbReturn = this.ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    break;
            }
            return lbReturn;
        }

        #endregion

        #region Procesos comunes
        private bool ExecuteProcesosComunes()
        {
            bool retorno = true;

            // Each key is a progress-message suffix and starts with a space, because Execute
            // appends it after 'Proceso actualizacion'. Each value is the exact name of a method
            // that Execute looks up by reflection, so renaming a method without changing its value
            // here means it is not called.
            Dictionary<string, string> dictProcesos = new Dictionary<string, string>
                {
                    { " de centros administrativos de clientes", "ActualizarCCAACLI"},
                    { " de centros administrativos de factura", "ActualizarCCAAFAC"} ,
                    { " de actualización campo GUID_ID en tabla EMPRESA", "ActualizarEmpresaGuidId"},
                };

            retorno = this.Execute(dictProcesos);

            return retorno;
        }

        private bool ExecuteProcesosGestion()
        {
            bool retorno = true;
            // Same key and value convention as the Comunes dictionary; the values must match the
            // Gestion subprocess method names exactly.
            Dictionary<string, string> dictProcesos = new Dictionary<string, string>
                {
                    { " de actualización tabla D_ALBCOM. Campo Garantia", "ActualizarTablaD_ALBCOM"},
                    { " de actualización tabla NIVEL4. Nuevas cuentas a nivel 4", "InsertarCuentasNivel4"},
                    { " de actualización tabla NIVEL4. Modificación cuenta de situación de cuentas a nivel 4", "ActualizarCuentasNivel4"},
                    { " de actualización tabla NIVEL4. Modificación nombre de cuentas a nivel 4", "ActualizarNombresNivel4"},
                    { " de actualización tabla NIVEL3. Modificación nombre de cuentas a nivel 3", "ActualizarNombresNivel3"},
                };

            retorno = this.Execute(dictProcesos);

            return retorno;
        }
        #endregion

        #region Proceso Gestion


        #endregion

        #region Proceso addOn
        /// <summary>
        /// Se ejecuta el proceso Addon
        /// </summary>
        private bool ExecuteProcesosAddon()
        {
            Boolean lbReturn = true;

            Dictionary<string, string> dictProcesos = new Dictionary<string, string>
                {
                };

            lbReturn = this.Execute(dictProcesos);

            return lbReturn;
        }
        #endregion

        #region Funciones compartidas
        /// <summary>
        /// Se ejecutan todos los procesos de un diccionario
        /// </summary>
        /// <param name="toDictProcesos"></param>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool retorno = true;

            Type poType = this.GetType();

            foreach (KeyValuePair<string, string> proceso in toDictProcesos)
            {
                try
                {
                    // The Instance and NonPublic flags find both the private subprocesses and the
                    // protected internal ActualizarTablaD_ALBCOM. If no method matches the name,
                    // ?. skips the call and the success message is still sent. The bool that the
                    // subprocess returns is not read, so only an exception sets retorno to false.
                    poType.GetMethod(proceso.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);

                    this.NotificarProgreso("   El subproceso 'Proceso actualizacion " + proceso.Key + "' se ha ejecutado correctamente.");
                }
                catch (Exception oEx)
                {
                    // A failing subprocess does not stop the loop; the remaining entries still
                    // run, and the whole batch then returns false.
                    retorno = false;
                    this.NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + proceso.Key + "'." + System.Environment.NewLine + oEx.Message);
                }
            }
            return retorno;
        }

        #endregion
        #region Subprocesos
        private bool ActualizarCCAACLI()
        {
            return this.ActualizarCentrosAdministrativos("CCAACLI");
        }

        private bool ActualizarCCAAFAC()
        {
            return this.ActualizarCentrosAdministrativos("CCAAFAC");
        }

        /// <summary>
        /// Shared by the two country rewrites. tcTabla is placed into the SQL through
        /// DB.SQLDatabase, so it must be one of the fixed table names passed by the two callers.
        /// </summary>
        private bool ActualizarCentrosAdministrativos(string tcTabla)
        {
            StringBuilder sql = new StringBuilder();

            // Only non-empty pais values that are not already a PAISES.codigo are changed. Each
            // becomes the codigo of the PAISES row whose iso2 equals it, and COALESCE keeps the
            // old value when no iso2 matches. For example, pais 'AB' with a PAISES row of iso2
            // 'AB' and codigo 'X1' becomes 'X1'; without such a row it stays 'AB'. The scalar
            // subquery needs at most one PAISES row per iso2.
            sql.Append($@"                        
                        UPDATE {DB.SQLDatabase(this._cDataBaseComunesDestino, tcTabla)} 
                        SET pais = coalesce((SELECT p.codigo  
                                             FROM {DB.SQLDatabase(this._cDataBaseComunesDestino, "PAISES")} p
                                             WHERE p.iso2 = pais
                                            ),pais)
                        WHERE pais!='' and pais NOT IN (SELECT codigo FROM {DB.SQLDatabase(this._cDataBaseComunesDestino, "PAISES")})
                        ;");

            return sql.Length == 0
                   || DB.SQLExec(sql.ToString());
        }

        /// <summary>
        /// Declared protected internal, yet still found by the NonPublic flags in Execute. It
        /// passes in the database of the current exercise.
        /// </summary>
        protected internal bool ActualizarTablaD_ALBCOM()
        {
            return ActualizarTablaD_ALBCOM_Private(_cDataBaseGestionDestino);
        }

        private bool ActualizarTablaD_ALBCOM_Private(string tcDatabaseGestion)
        {
            // Copies the header date from C_ALBCOM into each D_ALBCOM line matched on empresa,
            // proveedor and numero. Only lines whose garantia is still NULL are changed, so lines
            // already filled are kept. The SQLExec result is not checked, and the method returns
            // true in every case.
            DB.SQLExec("UPDATE d " +
                        " SET d.garantia = c.fecha " +
                        $" FROM {DB.SQLDatabaseReal(tcDatabaseGestion, "D_ALBCOM")} AS d " +
                        $" INNER JOIN {DB.SQLDatabaseReal(tcDatabaseGestion, "C_ALBCOM")} AS c" +
                        " ON d.empresa = c.empresa" +
                        " AND d.proveedor = c.proveedor" +
                        " AND d.numero = c.numero " +
                        " WHERE d.garantia IS NULL");

            return true;
        }

        private bool InsertarCuentasNivel4()
        {
            bool lbReturn = true;

            DataTable ldTabla = new DataTable();

            // Accounts to create. An empty ctasitua is written exactly as given, through
            // DB.SQLString.
            List<Cuenta> ListaNuevasCuentas = new List<Cuenta>
            {
                     new Cuenta{ codigo = "5936", nombre ="Deterioro de valor de participaciones a corto plazo en otras empresas", ctasitua="A05" },
                     new Cuenta{ codigo = "2936", nombre = "Deterioro de valor de participaciones a largo plazo en otras empresas", ctasitua="A05" },
                     new Cuenta{ codigo = "6634", nombre = "Pérdidas de otros instrumentos financieros", ctasitua = string.Empty},
                     new Cuenta{ codigo = "7634", nombre = "Beneficios de otros instrumentos financiero", ctasitua = string.Empty },
            };

            this.NotificarProgreso("Entrando insertar cuentas a nivel 4");

            foreach (Cuenta cuenta in ListaNuevasCuentas)
            {
                // One DataTable is reused for every account, so the rows from the previous lookup
                // are cleared before it is refilled.
                ldTabla.Clear();

                // Each lookup reassigns lbReturn, so the value returned reflects the last account
                // processed. A failed lookup skips the insert for that account.
                lbReturn = DB.SQLExec($@"SELECT cta.codigo 
                           FROM {DB.SQLDatabaseReal(this._cDataBaseGestionDestino, "NIVEL4")} cta
                           WHERE cta.codigo = {DB.SQLString(cuenta.codigo)}", ref ldTabla);

                // Inserting only when no NIVEL4 row has that codigo keeps reruns from creating
                // duplicates.
                if (lbReturn && ldTabla.Rows.Count == 0)
                {
                    bool insert = DB.SQLExec($@"INSERT INTO {DB.SQLDatabaseReal(this._cDataBaseGestionDestino, "NIVEL4")} (codigo, nombre, ctasitua)
                                     VALUES ({DB.SQLString(cuenta.codigo)}, {DB.SQLString(cuenta.nombre)}, {DB.SQLString(cuenta.ctasitua)})");

                    if (!insert)
                    {
                        NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'InsertarCuentasNivel4'." + Environment.NewLine + DB.Error_Message);
                    }
                    lbReturn &= insert;
                }
            }

            Functions._DisposeDatatable(ldTabla);
            this.NotificarProgreso("Finalizando insertar cuentas a nivel 4");

            return lbReturn;
        }

        private bool ActualizarCuentasNivel4()
        {
            bool lbReturn;

            this.NotificarProgreso("Entrando actualizar cuentas a nivel 4");

            // Moves account 2935 from situation A04 to A05, but only while it still has A04, so
            // any other value is kept. A failure here is reported but does not change the value
            // returned.
            bool updateDebe = DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(this._cDataBaseGestionDestino, "NIVEL4")} SET ctasitua = 'A05'
                       WHERE codigo = '2935' and ctasitua = 'A04' ");
            if(!updateDebe)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarCuentasNivel4'." + Environment.NewLine + DB.Error_Message);
            }

            // Makes the same kind of move for 5935, from A12 to A13. Only this second UPDATE
            // decides the method's result.
            lbReturn = DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(this._cDataBaseGestionDestino, "NIVEL4")} SET ctasitua = 'A13'
                       WHERE codigo = '5935' and ctasitua = 'A12' ");

            if (!lbReturn)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarCuentasNivel4'." + Environment.NewLine + DB.Error_Message);
            }

            this.NotificarProgreso("Finalizando actualizar cuentas a nivel 4");

            return lbReturn;
        }

        private bool ActualizarNombresNivel4() {
            this.NotificarProgreso("Entrando actualizar nombres de cuentas a nivel 4");

            List<Cuenta> CuentasYNuevoNombre = new List<Cuenta>
            {
                    new Cuenta{ codigo = "1330", nombre = @"Ajustes por val.en act.finan. a valor razonable con cambios en el patrimonio neto", nombreOriginal ="Ajustes por val.en act.finan.disp.para la venta" },
                    new Cuenta{ codigo = "8000", nombre = @"Pérd.en activos financ. a valor razonable con cambios en el patrimonio neto", nombreOriginal = "Pérdidas en activos financieros disponib.para vent"},
                    new Cuenta{ codigo = "8020", nombre = @"Transf.de Ben.en act.financ. a valor razonable con cambios en el patrimonio neto", nombreOriginal = "Transf.de ben.en act.finan.disponibles para venta"},
                    new Cuenta{ codigo = "9000", nombre = @"Ben.en act.financ. a valor razonable con cambios en el patrimonio neto", nombreOriginal = "Ben.activos financieros disponibles para la venta"},
                    new Cuenta{ codigo = "9020", nombre = @"Transf.de pérd.de act.financ a valor razonable con cambios en el patrimonio neto", nombreOriginal = "Transf.pérd.activos finan.disponibles para la vent"},
            };

            bool createdNivel4 = ActualizarNombre(CuentasYNuevoNombre, "NIVEL4");

            this.NotificarProgreso("Finalizando actualizar nombres de cuentas a nivel 4");

            return createdNivel4;
        }

        private bool ActualizarNombresNivel3() {
            this.NotificarProgreso("Entrando actualizar nombres de cuentas a nivel 3");

            List<Cuenta> CuentasYNuevoNombre = new List<Cuenta>
            {
                    new Cuenta{ codigo = "133", nombre = @"Ajustes por val.en act.finan. a valor razonable con cambios en el patrimonio neto", nombreOriginal ="Ajus. por valora.en act financ.dispon.para venta" },
                    new Cuenta{ codigo = "800", nombre = @"Pérd.en activos financ. a valor razonable con cambios en el patrimonio neto", nombreOriginal ="Pérd.en activos financ.disponibles para la venta" },
                    new Cuenta{ codigo = "802", nombre = @"Transf.de Ben.en act.financ. a valor razonable con cambios en el patrimonio neto", nombreOriginal ="Transf.de Ben.en act.financ.dispon.para la venta" },
                    new Cuenta{ codigo = "900", nombre = @"Ben.en act.financ. a valor razonable con cambios en el patrimonio neto", nombreOriginal ="Ben.en act.financ.dispon.para la venta" },
                    new Cuenta{ codigo = "902", nombre = @"Transf.de pérd.de act.financ a valor razonable con cambios en el patrimonio neto", nombreOriginal = "Transf.de pérd.de act.financ.dispon.para la venta"},
            };

            bool createdNivel3 = ActualizarNombre(CuentasYNuevoNombre, "NIVEL3");

            this.NotificarProgreso("Finalizando actualizar nombres de cuentas a nivel 3");

            return createdNivel3;
        }

        /// <summary>
        /// Each UPDATE matches both codigo and the previous default nombre, so an account that was
        /// already renamed is left alone. lbReturn is overwritten on every pass, so the result is
        /// that of the last account. Earlier failures appear only as progress messages, and an
        /// empty list returns false.
        /// </summary>
        private bool ActualizarNombre(List<Cuenta> listaCuentas, string tabla)
        {
            bool lbReturn= false;

            foreach (Cuenta cuenta in listaCuentas)
            {
                lbReturn = DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(this._cDataBaseGestionDestino, tabla)} SET nombre = {DB.SQLString(cuenta.nombre)}
                           WHERE codigo = {DB.SQLString(cuenta.codigo)} AND nombre = {DB.SQLString(cuenta.nombreOriginal)}");
                if (!lbReturn)
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarNombre'." + Environment.NewLine + DB.Error_Message);
                }

            }

            return lbReturn;
        }

        private bool ActualizarEmpresaGuidId()
        {
            string codEje1 = string.Empty;
            string codEje2 = string.Empty;

            // With fewer than two exercises there is nothing to copy from, so the method does
            // nothing and still returns true.
            if (_oInfoGrupo._dicEjer.Count > 1)
            {
                // Takes the databases of the first two entries in the dictionary's enumeration
                // order. guid_id is copied from the second into the first.
                codEje1 = _oInfoGrupo._dicEjer.ElementAt(0).Value._bd;
                codEje2 = _oInfoGrupo._dicEjer.ElementAt(1).Value._bd;

                // A null name becomes an empty string, and each ']' is then doubled so the name
                // can sit inside the square brackets of the three-part identifiers below.
                string bdEje1 = (codEje1 ?? string.Empty).Replace("]", "]]");
                string bdEje2 = (codEje2 ?? string.Empty).Replace("]", "]]");

                // Every empresa row in the first database with a codigo match in the second gets
                // that row's guid_id; rows without a match keep their value.
                bool lbReturn = DB.SQLExec($@"
                               UPDATE [{bdEje1}].dbo.empresa set guid_id = b.guid_id from [{bdEje1}].dbo.empresa a
                               INNER JOIN [{bdEje2}].dbo.empresa b on a.codigo = b.codigo");

                if (!lbReturn)
                {
                    this.NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarEmpresaGuidId'." + Environment.NewLine + DB.Error_Message);
                }
            }

            // An UPDATE failure is reported above but is not returned, so this subprocess always
            // returns true.
            return true;
        }

        #endregion
    }
}
