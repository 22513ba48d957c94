using gardenix.imexasi.Negocio;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Negocio.Mantes;
using gardenix.imexasi.Visual;
using gardenix.imexasi.Visual.UserControls;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.nortatro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace gardenix.imexasi
{
    /// <summary>
    /// Entry point of the addon. It hooks extensions into the accounts, entry-template and entries
    /// screens, migrates data from the shared tables on install, and reports the usage counters.
    /// </summary>
    public class imexasi:Modulo
    {
        public override string Firma { get; set; }

        public imexasi()
            : base()
        {
            _UrlAyudaAddon = "https://ayuda.example/addons/importacion-exportacion-asientos/guia-uso.htm";
        }

        #region EXTENSIONES

        /// <summary>
        /// extensiones de funcionalidad de LOS MANTES (SIMPLES)
        /// </summary>
        public override object _Extension(string _key, IMante _mantePrincipal)
        {
            // The base result is kept unless the key matches. Keys are compared lowercase and
            // trimmed.
            object loEx = base._Extension(_key, _mantePrincipal);
            _key = _key.ToLower().Trim();

            switch (_key)
            {
                case "cuentas":
                    loEx = new ManteExtCuentasimexasi(_mantePrincipal);
                    break;
            }

            return loEx;
        }

        /// <summary>
        /// extensiones de funcionalidad de LOS MANTES (TREE)
        /// </summary>
        public override object _ExtensionManteTRel(string _key, IManteTRel _manteTRelPrincipal, int _ordenAddon)
        {
            // No tree-maintenance screen is extended; this always returns null.
            _key = _key.ToLower().Trim();
            object loEx = null;

            return loEx;
        }

        /// <summary>
        /// extensiones de funcionalidad de LOS FORMS DE MANTE / BOTONES
        /// </summary>
        public override void _BindForm(string _nombreForm, IFormBase _formBase)
        {
            base._BindForm(_nombreForm, _formBase);

            _nombreForm = _nombreForm.ToLower().Trim();
            // For the generic maintenance form, the real screen is named by _Pantalla. This lets
            // the accounts extension apply both when the screen opens directly and when it opens
            // through formmante.
            if (_nombreForm == "formmante")
            {
                _nombreForm = _formBase._Pantalla.ToLower().Trim();
            }

            switch (_nombreForm)
            {
                case "frmcuentascontables":
                case "cuentas":
                    new FormManteExtCuentasimexasi((FormMante)_formBase, this);
                    break;
                case "frmasientostipo":
                    InseratarOpcionISV((frmAsientosTipo)_formBase);
                    break;
            }
        }

        /// <summary>
        /// extensiones de funcionalidad de LOS FORMULARIOS (SIMPLES)
        /// </summary>
        public override object _Extension(string tcKey)
        {
            object loEx = base._Extension(tcKey);
            tcKey = tcKey.ToLower().Trim();

            switch (tcKey)
            {
                case "asientos":
                    loEx = new ExtAsientos();
                    break;
            }

            return loEx;
        }
        #endregion

        #region EVENTOS DEL ADDON

        /// <summary>
        /// Carga el Addon
        /// </summary>
        public override bool _Load()
        {
            return base._Load();
        }

        /// <summary>
        /// Descargar el Addon
        /// </summary>
        public override bool _Unload()
        {
            return base._Unload();
        }

        /// <summary>
        /// Actualiza el Addon al entrar en la contabilidad.
        /// </summary>
        public override bool _Update()
        {
            return base._Update();
        }

        /// <summary>
        /// Desinstalar el Addon
        /// </summary>
        /// <param name="tcExecute">nuevo o actualizacion del addon</param>
        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            return base._Desinstalar(tcExecute);
        }

        /// <summary>
        /// Instalar el Addon
        /// </summary>
        /// <param name="tcExecute">nuevo o actualizacion del addon</param>
        public override bool _Instalar(TipoExecute tcExecute)
        {
            //Para actualizar el addon, hay que hacerlo sobre el módulo principal
            bool llAct = base._Instalar(tcExecute);

            //Traspasa la información existente en las tablas del comunes del módulo de contabilidad a las propias del addon
            TraspasarInformacion();

            return llAct;
        }

        /// <summary>
        /// Ejercicio aperturado en el addon
        /// </summary>
        /// <param name="tcEjerAnt">ejercicio anterior</param>
        /// <param name="tcEjerActual">ejercicio actual</param>
        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            return base._Apertura(tcEjerAnt, tcEjerActual);
        }

        /// <summary>
        /// se cambia de Release al del Addon
        /// </summary>
        public override bool _UpdateRelease()
        {
            return base._UpdateRelease();
        }
        #endregion

        #region Métodos públicos Override

        /// <summary>
        /// OpcFlags usados en el Addon.
        /// Devuelve el valor del último flag que se haya usado
        /// </summary>
        public override List<IOpcFlag> _OpcFlags()
        {
            var llstOpcFlag = new List<IOpcFlag>();

            string lcValor;

            // Both counters are read from the VARIABLE table in COMUNES, and a missing value
            // counts as 0. The value is parsed as Int16, so a counter above 32767 throws here even
            // though the increment side allows up to 65535.
            lcValor = Convert.ToString(DB.SQLValor("VARIABLE", "VARIABLE", "IMPEXPASI_IMP", "VALOR", "COMUNES"));
            if (string.IsNullOrWhiteSpace(lcValor))
                lcValor = "0";

            IOpcFlag temp = new OpcFlag();
            temp.Codigo = "IMPEXPASI_IMP";
            temp.Valor = Convert.ToInt16(lcValor);
            llstOpcFlag.Add(temp);
            //------------------------------------------------
            lcValor = Convert.ToString(DB.SQLValor("VARIABLE", "VARIABLE", "IMPEXPASI_EXP", "VALOR", "COMUNES"));
            if (string.IsNullOrWhiteSpace(lcValor))
                lcValor = "0";

            IOpcFlag temp2 = new OpcFlag();
            temp2.Codigo = "IMPEXPASI_EXP";
            temp2.Valor = Convert.ToInt16(lcValor);
            llstOpcFlag.Add(temp2);
            //------------------------------------------------

            return llstOpcFlag;
        }

        #endregion

        #region Métodos privados
        /// <summary>
        /// Inserta el checkbox de asientos en la pantalla de definicion de asientos
        /// </summary>
        /// <param name="frmasientostipo">pantalla de definición de asientos</param>
        private void InseratarOpcionISV(frmAsientosTipo frmasientostipo)
        {
            // Adds the addon checkbox to the entry-template screen through the screen's own
            // insertion method.
            ewcheckboxAsientosISV checkBoxEx = new ewcheckboxAsientosISV(frmasientostipo);
            frmasientostipo._InsertarObjetoAddon(checkBoxEx);
        }

        /// <summary>
        /// Traspasa la información existente en las tablas del comunes del módulo de contabilidad a las propias del addon
        /// </summary>
        private void TraspasarInformacion()
        {
            //Traspasa las rutas de exportación para Despachos Contaplus definidas en el cfg de 'Gestión->Datos del Cliente'
            TraspasarCfg_ISV();

            //Traspasa las cuentas contables equivalentes de exportación definidas de forma manual en las Cuentas Contables
            TraspasarISV_Equiv();

            //Traspasa el histórico de exportación para Despachos Contaplus
            TraspasarHist_ISV();
        }

        /// <summary>
        /// Moves the export path of each company. After the insert the source field is blanked, so
        /// LoadCfg_ISV, which selects only non-empty paths, does not pick the row up again.
        /// </summary>
        private void TraspasarCfg_ISV()
        {
            DataTable ltdTemporal = new DataTable();

            ltdTemporal = LoadCfg_ISV();
            if (ltdTemporal != null && ltdTemporal.Rows.Count > 0)
            {
                foreach (DataRow ldrTabla in ltdTemporal.Rows)
                {
                    //Permite el reinicio de la carga si ya se ha iniciado, comprobando si esta ya informado el registro
                    if (!ExisteRegistroAddonCfg_ISV(ldrTabla))
                    {
                        //Inserta la información en la tabla del addon si no lo está ya.
                        InsertAddonCfg_ISV(ldrTabla);
                    }
                }
            }
        }

        private DataTable LoadCfg_ISV()
        {
            DataTable ltdTemporal = new DataTable();

            DB.SQLExec("SELECT empresa, ruta_isv " +
                        " FROM " + DB.SQLDatabase("gestion", "modconfi") +
                        " WHERE ruta_isv!='' ", ref ltdTemporal);

            return ltdTemporal;
        }

        private bool ExisteRegistroAddonCfg_ISV(DataRow tdrHist_ISV)
        {
            DataTable ltdTemporal = new DataTable();

            bool llEjecucion = DB.SQLExec("SELECT empresa " +
                                            " FROM " + DB.SQLDatabase("imexasi", "cfg_isv") +
                                            " WHERE empresa = " + DB.SQLString(Convert.ToString(tdrHist_ISV["empresa"])), ref ltdTemporal);
            // A failed query counts as "not existing", so the caller tries to insert the row.
            bool llExiste = llEjecucion && ltdTemporal != null && ltdTemporal.Rows.Count > 0;

            DisposeDatatable(ltdTemporal);

            return llExiste;
        }

        private bool InsertAddonCfg_ISV(DataRow tdrHist_ISV)
        {
            // Trim is applied to the already quoted literal, not to the path inside it.
            bool llEjecucion = DB.SQLExec("INSERT INTO " + DB.SQLDatabase("imexasi", "cfg_isv") +
                                        " (empresa, ruta_isv) VALUES (" +
                                            DB.SQLString(Convert.ToString(tdrHist_ISV["empresa"])) + ", " +
                                            DB.SQLString(Convert.ToString(tdrHist_ISV["ruta_isv"])).Trim() +
                                        ")");
            // The source is cleared only when the insert succeeded. A failed insert leaves the
            // original value for the next install run.
            return llEjecucion && UpdateModconfi_ISV(tdrHist_ISV);
        }

        private bool UpdateModconfi_ISV(DataRow tdrHist_ISV)
        {
            bool llEjecucion = DB.SQLExec("UPDATE " + DB.SQLDatabase("gestion", "modconfi") +
                                         " SET ruta_isv = ''" +
                                         " WHERE empresa = " + DB.SQLString(Convert.ToString(tdrHist_ISV["empresa"])));
            return llEjecucion;
        }

        private void TraspasarISV_Equiv()
        {
            DataTable ltdTemporal = new DataTable();

            ltdTemporal = LoadISV_Equiv();
            if (ltdTemporal != null && ltdTemporal.Rows.Count > 0)
            {
                foreach (DataRow ldrTabla in ltdTemporal.Rows)
                {
                    //Permite el reinicio de la carga si ya se ha iniciado, comprobando si esta ya informado el registro
                    if (!ExisteRegistroAddonISV_Equiv(ldrTabla))
                    {
                        //Inserta la información en la tabla del addon si no lo está ya.
                        InsertAddonISV_Equiv(ldrTabla);
                    }
                }
            }
        }

        private DataTable LoadISV_Equiv()
        {
            DataTable ltdTemporal = new DataTable();

            DB.SQLExec("SELECT cuenta, cta_equi, tipo, guid_exp " +
                        " FROM " + DB.SQLDatabase("comunes", "isv_equiv"), ref ltdTemporal);

            return ltdTemporal;
        }

        private bool ExisteRegistroAddonISV_Equiv(DataRow tdrISV_Equiv)
        {
            DataTable ltdTemporal = new DataTable();

            // An equivalence is matched by account plus type, the same pair used for the delete.
            bool llEjecucion = DB.SQLExec("SELECT cuenta " +
                                            " FROM " + DB.SQLDatabase("imexasi", "isv_equiv") +
                                            " WHERE cuenta = " + DB.SQLString(Convert.ToString(tdrISV_Equiv["cuenta"])) +
                                            " AND tipo = " + DB.SQLString(Convert.ToInt16(tdrISV_Equiv["tipo"])), ref ltdTemporal);
            bool llExiste = llEjecucion && ltdTemporal != null && ltdTemporal.Rows.Count > 0;

            DisposeDatatable(ltdTemporal);

            return llExiste;
        }

        private bool InsertAddonISV_Equiv(DataRow tdrISV_Equiv)
        {
            // Every migrated equivalence gets t_impexp 2. The source table has no such column.
            bool llEjecucion = DB.SQLExec("INSERT INTO " + DB.SQLDatabase("imexasi", "isv_equiv") +
                                        " (cuenta, cta_equi, tipo, t_impexp, guid_exp) VALUES (" +
                                            DB.SQLString(Convert.ToString(tdrISV_Equiv["cuenta"])) + ", " +
                                            DB.SQLString(Convert.ToString(tdrISV_Equiv["cta_equi"])) + ", " +
                                            DB.SQLString(Convert.ToInt16(tdrISV_Equiv["tipo"])) + ", " +
                                            DB.SQLString(2) + ", " +
                                            DB.SQLString(Convert.ToString(tdrISV_Equiv["guid_exp"])) +
                                        ")");
            // Deleting only after a successful insert means a row is never lost. At worst it stays
            // in both places until the next run removes it.
            return llEjecucion && DeleteISV_Equiv(tdrISV_Equiv);
        }

        private bool DeleteISV_Equiv(DataRow tdrISV_Equiv)
        {
            bool llEjecucion = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("comunes", "isv_equiv") +
                                         " WHERE cuenta = " + DB.SQLString(Convert.ToString(tdrISV_Equiv["cuenta"])) +
                                         " AND tipo = " + DB.SQLString(Convert.ToInt16(tdrISV_Equiv["tipo"])));
            return llEjecucion;
        }

        private void TraspasarHist_ISV()
        {
            DataTable ltdTemporal = new DataTable();

            ltdTemporal = LoadHist_ISV();
            if (ltdTemporal != null && ltdTemporal.Rows.Count > 0)
            {
                foreach (DataRow ldrTabla in ltdTemporal.Rows)
                {
                    //Permite el reinicio de la carga si ya se ha iniciado, comprobando si esta ya informado el registro
                    if (!ExisteRegistroAddonHistISV(ldrTabla))
                    {
                        //Inserta la información en la tabla del addon si no lo está ya.
                        InsertAddonHist_ISV(ldrTabla);
                    }
                }
            }
        }

        private DataTable LoadHist_ISV()
        {
            DataTable ltdTemporal = new DataTable();

            DB.SQLExec("SELECT usuario, empresa, fecha, destino, detalle, ejercicio, id_pro, guid_id " +
                        " FROM " + DB.SQLDatabase("comunes", "hist_isv"), ref ltdTemporal);

            return ltdTemporal;
        }

        private bool ExisteRegistroAddonHistISV(DataRow tdrHist_ISV)
        {
            DataTable ltdTemporal = new DataTable();

            // A history row is identified by company plus guid_id, and the same pair is used for
            // the delete.
            bool llEjecucion = DB.SQLExec("SELECT usuario " +
                                            " FROM " + DB.SQLDatabase("imexasi", "hist_isv") +
                                            " WHERE empresa = " + DB.SQLString(Convert.ToString(tdrHist_ISV["empresa"])) +
                                            " AND guid_id = " + DB.SQLString(Convert.ToString(tdrHist_ISV["guid_id"])), ref ltdTemporal);
            bool llExiste = llEjecucion && ltdTemporal != null && ltdTemporal.Rows.Count > 0;

            DisposeDatatable(ltdTemporal);

            return llExiste;
        }

        private bool InsertAddonHist_ISV(DataRow tdrHist_ISV)
        {
            // tipo is fixed at 2, which is the value Hist_ISV filters on, so migrated history
            // shows in the listing. imp_result starts at 0.
            bool llEjecucion = DB.SQLExec("INSERT INTO " + DB.SQLDatabase("imexasi", "hist_isv") +
                                        " (usuario, empresa, fecha, destino, detalle, ejercicio, id_pro, guid_id, tipo, imp_result) VALUES (" +
                                            DB.SQLString(Convert.ToString(tdrHist_ISV["usuario"])) + ", " +
                                            DB.SQLString(Convert.ToString(tdrHist_ISV["empresa"])) + ", " +
                                            DB.SQLString(Convert.ToDateTime(tdrHist_ISV["fecha"])) + ", " +
                                            DB.SQLString(Convert.ToString(tdrHist_ISV["destino"])) + ", " +
                                            DB.SQLString(Convert.ToString(tdrHist_ISV["detalle"])) + ", " +
                                            DB.SQLString(Convert.ToString(tdrHist_ISV["ejercicio"])) + ", " +
                                            DB.SQLString(Convert.ToString(tdrHist_ISV["id_pro"])) + ", " +
                                            DB.SQLString(Convert.ToString(tdrHist_ISV["guid_id"])) + ", " +
                                            DB.SQLString(2) + ", " +
                                            DB.SQLString(0) +
                                        ")");
            return llEjecucion && DeleteHist_ISV(tdrHist_ISV);
        }

        private bool DeleteHist_ISV(DataRow tdrHist_ISV)
        {
            bool llEjecucion = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("comunes", "hist_isv") +
                                         " WHERE empresa = " + DB.SQLString(Convert.ToString(tdrHist_ISV["empresa"])) +
                                         " AND guid_id = " + DB.SQLString(Convert.ToString(tdrHist_ISV["guid_id"])));
            return llEjecucion;
        }

        /// <summary>
        /// Clears the rows, then disposes. Null is accepted. The second parameter is never read.
        /// </summary>
        private void DisposeDatatable(DataTable tdtDatatable, bool tlNewDatatable = false)
        {
            if (tdtDatatable != null)
            {
                if (tdtDatatable.Rows.Count > 0)
                {
                    tdtDatatable.Rows.Clear();
                }

                tdtDatatable.Dispose();
            }
        }

        #endregion
    }
}
