/*
 * Declares the virtual module for production and transformation documents. The constructor reads
 * the current company's cost-part flag into the global wl_PCostes and into _lConPartes. _Extension
 * uses that flag to decide whether the "produc" and "transform" mantes get cost-part extensions,
 * while _BindForm attaches form extensions to the two document forms unconditionally. Install
 * registers a PROGRAMS menu row, creates default templates and enables option "10009" together
 * with its globals. Uninstall removes the row and disables them. _Update sets wl_ewproduc,
 * re-registers the row when enabled, recalculates cost totals for production headers whose
 * TotalCoste is zero, and trims cost sections before the base update.
 */
using CallaBex.S50.AddonsVirtuales.Clases;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Negocio.Mantes;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using brinoria.db;
using brinoria.formul;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using fabricacionConfig = CallaBex.S50.Fabricacion.Negocio.Clases.fabricacionConfig;

namespace CallaBex.S50.AddonsVirtuales
{
    public class Fabricacion : ModuloVirtual
    {

        #region Implementación de Extensiones y propiedades

        //mante de la empresa
        private _ExtensionMante _oExtensionManteEmpresa;

        /// <summary>
        /// Stays null until _Configuracion is first read. Install builds its own separate instance
        /// for template creation.
        /// </summary>
        private fabricacionConfig _oConfiguracion;
        /// <summary>
        /// Propiedad que accede al objeto de configuración
        /// del addon de fabricación.
        /// </summary>
        public fabricacionConfig _Configuracion
        {
            get
            {
                if (this._oConfiguracion == null)
                {
                    this._oConfiguracion = new fabricacionConfig();
                }

                return this._oConfiguracion;
            }
        }

        public override string Firma { get; set; }

        /// <summary>
        /// Propiedad que indica la baja de la suscripción.
        /// </summary>
        public bool _BajaSuscripcion
        {
            get
            {
                // Evaluated on every read; nothing is cached.
                return LICENCIAS._BajaSuscripcion("FABRICA");
            }
        }

        #endregion

        /// <summary>
        /// Read by Visible, Condition and _GetVariable, and matched case-insensitively in OPCFLAG
        /// by GetActivoGrupos.
        /// </summary>
        private string _NombreVariable = "WL_PROTRAN";
        /// <summary>
        /// Field initializers run before the constructor body, so this first reads wl_PCostes as
        /// it stood; the constructor then sets it from the current company's EMPRESA.pcostes.
        /// </summary>
        private bool _lConPartes = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes"));

        public Fabricacion()
        {
            string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            // pcostes is read from the EMPRESA row whose codigo equals the trimmed current company
            // code.
            bool llParteCoste = Convert.ToBoolean(DB.SQLValor("empresa", "codigo", lcEmpresa, "pcostes", "GESTION"));
            // Publishing the flag globally lets other readers of wl_PCostes see the current
            // company's value. The field is then overwritten so _Extension uses the same value.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_PCostes", llParteCoste);
            this._lConPartes = llParteCoste;
            Id = 30;
            Nombre = "FABRICA";
            Revision = 1;
            Nombre2 = "Fabricación";
            Activo = true;
            Libreria = "Sage.50";
            Clase = "Fabricacion";
            // Same expression as Condition, but Visible is fixed here while Condition re-reads the
            // globals on each call.
            Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable(this._NombreVariable)) && !this._EsAsesorSoloConta();
            Instalado = true;
            Tipo = 2;    //0 =  solucion,   1 =  modulo,   2 =  add_on,   3 =  plugin,  4 =  módulo vinculado;
            Solucion = 2;   //1-3-5
            SmallProf = 0; // 0 - sin ad-on prof; 3 - con add-on prof 30m; 5 - con add-on prof 3h.
            Descripcion = "Gestión de procesos de producción, transformación y partes de coste";
            Observaciones = "Permite el uso de componentes, imputación de costes, control de estados, actualización de costes, cálculos de consumo y ratios, y listados para seguimiento y análisis.";
			_UrlAyudaAddon = "https://help.example/Content/ADDONS/Fabricacion/guia-uso-addon-fabricacion.htm";

            // Configuración de acceso
            this.UserControlConfigType = typeof(EmpresaPaginaModulosFabricacion);
            this.ModuloConfigType = typeof(fabricacionConfig);
		}

