/*
 * Terminal is a maintenance record on the Terminal table of the Comunes database, keyed by the
 * terminal code held in the global wc_terminal. On construction and on every refresh it discards
 * and rebuilds its customer display and cash drawer from configured printer names. _PrintDisplay
 * and _AbrirCaja forward to those peripherals and do nothing when none is configured. Cash follows
 * the terminal's IDNCASH link to a class name and creates that class by reflection.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.perfiles.Forms;
using brinoria.formul;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docventatpv;


namespace brinoria.tpv.Clases
{
    public class Terminal : brinoria.ewbase.ewMante
    {
        public Bascula _Bascula;
        public DisplayTPV _Display;
        public CajonTPV _Cajon;
        bool _lExiste = false;
        public bool _ExisteRegistro
        {
            get
            {
                return this._lExiste;
            }
        }
        public bool _Enabled = true;

        public Terminal()
        {
            this._Clave = "Codigo";
            this._DataBase = "Comunes";
            this._Tabla = "Terminal";
            this._Pantalla = "Terminal";
            this._TituloMantenimiento = "Mantenimiento de terminales";
            this._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
            if (this._Display == null || this._Cajon == null)
            {
                this._CargarPerifericos();
            }
            // _ExisteRegistro returns this value, which is set only here; a later _Refresh does
            // not update it.
            this._lExiste = this._Existe_Registro();
        }

        /// <summary>
        /// Returns null when IDNCASH is not above zero, when no CASH row has that code, or when the
        /// class name cannot be resolved to a type.
        /// </summary>
        public ICash Cash()
        {
            ICash ioCash = null;
            Int32 iiCash = 0;
            DataTable loTabla = new DataTable();
            string lcSql = "";
            string lcClase = string.Empty;

            iiCash = Convert.ToInt32(DB.SQLValor("TERMINAL", "CODIGO", this._Codigo, "IDNCASH", "COMUNES"));

            if (iiCash > 0)
            {

                lcSql = " SELECT clase FROM " + DB.SQLDatabase("COMUNES", "CASH") + " Where codigo = " + DB.SQLString(iiCash);
                DB.SQLExec(lcSql, ref loTabla, 0, false);
                
                if (loTabla != null && loTabla.Rows.Count > 0)
                {
                    lcClase = Convert.ToString(loTabla.Rows[0]["clase"]).Trim(); 
                }

            }
            if (!string.IsNullOrEmpty(lcClase))
            {
                // Type.GetType with a name that is not assembly-qualified only searches the
                // calling assembly and mscorlib, so the retry below adds an assembly name.
                var toType = Type.GetType(lcClase);
                
                if (toType != null)
                {
                    ioCash = (ICash)Activator.CreateInstance(toType);
                    
                }
                else
                {
                    
                    // The segments come from the original name, and up to three of them are
                    // appended as the assembly name. For "A.B.C.D", the loop produces "A.B.C.D,A",
                    // then "A.B.C.D,A.B", then "A.B.C.D,A.B.C" and stops. A name with fewer
                    // segments uses all of them.
                    int liComa = 0;
                    string IcComa = ",";
                    foreach (string s in lcClase.Split('.'))
                    {
                        lcClase = lcClase + IcComa + s;
                        IcComa = ".";
                        liComa++;
                        if (liComa > 2) { break; }
                    }
                    
                    toType = Type.GetType(lcClase);
                    if (toType != null)
                    {
                        ioCash = (ICash)Activator.CreateInstance(toType);
                        
                    }
                    
                }
            }

            return ioCash;
        }

        /// <summary>
        /// Método que se ejecuta antes de la carga del registro del mantenimiento
        /// </summary>
        public override void _Refresh()
        {
            // Peripherals are rebuilt after the base refresh, so the printer names of the loaded
            // record replace the previous devices.
            base._Refresh();
            this._CargarPerifericos();
        }

        private void _CargarPerifericos()
        {
            string impDisp = "";
            string caja = "";
            dynamic form = null;

            // The form of the old display is kept, and its txtDisplay control is removed, so the
            // new DisplayTPV created below is attached to the same form.
            if (this._Display != null && this._Display._Form != null)
            {
                form = this._Display._Form;
                ((FormBase)form).Controls.RemoveByKey("txtDisplay");
            }

            _Cajon = null;
            _Display = null;
            // When HERCONFTPV is false, the printer names come from this terminal's record. When
            // it is true, they come from the Caja named by wc_cajatpv. A blank wc_cajatpv leaves
            // both names empty.
            if (!Convert.ToBoolean(this._Campo("HERCONFTPV")))
            {
                try
                {
                    impDisp = this._Campo("Nompdisp").ToString();
                    caja = this._Campo("Nompcaja").ToString();
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so a failed read leaves both peripherals
                    // null.
                    DB.Registrar_Error(ex);
                }
            }
            else
            {
                try
                {
                    string idCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                    if (!string.IsNullOrWhiteSpace(idCaja))
                    {
                        Caja oCaja = new Caja(idCaja);
                        impDisp = oCaja._Campo("Nompdisp").ToString();
                        caja = oCaja._Campo("Nompcaja").ToString();
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
            }

            // A blank name creates no device, so the matching forwarding method below does
            // nothing.
            if (!string.IsNullOrWhiteSpace(impDisp))
            {
                _Display = new DisplayTPV();
                _Display._NombreImpresora = impDisp;
                _Display._Form = form;
            }
            if (!string.IsNullOrWhiteSpace(caja))
            {
                _Cajon = new CajonTPV();
                _Cajon._NombreImpresora = caja;
            }
        }

        public void _PrintDisplay(string tccadena)
        {
            if (this._Display != null)
            {
                this._Display._PrintDisplay(tccadena);
            }
        }

        public void _AbrirCaja()
        {
            if (this._Cajon != null)
            {
                this._Cajon._Abrir_Cajon();
            }
        }

    }



}
