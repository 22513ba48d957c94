/*
 * Serves as the services addon's module entry point, which the host queries by key. It supplies
 * the config types, a preview list for the services form, and logic extensions for maintenances
 * and documents. It also attaches form and delivery-note browser extensions. Keys and form names
 * are lowercased and trimmed before matching, so matching ignores case and surrounding spaces.
 * When a fiscal year is opened, it moves linked service records and TPV delivery-note headers into
 * the new year. It also reports a flag counting service records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.db;
using brinoria.formul;
using brinoria.nortatro;
namespace gardenix.services
{
    /// <summary>
    /// Addons para servicios
    /// </summary>
    public class services : Modulo
    {
        public Assembly _Assembly;
        public override string Firma { get; set; }
        public services()
            : base()
        {
            // These types are exposed so the host can build the configuration screen and its data
            // object for this addon.
            this.UserControlConfigType = typeof(gardenix.services.Visual.UserControls.ServicesConfig);
            this.ModuloConfigType = typeof(gardenix.services.Negocio.Clases.ServicesConfig);
        }
        public override object _GetListaPrevia(string tcClass, Type oTipoObjeto, string tcPantalla)
        {
            // This is an exact, case-sensitive comparison; any other class gets no preview list.
            if (tcClass == "gardenix.services.Visual.Forms.frmServices")
            {
                return new gardenix.services.Visual.UserControls.ListasPreviasDocsServices(tcClass, oTipoObjeto, tcPantalla);
            }
            return null;
        }
        //Retorn extension Classe to Logic class otherwise null.
        public override Object _Extension(string _key, IMante _mantePrincipal)
        {

            // The base result is kept for unmatched keys, while each key below replaces it with
            // this addon's extension.
            object objResul = base._Extension(_key, _mantePrincipal);
            // Normalising after calling base means base receives the key as passed, while the
            // switch sees e.g. " Clientes " as "clientes".
            _key = _key.ToLower().Trim();
            switch (_key)
            {

                case "services":
                    objResul = new gardenix.services.Negocio.Mantes.ExtensionServiceMateriales(_mantePrincipal);
                    break;
                case "clientes":
                    objResul = new gardenix.services.Negocio.Mantes.ManteExtServ_Cliente();
                    break;
                case "articulo":
                    objResul = new gardenix.services.Negocio.Mantes.ManteExtTecnico_Articulo();
                    break;
                case "idioma":
                    objResul = new gardenix.services.Negocio.Mantes.ExtensionServiceIdioma(_mantePrincipal);
                    break;
                case "albaranventa":
                    objResul = new gardenix.services.Negocio.Documentos.ExtensionAlbaranVenta();
                    break;
                case "rutas":
                    objResul = new gardenix.services.Negocio.Mantes.ManteExtServ_Rutas();
                    break;
                case "agencia":
                    objResul = new gardenix.services.Negocio.Mantes.ManteExtServ_Agencia();
                    break;
                case "letras":
                      objResul = new gardenix.services.Negocio.Mantes.ManteExtLetrasServices(_mantePrincipal);
                    break; 
            }
            return objResul;
        }
        public override object _Extension(string tcKey)
        {
            Object objResul = null;
            tcKey = tcKey.ToLower().Trim();
            // Unlike the overload taking a maintenance, this overload passes base the
            // already-normalised key.
            objResul = base._Extension(tcKey);
            switch (tcKey)
            {
                case "presupuestoventa":
                    objResul = new gardenix.services.Negocio.Documentos.ExtensionPresupuestoVenta();
                    break;
                case "albaranventa":
                    objResul = new gardenix.services.Negocio.Documentos.ExtensionAlbaranVenta();
                    break;
            }
            return objResul;
        }
        //Retorn extension Classe to Logic class otherwise null.
        public override Object _ExtensionManteTRel(string _key, IManteTRel _manteTRelPrincipal, int _ordenAddon)
        {
            // Returns null for every key, so the addon contributes no TRel extensions.
            object objResul = null;
            _key = _key.ToLower().Trim();
            return objResul;
        }
        //Form binding
        public override void _BindForm(string _nombreForm, brinoria.interficies.IFormBase _formBase)
        {
            base._BindForm(_nombreForm, _formBase);
    
            _nombreForm = _nombreForm.ToLower().Trim();
            // A generic maintenance form is identified by its screen name instead, e.g. a
            // "FormMante" showing "Services" is matched as "services".
            if (_nombreForm == "formmante") 
            {
                _nombreForm = _formBase._Pantalla.ToLower().Trim();
            }

            switch (_nombreForm)
            {
                case "frmservices":
                case "services":
                    // The instance is not kept here; it receives the form and this module in its
                    // constructor. The cast throws if the form is not a FormBaseDocumento.
                    new gardenix.services.Negocio.Mantes.FormExtensionServiceMateriales((FormBaseDocumento)_formBase, this);
                    break;

                case "frmdocventapresupuesto":
                case "presupuestoventa":
                      new gardenix.services.Visual.Forms.frmDocVentaPresupuestoServices(_formBase);
                    break;
            }
        }
        // Panell del Browser
        public override void _BindBrowserPropiedadesExtendidas(brinoria.interficies.IBrowserPropiedadesExtendidas browserpropiedadesextendidas)
        {
            // Only the sales delivery-note browser panel gets the services extension; other
            // browsers are left untouched.
            if (browserpropiedadesextendidas is brinoria.docsven.UserControls.AlbaranVentaBrowserExtension)
            {
                new gardenix.services.Negocio.Clases.AlbaranVentaBrowserExtensionServices(browserpropiedadesextendidas);
            }
        }
        /// <summary>
        /// These lifecycle overrides add no behaviour and return the base module's result.
        /// </summary>
        public override bool _Load()
        {
            return base._Load();
        }
        public override bool _Unload()
        {
            return base._Unload();
        }
        public override bool _Update()
        {
            return base._Update();
        }
        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            return base._Desinstalar(tcExecute);
        }
        public override bool _Instalar(TipoExecute tcExecute)
        {
            return base._Instalar(tcExecute);
        }
        /// <summary>
        /// Runs only after the base opening succeeds. First, services whose delivery note was
        /// carried into the new year, directly or through a carried invoice, get their ALB_EJER
        /// updated. Next, the TPV header rows of those notes are copied into the new year.
        /// </summary>
        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
           bool lbApertura = false;
           DataTable ldtDatos = new DataTable();

           lbApertura = base._Apertura(tcEjerAnt, tcEjerActual);
           if (lbApertura)
           {
                   // Two matches apply. The first rebuilds the carried delivery-note key as year +
                   // company + '|' + number + '|' + letter. The second rebuilds the invoice link
                   // from APERTURA's CLAVE by position, e.g. CLAVE "01|00000123|AB" gives "01" +
                   // "AB" + "00000123", which is compared with EMPRESA + FACTURA.
                   DB.SQLExec("UPDATE " + DB.SQLDatabase("SERVICES", "C_SERVICIOS") +
                             "  SET ALB_EJER = " + DB.SQLString(tcEjerActual) +
                             " Where ALB_EJER + EMPRESA + '|' + ALBARAN + '|' + ALB_LET In (Select ORIGEN + CLAVE " +
                                                                                             " From " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") + " Where COMUNES = " + DB.SQLString(DB.DbComunes) + " And TABLA = 'C_ALBVEN' And DESTINO = " + DB.SQLString(tcEjerActual) + ")" +
                             " OR ALB_EJER + EMPRESA + ALB_LET + ALBARAN In (Select ORIGEN + CA.EMPRESA + CA.LETRA + CA.NUMERO " + //Apertura de factura de albaran, enlace a traves de las 10 posiciones del albaran
																						" From " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") + " A " +
																						"   INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " CA ON CA.EMPRESA + CA.FACTURA  = SUBSTRING(A.CLAVE, 1, 2) + SUBSTRING(A.CLAVE, 13, 2) + SUBSTRING(A.CLAVE, 4, 8) " +
																						" Where COMUNES = " + DB.SQLString(DB.DbComunes) + " And TABLA = 'C_FACTUVEN' And DESTINO = " + DB.SQLString(tcEjerActual) + ")");
                 // Looks for TPV headers already present in the new year for the carried notes;
                 // the insert below runs only when none are found, so a repeated opening does not
                 // duplicate them.
                 DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") +
                    " Where EJERCICIO + EMPRESA + '|' + NUMERO + '|' + LETRA In (Select DESTINO + CLAVE " +
                                                                                 " From " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") + " Where COMUNES = " + DB.SQLString(DB.DbComunes) + " And TABLA = 'C_ALBVEN' And DESTINO = " + DB.SQLString(tcEjerActual) + ")", ref ldtDatos);

                 // The invoice-linked check and copy are nested here, so they run only when the
                 // direct delivery-note copy also ran.
                 if (ldtDatos == null || ldtDatos.Rows.Count == 0)
                 {
                             // Copies the TPV header rows of every carried-over delivery note
                             // into the new year.
                             DB.SQLExec("Insert Into " + DB.SQLDatabase("TPV", "C_ALBVEN") +"(EJERCICIO,USUARIO,EMPRESA,NUMERO,LETRA,CAJA,TARIFA,ARQUEO,TIPO_DOC,IMPAPARCAD,APARCADO,RESERVAR,IMPRESO,HORA) " +
                                       " SELECT " + DB.SQLString(tcEjerActual) + ", USUARIO,EMPRESA,NUMERO,LETRA,CAJA,TARIFA,ARQUEO,TIPO_DOC,IMPAPARCAD,APARCADO,RESERVAR,IMPRESO,HORA " +
                                       " FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") + " Where EJERCICIO + EMPRESA + '|' + NUMERO + '|' + LETRA In (Select ORIGEN + CLAVE " +
                                                                                                                                                   " From " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") + " Where COMUNES = " + DB.SQLString(DB.DbComunes) + " And TABLA = 'C_ALBVEN' And DESTINO = " + DB.SQLString(tcEjerActual) + ")");


                             // This match trims EJERCICIO and concatenates company, letter and
                             // number with no separators, unlike the '|' form used for direct
                             // carries.
                             DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") +
                              " Where LTRIM(RTRIM(EJERCICIO)) + EMPRESA + LETRA + NUMERO In (Select DESTINO + CA.EMPRESA + CA.LETRA + CA.NUMERO " +
																								 " From " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") + " A " +
																								 "   INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " CA ON CA.EMPRESA + CA.FACTURA  = SUBSTRING(A.CLAVE, 1, 2) + SUBSTRING(A.CLAVE, 13, 2) + SUBSTRING(A.CLAVE, 4, 8) " +
                                                               " Where COMUNES = " + DB.SQLString(DB.DbComunes) + " And TABLA = 'C_FACTUVEN' And DESTINO = " + DB.SQLString(tcEjerActual) + ")", ref ldtDatos);

                             if (ldtDatos == null || ldtDatos.Rows.Count == 0)
                             {
                                   // Copies each matching header with EJERCICIO set to the new
                                   // year and every other listed column unchanged.
                                   DB.SQLExec("Insert Into " + DB.SQLDatabase("TPV", "C_ALBVEN") + "(EJERCICIO,USUARIO,EMPRESA,NUMERO,LETRA,CAJA,TARIFA,ARQUEO,TIPO_DOC,IMPAPARCAD,APARCADO,RESERVAR,IMPRESO,HORA) " +
                                            " SELECT " + DB.SQLString(tcEjerActual) + ", USUARIO,EMPRESA,NUMERO,LETRA,CAJA,TARIFA,ARQUEO,TIPO_DOC,IMPAPARCAD,APARCADO,RESERVAR,IMPRESO,HORA " +
                                            " FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") + " Where LTRIM(RTRIM(EJERCICIO)) + EMPRESA + LETRA + NUMERO In (Select ORIGEN + CA.EMPRESA + CA.LETRA + CA.NUMERO " +
																																										 " From " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") + " A " +
																																										 "   INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " CA ON CA.EMPRESA + CA.FACTURA  = SUBSTRING(A.CLAVE, 1, 2) + SUBSTRING(A.CLAVE, 13, 2) + SUBSTRING(A.CLAVE, 4, 8) " +
                                                                                                    " Where COMUNES = " + DB.SQLString(DB.DbComunes) + " And TABLA = 'C_FACTUVEN' And DESTINO = " + DB.SQLString(tcEjerActual) + ")");
                             }
                 }
             }
          // The result reflects only the base opening; the outcomes of the SQL statements above do
          // not affect it.
          return lbApertura;
        }
        public override  List<IOpcFlag> _OpcFlags()
        {
            List<IOpcFlag> tListaFlags = new List<IOpcFlag>();
            DataTable ldtDatos = new DataTable();
            int lnActiu = 0;

            // The flag value is the total row count of C_SERVICIOS, e.g. 12 services give 12; if
            // the query fails the value stays 0.
            if (DB.SQLExec("Select Numero From " + DB.SQLDatabase("SERVICES", "C_SERVICIOS"), ref ldtDatos))
            {
                lnActiu = ldtDatos.Rows.Count;
            }
            IOpcFlag tFlag = new OpcFlag();
            tFlag.Codigo = "SERVICES_ACTIVO";
            tFlag.Valor = lnActiu;
            tListaFlags.Add(tFlag);

            return tListaFlags;
        }

    }

}