        protected override bool Condition()
        {
            return Convert.ToBoolean(EW_GLOBAL._GetVariable(this._NombreVariable)) && !this._EsAsesorSoloConta();
        }

        #region Extensiones y editor detalle
     
        /// <summary>
        /// Asocia la clase de lista previa de un mante a un addon
        /// </summary>
        /// <param name="tcClass">Identificador del mante</param>
        /// <param name="oTipoObjeto">Tipos de objetos del mante</param>
        /// <param name="tcPantalla">Nombre del mante</param>
        /// <returns>Objeto con la clase asociada a la gestión de la lista previa del mante</returns>
        public override object _GetListaPrevia(string tcClass, Type oTipoObjeto, string tcPantalla)
        {
            // Matches full type names exactly and case-sensitively. Any other form gets null,
            // meaning no preview list from this module.
            switch (tcClass)
            {
                case "CallaBex.S50.Fabricacion.Visual.Forms.frmAlbaranProduccion":
                    return new ListasPreviasDocsAlbaranProduccion(tcClass, oTipoObjeto, tcPantalla);
                case "CallaBex.S50.Fabricacion.Visual.Forms.frmAlbaranTransformacion":
                    return new ListasPreviasDocsAlbaranTransformacion(tcClass, oTipoObjeto, tcPantalla);
                default:
                    return null;
            }
        }

        #region bind
        /// <summary>
        /// Asocia desde un addon un browser a un componente distinto.
        /// </summary>
        /// <param name="browsertabla">Tabla del browser</param>
        /// <returns>Propiedades extendidas del browser</returns>
        public override IBrowserPropiedadesExtendidas _BindBrowser(string browsertabla)
            => base._BindBrowser(browsertabla);

        #endregion

        #region extensiones
        /// <summary>
        /// Asocia clases con extensiones de código a los mantes.
        /// </summary>
        /// <param name="_key">Clave del mante</param>
        /// <param name="_mantePrincipal">TIPO Mante</param>
        /// <returns>REsultado asociado a la extension del mante</returns>
        public override object _Extension(string _key, IMante _mantePrincipal)
        {
            // The base result is kept unless the key is "produc" or "transform" and cost parts are
            // enabled. The key is lower-cased and trimmed first, so "PRODUC " also matches.
            object Resultado = base._Extension(_key, _mantePrincipal);
            _key = _key.ToLower().Trim();
            switch (_key)
            {
                case "produc":
                    if (_lConPartes)
                    {
                        Resultado = new ExtensionProduccionPartes(_mantePrincipal);
                    }
                    break;
                case "transform":
                    if (_lConPartes)
                    {
                        Resultado = new ExtensionTransformacionPartes(_mantePrincipal);
                    }
                    break;
            }
            return Resultado;
        }

        /// <summary>
        /// Asocia clases con extensiones de código a los mantes de tipo relación desde addons
        /// </summary>
        /// <param name="_key">Clave del mante</param>
        /// <param name="_manteTRelPrincipal">Mante</param>
        /// <param name="_ordenAddon">Orden del addon</param>
        /// <returns>Resultado asociado a la extension del mante</returns>
        public override object _ExtensionManteTRel(
            string _key,
            IManteTRel _manteTRelPrincipal,
            int _ordenAddon)
        {
            // Returns null for every key, so this module adds no relation-mante extensions.
            _key = _key.ToLower().Trim();
            return null;
        }

        /// <summary>
        /// Asocia funciones de eventos de los formularios de mante.
        /// </summary>
        /// <param name="_nombreForm">Nombre del formulario</param>
        /// <param name="_formBase">Formulario</param>
        public override void _BindForm(string _nombreForm, IFormBase _formBase)
        {
            // Base binding runs first. The generic "formmante" name is replaced by the form's
            // screen name so that the switch can match specific documents. Both cases cast to
            // FormBaseDocumento, which throws for any other form type. The new extension objects
            // are not stored here, so whatever they attach must happen inside their constructors.
            base._BindForm(_nombreForm, _formBase);
            _nombreForm = _nombreForm.ToLower().Trim();
            if (_nombreForm == "formmante")
            {
                _nombreForm = _formBase._Pantalla.ToLower().Trim();
            }

            switch (_nombreForm)
            {
                case "frmalbaranproduccion":
                    new FormExtensionProduccionPartes((FormBaseDocumento)_formBase, this);
                    break;
                case "frmalbarantransformacion":
                    new FormExtensionTransformacionPartes((FormBaseDocumento)_formBase, this);
                    break;
            }
        }

