/*
 * Keeps a per-user on/off list for one offline configuration and saves it back. _ObtenerDatos
 * reads every user in the common users table except three system accounts, marks each one from its
 * USERCONF row for the given idConf, and fills _source, a BindingList that bound UI can display.
 * On the first load it also stores the saved values in _sourceInicial as a baseline.
 * SeleccionarUsuario edits _source, and _GuardarDatos writes only the users that differ from the
 * baseline, then sets up the next load to rebuild it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.db;
using System.Data;
using System.Linq;

namespace gardenix.offline.Negocio.Clases
{
    public class UsuariosConfig
    {
        public Boolean Seleccionada { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }

        public UsuariosConfig()
        {
        }
    }

    public class UsuariosConfigBizRule
    {
        public Boolean _bSelecc;
        public BindingList<UsuariosConfig> _source = new BindingList<UsuariosConfig>();
        /// <summary>
        /// A baseline keyed by user code that holds only the users who had a USERCONF row at
        /// baseline time, each with its stored value.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Boolean> _sourceInicial = new Dictionary<string, bool>();

        /// <summary>
        /// True before the first load and again after each save; it decides when the baseline is
        /// rebuilt.
        /// </summary>
        private Boolean lPrimeraCarga = true;
        DataTable dtUsuarios = new DataTable();

        public UsuariosConfigBizRule()
        {
            _Load();
        }

        public Boolean _Save()
        {
            return true;
        }

        public Boolean _Delete()
        {
            return true;
        }

        public void _Load()
        {
        }
        public void _ObtenerDatos(int idConf)
        {
            //Cargar Source
            _source.Clear();
            // Later loads keep the baseline, so the changes _GuardarDatos detects are measured
            // against the values read at baseline time.
            if (lPrimeraCarga)
            {
                _sourceInicial.Clear();
            }

            DataTable dtDatos = new DataTable();
            dtUsuarios = new DataTable();

            DB.SQLExec(" SELECT 0 as sel, codigo, nombre " +
                      " FROM " + DB.SQLDatabase("COMUNES", "USUARIOS") +
                      " WHERE UPPER(codigo) NOT IN ('SUPERVISOR', 'SAGESYSTEM', 'OFFLINE')",
                ref dtDatos);

            // usuario is aliased to nombre so the per-user lookup below can filter this table by
            // user code.
            DB.SQLExec(" SELECT 0 as sel, usuario as nombre, valor, idConf " +
                     " FROM " + DB.SQLDatabase("OFFLINE", "USERCONF") +
                     " WHERE idConf = " + DB.SQLString(idConf), ref dtUsuarios);

            var iCount = dtDatos != null ? dtDatos.Rows.Count : 0;
            var iCountSel = 0;
            var queryRealizada = false;
            foreach (DataRow dr in dtDatos.Rows)
            {
                UsuariosConfig us = new UsuariosConfig();
                us.Seleccionada= false;
                // The quoted user code serves as a DataTable filter, and only the first matching
                // row's valor is used.
                DataRow[] drConfigSeleccionado = dtUsuarios.Select("nombre = " + DB.SQLString(dr["codigo"]));
                if (drConfigSeleccionado != null && drConfigSeleccionado.Count() > 0)
                {
                    us.Seleccionada = Convert.ToBoolean(drConfigSeleccionado.First()["valor"]);
                    if (us.Seleccionada)
                    {
                        iCountSel++;
                    }
                    queryRealizada = true;
                }

                us.Codigo = dr["codigo"].ToString();
                us.Nombre = dr["Nombre"].ToString();
                _source.Add(us);

                // queryRealizada is set only when a USERCONF row matched, so users with no stored
                // row stay out of the baseline and are always written on save.
                if (lPrimeraCarga && queryRealizada)
                {
                    _sourceInicial.Add(us.Codigo, us.Seleccionada);
                }
                queryRealizada = false;
            }

            lPrimeraCarga = false;

            // For example, 4 users with all 4 stored as selected sets _bSelecc; 3 selected out of
            // 4 leaves it as it was.
            if (iCount > 0 && iCount == iCountSel)
            {
                _bSelecc = true;
            }
        }

        public void SeleccionarUsuario(string codigo, bool sel)
        {
            foreach(var item in _source)
            {
                // Every item with this code is changed; a code that matches no item changes
                // nothing.
                if (item.Codigo == codigo)
                {
                    item.Seleccionada = sel; 
                }
            }

        }
        public void _GuardarDatos(int idConf)
        {
            DateTime Now = DateTime.Now;
            string query = string.Empty;

            var lExiste = false;
            var guardar = false;
            foreach (UsuariosConfig us in _source)
            {
                lExiste = _sourceInicial.ContainsKey(us.Codigo);
                guardar = false;
                if (lExiste)
                {
                    // For example, a baseline of false and a current value of true is written,
                    // while true in both is skipped.
                    guardar = us.Seleccionada != _sourceInicial[us.Codigo];
                }
                else
                {
                    guardar = true;
                }

                if (guardar)
                {
                    query = " WHERE usuario = " + DB.SQLString(us.Codigo) + " AND idconf = " + DB.SQLString(idConf);
                    
                    // Updates the existing row for this user and idConf with the new value and a
                    // modified timestamp, or inserts a new row; this statement gives an inserted
                    // row no modified value.
                    DB.SQLExec(" IF EXISTS " + Environment.NewLine +
                    " ( SELECT * FROM " + DB.SQLDatabase("OFFLINE", "USERCONF") + query + " ) " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +

                    " UPDATE " + DB.SQLDatabase("OFFLINE", "USERCONF") + " SET valor = " + DB.SQLString(us.Seleccionada) + ", modified = " + DB.SQLString(Now) +
                        query + Environment.NewLine +

                    " END " + Environment.NewLine +

                    " ELSE " + Environment.NewLine +

                     " BEGIN" + Environment.NewLine +

                    "Insert Into " + DB.SQLDatabase("OFFLINE", "USERCONF") +
                        "(USUARIO, IDCONF, VALOR) " +
                        "Values(" +
                        DB.SQLString(us.Codigo) + ", " +
                        DB.SQLString(idConf) + ", " +
                        DB.SQLString(us.Seleccionada) + ") " +

                     "END ");
                }
            }
            // Makes the next _ObtenerDatos take a fresh baseline that includes the rows just
            // written.
            lPrimeraCarga = true;
        }
    }
}
