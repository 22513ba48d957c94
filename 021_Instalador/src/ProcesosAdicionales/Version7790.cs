/*
 * Applies the version 7790 data updates to a group's databases after installation, one action at a
 * time. _Execute stores the group info and picks a list for the action (comunes, gestion or
 * addon). Each list maps a progress description to the name of a private method, and Execute looks
 * up and invokes each of those methods by reflection, reporting progress as it goes. Most update
 * steps first query for data already in the new form and return early if they find any, so running
 * them again changes nothing. The nested BackupConfig and SmtpConfig types carry SMTP settings,
 * which are stored as XML in the group table and as JSON in the offline addon table.
 */
#pragma warning disable CS0219, IDE0059
using Criptografia;
using Instalador.Clases;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Instalador.ProcesosAdicionales
{
    /// <summary>
    /// Post-process step driven through the ProcesoAdicionalBase overrides below; the installer
    /// reads the description, timing and action list, and then calls _Execute once per listed
    /// action.
    /// </summary>
    public class Version7790 : ProcesoAdicionalBase
    {
        #region Variables globales

        /// <summary>
        /// Set at the start of every _Execute call. The two database-name properties below read
        /// through it, so every update step depends on _Execute having run first.
        /// </summary>
        InfoGrupo _oInfoGrupo;

        // Datos del ejercicio actual
        private string _cDataBaseGestionDestino { get { return _oInfoGrupo._EjercicioActual._bd; } }

        // Datos de la comunes actual
        private string _cDataBaseComunesDestino { get { return _oInfoGrupo._ComunesInfo._bd; } }

        #endregion

        #region Public data members

        /// <summary>
        /// Descripción del objecto
        /// </summary>
        public override string _Descripcion
        {
            get
            {
                // Also used in the error message Execute sends when a listed method name cannot be
                // found.
                return "Procesos actualización versión 7790";
            }
        }


        /// <summary>
        /// Si el proceso se ha de ejecutar siempre (true), aunque no se cumplan condiciones de actualización
        /// </summary>
        public override bool _EjecutarSiempre
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Tipo del proceso adicional
        /// </summary>
        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }


        /// <summary>
        /// Acciones en la que se ha de ejecutar el proceso adicional
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                // A new list is built on every read, so a caller that changes the returned list
                // does not change what later reads return.
                List<AccionProcesoAdicional> loListAccProc = new List<AccionProcesoAdicional>();

                // The three actions added here match the three cases handled by the switch in
                // _Execute; an action added here without a matching case would make _Execute
                // return false.
                loListAccProc.Add(AccionProcesoAdicional.Gestion);
                loListAccProc.Add(AccionProcesoAdicional.Comunes);
                loListAccProc.Add(AccionProcesoAdicional.Addon);

                return loListAccProc;
            }
        }

        #endregion

        #region Public method

        /// <summary>
        /// Ejecución del proceso adicional
        /// </summary>
        /// <param name="toInfoGrupo">InfoGrupo</param>
        /// <param name="toAction">Accion en la que se ejecuta</param>
        /// <returns>true, si todo ha ido bien; false, si se ha producido algún error</returns>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            // Must happen before dispatch: every step reads its database names through this field.
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            
            // Stays false for any action the switch does not handle, which reports that action as
            // failed.
            bool lbResult = false;
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbResult = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbResult = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    lbResult = ExecuteProcesosAddon();
                    break;
            }            

            return lbResult;
        }

        /// <summary>
        /// Ejecutar los procesos específicos de la versión 7790, en las estructura comunes
        /// </summary>
        private bool ExecuteProcesosComunes()
        {
            // Overwritten by Execute; the initial value is never returned.
            bool lbResult = true;

            // Se define el diccionario con los nombres de los métodos a ejecutar en el bloque de
            // actualización comunes
            Dictionary<string, string> ldicProcessNames = new Dictionary<string, string>
            {
                { " de actualización de configuración SMTP de copias de seguridad", "ActualizarBackupConfig" },
                { " de actualización del cambio nomenclatura formas de cobro/pago RECC", "ActualizarFormasCobro" },
                { " de activación automática de addon virtual de comunicados", "ActivacionAutoAddonComunicados" },
                { " de revisar escritorio Servicios Conectados", "RevisarEscritorio" }
            };
            

            // Each value must match the name of a private instance method of this class exactly,
            // because Execute finds the methods by name at run time. A misspelt name is reported
            // through NotificarError instead of failing the build.
            lbResult = Execute(ldicProcessNames);
            return lbResult;
        }

        /// <summary>
        /// Ejecutar los procesos específicos de la versión 7790, en las estructuras de la gestión
        /// no de instalación inicial
        /// </summary>
        private bool ExecuteProcesosGestion()
        {
            // Overwritten by Execute below.
            bool lbResult = true;

            // Se define el diccionario con los nombres de los métodos a ejecutar en el bloque de
            // actualización gestion
            Dictionary<string, string> ldicProcessNames = new Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException on a duplicate key, so every description in
            // this list must be unique. The description is only used in progress messages.
            ldicProcessNames.Add("de actualización de nuevos campos FECHA, FECHA_ASI, FECHAOPER en tabla EOS de GESTION", 
                "ActualizarNuevosCamposFechaEos");
            ldicProcessNames.Add("de actualización de nuevos campos LIQUIDACIO, EJER_LIQ, LIQ_OP, EJERLIQ_OP en tabla EOS de GESTION", 
                "ActualizarNuevosCamposLiquidacionEos");
            ldicProcessNames.Add("de actualización de nuevo campo LINEA en GESTION!ALB_FPAG", 
                "ActualizarLineaAlbFpag");
            ldicProcessNames.Add("de actualización de nuevo campo NOMBRE en GESTION!C_COMUNI", 
                "ActualizarNombreComunica");
            ldicProcessNames.Add("de actualización de nuevo campo OBSERVACIONES en GESTION!C_COMUNI",
                "ActualizarObservacionesComunica");
            ldicProcessNames.Add("de actualización de nuevo campo TIPO_PLAN en GESTION!PLTCOMU",
                "ActualizarTipoPlantillaPltComu");
            ldicProcessNames.Add("de actualización de nuevo campo TIPO_PLAN en GESTION!C_COMUNI",
                "ActualizarTipoPlantillaCComuni");
            ldicProcessNames.Add("de actualización de nuevo campo DESTTARIOS en GESTION!PLTCOMU",
                "ActualizarTipoDestPlantilla");
            ldicProcessNames.Add("de actualización de campo existente IMP_CDEST en GESTION!C_COMUNI",
                "ActualizarImpCDestComunica");

            // The fallback steps inside the date and liquidation methods rely on data written
            // earlier in the same method, not on data from other entries in this list.
            lbResult = Execute(ldicProcessNames);
            return lbResult;
        }

        /// <summary>
        /// Ejecutar los procesos específicos de la versión 7790, en el addon
        /// </summary>
        private bool ExecuteProcesosAddon()
        {
            // Overwritten by Execute below.
            bool lbResult = true;

            // Se define el diccionario con los nombres de los métodos a ejecutar en el bloque de
            // actualización para el addon/hijo
            Dictionary<string, string> ldicProcessNames = new Dictionary<string, string>
            {
                { " de importación de configuración SMTP de Usuario SUPERVISOR a OFFLINE", "ActualizarOfflineConfigSmtp" }
            };

            // Only the offline SMTP import runs for the addon action, and that method returns
            // straight away when no offline addon database is set up.
            lbResult = Execute(ldicProcessNames);
            return lbResult;
        }

        /// <summary>
        /// Ejecutar procesos
        /// </summary>
        /// <param name="toDictProcesos">Diccionario con los nombres de los métodos y descripciones</param>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            // Becomes false only when one of the steps throws; a missing method or a step
            // returning false leaves it true.
            bool lbResult = true;

            // The runtime type is used for the lookup, so the method names are searched on the
            // object actually running.
            Type lotype = this.GetType();

            // The steps run in the order the dictionary enumerates them. Each step gets its own
            // try block, so a failing step does not stop the steps after it.
            foreach (KeyValuePair<string, string> loProc in toDictProcesos)
            {
                try
                {
                    // Instance | NonPublic matches only non-public instance methods, so a step
                    // made public or static would not be found. If two overloads share a name,
                    // GetMethod throws AmbiguousMatchException, which the catch below reports as a
                    // failed step.
                    var metodo = lotype.GetMethod(loProc.Value, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    // All steps take no parameters, hence the null argument array. Each step
                    // returns a bool, but that value is not read here.
                    metodo?.Invoke(this, null);

                    // A name that does not resolve is only notified as an error; it does not set
                    // lbResult to false.
                    if (metodo == null)
                    {
                        NotificarError("El método " + loProc.Value + " no existe en " + _Descripcion);
                    } else
                    {
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + loProc.Key + "' se ha ejecutado correctamente.");
                    }

                }
                catch (Exception lEx)
                {
                    // Any exception, from the lookup or from inside the step, marks the whole
                    // block as failed but lets the loop go on to the next step.
                    lbResult = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + loProc.Key + "'." + Environment.NewLine + lEx.Message);
                }
            }

            // True only if no step threw an exception.
            return lbResult;
        }
        #endregion

        #region Métodos para los innovaciones

        /// <summary>
        /// Actualizar nuevos campos FEHCA, FECHA_ASI, FECHAOPER en EOS 
        /// de GESTION, bloque GESTION, al menos si no están rellenados
        /// </summary>
        private bool ActualizarNuevosCamposFechaEos()
        {
            // Si hay registros con valores en un nuevo campo, entendemos que ya 
            // se ha actualizado la tabla con la estructura y los datos actualizados
            DataTable ldtbResult = new DataTable();
            // Guard query: any EOS row that already has FECHAOPER or FECHA filled means the
            // migration has already run. A null result table is treated the same way, so the
            // method returns without writing anything.
            StringBuilder lcSql = new StringBuilder();
            lcSql.Append("SELECT FECHAOPER, FECHA FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "EOS") + @" 
                            WHERE FECHAOPER IS NOT NULL or FECHA IS NOT NULL");
            DB.SQLExec(lcSql.ToString(), ref ldtbResult, 0, false);
            if (ldtbResult == null || ldtbResult.Rows.Count > 0)
            {
                Functions._DisposeDatatable(ldtbResult);
                return true;
            }

            // Actualizamos los datos de los nuevos campos FECHAOPER, FECHA
            // Se extrae de la cabecera de asientos

            // FECHA_ASI
            lcSql.Clear();
            // This has no WHERE clause, so every EOS row whose asiento exists gets FECHA_ASI
            // overwritten with the asiento date. It must run first, because both fallback updates
            // below read FECHA_ASI.
            lcSql.Append(@"update e set 
                           e.fecha_asi=a.fecha 
                           from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e inner join 
                           " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "asientos") + @" a on e.empresa=a.empresa and e.asi=a.asi");
            DB.SQLExec(lcSql.ToString());

            // FECHAOPER, FECHA base inversión (paso 1)
            // El campo FECHAOPER de las EOS de inversiones se rellena con la fecha del campo FECHAOPER de 
            // la tabla IVASOPOR o IVAEXEN. El campo FECHA de las EOS se rellena con la fecha del campo FECHA de 
            // la tabla IVASOPOR o IVAEXEN.
            lcSql.Clear();
            // Input-tax rows (tipo 0). The invoice is matched by number and supplier account in
            // IVASOPOR, or in IVA_EXEN with tipo 1. The nested NVL prefers IVASOPOR and falls back
            // to IVA_EXEN, and MAX merges several IVA lines of one invoice into one value per
            // group. For example, two IVASOPOR lines with different FECHAOPER give the later one.
            // The outer join matches on empresa, factura and asi only.
            lcSql.Append(@"update e1 set 
                            e1.fechaoper = tmp.fechaoper,  
                            e1.fecha = tmp.fecha 

                            from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e1 inner join 

                            (select e.empresa, e.factura, a.proveedor as cuenta, e.asi, 
                            MAX(" + DB.SQLNvl("ivasop.fechaoper", DB.SQLNvl("ivaex.fechaoper", "null")) + @") as fechaoper, 
                            MAX(" + DB.SQLNvl("ivasop.fecha", DB.SQLNvl("ivaex.fecha", "null")) + @") as fecha 
                            FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e inner join 
                            " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "asientos") + @" a on e.empresa=a.empresa and e.asi=a.asi and e.tipo=0 and a.factura!=' ' and a.proveedor!=' ' 
                            left join " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ivasopor") + @" ivasop on a.empresa=ivasop.empresa and a.factura=ivasop.numfra and a.proveedor=ivasop.cuenta 
                            left join " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "iva_exen") + @" ivaex on a.empresa=ivaex.empresa and a.factura=ivaex.factura and a.proveedor=ivaex.cuenta and ivaex.tipo=1 
                            where e.tipo=0 and a.factura!=' ' and a.proveedor!=' ' and (ivasop.numfra is not null or ivaex.factura is not null) 
                            group by e.empresa, e.factura, a.proveedor, e.asi) tmp 

                            on e1.empresa=tmp.empresa and e1.factura=tmp.factura and e1.asi=tmp.asi and e1.tipo=0 and e1.factura!=' '");
            // Overwrites both dates on every matched row, whether or not they were already set.
            DB.SQLExec(lcSql.ToString());

            // FECHAOPER, FECHA base inversión (paso 2)
            // Para las EOS que no tengan factura, o que no hayan encontrado factura en los updates anteriores (base inversión), actualiza 
            // estos campos con el FECHA_ASI
            lcSql.Clear();
            // Fallback for tipo 0 rows with a non-blank factura that still lack either date after
            // the previous update. NVL keeps any value already present, so a row with FECHA set
            // but FECHAOPER null only gets FECHAOPER copied from FECHA_ASI. Rows whose FECHA_ASI
            // is also null are left alone.
            lcSql.Append(@"update e set 
                            e.fechaoper = " + DB.SQLNvl("e.fechaoper", "e.fecha_asi") + @", 
                            e.fecha = " + DB.SQLNvl("e.fecha", "e.fecha_asi") + @" 
                            from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e 
                            where e.tipo=0 and e.factura!=' ' and (e.fechaoper is null or e.fecha is null) 
                            and e.fecha_asi is not null");
            DB.SQLExec(lcSql.ToString());


            // FECHAOPER, FECHA base repercusión (paso 1)
            // El campo FECHAOPER de las EOS de repercusion se rellena con la fecha del campo FECHAOPER de 
            // la tabla IVAREPER o IVAEXEN. El campo FECHA de las EOS se se rellena con la fecha del campo FECHA de 
            // la tabla IVAREPER o IVAEXEN

            lcSql.Clear();
            // Output-tax rows (tipo 1). IVAREPER is matched by empresa and the first 10 characters
            // of the asiento invoice number, with no account condition, so a 12-character factura
            // is compared by its first 10 characters only. IVA_EXEN rows are taken with tipo 2. As
            // in the tipo 0 update, IVAREPER values take priority and MAX reduces each group to
            // one row.
            lcSql.Append(@"update e1 set 
                            e1.fechaoper = tmp.fechaoper,  
                            e1.fecha = tmp.fecha 

                            from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e1 inner join 

                            (select e.empresa, e.factura, e.asi, 
                            MAX(" + DB.SQLNvl("ivarep.fechaoper", DB.SQLNvl("ivaex.fechaoper", "null")) + @") as fechaoper, 
                            MAX(" + DB.SQLNvl("ivarep.fecha", DB.SQLNvl("ivaex.fecha", "null")) + @") as fecha 
                            FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e inner join 
                            " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "asientos") + @" a on e.empresa=a.empresa and e.asi=a.asi and e.tipo=1 and a.factura!=' '  
                            left join " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ivareper") + @" ivarep on ivarep.empresa=a.empresa and ivarep.numfra=left(a.factura,10) 
                            left join " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "iva_exen") + @" ivaex on a.empresa=ivaex.empresa and a.factura=ivaex.factura and ivaex.tipo=2 
                            where e.tipo=1 and a.factura!=' '  and (ivarep.numfra is not null or ivaex.factura is not null) 
                            group by e.empresa, e.factura, e.asi) tmp 

                            on e1.empresa=tmp.empresa and e1.factura=tmp.factura and e1.asi=tmp.asi and e1.tipo=1 and e1.factura!=' '");
            DB.SQLExec(lcSql.ToString());


            // FECHAOPER, FECHA base repercusión (paso 2)
            // Para las EOS que no tengan factura o que no hayan encontrado factura en los updates anteriores (base repercusión), actualiza 
            // estos campos con el FECHA_ASI
            lcSql.Clear();
            // Same fallback as for tipo 0, applied to tipo 1 rows.
            lcSql.Append(@"update e set 
                            e.fechaoper = " + DB.SQLNvl("e.fechaoper", "e.fecha_asi") + @", 
                            e.fecha = " + DB.SQLNvl("e.fecha", "e.fecha_asi") + @" 
                            from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e 
                            where e.tipo=1 and e.factura!=' ' and (e.fechaoper is null or e.fecha is null) 
                            and e.fecha_asi is not null");
            DB.SQLExec(lcSql.ToString());

            // Returns true on every path; individual SQL failures do not change the result.
            return true;
        }


        /// <summary>
        /// Actualizar nuevos campos LIQUIDACIO, EJER_LIQ, LIQ_OP, EJERLIQ_OP en EOS 
        /// de GESTION, bloque GESTION, al menos si no están rellenados
        /// </summary>
        private bool ActualizarNuevosCamposLiquidacionEos()
        {
            // Si hay registros con valores en un nuevo campo, entendemos que ya 
            // se ha actualizado la tabla con la estructura y los datos actualizados
            DataTable ldtbResult = new DataTable();
            StringBuilder lcSql = new StringBuilder();
            // Guard query: any EOS row with a non-zero LIQUIDACIO or LIQ_OP means the liquidation
            // fields were already filled, so nothing more is done.
            lcSql.Append(@"SELECT LIQUIDACIO, LIQ_OP FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "EOS") + @" 
                            WHERE LIQUIDACIO != 0 OR LIQ_OP != 0");
            DB.SQLExec(lcSql.ToString(), ref ldtbResult, 0, false);
            if (ldtbResult == null || ldtbResult.Rows.Count > 0)
            {
                Functions._DisposeDatatable(ldtbResult);
                return true;
            }


            // Actualizamos los datos de los nuevos campos LIQUIDACIO, EJER_LIQ, LIQ_OP, EJERLIQ_OP 
            // Se extrae de la tabla IVASOPOR o IVAEXEN
            // Liquidacion base inversión (paso 1)
            lcSql.Clear();
            // Only tipo 0 rows still at zero in both fields are touched. NVL falls back to 0 for a
            // missing source value, and the inner WHERE keeps only invoices with at least one
            // non-zero liquidation value in IVASOPOR or IVA_EXEN, so an all-zero source never
            // causes a write. MAX picks the highest value across the invoice's IVA lines.
            lcSql.Append(@"update e1 set 
                            e1.liquidacio = tmp.liquidacio, 
                            e1.ejer_liq = tmp.ejer_liq , 
                            e1.liq_op = tmp.liq_op , 
                            e1.ejerliq_op = tmp.ejerliq_op 

                            from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e1 inner join 

                            (select e.empresa, e.factura, a.proveedor as cuenta, e.asi, 
                            MAX(" + DB.SQLNvl("ivasop.liquidacio", DB.SQLNvl("ivaex.liquidacio", "0")) + @") as liquidacio,
                            MAX(" + DB.SQLNvl("ivasop.ejer_liq", DB.SQLNvl("ivaex.ejer_liq", "0")) + @") as ejer_liq,
                            MAX(" + DB.SQLNvl("ivasop.liq_op", DB.SQLNvl("ivaex.liq_op", "0")) + @") as liq_op,
                            MAX(" + DB.SQLNvl("ivasop.ejerliq_op", DB.SQLNvl("ivaex.ejerliq_op", "0")) + @") as ejerliq_op 
                            FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e inner join 
                            " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "asientos") + @" a on e.empresa=a.empresa and e.asi=a.asi and e.tipo=0 and e.factura!=' ' and e.liquidacio=0 and e.liq_op=0 
                            left join " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ivasopor") + @" ivasop on a.empresa=ivasop.empresa and a.factura=ivasop.numfra and a.proveedor=ivasop.cuenta 
                            left join " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "iva_exen") + @" ivaex on a.empresa=ivaex.empresa and a.factura=ivaex.factura and a.proveedor=ivaex.cuenta and ivaex.tipo=1 
                            where e.tipo=0 and e.factura!=' ' and e.liquidacio=0 and e.liq_op=0  
                            and (ivasop.numfra is not null or ivaex.factura is not null) 
                            and (ivasop.liquidacio!=0 or ivasop.liq_op!=0 or ivaex.liquidacio!=0 or ivaex.liq_op!=0) 
                            group by e.empresa, e.factura, a.proveedor, e.asi) tmp 

                            on e1.empresa=tmp.empresa and e1.factura=tmp.factura and e1.asi=tmp.asi and e1.tipo=0 and e1.factura!=' ' 
                            and e1.liquidacio=0 and e1.liq_op=0");
            DB.SQLExec(lcSql.ToString());


            // Liquidacion base repercusión (paso 1)
            lcSql.Clear();
            // Same pattern for tipo 1, with IVAREPER matched by the first 10 characters of the
            // invoice number and IVA_EXEN by tipo 2.
            lcSql.Append(@"update e1 set 
                            e1.liquidacio = tmp.liquidacio, 
                            e1.ejer_liq = tmp.ejer_liq , 
                            e1.liq_op = tmp.liq_op , 
                            e1.ejerliq_op = tmp.ejerliq_op 

                            from " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e1 inner join 
                            
                            (select e.empresa, e.factura, e.asi,
                            MAX(" + DB.SQLNvl("ivarep.liquidacio", DB.SQLNvl("ivaex.liquidacio", "0")) + @") as liquidacio,
                            MAX(" + DB.SQLNvl("ivarep.ejer_liq", DB.SQLNvl("ivaex.ejer_liq", "0")) + @") as ejer_liq,
                            MAX(" + DB.SQLNvl("ivarep.liq_op", DB.SQLNvl("ivaex.liq_op", "0")) + @") as liq_op,
                            MAX(" + DB.SQLNvl("ivarep.ejerliq_op", DB.SQLNvl("ivaex.ejerliq_op", "0")) + @") as ejerliq_op  
                            FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" e inner join 
                            " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "asientos") + @" a on e.empresa=a.empresa and e.asi=a.asi and e.tipo=1 and e.factura!=' ' and e.liquidacio=0 and e.liq_op=0 
                            left join " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ivareper") + @" ivarep on ivarep.empresa=a.empresa and ivarep.numfra=left(a.factura,10) 
                            left join " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "iva_exen") + @" ivaex on a.empresa=ivaex.empresa and a.factura=ivaex.factura and ivaex.tipo=2 
                            where e.tipo=1 and e.factura!=' ' and e.liquidacio=0 and e.liq_op=0  
                            and (ivarep.numfra is not null or ivaex.factura is not null) 
                            and (ivarep.liquidacio!=0 or ivarep.liq_op!=0 or ivaex.liquidacio!=0 or ivaex.liq_op!=0) 
                            group by e.empresa, e.factura, e.asi) tmp 

                            on e1.empresa=tmp.empresa and e1.factura=tmp.factura and e1.asi=tmp.asi and e1.tipo=1 and 
                            e1.factura!=' ' and e1.liquidacio=0 and e1.liq_op=0");
            DB.SQLExec(lcSql.ToString());


            // Rellenamos los registros que quedan sin factura en la EOS, con la liquidación del periodo que les corresponde
            DataTable ldtbEmpresa = new DataTable();
            // ldtEmp is reused for each company's option lookup inside the loop below.
            DataTable ldtEmp = new DataTable();            
            bool llEjercicioPartido = false;
            string lcEmpresa = string.Empty;
            // The year is taken from the first four characters of the trimmed gestion database
            // name. A name shorter than four characters, or one whose first four characters are
            // not digits, throws; Execute catches that and marks the block as failed.
            int lnEjercicio = Convert.ToInt32(_cDataBaseGestionDestino.Trim().Substring(0, 4));

            lcSql.Clear();
            // Only companies of type 'Normal' in the current gestion database get the period-based
            // fill.
            lcSql.Append("SELECT CODIGO FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "EMPRESA") + " WHERE TIPO='Normal'");
            DB.SQLExec(lcSql.ToString(), ref ldtbEmpresa, 0, false);

            foreach (DataRow ldtrEmpresa in ldtbEmpresa.Rows)
            {
                lcEmpresa = Convert.ToString(ldtrEmpresa["codigo"]);
                lcSql.Clear();
                // Option 9008 in the comunes OPCEMP table holds the split-year flag for this
                // company.
                lcSql.Append("SELECT ESTADO FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcemp") + " WHERE EMPRESA=" + DB.SQLString(lcEmpresa) + " AND TIPO_OPC=9008");
                DB.SQLExec(lcSql.ToString(), ref ldtEmp, 0, false);

                // No option row means the company is treated as not having a split year.
                llEjercicioPartido = ldtEmp.Rows.Count > 0 ? Convert.ToBoolean(ldtEmp.Rows[0]["estado"]) : false;
                // The split-year flag decides which table the liquidated periods come from; see
                // periodosIva.
                DataTable ldtPeriodos = periodosIva(lcEmpresa, lnEjercicio, llEjercicioPartido);
                int lnPeriodo = 0;
                DateTime ltFecReper = new DateTime();
                DateTime ltFecSopor = new DateTime();
                string lcSetLiquidacion = string.Empty;
                // Periods arrive sorted by number, and each UPDATE only touches rows whose
                // LIQUIDACIO and LIQ_OP are still 0. So a row ends up with the first period in
                // that order whose cut-off is on or after its FECHA_ASI. For example, with period
                // 1 cutting off before a row's FECHA_ASI and period 2 after it, the row is skipped
                // on the first pass and gets 2 on the second.
                foreach (DataRow ldtrPeriodo in ldtPeriodos.Rows)
                {
                    lnPeriodo = Convert.ToInt32(ldtrPeriodo["periodo"]);
                    ltFecReper = Convert.ToDateTime(ldtrPeriodo["reper"]);
                    ltFecSopor = Convert.ToDateTime(ldtrPeriodo["sopor"]);

                    // Both LIQUIDACIO and LIQ_OP get the same period number.
                    lcSetLiquidacion = string.Format("SET LIQUIDACIO={0}, LIQ_OP={1} ", lnPeriodo, lnPeriodo);

                    // The year fields are written only for split-year companies; for the others
                    // EJER_LIQ and EJERLIQ_OP keep whatever value they already had.
                    if (llEjercicioPartido)
                    {
                        lcSetLiquidacion += string.Format(", EJER_LIQ={0}, EJERLIQ_OP={1} ", lnEjercicio, lnEjercicio);
                    }


                    lcSql.Clear();
                    // Input-tax rows without an invoice (tipo 0, blank FACTURA) are compared
                    // against the period's 'sopor' cut-off date.
                    lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" 
                                    " + lcSetLiquidacion + @"
                                    WHERE EMPRESA=" + DB.SQLString(lcEmpresa) + @" AND TIPO=0 AND FACTURA=' ' AND LIQUIDACIO=0 AND LIQ_OP=0 
                                    AND FECHA_ASI<=" + DB.SQLString(ltFecSopor));
                    DB.SQLExec(lcSql.ToString());

                    lcSql.Clear();
                    // Output-tax rows without an invoice (tipo 1) are compared against the 'reper'
                    // cut-off date instead.
                    lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "eos") + @" 
                                    " + lcSetLiquidacion + @"
                                    WHERE EMPRESA=" + DB.SQLString(lcEmpresa) + @" AND TIPO=1 AND FACTURA=' ' AND LIQUIDACIO=0 AND LIQ_OP=0 
                                    AND FECHA_ASI<=" + DB.SQLString(ltFecReper));
                    DB.SQLExec(lcSql.ToString());
                }

                // Disposed once per company, because a new period table is created for each
                // company.
                Functions._DisposeDatatable(ldtPeriodos);
            }

            // Always true; a company with no liquidated periods simply gets no updates.
            return true;
        }

        /// <summary>
        /// Periodos de IVA liquidados de la empresa
        /// </summary>
        /// <param name="tcEmpresa">Código de empresa</param>
        /// <param name="tnEjercicio">Ejercicio</param>
        /// <param name="tlEjercicioPartido">Si la empresa tiene ejercicio partido</param>
        private DataTable periodosIva(string tcEmpresa, int tnEjercicio, bool tlEjercicioPartido)
        {
            // The caller reads the 'periodo', 'reper' and 'sopor' columns by name, so both queries
            // below must return them.
            DataTable ldtbPeriodos = new DataTable();
            StringBuilder lcSql = new StringBuilder();

            // Without a split year, the periods come from the gestion DATA_IVA table joined to
            // LLIS_PER, keeping only periods marked liquidated. The year is not used here, because
            // the gestion database already belongs to one year.
            if (!tlEjercicioPartido)
            {
                lcSql.Append(@"SELECT d.empresa, d.periodo, d.reper, d.sopor, ll.liquidado 
                                FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "data_iva") + @" d
                                INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "llis_per") + @" ll 
                                on d.empresa=ll.empresa and d.periodo=ll.periodo 
                                WHERE d.EMPRESA=" + DB.SQLString(tcEmpresa) + @" and ll.liquidado=" + DB.SQLTrue() + @"  
                                ORDER BY d.periodo");
                DB.SQLExec(lcSql.ToString(), ref ldtbPeriodos, 0, false);
            }
            else
            {
                // With a split year, the periods come from the comunes DATA_IV2 table, filtered by
                // company, year and the liquidated flag.
                lcSql.Append(string.Format(@"SELECT d.empresa, d.periodo, d.reper, d.sopor, d.liquidado 
                                FROM {0} d
                                WHERE d.EMPRESA={1} and d.EJERCICIO={2} and d.liquidado={3} 
                                ORDER BY d.periodo",
                                DB.SQLDatabaseReal(_cDataBaseComunesDestino, "data_iv2"),
                                DB.SQLString(tcEmpresa),
                                tnEjercicio,
                                DB.SQLTrue()));
                DB.SQLExec(lcSql.ToString(), ref ldtbPeriodos, 0, false);
            }

            return ldtbPeriodos;
        }

        /// <summary>
        /// Actualizamos el campo linea de la tabla ALB_FPAG, si existe y no se ha llenado correctamente 
        /// ya que el alta se llena pero la modificación no recalcula la linea
        /// </summary>
        private bool ActualizarLineaAlbFpag()
        {
            // Si hay registros con valores en un nuevo campo, entendemos que ya 
            // se ha actualizado la tabla con la estructura y los datos actualizados
            DataTable ldtbResult = new DataTable();
            DataTable ldtbAlbFpag = new DataTable();
            StringBuilder lcSql = new StringBuilder();
            // Guard query: any non-zero LINEA means the line numbers were already set, so nothing
            // is rewritten.
            lcSql.Append(@"SELECT EMPRESA, NUMERO, LETRA, GIRO, LINEA FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ALB_FPAG") + @" 
                            WHERE LINEA!=0");
            DB.SQLExec(lcSql.ToString(), ref ldtbResult, 0, false);
            if (ldtbResult == null || ldtbResult.Rows.Count > 0)
            {
                Functions._DisposeDatatable(ldtbResult);
                return true;
            }


            lcSql.Clear();
            // The sort puts the rows of each empresa/numero/letra group next to each other, in
            // GIRO order, which the numbering loop below depends on.
            lcSql.Append(@"SELECT EMPRESA, NUMERO, LETRA, GIRO FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ALB_FPAG") + @" 
                            WHERE EMPRESA!=' ' AND NUMERO!=' '  
                            ORDER BY EMPRESA, NUMERO, LETRA, GIRO");
            DB.SQLExec(lcSql.ToString(), ref ldtbAlbFpag, 0, false);

            // Si no hay registros salimos
            if (ldtbAlbFpag.Rows.Count == 0){
                // No delivery-note payment rows means there is nothing to number.
                return true;

            }

            // These start empty. The query excludes blank EMPRESA, so the first row always counts
            // as a new group and starts at 1.
            string lcEmpresa = "";
            string lcNumero = "";
            string lcLetra = "";
            int lnLinea = 0;
            int lnGiro = 0;

            foreach (DataRow ldtrAlbFpag in ldtbAlbFpag.Rows)
            {
                // The counter restarts at 1 whenever empresa, numero or letra changes. For
                // example, rows (E1,N1,A,giro 1), (E1,N1,A,giro 3), (E1,N2,A,giro 1) get LINEA 1,
                // 2 and 1.
                if (Convert.ToString(ldtrAlbFpag["empresa"]) != lcEmpresa
                    || Convert.ToString(ldtrAlbFpag["numero"]) != lcNumero
                    || Convert.ToString(ldtrAlbFpag["letra"]) != lcLetra)
                {
                    lcEmpresa = Convert.ToString(ldtrAlbFpag["empresa"]);
                    lcNumero = Convert.ToString(ldtrAlbFpag["numero"]);
                    lcLetra = Convert.ToString(ldtrAlbFpag["letra"]);
                    lnLinea = 1;
                }
                else
                {
                    lnLinea++;
                }

                // GIRO is used only to pick the target row. The UPDATE treats empresa, numero,
                // letra and giro as identifying one row, so rows sharing all four would all get
                // the same LINEA.
                lnGiro = Convert.ToInt32(ldtrAlbFpag["giro"]);


                lcSql.Clear();
                lcSql.Append(string.Format(@"UPDATE {0} 
                                SET LINEA = {1} 
                                WHERE EMPRESA={2} and 
                                NUMERO={3} and 
                                LETRA={4} and 
                                GIRO={5}",
                                DB.SQLDatabaseReal(_cDataBaseGestionDestino, "ALB_FPAG"),
                                lnLinea,
                                DB.SQLString(lcEmpresa),
                                DB.SQLString(lcNumero),
                                DB.SQLString(lcLetra),
                                lnGiro));
                DB.SQLExec(lcSql.ToString());
            }

            // Both tables are disposed here on the normal path; the early return for an empty
            // result skips this.
            Functions._DisposeDatatable(ldtbResult);
            Functions._DisposeDatatable(ldtbAlbFpag);
            return true;
        }

        /// <summary>
        /// Copiar subject en el campo nombre de GESTION!CCOMUNICA si el campo NOMBRE está vacío 
        /// </summary>
        private bool ActualizarNombreComunica()
        {
            // Comprobamos si el campo nombre ya tiene datos
            // En ese casom no actualizamos
            DataTable ldtbResult = new DataTable();
            StringBuilder lcSql = new StringBuilder();
            // Guard query: any communication that already has a NOMBRE stops the copy, so names
            // already entered are never overwritten.
            lcSql.Append(@"SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" 
                            WHERE NOMBRE!=''");
            DB.SQLExec(lcSql.ToString(), ref ldtbResult, 0, false);
            if (ldtbResult == null || ldtbResult.Rows.Count > 0)
            {
                Functions._DisposeDatatable(ldtbResult);
                return true;
            }

            // Actualizamos con los datos de asunto
            lcSql.Clear();
            // Copies ASUNTO into NOMBRE only where NOMBRE is empty.
            lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" 
                            SET NOMBRE=ASUNTO 
                            WHERE NOMBRE=''");
            DB.SQLExec(lcSql.ToString());

            Functions._DisposeDatatable(ldtbResult);

            return true;
        }

        /// <summary>
        /// Convertir a texto plano las observaciones en formato RTF del campo OBSERVACIO de GESTION!C_COMUNI
        /// </summary>
        private bool ActualizarObservacionesComunica()
        {
            // Comprobamos si hay registros con '{\\rtf'
            DataTable ldtbResult = new DataTable();
            StringBuilder loSql = new StringBuilder();
            // A single RichTextBox is reused for every row, and its Rtf property does the
            // RTF-to-text conversion.
            RichTextBox loRichTxtBox = new RichTextBox();
            // In SQL Server, SUBSTRING with start 0 and length 10 returns the first 9 characters,
            // which is enough to test the '{\rtf' prefix. The C# string is verbatim, so the
            // backslash reaches SQL as written, and LIKE treats it as an ordinary character. The
            // block runs only if the query succeeds and returns rows.
            if (DB.SQLExec(@"SELECT EMPRESA, CODIGO, OBSERVACIO FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" WHERE SUBSTRING(OBSERVACIO, 0, 10) <> '' AND SUBSTRING(OBSERVACIO, 0, 10)  LIKE '{\rtf%'", ref ldtbResult, 0, false) && ldtbResult.Rows.Count > 0)
            {
                ldtbResult.Rows.Cast<DataRow>().ToList().ForEach(f =>
                {
                    try
                    {
                        // Convertimos a txt
                        string lcTextoObservacion = Convert.ToString(f["OBSERVACIO"]);
                        // Reemplazamos
                        lcTextoObservacion = lcTextoObservacion.Replace("\\pard", "@SALTO@");
                        // A paragraph break is dropped as a control word when the Rtf is read, but
                        // the marker survives as text and is later turned into a real line break.
                        lcTextoObservacion = lcTextoObservacion.Replace("\\par", "@SALTO@");

                        // Lo añadimos a un richTextBox
                        loRichTxtBox.Rtf = lcTextoObservacion;
                        // Ahora transformamos a retorno de carro.
                        lcTextoObservacion = loRichTxtBox.Text.Replace("@SALTO@", Environment.NewLine);

                        // Statements are collected with ';' separators and run together as a
                        // single batch after the loop, not one per row.
                        loSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + " SET OBSERVACIO =" + DB.SQLString(lcTextoObservacion) + " WHERE EMPRESA=" + DB.SQLString(f["EMPRESA"]) + " AND CODIGO=" + DB.SQLString(f["CODIGO"]) + ";");

                    }
                    catch
                    {
                    }


                });
                // Disposed only inside this branch, where the table was filled.
                Functions._DisposeDatatable(ldtbResult);
            }


            if (loSql.Length > 0)
            {
                // The result of the single batch is the method's result; when no row was
                // converted, the method returns true without touching the database.
                return DB.SQLExec(loSql.ToString());
            }

            return true;
        }

        /// <summary>
        /// Convertir a formato JSON el campo IMP_CDEST de GESTION!C_COMUNI cuando DESTTARIOS es 5,
        /// a partir de los campos IMP_CDEST e IMP_CCLIBR
        /// </summary>
        private bool ActualizarImpCDestComunica()
        {
            // Comprobamos si hay registros con '{' o '}'
            DataTable ldtbResult = new DataTable();
            StringBuilder lcSql = new StringBuilder();
            // Braces in IMP_CDEST are taken as a sign that the value is already in the JSON form
            // built below.
            string lcImpCDestAdj = "'%{%'";
            string lcImpCDestAdj2 = "'%}%'";
            // Guard query: any row found means the conversion already ran, so the method returns
            // early.
            lcSql.Append(@"SELECT CODIGO, NOMBRE, DESTTARIOS, IMP_CCLIBR, IMP_CDEST FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" 
                            WHERE DESTTARIOS=5 AND IMP_CDEST LIKE " + lcImpCDestAdj + @" OR 
                            IMP_CDEST LIKE " + lcImpCDestAdj2);
            DB.SQLExec(lcSql.ToString(), ref ldtbResult, 0, false);
            if (ldtbResult == null || ldtbResult.Rows.Count > 0)
            {
                Functions._DisposeDatatable(ldtbResult);
                return true;
            }


            DataTable ldtbComunicas = new DataTable();
            lcSql.Clear();
            // Only communications with DESTTARIOS 5 and both IMP_CDEST and IMP_CCLIBR non-empty
            // are converted.
            lcSql.Append(@"SELECT EMPRESA, CODIGO, NOMBRE, TIPO_ENVIO, DESTTARIOS, IMP_CCLIBR, IMP_CDEST FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" 
                            WHERE DESTTARIOS=5 AND IMP_CDEST!='' AND IMP_CCLIBR!=''");
            DB.SQLExec(lcSql.ToString(), ref ldtbComunicas, 0, false);

            string lcClave = "";
            string lcCorreos = "";
            string lcImpCBase64 = "";
            string lcEmpresa = "";
            string lcCodigo = "";
            int lnTipo_Env = 0;
            int lnNumCorreos = 0;

            foreach (DataRow ldtrCom in ldtbComunicas.Rows)
            {
                lcEmpresa = Convert.ToString(ldtrCom["empresa"]);
                lcCodigo = Convert.ToString(ldtrCom["codigo"]);
                lnTipo_Env = Convert.ToInt32(ldtrCom["tipo_envio"]);
                // Both values are trimmed and then get the fixed suffix ' @@ -1' appended before
                // they go into the JSON.
                lcClave = Convert.ToString(ldtrCom["imp_cclibr"]).Trim() + " @@ -1";
                lcCorreos = Convert.ToString(ldtrCom["imp_cdest"]).Trim() + " @@ -1";
                // Counts commas in the suffixed destination string; the suffix itself contains no
                // comma, so the count reflects the original value.
                lnNumCorreos = lcCorreos.Count(f => f == ',');
                // tipo_envio 2 with no comma is treated as a single email address: it fills
                // 'email' and leaves the postal fields empty.
                if (lnTipo_Env == 2 && lnNumCorreos == 0)
                { // Solo correo

                    lcImpCBase64 = @"{ " +
                        "\"clave\": \"" + lcClave + "\"," +
                        "\"email\": \"" + lcCorreos + "\"," +
                        "\"direccion\": \"" + "\"," +
                        "\"poblacion\": \"" + "\"," +
                        "\"provincia\": \"" + "\"," +
                        "\"cpostal\": \"" + "\"" +
                        " }";
                }
                else if (lnTipo_Env == 3 && lnNumCorreos > 2) //Carta
                {
                    string[] lcCorreosParts = lcCorreos.Split(',');

                    string lcCalle = lcCorreosParts.Length > 0 ? lcCorreosParts[0].Trim() + " @@ -1" : "";
                    string lcCpostal = lcCorreosParts.Length > 1 ? lcCorreosParts[1].Trim() + " @@ -1" : "";
                    string lcPoblacion = lcCorreosParts.Length > 2 ? lcCorreosParts[2].Trim() + " @@ -1" : "";
                    string lcProvincia = lcCorreosParts.Length > 3 ? lcCorreosParts[3].Trim() + " @@ -1" : "";

                    // The JSON is built by string concatenation with the keys clave, email,
                    // direccion, poblacion, provincia and cpostal, not by a serializer.
                    lcImpCBase64 = @"{ " +
                         "\"clave\": \"" + lcClave + "\"," +
                         "\"email\": \"" + "\"," +
                         "\"direccion\": \"" + lcCalle + "\"," +
                         "\"poblacion\": \"" + lcPoblacion + "\"," +
                         "\"provincia\": \"" + lcProvincia + "\"," +
                         "\"cpostal\": \"" + lcCpostal + "\"" +
                         " } ";
                }


                // Each communication is rewritten by its EMPRESA and CODIGO key.
                lcSql.Clear();
                lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" 
                                SET IMP_CDEST=" + DB.SQLString(lcImpCBase64) + @" 
                                WHERE EMPRESA=" + DB.SQLString(lcEmpresa) + " AND CODIGO=" + DB.SQLString(lcCodigo));
                DB.SQLExec(lcSql.ToString());
            }

            // Both tables are disposed here only on the normal path; the early-return path
            // disposes only ldtbResult.
            Functions._DisposeDatatable(ldtbResult);
            Functions._DisposeDatatable(ldtbComunicas);
            return true;
        }

        /// <summary>
        /// Actualizar el campo TIPO_PLAN de GESTION.PLTCOMU 
        /// </summary>
        private bool ActualizarTipoPlantillaPltComu()
        {
            // Si hay registros con valores en un nuevo campo, entendemos que ya 
            // se ha actualizado la tabla con la estructura y los datos actualizados
            DataTable ldtbResult = new DataTable();
            StringBuilder lcSql = new StringBuilder();
            // Guard query: any template with a non-zero TIPO_PLAN means the types were already
            // assigned.
            lcSql.Append(@"SELECT CODIGO, NOMBRE, TIPO_PLAN FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PLTCOMU") + @" 
                            WHERE TIPO_PLAN!=0");
            DB.SQLExec(lcSql.ToString(), ref ldtbResult, 0, false);
            if (ldtbResult == null || ldtbResult.Rows.Count > 0)
            {
                Functions._DisposeDatatable(ldtbResult);
                return true;
            }

            // Actualizamos los datos
            lcSql.Clear();
            // Three fixed groups of template codes get types 1, 2 and 3; every other template
            // keeps TIPO_PLAN 0.
            lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PLTCOMU") + @" 
                            SET TIPO_PLAN=1  
                            WHERE CODIGO='900002' OR CODIGO='900003' OR CODIGO='900004' OR 
                            CODIGO='900005' OR CODIGO='900006' OR CODIGO='900007' OR CODIGO='900012' OR 
                            CODIGO='900013' OR CODIGO='900014' OR CODIGO='900015'");
            DB.SQLExec(lcSql.ToString());


            lcSql.Clear();
            lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PLTCOMU") + @" 
                            SET TIPO_PLAN=2  
                            WHERE CODIGO='900008' OR CODIGO='900009' OR CODIGO='900010' OR CODIGO='900011'");
            DB.SQLExec(lcSql.ToString());


            lcSql.Clear();
            lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PLTCOMU") + @" 
                            SET TIPO_PLAN=3  
                            WHERE CODIGO='RGPD01' OR CODIGO='RGPD02' OR CODIGO='RGPD03' OR CODIGO='RGPD04'");
            DB.SQLExec(lcSql.ToString());


            Functions._DisposeDatatable(ldtbResult);
            return true;
        }

        /// <summary>
        /// Actualizar el campo TIPO_PLAN de GESTION.C_COMUNI 
        /// </summary>
        private bool ActualizarTipoPlantillaCComuni()
        {
            // Si hay registros con valores en un nuevo campo, entendemos que ya 
            // se ha actualizado la tabla con la estructura y los datos actualizados
            DataTable ldtbResult = new DataTable();
            StringBuilder lcSql = new StringBuilder();
            // Guard query on C_COMUNI: any communication with a non-zero TIPO_PLAN stops the
            // update.
            lcSql.Append(@"SELECT CODIGO, NOMBRE, TIPO_PLAN, PLANTILLA FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" 
                            WHERE TIPO_PLAN!=0");
            DB.SQLExec(lcSql.ToString(), ref ldtbResult, 0, false);
            if (ldtbResult == null || ldtbResult.Rows.Count > 0)
            {
                Functions._DisposeDatatable(ldtbResult);
                return true;
            }

            // Actualizamos los datos
            lcSql.Clear();
            // Uses the same code groups as ActualizarTipoPlantillaPltComu, matched on PLANTILLA,
            // so each communication gets the type of the template it uses.
            lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" 
                            SET TIPO_PLAN=1  
                            WHERE PLANTILLA='900002' OR PLANTILLA='900003' OR PLANTILLA='900004' OR 
                            PLANTILLA='900005' OR PLANTILLA='900006' OR PLANTILLA='900007' OR PLANTILLA='900012' OR 
                            PLANTILLA='900013' OR PLANTILLA='900014' OR PLANTILLA='900015'");
            DB.SQLExec(lcSql.ToString());


            lcSql.Clear();
            lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" 
                            SET TIPO_PLAN=2  
                            WHERE PLANTILLA='900008' OR PLANTILLA='900009' OR PLANTILLA='900010' OR PLANTILLA='900011'");
            DB.SQLExec(lcSql.ToString());


            lcSql.Clear();
            lcSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @" 
                            SET TIPO_PLAN=3  
                            WHERE PLANTILLA='RGPD01' OR PLANTILLA='RGPD02' OR PLANTILLA='RGPD03' OR PLANTILLA='RGPD04'");
            DB.SQLExec(lcSql.ToString());


            Functions._DisposeDatatable(ldtbResult);
            return true;
        }

        #region Métodos para actualizar tipo destinarios comunica / pltcomu

        /// <summary>
        /// Sets DESTTARIOS on every template. Non-fixed templates take the single recipient option
        /// their communications agree on, or 1 otherwise; the 20 fixed codes are forced to 5.
        /// </summary>
        private bool ActualizarTipoDestPlantilla()
        {
            // Si hay registros con valores en un nuevo campo, entendemos que ya 
            // se ha actualizado la tabla con la estructura y los datos actualizados
            DataTable ldtbResult = new DataTable();
            StringBuilder lcSql = new StringBuilder();

            // Guard query: any template already above 1 means the values were assigned, so the
            // method returns.
            lcSql.Append(@"SELECT CODIGO, NOMBRE, DESTTARIOS FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PLTCOMU") + @"  
                            WHERE DESTTARIOS>1");
            DB.SQLExec(lcSql.ToString(), ref ldtbResult, 0, false);
            if (ldtbResult == null || ldtbResult.Rows.Count > 0)
            {
                Functions._DisposeDatatable(ldtbResult);
                return true;
            }

            // Radio button para destinatarios de los envíos.
            // Leemos el código de cada plantilla en comunicas con el valor seleccionado (>1).
            DataTable ldtbComunicas = new DataTable();
            lcSql.Clear();
            // One row per template and DESTTARIOS value above 1, with its usage count. The fixed
            // codes and blank templates are left out, because they are handled separately below.
            lcSql.Append(@"SELECT PLANTILLA, DESTTARIOS, COUNT(*) AS VECES FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "C_COMUNI") + @"  
                            WHERE DESTTARIOS>1 AND PLANTILLA!='' AND 
                            PLANTILLA!='900000' and PLANTILLA!='900001' and PLANTILLA!='900002' and 
                            PLANTILLA!='900003' and PLANTILLA !='900004' and PLANTILLA!='900005' and 
                            PLANTILLA!='900006' and PLANTILLA !='900007' and PLANTILLA!='900008' and 
                            PLANTILLA!='900009' and PLANTILLA !='900010' and PLANTILLA!='900011' and 
                            PLANTILLA!='900012' and PLANTILLA !='900013' and PLANTILLA!='900014' and 
                            PLANTILLA!='900015' and PLANTILLA !='RGPD01' and PLANTILLA!='RGPD02' and 
                            PLANTILLA!='RGPD03' and PLANTILLA !='RGPD04'     
                            GROUP BY PLANTILLA, DESTTARIOS 
                            ORDER BY PLANTILLA ASC, VECES DESC, DESTTARIOS ASC");
            DB.SQLExec(lcSql.ToString(), ref ldtbComunicas, 0, false);


            // Leemos las plantillas que no son estáticas (opciones radio de destinatarios, de 900000 a 900015, no incluidas)
            DataTable ldtbPlantillas = new DataTable();
            lcSql.Clear();
            // Lists every template that is not one of the fixed codes, so templates with no
            // communications are reset to 1 too.
            lcSql.Append(@"SELECT CODIGO FROM " + DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PLTCOMU") + @" 
                         where codigo!='900000' and codigo !='900001' and codigo!='900002' and 
                         codigo!='900003' and codigo !='900004' and codigo!='900005' and 
                         codigo!='900006' and codigo !='900007' and codigo!='900008' and 
                         codigo!='900009' and codigo !='900010' and codigo!='900011' and 
                         codigo!='900012' and codigo !='900013' and codigo!='900014' and 
                         codigo!='900015' and codigo !='RGPD01' and codigo!='RGPD02' and 
                         codigo!='RGPD03' and codigo !='RGPD04'    
                         order by codigo");
            DB.SQLExec(lcSql.ToString(), ref ldtbPlantillas, 0, false);


            string lcCodigoPlantilla = "";
            int lnDestinatarios = 1;

            foreach (DataRow ldtrPlts in ldtbPlantillas.Rows)
            {
                lnDestinatarios = 1;
                lcCodigoPlantilla = Convert.ToString(ldtrPlts["codigo"]);
                // DataTable.Select filters the in-memory rows, using the same quoting DB.SQLString
                // applies to SQL literals.
                DataRow[] drComunicas = ldtbComunicas.Select("plantilla=" + DB.SQLString(lcCodigoPlantilla));

                // Si la plantilla se usa en comunicas con un único valor, se toma ese valor; si no, 1
                if (drComunicas.Count() == 1)
                {
                    lnDestinatarios = Convert.ToInt32(drComunicas[0]["desttarios"]);
                }
                else
                {
                    lnDestinatarios = 1;
                }

                lcSql.Clear();
                // Written once per template, so every non-fixed template ends with a definite
                // value.
                lcSql.Append(@"UPDATE " + string.Format(@"{0}  
                                SET DESTTARIOS={1} 
                                WHERE CODIGO={2}", DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PLTCOMU"), lnDestinatarios, DB.SQLString(lcCodigoPlantilla)));
                DB.SQLExec(lcSql.ToString());
            }


            // Las plantillas estáticas pasan al quinto radio button de destinatarios (desttarios=5, correo)
            Dictionary<string, int> ldicPlantillasEstaticas = new Dictionary<string, int>
            {
                { "900000", 5 },
                { "900001", 5 },
                { "900002", 5 },
                { "900003", 5 },
                { "900004", 5 },
                { "900005", 5 },
                { "900006", 5 },
                { "900007", 5 },
                { "900008", 5 },
                { "900009", 5 },
                { "900010", 5 },
                { "900011", 5 },
                { "900012", 5 },
                { "900013", 5 },
                { "900014", 5 },
                { "900015", 5 },
                { "RGPD01", 5 },
                { "RGPD02", 5 },
                { "RGPD03", 5 },
                { "RGPD04", 5 }
            };


            foreach (KeyValuePair<string, int> loPltEstat in ldicPlantillasEstaticas)
            {
                // Actualizamos el campo destinatarios, que se usa en el addon de comunicaciones
                lcCodigoPlantilla = loPltEstat.Key;
                lnDestinatarios = loPltEstat.Value;

                lcSql.Clear();
                lcSql.Append(@"UPDATE " + string.Format(@"{0}  
                                SET DESTTARIOS={1} 
                                WHERE CODIGO={2}", DB.SQLDatabaseReal(_cDataBaseGestionDestino, "PLTCOMU"), lnDestinatarios, DB.SQLString(lcCodigoPlantilla)));
                DB.SQLExec(lcSql.ToString());
            }


            Functions._DisposeDatatable(ldtbResult);
            Functions._DisposeDatatable(ldtbComunicas);
            Functions._DisposeDatatable(ldtbPlantillas);
            return true;
        }
        #endregion
        #endregion

        #region Métodos para la versión 7740 innovaciones

        #region Métodos backup config / offline config

        /// <summary>
        /// Actualiza la configuración SMTP de la copia de seguridad
        /// Saca los datos verificados de la tabla USUARIOS para SUPERVISOR y actualiza BCK_CFG de GRUPOSEMP
        /// </summary>
        private bool ActualizarBackupConfig()
        {
            // The group code selects which GRUPOSEMP row receives the updated backup settings.
            string lcCodigoGrupoActualizar = _oInfoGrupo._codigoGrupo;

            Criptografia.Criptografia loCriptografia = new Criptografia.Criptografia();

            DataTable ldtbUsuarios = new DataTable();
            DataTable ldtbGruposEmp = new DataTable();
            // The SMTP settings come from the SUPERVISOR user in the comunes database.
            DB.SQLExec("SELECT mail, smtp, usermail, clavemail, smtpport, cifradossl, nombremail, firma FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "USUARIOS") + " WHERE codigo = " + DB.SQLString("SUPERVISOR"), ref ldtbUsuarios, 0, false);

            if (ldtbUsuarios != null && ldtbUsuarios.Rows.Count > 0)
            {
                // The stored mail password is decrypted with this passphrase.
                string cFraseClave = "<AES_PASSPHRASE>";
                string cPassDecryptOld = loCriptografia.DesencriptaSimetricaAES(Convert.ToString(ldtbUsuarios.Rows[0]["clavemail"]).Trim(), cFraseClave);
                // If decryption gives nothing while the stored value is not blank, the stored
                // value is used as it stands.
                if (string.IsNullOrWhiteSpace(cPassDecryptOld) && !string.IsNullOrWhiteSpace(Convert.ToString(ldtbUsuarios.Rows[0]["clavemail"])))
                {
                    cPassDecryptOld = Convert.ToString(ldtbUsuarios.Rows[0]["clavemail"]).Trim();
                }


                // The group row is read from the system database named by this literal; 'copia'
                // and 'copiatodos' decide whether the backup settings are rewritten.
                DB.SQLExec("SELECT bck_cfg, copia, copiatodos FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " WHERE codigo = " + DB.SQLString(lcCodigoGrupoActualizar), ref ldtbGruposEmp, 0, false);
                if (ldtbGruposEmp != null && ldtbGruposEmp.Rows.Count > 0)
                {
                    // Hago una "deserializacion" de los datos del xml para que se cargue en el objeto "BackupConfig" las variables correspondientes
                    if (Convert.ToBoolean(ldtbGruposEmp.Rows[0]["copia"]) || Convert.ToBoolean(ldtbGruposEmp.Rows[0]["copiatodos"]))
                    {
                        try
                        {
                            // Empty or malformed XML makes the deserializer throw; the catch logs
                            // it and leaves the row unchanged, and the method still returns true.
                            BackupConfig compbackupconfig = _DeserializeBackupConfig(Convert.ToString(ldtbGruposEmp.Rows[0]["bck_cfg"]).Trim());
                            compbackupconfig._ConfigSmtp.EmailFrom = Convert.ToString(ldtbUsuarios.Rows[0]["mail"]).Trim();
                            compbackupconfig._ConfigSmtp.NombreMail = Convert.ToString(ldtbUsuarios.Rows[0]["nombremail"]).Trim();
                            compbackupconfig._ConfigSmtp.Smtp = Convert.ToString(ldtbUsuarios.Rows[0]["smtp"]).Trim();
                            compbackupconfig._ConfigSmtp.UserMail = Convert.ToString(ldtbUsuarios.Rows[0]["usermail"]).Trim();
                            // Assigning ClaveMail encrypts it into ClaveMailCrypt; only the
                            // encrypted field is written to XML, because ClaveMail is marked
                            // XmlIgnore.
                            compbackupconfig._ConfigSmtp.ClaveMail = cPassDecryptOld;
                            compbackupconfig._ConfigSmtp.Port = Convert.ToInt32(ldtbUsuarios.Rows[0]["smtpport"]);
                            compbackupconfig._ConfigSmtp.CifradoSSL = Convert.ToBoolean(ldtbUsuarios.Rows[0]["cifradossl"]);
                            // Authentication is only switched on here, never off; with a blank
                            // user it keeps the value from the stored XML.
                            if (!string.IsNullOrWhiteSpace(compbackupconfig._ConfigSmtp.UserMail))
                            {
                                compbackupconfig._ConfigSmtp.RequiereAutenticacion = true;
                            }
                            compbackupconfig._ConfigSmtp.Firma = Convert.ToString(ldtbUsuarios.Rows[0]["firma"]).Trim();
                            if (!string.IsNullOrWhiteSpace(compbackupconfig._ConfigSmtp.Firma))
                            {
                                // The signature file is copied into the 'copias' mail folder so
                                // the backup mail can find it.
                                CopiarFicheroFirma(compbackupconfig._ConfigSmtp.Firma, "copias");
                            }
                            string cConfigXmlNew = _SerializeBackupConfig(compbackupconfig);

                            // Writes the re-serialized XML back to the same group row.
                            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " SET bck_cfg = " + DB.SQLString(cConfigXmlNew) + " WHERE codigo = " + DB.SQLString(lcCodigoGrupoActualizar));
                        }
                        catch (Exception ex)
                        {
                            DB.Registrar_Error(ex);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Copiar fichero de firma en carpeta de adjuntos dentro de la ruta de comunes
        /// </summary>
        /// <param name="tcNombreFichero">Nombre de fichero</param>
        /// <param name="tcCarpeta">Carpeta de destino</param>
        private void CopiarFicheroFirma(string tcNombreFichero, string tcCarpeta)
        {
            // Both paths hang off the server path held in Params: the source is email\SUPERVISOR
            // and the target is email\<tcCarpeta>.
            string cRutaFicheroDesde = Params._Rutaservidor;
            string cRutaOrigen = Path.Combine(cRutaFicheroDesde, @"email\SUPERVISOR", tcNombreFichero);

            string cRutaDestino = Path.Combine(cRutaFicheroDesde, @"email\" + tcCarpeta);
            // The target folder is created outside the try block, so a failure here reaches the
            // caller instead of being logged.
            if (!Directory.Exists(cRutaDestino))
            {
                Directory.CreateDirectory(cRutaDestino);
            }
            try
            {
                // Overwrites an existing copy. A missing source file or a copy error is only
                // logged through Registrar_Error.
                File.Copy(cRutaOrigen, Path.Combine(cRutaDestino, tcNombreFichero), true);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Deserialización
        /// </summary>
        /// <param name="tcBackupConfig">Xml de configuración</param>
        private BackupConfig _DeserializeBackupConfig(string tcBackupConfig)
        {

            // XmlSerializer throws InvalidOperationException on an empty or invalid document. For
            // elements missing from the XML, fields keep the defaults set in BackupConfig.
            BackupConfig oBackupConfig = null;
            XmlSerializer serializer = new XmlSerializer(typeof(BackupConfig));

            using (TextReader reader = new StringReader(tcBackupConfig))
            {
                oBackupConfig = (BackupConfig)serializer.Deserialize(reader);
            }
            return oBackupConfig;
        }

        /// <summary>
        /// Serialización
        /// </summary>
        /// <param name="toBackupConfig">Objeto BackupConfig</param>
        private string _SerializeBackupConfig(BackupConfig toBackupConfig)
        {
            string lcXml = string.Empty;
            // Uses the runtime type of the object. Writing to a StringWriter makes the XML
            // declaration state UTF-16 encoding.
            XmlSerializer serializer = new XmlSerializer(toBackupConfig.GetType());

            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, toBackupConfig);
                lcXml = writer.ToString();
            }

            return lcXml;
        }

        /// <summary>
        /// Actualiza la configuración SMTP que está en formato json de la tabla CFGOFFLINE del addon offline
        /// Saca los datos verificados de la tabla USUARIOS para SUPERVISOR y actualiza SMTPCONF de CFGOFFLINE
        /// </summary>
        private bool ActualizarOfflineConfigSmtp()
        {
            // Runs only when an 'offline' addon is registered with a non-blank database name;
            // otherwise it returns true without doing anything.
            if (_oInfoGrupo._dicAddons.ContainsKey("offline") && !string.IsNullOrWhiteSpace(_oInfoGrupo._dicAddons["offline"]._bd))
            {
                Criptografia.Criptografia loCriptografia = new Criptografia.Criptografia();

                DataTable ldtbUsuarios = new DataTable();
                DB.SQLExec("SELECT mail, smtp, usermail, clavemail, smtpport, cifradossl, nombremail, firma FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "USUARIOS") + " WHERE codigo = " + DB.SQLString("SUPERVISOR"), ref ldtbUsuarios, 0, false);

                if (ldtbUsuarios != null && ldtbUsuarios.Rows.Count > 0)
                {
                    // Same decryption and plain-text fallback as in ActualizarBackupConfig.
                    string cFraseClave = "<AES_PASSPHRASE>";
                    string cPassDecryptOld = loCriptografia.DesencriptaSimetricaAES(Convert.ToString(ldtbUsuarios.Rows[0]["clavemail"]).Trim(), cFraseClave);
                    if (string.IsNullOrWhiteSpace(cPassDecryptOld) && !string.IsNullOrWhiteSpace(Convert.ToString(ldtbUsuarios.Rows[0]["clavemail"])))
                    {
                        cPassDecryptOld = Convert.ToString(ldtbUsuarios.Rows[0]["clavemail"]).Trim();
                    }
                    // A new SmtpConfig is built from scratch; unlike the backup path, no existing
                    // settings are merged in, so unset fields take the class defaults.
                    SmtpConfig loConfigSmtp = new SmtpConfig();
                    loConfigSmtp.EmailFrom = (Convert.ToString(ldtbUsuarios.Rows[0]["mail"])).Trim();
                    loConfigSmtp.NombreMail = Convert.ToString(ldtbUsuarios.Rows[0]["nombremail"]).Trim();
                    loConfigSmtp.Smtp = Convert.ToString(ldtbUsuarios.Rows[0]["smtp"]).Trim();
                    loConfigSmtp.UserMail = Convert.ToString(ldtbUsuarios.Rows[0]["usermail"]).Trim();
                    loConfigSmtp.ClaveMail = cPassDecryptOld;
                    loConfigSmtp.Port = Convert.ToInt32(ldtbUsuarios.Rows[0]["smtpport"]);
                    loConfigSmtp.CifradoSSL = Convert.ToBoolean(ldtbUsuarios.Rows[0]["cifradossl"]);
                    if (!string.IsNullOrWhiteSpace(loConfigSmtp.UserMail))
                    {
                        loConfigSmtp.RequiereAutenticacion = true;
                    }
                    loConfigSmtp.Firma = Convert.ToString(ldtbUsuarios.Rows[0]["firma"]).Trim();
                    if (!string.IsNullOrWhiteSpace(loConfigSmtp.Firma))
                    {
                        // The signature file goes to the 'offline' mail folder.
                        CopiarFicheroFirma(loConfigSmtp.Firma, "offline");
                    }
                    // ClaveMail is JsonIgnore and the cipher field is private, so the JSON carries
                    // the password only as ClaveMailCrypt.
                    string lcConfigJSON = JsonConvert.SerializeObject(loConfigSmtp);
                    GuardarConfigSMTP(lcConfigJSON);
                }
            }

            return true;
        }

        /// <summary>
        /// Actualizar el Json
        /// </summary>
        /// <param name="tcConfig">Configuración en formato json</param>
        private void GuardarConfigSMTP(string tcConfig)
        {
            DataTable ldtbConfigOff = new DataTable();
            // Checks whether CFGOFFLINE has any row at all, to choose between UPDATE and INSERT.
            DB.SQLExec("SELECT smtpconf FROM " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["offline"]._bd, "CFGOFFLINE"), ref ldtbConfigOff, 0, false);
            if (ldtbConfigOff != null && ldtbConfigOff.Rows.Count > 0)
            {
                // The update targets only rows whose TERMWS is an empty string.
                DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["offline"]._bd, "CFGOFFLINE") + " SET smtpconf = " + DB.SQLString(tcConfig) + " WHERE termws = " + DB.SQLString(""));
            }
            else
            {
                // With no rows, a single row is created with an empty TERMWS holding the
                // configuration.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["offline"]._bd, "CFGOFFLINE") + " (termws, smtpconf) VALUES (" + DB.SQLString("") + ", " + DB.SQLString(tcConfig) + ")");
            }
        }
        #endregion





        /// <summary>
        /// Modificar las claves de formas de cobro/pago (IVACJREPER IVACJSOPOR) a la nueva nomenclatura
        /// </summary>
        private bool ActualizarFormasCobro()
        {
            // The same code mapping is applied to both cash-basis VAT tables in the comunes
            // database.
            List<string> ltlIvaCajaTablas = new List<string>();
            ltlIvaCajaTablas.Add("IVACJREPER");
            ltlIvaCajaTablas.Add("IVACJSOPOR");

            foreach (string lcTablaName in ltlIvaCajaTablas)
            {
                // Mapping: C becomes 01, T becomes 02, D becomes 05, and O becomes 03 or 04
                // depending on the trimmed, lower-cased NOMCLAVEPG text. The 03 statement runs
                // first and moves its rows away from 'O', so the 04 statement only sees the
                // remaining O rows. The new codes are two characters long, so a second run matches
                // nothing.
                string lcSql = @"
                     UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, lcTablaName) + @" 
                         SET CLAVEPAGO = '01'
                         WHERE CLAVEPAGO = 'C';
                     UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, lcTablaName) + @" 
                         SET CLAVEPAGO = '02'
                         WHERE CLAVEPAGO = 'T';
                     UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, lcTablaName) + @" 
                         SET CLAVEPAGO = '05'
                         WHERE CLAVEPAGO = 'D';
                     UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, lcTablaName) + @" 
                         SET CLAVEPAGO = '03'
                         WHERE CLAVEPAGO = 'O' and " + DB.SQLAlltrim("lower(NOMCLAVEPG)") + " = 'devengo a 31/12';" +
                    @"UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, lcTablaName) + @" 
                         SET CLAVEPAGO = '04'
                         WHERE CLAVEPAGO = 'O' and " + DB.SQLAlltrim("lower(NOMCLAVEPG)") + " != 'devengo a 31/12';";

                // A failed batch is only reported; the next table is still processed and the
                // method returns true.
                if (!DB.SQLExec(lcSql))
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al actualizar formas de cobro en la tabla " + lcTablaName + " " + DB.Error_Message);
                }
            }

            return true;
        }

        /// <summary>
        /// Detectar si es una actualización (si no es instalación nueva)
        /// y añadir el acceso a comunicados para los ejercicios y comunes
        /// </summary>
        private bool ActivacionAutoAddonComunicados()
        {
            // Skipped when part 1 of the installation version is 7790 or higher.
            if (Functions._GetVersionPart(Params._versionInstalacion, 1) >= 7790) return true;

            StringBuilder loSql = new StringBuilder();
            DataTable ldtbEmpresas = new DataTable();
            DataTable ldtbEjercicios = new DataTable();
            string cEjercicio = "";

            // Without a current year, the first entry of _dicEjer is used; First throws on an
            // empty dictionary, and Execute reports that as a failed step.
            if (_oInfoGrupo._EjercicioActual == null)
            {
                KeyValuePair<string, InfoBd> keyValuePair = _oInfoGrupo._dicEjer.First();
                cEjercicio = keyValuePair.Value._bd;
            }
            else
            {
                cEjercicio = _oInfoGrupo._EjercicioActual._bd;
            }

            // Activar la opción para las empresas normales del ejercicio actual
            // o, si no hay ejercicio actual, del primer ejercicio
            loSql.Append(@"SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabaseReal(cEjercicio, "EMPRESA") + @"
                            WHERE TIPO='Normal'");
            DB.SQLExec(loSql.ToString(), ref ldtbEmpresas, 0, false);

            string lcCodEmpresa = string.Empty;
            foreach (DataRow lrow in ldtbEmpresas.Rows)
            {
                lcCodEmpresa = Convert.ToString(lrow["codigo"]);
                loSql.Clear();
                // T-SQL upsert: option 10600 is inserted with ESTADO 1, or set to 1 if it already
                // exists, for each normal company.
                loSql.Append(@"IF NOT EXISTS 
                                (SELECT empresa FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcemp") + @"   
                                WHERE EMPRESA=" + DB.SQLString(lcCodEmpresa) + @" AND TIPO_OPC=10600)
                                    INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcemp") + @" 
                                    (EMPRESA,TIPO_OPC,ESTADO) VALUES (" + DB.SQLString(lcCodEmpresa) + @", 10600, Cast(1 as bit))  
                                ELSE
                                    UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "opcemp") + @" 
                                    SET ESTADO=Cast(1 as bit) 
                                    WHERE EMPRESA=" + DB.SQLString(lcCodEmpresa) + @" AND TIPO_OPC=10600");
                // A failure is reported and the loop goes on to the next company.
                if (!DB.SQLExec(loSql.ToString()))
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el opcflag wl_comunicados en la tabla COMUNES!OPCEMP " + DB.Error_Message);
                }
            }


            // Creamos el acceso al programa de comunicados en cada ejercicio, si no existe

            DataTable ldtbEjers = new DataTable();
            loSql.Clear();
            // [any] is bracketed because ANY is a reserved word in T-SQL. Each row's CONEXION
            // names one year's gestion database.
            loSql.Append(@"select conexion from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "ejercici") + @" 
                             order by [any]");
            DB.SQLExec(loSql.ToString(), ref ldtbEjers, 0, false);
            string lcGestion = "";
            DataTable ldtbPrograms = new DataTable();

            foreach (DataRow lrow in ldtbEjers.Rows)
            {
                lcGestion = Convert.ToString(lrow["conexion"]).Trim();
                // Reset clears both rows and columns, so each year starts with an empty table.
                ldtbPrograms.Reset();

                // Leer si hay datos con el programa de comunicados
                loSql.Clear();
                loSql.Append(@"select * from " + DB.SQLDatabaseReal(lcGestion, "PROGRAMS") + @" WHERE UPPER(NOMBRE)='COMUNICADOS'");
                DB.SQLExec(loSql.ToString(), ref ldtbPrograms, 0, false);
                // The program entry is added only when no row named COMUNICADOS exists, compared
                // case-insensitively through UPPER.
                if (ldtbPrograms.Rows.Count == 0)
                {
                    DB.SQLExec("select max(numero) as max from " + DB.SQLDatabaseReal(lcGestion, "PROGRAMS"), ref ldtbPrograms, 0, false);
                    // The new program number is the current maximum plus one; for example, a
                    // maximum of 57 gives 58. That number is used both as NUMERO and inside the
                    // stored command text.
                    long lnNumero = Convert.ToInt64(ldtbPrograms.Rows[0]["max"]) + 1;

                    // The doubled single quotes inside the SQL literal are stored as single quotes
                    // in the command string.
                    DB.SQLExec(@"INSERT INTO " + DB.SQLDatabaseReal(lcGestion, "PROGRAMS") + @" (Nombre,Comando,numero,Exe,Solucion,Smallprof) VALUES ('Comunicados','FPRINCIPAL.MMENU.CANVIARMENUS(" + lnNumero.ToString().Trim() + @",''COMUNICADOS'',''COMUNICADOS'',''COMUNICADOS.hlp'')'," + lnNumero.ToString().Trim() + @",'',1,10)");
                }
            }

            Functions._DisposeDatatable(ldtbEmpresas);
            Functions._DisposeDatatable(ldtbEjers);
            Functions._DisposeDatatable(ldtbPrograms);

            return true;
        }

        /// <summary>
        /// Deletes the CONFIG rows for key CUENTAS, DB GESTION and file CONTLF_CUE from the comunes
        /// database; it only runs if its name is added to one of the process lists.
        /// </summary>
        private bool EliminacionRegConfig()
        {
            StringBuilder lcSql = new StringBuilder();

            lcSql.Append("DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "CONFIG") + @" 
                            WHERE CLAVE=" + DB.SQLString("CUENTAS") + " AND DB=" + DB.SQLString("GESTION") + " AND FICHERO=" + DB.SQLString("CONTLF_CUE"));
            DB.SQLExec(lcSql.ToString());

            return true;
        }

        private bool RevisarEscritorio()
        {
            string lcSql = string.Empty;

            // Guard query: any access row already on desktop 4 means the change was already
            // applied.
            lcSql = @"select desktop from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "USRDESKACC") + @" 
                       where desktop = 4";

            DataTable ldtbResult = new DataTable();

            // A failed query, a null table or an empty result all count as 'not yet applied'.
            bool lbCondition = DB.SQLExec(lcSql, ref ldtbResult, 0, false) && ldtbResult != null && ldtbResult.Rows.Count > 0;
            Functions._DisposeDatatable(ldtbResult);

            if (lbCondition)
            {
                return true;
            }

            // Moves only rows on desktop 3 that are flagged as the last one used (ULTIMO true) to
            // desktop 4.
            lcSql = @"update " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "USRDESKACC") + @" 
                       set desktop = 4
                       where desktop = 3 and ultimo = " + DB.SQLTrue();

            bool lbResult = DB.SQLExec(lcSql);
            if (!lbResult)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error al cambiar escritorio " + DB.Error_Message);
            }

            // The result of the UPDATE is returned; on failure the error has already been
            // reported.
            return lbResult;
        }
        #endregion

        #region Clases config

        /// <summary>
        /// Clase ConfigBck para las opciones de cada grupo (visible en la pantalla Opción Copias seguridad)
        /// </summary>
        public class BackupConfig
        {
            /// <summary>
            /// Check para comprobar que la lista tiene todos los elementos
            /// </summary>
            public void _CheckDiasSemana()
            {
                // Only an empty list is filled, with seven false entries; a list that already has
                // entries, of any length, is left as it is.
                if (_DiasSemana.Count == 0)
                {
                    this._DiasSemana = new List<bool>() { false, false, false, false, false, false, false };
                }
            }

            #region Atributos
            /// <summary>
            /// Public fields are what XmlSerializer writes and reads, so renaming them changes the
            /// element names in the stored XML.
            /// </summary>
            public bool _Reports;
            public bool _Fotos;
            public bool _DocsExp;
            public bool _Efactura;

            /// <summary>
            /// Almacena el tipo de copia seleccionado. Local, Local y Cloud
            /// </summary>
            public int _Cloud = (int)TipoCloud.Local;


            /// <summary>
            /// Enum que representara el tipo de copias
            /// </summary>
            public enum TipoCloud
            {
                /// <summary>
                /// The Description labels are display texts for the enum values; _Cloud stores the
                /// numeric value, 1 or 2.
                /// </summary>
                [Description("Local")]
                Local = 1,

                [Description("Local + Cloud")]
                LocalCloud = 2
            }

            /// <summary>
            /// Ruta de guardado para la copia de seguridad (de la pantalla)
            /// </summary>
            public string _Ruta = string.Empty;

            /// <summary>
            /// The remaining string fields start empty, so a document missing those elements
            /// deserializes to empty strings rather than null.
            /// </summary>
            public string _EmailTo = string.Empty;

            public string _EmailCc = string.Empty;

            public string _Ejercici = string.Empty;

            /// <summary>
            /// Indica la hora a partir de cuando se puede realizar la copia
            /// </summary>
            public string _Hora;

            /// <summary>
            /// Guarda el número de copias a realizar antes de la eliminación del fichero backup más antiguo, según el grupo
            /// Por defecto 1
            /// </summary>
            public int _Copias = 1;

            /// <summary>
            /// Lista para guardar los días en los que el programa realizará la copia automática
            /// </summary>
            public List<bool> _DiasSemana = new List<bool>();


            /// <summary>
            /// Configuración SMTP para el envío por correo
            /// </summary>
            public SmtpConfig _ConfigSmtp = new SmtpConfig();


            /// <summary>
            /// Campo para habilitar la opción "Copias de seguridad de notificaciones" y avisar de notificaciones de integraciones con Efactura y/o AEAT
            /// </summary>
            public Boolean _EnvioNotificaciones = true;
            #endregion
        }
        /// <summary> 
        /// Clase SmtpConfig con datos de configuración smtp para envío de mails con copias
        /// </summary>
        public class SmtpConfig
        {
            #region Atributos
            /// <summary>
            /// Stored as its own XML element or JSON property; filled from the SUPERVISOR user's
            /// 'mail' column.
            /// </summary>
            public string EmailFrom = string.Empty;

            /// <summary>
            /// Not serialized: only ClaveMailCrypt is persisted, and this property converts between
            /// it and plain text.
            /// </summary>
            [XmlIgnore]
            [JsonIgnore]
            public string ClaveMail
            {
                get
                {
                    // Decrypts with the instance's own cipher and trims trailing whitespace from
                    // the result.
                    return _oCifrado.DesencriptaSimetricaAES(ClaveMailCrypt).TrimEnd();
                }
                set
                {
                    // Each assignment replaces ClaveMailCrypt with a newly encrypted value.
                    ClaveMailCrypt = _oCifrado.EncriptaSimetricaAES(value);
                }
            }

            public string NombreMail = string.Empty;
            public string UserMail = string.Empty;
            public string ClaveMailCrypt = string.Empty;
            public string Smtp = string.Empty;
            /// <summary>
            /// Defaults for a new configuration are port 587, SSL on and authentication required;
            /// the update steps overwrite the port and SSL flag from the user row.
            /// </summary>
            public int Port = 587;
            public bool CifradoSSL = true;
            public bool RequiereAutenticacion = true;
            public string Firma = string.Empty;

            /// <summary>
            /// Private, so neither XmlSerializer nor the default Newtonsoft settings serialize it;
            /// each instance creates its own cipher object.
            /// </summary>
            private Criptografia.Criptografia _oCifrado = new Criptografia.Criptografia();
            #endregion
        }

        #endregion
    }
#pragma warning restore CS0219, IDE0059
}