        #endregion estensiones
        #endregion

        public override bool _Load()
        {
            // Sets the production flag before the base load runs.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_ewproduc", true);
            return base._Load();
        }
        public override bool _Unload()
        {
            return base._Unload();
        }

        public override bool _Update()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wl_ewproduc", true);

            // Order matters: the menu row is ensured only while the module is enabled, costs are
            // recalculated next, and cost sections are trimmed before the base update.
            if (_GetVariable())
            {
                Insertar_Registro_Tabla_Programs();
            }
            _ActualizarCamposProduccion();
            _ActualizarSeccion();
            return base._Update();
        }

        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            bool llRetorno = true;
            // The base result is assigned inside the condition, so a base failure is returned
            // without deleting anything.
            if ((llRetorno = base._Desinstalar(tcExecute)) && tcExecute == TipoExecute.After)
            {
                // Deletes by upper-cased name, which matches the name written by
                // Insertar_Registro_Tabla_Programs whatever its case. The result of
                // _SetVariable(false) becomes the return value.
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "PROGRAMS") + " WHERE UPPER(NOMBRE)='FABRICACIÓN'");
                llRetorno = _SetVariable(false);
            }
            return llRetorno;
        }

        public override bool _Instalar(TipoExecute tcExecute)
        {
            bool llRetorno = base._Instalar(tcExecute);
            // In the After phase it registers the menu row, creates default templates and enables
            // the option. The _SetVariable result is ignored, so the method returns the base
            // result.
            if (llRetorno && tcExecute == TipoExecute.After)
            {
                Insertar_Registro_Tabla_Programs();
                fabricacionConfig toConfiguracion = new fabricacionConfig();
                toConfiguracion._CreateDefaultTemplates();
                _SetVariable(true);
            }

            return llRetorno;
        }

        /// <summary>
        /// Returns true when any listed group's OPCFLAG entry for WL_PROTRAN has an OPCEMP row with
        /// estado true. The condition on c.estado drops rows with no OPCEMP match despite the LEFT
        /// JOIN. Example: groups "01","02" produce two SELECTs, on COMU01 and COMU02, joined by
        /// UNION.
        /// </summary>
        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            DataTable lTb = new DataTable();

            string cSql = "";
            // Each group adds one query on its own COMU database, joined by UNION. With no groups,
            // no query runs and false is returned.
            foreach (string GrupoActivoAddon in tlstGrupos)
            {
                cSql += (!string.IsNullOrWhiteSpace(cSql) ? " UNION " : "");
                cSql += @"
                         SELECT codigo FROM " + DB.SQLDatabaseReal("COMU" + GrupoActivoAddon, "OPCFLAG") + @" o 
                            LEFT JOIN " + DB.SQLDatabaseReal("COMU" + GrupoActivoAddon, "OPCEMP") + @" c ON o.codigo = c.tipo_opc
                            WHERE lower(o.VARIABLE) = " + DB.SQLString(_NombreVariable.ToLower()) + @" and c.estado = " + DB.SQLTrue() + @" ";
            }

            if (!string.IsNullOrWhiteSpace(cSql))
            {
                DB.SQLExec(cSql, ref lTb);
            }
            bool lRetorno = lTb != null && lTb.Rows.Count > 0;
            // The table is disposed only after its row count has been taken.
            FUNCTIONS._DisposeDatatable(lTb);
            return lRetorno;
        }

        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
            => base._Apertura(tcEjerAnt, tcEjerActual);

        #region Métodos auxiliares para clase

        /// <summary>
        /// Inserts the menu row only when none is found by upper-cased name. The new numero is the
        /// current maximum plus one, and the same number is embedded in the command. Doubled single
        /// quotes produce literal quotes inside the SQL string. Example: a maximum of 41 gives
        /// numero 42 and a command starting CANVIARMENUS(42,'FABRICACION'.
        /// </summary>
        private void Insertar_Registro_Tabla_Programs()
        {

            DataTable dt = new DataTable();
            DB.SQLExec("select * from " + DB.SQLDatabase("GESTION", "PROGRAMS") + " WHERE UPPER(NOMBRE)='FABRICACIÓN'", ref dt);
            if (dt.Rows.Count == 0)
            {
                DB.SQLExec("select max(numero) as max from " + DB.SQLDatabase("GESTION", "PROGRAMS"), ref dt);
                long vMax = Convert.ToInt64(dt.Rows[0]["max"]) + 1;
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "PROGRAMS") + " (Nombre,Comando,numero,Exe) VALUES ('Fabricación','FPRINCIPAL.MMENU.CANVIARMENUS(" + vMax.ToString().Trim() + ",''FABRICACION'',''FABRICACION'',''FABRICACION.hlp'')'," + vMax.ToString().Trim() + ",'')");

            }
        }

        /// <summary>
        /// Both globals are updated only if setting option "10009" for the company succeeds;
        /// otherwise false is returned and the globals are left as they were.
        /// </summary>
        private bool _SetVariable(bool tlActivar)
        {
            if (EW_GLOBAL._Empresa._SetOpcEmp("10009", tlActivar))
            {
                EW_GLOBAL.ValorEnClave_VarGlob(this._NombreVariable, tlActivar);
                EW_GLOBAL.ValorEnClave_VarGlob("wl_ewproduc", tlActivar);
                return true;
            }
            return false;
        }

        private bool _GetVariable()
        {
            return Convert.ToBoolean(EW_GLOBAL._GetVariable(this._NombreVariable)) && !this._EsAsesorSoloConta();
        }

        /// <summary>
        /// True when an accounting-advisor value above zero is set or the solution level is 1 or
        /// less. Example: _Solucion 1 gives true, which hides the module and skips the menu row in
        /// _Update.
        /// </summary>
        private bool _EsAsesorSoloConta()
        {
            if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0 || EW_GLOBAL._Solucion <= 1)
            {
                return true;
            }
            return false;
        }

        private void _ActualizarSeccion()
        {
            // Removes leading spaces from seccion in every tipo_cost row.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "tipo_cost") + " SET seccion = LTRIM(seccion)");
        }

        /// <summary>
        /// Recomputes cost figures for each C_PROD header whose TotalCoste is 0. For each line, the
        /// cost is Coste multiplied by either Peso or Salida. Lines whose ESCANDAL entry for the
        /// header article and component has NOACTCOSTP set are skipped. The structure cost is the
        /// company's PORESTRUP percentage of the component total, and unit costs divide by the
        /// header's Peso or Entrada. Example: components 200 and 10% give a structure cost of 20
        /// and a total of 220; with Entrada 4 the unit costs are 50 and 5, and PMCOM is 55.
        /// </summary>
        private void _ActualizarCamposProduccion()
        {
            bool lUtilizaPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
            DataTable ltbCabProduccion = new DataTable();
            DataTable ltbLinProduccion = new DataTable();
            Dictionary<string, object> htArticulo = new Dictionary<string, object>();

            decimal nPorc_estru = 0;
            decimal nCosteComponentes = 0;
            decimal nCosteEstructura = 0;
            decimal nCosteComponenteUnitario = 0;
            decimal nCosteEstructUnitario = 0;
            decimal nCosteUnitarioT = 0;
            decimal nCosteTotal = 0;

            //Si el campo está a cero - se ejecuta el procedimiento.
            DB.SQLExec(@" Select empresa, numero, articulo, entrada, peso From " + DB.SQLDatabase("GESTION", "C_PROD") + " Where TotalCoste = 0 ", ref ltbCabProduccion);

            foreach (DataRow ldrCabProduccion in ltbCabProduccion.Rows)
            {
                //recupero las líneas.
                DB.SQLExec(" Select * From " + DB.SQLDatabase("GESTION", "D_PROD") + " Where empresa = " + DB.SQLString(ldrCabProduccion.Field<string>("empresa")) + @" And numero = " + DB.SQLString(ldrCabProduccion.Field<string>("numero")), ref ltbLinProduccion);

                // The percentage is read per header from that header's company, since headers of
                // several companies can be processed.
                nPorc_estru = Convert.ToDecimal(DB.SQLValor("EMPRESA", "CODIGO", ldrCabProduccion.Field<string>("empresa"), "PORESTRUP", "GESTION"));

                //variables
                nCosteUnitarioT = 0;
                nCosteEstructUnitario = 0;
                nCosteComponenteUnitario = 0;

                nCosteComponentes = 0;
                nCosteEstructura = 0;
                nCosteTotal = 0;

                foreach (DataRow ldrLinProduccion in ltbLinProduccion.Rows)
                {
                    if (!Convert.ToBoolean(DB.SQLValor("ESCANDAL", new string[] { "ARTICULO", "COMPONENTE" }, new string[] { ldrCabProduccion.Field<string>("articulo"), ldrLinProduccion.Field<string>("articulo") }, "NOACTCOSTP", "GESTION")))
                    {
                        htArticulo = DB.SQLREGValor("ARTICULO", "CODIGO", ldrLinProduccion.Field<string>("articulo"), "GESTION");
                        // Weight mode applies when wl_Peso is on and the component article's peso
                        // text is non-blank and not exactly "0"; any other value falls back to
                        // Salida.
                        if (lUtilizaPeso && !string.IsNullOrWhiteSpace(Convert.ToString(htArticulo["peso"])) && Convert.ToString(htArticulo["peso"]) != "0")
                        {
                            nCosteComponentes += ldrLinProduccion.Field<decimal>("Coste") * ldrLinProduccion.Field<decimal>("Peso");
                        }
                        else
                        {
                            nCosteComponentes += ldrLinProduccion.Field<decimal>("Coste") * ldrLinProduccion.Field<decimal>("Salida");
                        }
                    }
                }

                nCosteEstructura = (nCosteComponentes * (nPorc_estru / 100));
                nCosteTotal = nCosteComponentes + nCosteEstructura;

                htArticulo = DB.SQLREGValor("ARTICULO", "CODIGO", ldrCabProduccion.Field<string>("articulo"), "GESTION");
                // The finished article's own weight decides which header quantity divides the
                // totals.
                if (lUtilizaPeso && !string.IsNullOrWhiteSpace(Convert.ToString(htArticulo["peso"])) && Convert.ToString(htArticulo["peso"]) != "0")
                {
                    // In weight mode a zero header Peso leaves both unit costs at 0, with no
                    // fallback to Entrada.
                    if (ldrCabProduccion.Field<decimal>("Peso") != 0)
                    {
                        nCosteComponenteUnitario = (nCosteComponentes / ldrCabProduccion.Field<decimal>("Peso"));
                        nCosteEstructUnitario = (nCosteEstructura / ldrCabProduccion.Field<decimal>("Peso"));
                    }
                }
                else if (ldrCabProduccion.Field<decimal>("Entrada") != 0)
                {
                    nCosteComponenteUnitario = (nCosteComponentes / ldrCabProduccion.Field<decimal>("Entrada"));
                    nCosteEstructUnitario = (nCosteEstructura / ldrCabProduccion.Field<decimal>("Entrada"));
                }
                nCosteUnitarioT = (nCosteComponenteUnitario + nCosteEstructUnitario);

                // Writing a non-zero Totalcoste takes the header out of later runs. A header whose
                // total stays 0 is selected again on the next _Update.
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "C_PROD") + " SET PMCOM = " + DB.SQLString(nCosteUnitarioT) +
                ",  Componunit = " + DB.SQLString(nCosteComponenteUnitario)
                 + @",  Estrucunit = " + DB.SQLString(nCosteEstructUnitario)
                 + @",  Totalcoste = " + DB.SQLString(nCosteTotal)
                 + @",  Totalestru = " + DB.SQLString(nCosteEstructura)
                 + @",  Totalcompo = " + DB.SQLString(nCosteComponentes)
                 + @",  Porc_estru = " + DB.SQLString(nPorc_estru)
                 + @"  Where empresa = " + DB.SQLString(ldrCabProduccion.Field<string>("empresa")) + " And numero = " + DB.SQLString(ldrCabProduccion.Field<string>("numero")));

            }


        }
        #endregion
    }
}
