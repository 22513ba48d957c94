/*
 * Keeps a customer's grid of SEPA mandates and keeps the records that depend on it in line with
 * the grid. crearEstructura maps the grid's columns to the "Mandatos" table. The Row_New handler
 * clears every field of a newly inserted row. _CargarCuentasBancariasCliente fills
 * _dicCuentasBanc_Cli and the bank-account combo from the customer's bank data, and _Save later
 * reads that dictionary. _DeleteItem records removed mandate codes in _lstMandatosBorrados, and
 * _Save uses that list to remove the mandate references from the customer's documents. When
 * _lMandEmp is set, each mandate's companies-per-mandate object is saved or deleted first, and the
 * base save or delete runs only if those steps succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.db;
using IManteTRel = brinoria.interficies.IManteTRel;
using brinoria.contabilidad;

namespace brinoria.cliente
{
    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {
        public partial class MandatosCliente : ewManteTRel<MandatosCliente.MandatoCliente, MandatosCliente.Clave>
        {

            #region TRel de Mandatos

            /// <summary>
            /// Guarda el _TRel
            /// </summary>
            /// <returns>Devuelve False si hay algún error.</returns>        
            public override bool _Save()
            {
                // llOk collects the overall success across every mandate, while llOk2 holds the
                // result of a single companies-per-mandate save.
                bool llOk = true;
                bool llOk2 = false;

                // Each mandate carries a companies-per-mandate object only when _lMandEmp is set,
                // so this block is skipped otherwise.
                if (_lMandEmp)
                {
                    foreach (MandatoCliente loMandato in _Items)
                    {
                        // A free-entry mandate whose code was changed since load still has
                        // companies records stored under its old code, and those are loaded and
                        // deleted here. For example, a mandate loaded as "M001" and edited to
                        // "M002" loses its "M001" companies record, and the record for "M002" is
                        // written just below.
                        if (loMandato._MandatoEntradaLibre && !String.IsNullOrWhiteSpace(loMandato._MandatoOriginalEnLoad) && !String.IsNullOrWhiteSpace(loMandato._Mandato) && loMandato._Mandato != loMandato._MandatoOriginalEnLoad)
                        {
                            EmpresasMandato loEmpMandOld = new EmpresasMandato(loMandato._MandatoOriginalEnLoad);
                            loEmpMandOld._Load();
                            loEmpMandOld._Delete();
                        }

                        // The save result is combined with &=, so one failing mandate makes the
                        // whole save fail, but the loop still goes on to save the rest.
                        if (!ReferenceEquals(loMandato._oEmpresasMandato, null))
                        {
                            llOk2 = loMandato._oEmpresasMandato._Save();
                            llOk &= llOk2;
                        }
                    }
                }

                // The document updates, the cleanup of deleted mandates and the base save run only
                // if every companies-per-mandate save succeeded; otherwise control goes straight
                // to the error message.
                if (llOk)
                {
                    foreach (MandatoCliente loMandato in _Items)
                    {
                        // A negative bank line is made positive both in the item and in the combo
                        // dictionary entry that held the same negative value, so the two stay
                        // matched. For example, -3 becomes 3 in both places before anything is
                        // written.
                        if (loMandato._Banc_Cli < 0)
                        {
                            // FirstOrDefault on a dictionary with no match returns a default pair
                            // whose Key is null, which is why the key is checked before it is
                            // used.
                            string lcNombreBancClick = _dicCuentasBanc_Cli.FirstOrDefault(x => x.Value == loMandato._Banc_Cli).Key;

                            if (!String.IsNullOrWhiteSpace(lcNombreBancClick))
                            {
                                _dicCuentasBanc_Cli[lcNombreBancClick] = Math.Abs(loMandato._Banc_Cli);
                            }

                            loMandato._Banc_Cli = Math.Abs(loMandato._Banc_Cli);
                        }

                        // Documents that use this mandate are pointed at the new account only when
                        // the change flag is set and the account really differs from the one
                        // loaded.
                        if (loMandato._CambioBanc_Cli && loMandato._Banc_Cli != loMandato._Banc_CliOriginal)
                        {
                            SEPA._Actualizar_BancCli_Documentos(_oCliente, loMandato._Mandato, loMandato._Banc_Cli);
                        }

                        // Documents are updated only when Procesado has changed and its new value
                        // is true; switching it back to false triggers nothing here.
                        if (loMandato._CambioProcesado && loMandato._Procesado != loMandato._ProcesadoOriginal && loMandato._Procesado)
                        {
                            SEPA._Actualizar_Mandatos_Documentos(_oCliente, loMandato._Mandato, loMandato._Banc_Cli);
                        }
                    }

                    // The codes were recorded by _DeleteItem. A code is cleaned up only if no
                    // remaining item still uses it, so a mandate deleted and then re-added with
                    // the same code keeps its document references.
                    if (_lstMandatosBorrados.Count > 0)
                    {
                        foreach (string lcMandato in _lstMandatosBorrados)
                        {
                            if (_Items.Where(x => x._Mandato == lcMandato).FirstOrDefault() == null)
                            {
                                // Each of the three document tables is cleaned in turn, and a
                                // failure only shows a warning, so the save continues. llOk is
                                // reassigned by each call and then again by base._Save, so the
                                // returned value comes from the base save.
                                llOk = SEPA._BorrarMandatoDocumento("previ_cl", this._oCliente._Codigo, lcMandato);
                                if (!llOk)
                                    FUNCTIONS._MessageBox("No se pudo eliminar la referencia del mandato en previsiones de cobro.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                // Same cleanup for sales delivery notes ("c_albven"); unlike the
                                // other two calls, it passes an extra true argument.
                                llOk = SEPA._BorrarMandatoDocumento("c_albven", this._oCliente._Codigo, lcMandato, true);
                                if (!llOk)
                                    FUNCTIONS._MessageBox("No se pudo eliminar la referencia del mandato en albaranes de venta.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                llOk = SEPA._BorrarMandatoDocumento("cuotas", this._oCliente._Codigo, lcMandato);
                                if (!llOk)
                                    FUNCTIONS._MessageBox("No se pudo eliminar la referencia del mandato en cuotas.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }

                    // The base class writes the grid rows to the Mandatos table, and only after
                    // all the dependent documents have been updated.
                    llOk = base._Save();
                }

                // The same generic message covers a failed companies-per-mandate save and a failed
                // base save.
                if (!llOk)
                {
                    _Show_Error_Message("No se pudieron guardar los datos.");
                }

                return llOk;
            }
            /// <summary>
            /// Elimina un _TRel
            /// </summary>
            /// <returns>Devuelve False si hay algún error.</returns>        
            public override bool _Delete()
            {
                // llOk collects the result of every companies-per-mandate delete, and the base
                // delete depends on it.
                bool llOk = true;
                bool llOk2 = false;

                if (_lMandEmp)
                {
                    foreach (MandatoCliente loMandato in this._Items)
                    {
                        // The delete runs only for mandates whose companies TRel has rows. The
                        // check reads _TRelEmpresasMandato, but the delete goes through
                        // _oEmpresasMandato.
                        if (loMandato._TRelEmpresasMandato._Items.Count > 0)
                        {
                            llOk2 = loMandato._oEmpresasMandato._Delete();
                            llOk &= llOk2;
                        }
                    }
                }

                // The mandate rows themselves are removed only if every companies-per-mandate
                // delete succeeded.
                if (llOk)
                {
                    llOk = base._Delete();
                }

                return llOk;
            }
            /// <summary>
            /// Elimina un item del _TRel
            /// </summary>
            /// <param name="toItem">El item que desea eliminar</param>
            /// <returns>Devuelve False si hay algún error.</returns>        
            public override bool _DeleteItem(MandatoCliente toItem)
            {
                bool llOk = false;
                string lcMandato;

                // The code is read before base._DeleteItem, so the value recorded later is the one
                // the item had when its deletion was requested.
                lcMandato = toItem._Mandato;

                llOk = base._DeleteItem(toItem);

                if (llOk)
                {
                    // The item's companies rows are deleted only when _lMandEmp is set and
                    // toItem.Fila_Plena() returns true.
                    if (_lMandEmp && toItem.Fila_Plena())
                    {
                        llOk = toItem._TRelEmpresasMandato._Delete();
                    }

                    // Blank codes are not recorded. A non-blank code is added without checking for
                    // duplicates, and _Save later handles each entry.
                    if (!String.IsNullOrWhiteSpace(lcMandato))
                        _lstMandatosBorrados.Add(lcMandato);
                }

                if (!llOk)
                {
                    _Show_Error_Message("No se pudo eliminar correctamente el mandato.");
                }

                return llOk;
            }
            /// <summary>
            /// En este método debe rellenar el _TRel de unas acciones "específicas".
            /// </summary>
            /// <param name="manteTRelOrigen">En este parámetro se le pasará el _TRel de donde proceden los items a clonar</param>
            public override void _Clonar(IManteTRel manteTRelOrigen)
            {
            }

            /// <summary>
            /// Creación de la estructura de campos del _TRel.
            /// </summary>
            private void crearEstructura()
            {
                // The grid reads from and writes to the "Mandatos" table of the "Comunes"
                // database, with no extra ordering, filter or browser title.
                _DataBase = "Comunes";
                _Tabla = "Mandatos";

                _OrdenarPor = "";
                _Condicion = "";
                _Titulo_Browser = "";

                // In these bool overloads the three flags follow the Visible, Updatable, Editable
                // order used by the enum overload further down. Customer and line are therefore
                // stored but hidden.
                base._AddCampoTRel("_Cliente", "Cliente", false, true, false, "");
                base._AddCampoTRel("_Linia", "Linia", false, true, false, "");
                base._AddCampoTRel("_Mandato", "Mandato", true, true, true, "Mandato");
                base._AddCampoTRel("_Banc_Cli", "Banc_Cli", false, true, false, "");
                // The visible account combo has no database column. Its values start empty and are
                // filled by _CargarCuentasBancariasCliente, while the stored value lives in the
                // hidden _Banc_Cli.
                base._AddCampoTRel("_Banc_CliVisual", "", true, false, true, "Cuenta bancaria", gridColumnsTypes.Combo, null, decimal.Zero, new List<object>(), "");

                base._AddCampoTRel("_Defecto", "Defecto", true, true, true, "Mandato defecto", gridColumnsTypes.Lógico);
                base._AddCampoTRel("_FechaFin", "Fecha_fin", true, true, true, "Fecha fin mandato", gridColumnsTypes.Fecha);
                base._AddCampoTRel("_TipoPago", "Tipo_pago", false, true, false, "");
                // The combo lists the descriptions of every MandatosTipoPago value in enum order,
                // while the number is stored separately in the hidden _TipoPago column.
                List<object> loLstCboTipoPago = new List<object>();
                foreach (MandatosTipoPago loTipoPago in Enum.GetValues(typeof(MandatosTipoPago)).Cast<MandatosTipoPago>())
                    loLstCboTipoPago.Add(FUNCTIONS._GetEnumDescription(loTipoPago));
                base._AddCampoTRel("_TipoPagoVisual", "", true, false, true, "Tipo pago", gridColumnsTypes.Combo, null, decimal.Zero, loLstCboTipoPago, "");

                base._AddCampoTRel("_TipoMandato", "Tipo", false, true, false, "");
                // The mandate type combo follows the same pattern: the descriptions of every
                // MandatosTipo value are shown, and the stored number is kept in _TipoMandato.
                List<object> loLstCboTipoMandato = new List<object>();
                foreach (MandatosTipo loTipoMandato in Enum.GetValues(typeof(MandatosTipo)).Cast<MandatosTipo>())
                    loLstCboTipoMandato.Add(FUNCTIONS._GetEnumDescription(loTipoMandato));
                base._AddCampoTRel("_TipoMandatoVisual", "", true, false, true, "Tipo mandato", gridColumnsTypes.Combo, null, decimal.Zero, loLstCboTipoMandato, "");

                base._AddCampoTRel("_FechaCarta", "Fecha_cart", true, true, true, "Fecha carta", gridColumnsTypes.Fecha);
                base._AddCampoTRel("_Carta", "Carta", true, true, true, "Ver carta/autorización firmada por el cliente");

                // An unnamed, unstored, read-only button column showing "..." is placed right
                // after the Carta column.
                base._AddCampoTRel("", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Boton, null, 2, null, "...");

                base._AddCampoTRel("_FechaFirma", "Fecha_fir", true, true, true, "Fecha firma", gridColumnsTypes.Fecha);
                base._AddCampoTRel("_PoblacionFirma", "Poblac_fir", true, true, true, "Población firma", gridColumnsTypes.Texto);
                base._AddCampoTRel("_CliBicCtaBancaria", "Cli_bic", true, true, true, "BIC Cuenta bancaria");
                base._AddCampoTRel("_PersPago", "Perspago", true, true, true, "Persona en nombre de la cual se realiza el pago");
                // The concept code is checked against the MAND_CONCE table in COMUNES, and on a
                // match the NOMBRE value goes into _NombreConcepto. It also gets a maintenance
                // button and a browser over Mand_conce.
                ewCampoTRel lotrConcepto = base._AddCampoTRel("_Concepto", "Concepto", true, true, true, "", gridColumnsTypes.Texto);

                lotrConcepto._AnchoColumna = 6;
                lotrConcepto._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                lotrConcepto._Editable = true;
                lotrConcepto._Error_Duplicados = "";
                lotrConcepto._Error_Validar_Dato = "";
                lotrConcepto._ExpandirPunto = false;
                lotrConcepto._FormatString = "";
                lotrConcepto._PermiteDuplicados = true;
                lotrConcepto._TipoColumna = gridColumnsTypes.Texto;
                lotrConcepto._Titulo = "Cód.Concepto";
                lotrConcepto._Updatable = true;
                lotrConcepto._Relleno = '0';


                // _Validar_Asignar_Cargando is also set to true on the plantilla and country
                // columns, which copy a name into another field in the same way.
                lotrConcepto._Validar_Asignar_Cargando = true;
                lotrConcepto._Validar_Dato_BaseDatos = "COMUNES";
                lotrConcepto._Validar_Dato_Tabla = "MAND_CONCE";
                lotrConcepto._Validar_Dato_Clave = "CODIGO";
                lotrConcepto._Validar_Dato_Campos = "NOMBRE";
                lotrConcepto._Validar_Dato_CampoTRel_Asignar = "_NombreConcepto";
                lotrConcepto._Error_Validar_Dato = "El código de concepto introducido introducido no existe.";
                lotrConcepto._Visible = true;

                lotrConcepto._Mante = new brinoria.botones.btMante();
                lotrConcepto._Mante._Form = "MANDCONCEP";
                lotrConcepto._Mante._Tooltip = "Acceder al mantenimiento de conceptos de mandatos SEPA";

                lotrConcepto._Browser = new brinoria.botones.btBrowser();
                lotrConcepto._Browser._Campos = "Codigo,Nombre";
                lotrConcepto._Browser._Campo_Predet = "Nombre";
                lotrConcepto._Browser._Clave = "Codigo";
                lotrConcepto._Browser._DataBase = "Comunes";
                lotrConcepto._Browser._Tabla = "Mand_conce";
                lotrConcepto._Browser._Titulo = "Listado de conceptos de mandatos SEPA";
                lotrConcepto._Browser._Titulos_Campos = "Código,Nombre";
                lotrConcepto._Browser.NombreMantenimiento = "MAND_CONCE";
                lotrConcepto._Browser._Tooltip = "Acceder al listado de conceptos de mandatos SEPA";

                // The concept description is shown but neither stored nor editable, and it is
                // filled from the concept lookup above.
                base._AddCampoTRel("_NombreConcepto", "", true, false, false, "Descripción concepto", gridColumnsTypes.Texto);
                // The effect counters use a four-digit integer mask.
                base._AddCampoTRel("_NumEfectos", "Numefe", true, true, true, "Nº efectos", gridColumnsTypes.Entero, new ewMascara("9999"));
                base._AddCampoTRel("_NumEfectosPro", "Numefpro", true, true, true, "Nº efectos procesados", gridColumnsTypes.Entero, new ewMascara("9999"));
                base._AddCampoTRel("_Procesado", "Estpro", true, true, true, "Procesado", gridColumnsTypes.Lógico);
                // The template column is set up like the concept column but stays hidden. It is
                // checked against PLTCOMU in GESTION, and its name is copied into the hidden
                // _NombrePlantilla.
                ewCampoTRel lotrePlantilla = base._AddCampoTRel("_Plantilla", "Plantilla", true, true, true, "", gridColumnsTypes.Texto);
                lotrePlantilla._AnchoColumna = 6;
                lotrePlantilla._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                lotrePlantilla._Editable = true;
                lotrePlantilla._Error_Duplicados = "";
                lotrePlantilla._Error_Validar_Dato = "";
                lotrePlantilla._ExpandirPunto = false;
                lotrePlantilla._FormatString = "";
                lotrePlantilla._PermiteDuplicados = true;
                lotrePlantilla._TipoColumna = gridColumnsTypes.Texto;
                lotrePlantilla._Titulo = "Plantilla";
                lotrePlantilla._Updatable = true;
                lotrePlantilla._Relleno = '0';
                lotrePlantilla._Validar_Asignar_Cargando = true;
                lotrePlantilla._Validar_Dato_BaseDatos = "GESTION";
                lotrePlantilla._Validar_Dato_Tabla = "PLTCOMU";
                lotrePlantilla._Validar_Dato_Clave = "CODIGO";
                lotrePlantilla._Validar_Dato_Campos = "NOMBRE";
                lotrePlantilla._Validar_Dato_CampoTRel_Asignar = "_NombrePlantilla";
                lotrePlantilla._Error_Validar_Dato = "El código de plantilla introducido introducido no existe.";
                lotrePlantilla._Visible = false;

                lotrePlantilla._Mante = new brinoria.botones.btMante();
                lotrePlantilla._Mante._Form = "PLTCOMU";
                lotrePlantilla._Mante._Tooltip = "Acceder al mantenimiento de plantillas de comunicados SEPA";

                lotrePlantilla._Browser = new brinoria.botones.btBrowser();
                lotrePlantilla._Browser._Campos = "Codigo,Nombre";
                lotrePlantilla._Browser._Campo_Predet = "Nombre";
                lotrePlantilla._Browser._Clave = "Codigo";
                lotrePlantilla._Browser._DataBase = "Gestion";
                lotrePlantilla._Browser._Tabla = "Pltcomu";
                lotrePlantilla._Browser._Titulo = "Listado de plantillas de comunicados SEPA";
                lotrePlantilla._Browser._Titulos_Campos = "Código,Nombre";
                lotrePlantilla._Browser.NombreMantenimiento = "PLTCOMU";
                base._AddCampoTRel("_NombrePlantilla", "", false, false, false, "", gridColumnsTypes.Texto);
                // The customer and company data columns that follow are stored in the table but
                // not shown in the grid.
                base._AddCampoTRel("_CliNombre", "Cli_nomb", false, true, true, "");
                base._AddCampoTRel("_CliNif", "Cli_nif", false, true, true, "");
                base._AddCampoTRel("_CliDireccion", "Cli_direc", false, true, true, "");

                // The postal code is checked against CodPos, but with an empty assignment target,
                // so no field receives a looked-up value; only its own existence is checked.
                ewCampoTRel lotrCliCPostal = base._AddCampoTRel("_CliCodPos", "Cli_codpos", false, true, true, "");
                lotrCliCPostal._Validar_Dato_BaseDatos = "Gestion";
                lotrCliCPostal._Validar_Dato_Tabla = "CodPos";
                lotrCliCPostal._Validar_Dato_Clave = "Codigo";
                lotrCliCPostal._Validar_Dato_Campos = "Codigo";
                lotrCliCPostal._Validar_Dato_CampoTRel_Asignar = "";
                lotrCliCPostal._Error_Validar_Dato = "El código postal indicado no existe.";
                lotrCliCPostal._Browser = new brinoria.botones.btBrowser();
                lotrCliCPostal._Browser._Campos = "Codigo,Poblacion,Provincia";
                lotrCliCPostal._Browser._Campo_Predet = "Poblacion";
                lotrCliCPostal._Browser._Clave = "Codigo";
                lotrCliCPostal._Browser._DataBase = "Gestion";
                lotrCliCPostal._Browser._Tabla = "CodPos";
                lotrCliCPostal._Browser._Titulo = "Listado de códigos postales";
                lotrCliCPostal._Browser._Titulos_Campos = "Código,Población,Provincia";
                lotrCliCPostal._Browser.NombreMantenimiento = "CODPOS";
                lotrCliCPostal._Mante = new brinoria.botones.btMante();
                lotrCliCPostal._Mante._NombreManteNet = "CODPOS";
                base._AddCampoTRel("_CliPoblacion", "Cli_poblac", false, true, true, "");
                base._AddCampoTRel("_CliProvincia", "Cli_provin", false, true, true, "");
                // The country code is checked against Paises in Comunes, and its name is copied
                // into the unstored _NombreCliPais.
                ewCampoTRel lotrCliPais = base._AddCampoTRel("_CliPais", "Cli_pais", false, true, true, "");
                lotrCliPais._Validar_Dato_BaseDatos = "Comunes";
                lotrCliPais._Validar_Dato_Tabla = "Paises";
                lotrCliPais._Validar_Dato_Clave = "Codigo";
                lotrCliPais._Validar_Dato_Campos = "Nombre";
                lotrCliPais._Validar_Dato_CampoTRel_Asignar = "_NombreCliPais";
                lotrCliPais._Validar_Asignar_Cargando = true;
                lotrCliPais._Error_Validar_Dato = "El código de país indicado no existe.";
                lotrCliPais._Browser = new brinoria.botones.btBrowser();
                lotrCliPais._Browser._Campos = "Codigo,Nombre";
                lotrCliPais._Browser._Campo_Predet = "Nombre";
                lotrCliPais._Browser._Clave = "Codigo";
                lotrCliPais._Browser._DataBase = "Comunes";
                lotrCliPais._Browser._Tabla = "Paises";
                lotrCliPais._Browser._Titulo = "Listado de países";
                lotrCliPais._Browser._Titulos_Campos = "Código,Nombre";
                lotrCliPais._Browser.NombreMantenimiento = "PAISES";
                lotrCliPais._Mante = new brinoria.botones.btMante();
                lotrCliPais._Mante._NombreManteNet = "PAISES";
                base._AddCampoTRel("_NombreCliPais", "", false, false, false, "", gridColumnsTypes.Texto);
                base._AddCampoTRel("_CliIbanCtaBancaria", "Cli_iban", false, true, true, "");
                base._AddCampoTRel("_MandatoOrigen", "Mandatorig", false, true, true, "");
                base._AddCampoTRel("_MandatoContador", "Mandcont", false, true, true, "");
                base._AddCampoTRel("_FechaCreac", "Fechacreac", false, true, true, "");
                base._AddCampoTRel("_EmpNif", "Emprcif", false, true, true, "");
                base._AddCampoTRel("_EmpNombre", "Emprnom", false, true, true, "");
                base._AddCampoTRel("_EmpNombre2", "Emprnom2", false, true, true, "");
                base._AddCampoTRel("_EmpDireccion", "Emprdirec", false, true, true, "");
                base._AddCampoTRel("_EmpCodpos", "Emprcodpos", false, true, true, "");
                base._AddCampoTRel("_EmpPoblacion", "Emprpob", false, true, true, "");
                base._AddCampoTRel("_EmpProvincia", "Emprprov", false, true, true, "");
                base._AddCampoTRel("_EmpPais", "Emprpais", false, true, true, "");
                // The companies-per-mandate TRel is registered as a field, but it is neither shown
                // nor stored as a column.
                base._AddCampoTRel("_TRelEmpresasMandato", "", false, false, false, "ManteTRel de empresas por mandato");
                // Mndcodlibr backs _MandatoEntradaLibre, which _Save reads to detect a renamed
                // free-entry code.
                base._AddCampoTRel("_MandatoEntradaLibre", "Mndcodlibr", false, true, true, "");
                //El campo Guid_Id se añade por defecto en la carga de los _TRel pero hay que añadirle dinámicamente en el Save de los _TRel dependiendo de si existe el campo en la tabla.
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_Id"))
                {
                    // The Guid_Id column is added only when the table actually has that column, so
                    // a table without it still loads and saves.
                    base._AddCampoTRel("_Guid_Id", "Guid_Id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                }
            }

            /// <summary>
            /// Runs when the grid inserts a new row; tnInsertLinea is not used.
            /// </summary>
            private void mandatos_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // Every field of the new row is reset to an empty string, zero, null or false,
                // except the creation date, which is set to today. _Cliente, _Linia,
                // _MandatoEntradaLibre and _Guid_Id are not set here.
                this._CurrentItem._Mandato = "";
                this._CurrentItem._Banc_Cli = 0;
                this._CurrentItem._Defecto = false;
                this._CurrentItem._FechaFin = null;
                this._CurrentItem._TipoPago = 0;
                this._CurrentItem._TipoMandato = 0;
                this._CurrentItem._FechaCarta = null;
                this._CurrentItem._Carta = "";
                this._CurrentItem._FechaFirma = null;
                this._CurrentItem._PoblacionFirma = "";
                this._CurrentItem._PersPago = "";
                this._CurrentItem._Concepto = "";
                this._CurrentItem._NombreConcepto = "";
                this._CurrentItem._NumEfectos = 0;
                this._CurrentItem._NumEfectosPro = 0;
                this._CurrentItem._Procesado = false;
                this._CurrentItem._Plantilla = "";
                this._CurrentItem._NombrePlantilla = "";
                this._CurrentItem._NombreConcepto = "";
                this._CurrentItem._CliNombre = "";
                this._CurrentItem._CliDireccion = "";
                this._CurrentItem._CliCodPos = "";
                this._CurrentItem._CliPoblacion = "";
                this._CurrentItem._CliProvincia = "";
                this._CurrentItem._CliPais = "";
                this._CurrentItem._NombreCliPais = "";
                this._CurrentItem._CliNif = "";
                this._CurrentItem._CliIbanCtaBancaria = "";
                this._CurrentItem._CliBicCtaBancaria = "";
                this._CurrentItem._MandatoOrigen = "";
                this._CurrentItem._MandatoContador = 0;
                this._CurrentItem._FechaCreac = DateTime.Today;
                this._CurrentItem._EmpNombre = "";
                this._CurrentItem._EmpNombre2 = "";
                this._CurrentItem._EmpNif = "";
                this._CurrentItem._EmpDireccion = "";
                this._CurrentItem._EmpCodPos = "";
                this._CurrentItem._EmpPoblacion = "";
                this._CurrentItem._EmpProvincia = "";
                this._CurrentItem._EmpPais = "";
                this._CurrentItem._NombreEmpPais = "";
            }

            /// <summary>
            /// Rebuilds the account dictionary from the customer's bank data, mapping a display
            /// text to the bank data line number. The dictionary keys then become the combo values
            /// of _Banc_CliVisual.
            /// </summary>
            public void _CargarCuentasBancariasCliente()
            {
                string lcBanc_Cli = "";
                string lcBanco = "";

                // Clearing the dictionary first means accounts removed from the customer no longer
                // appear in the combo.
                _dicCuentasBanc_Cli.Clear();

                foreach (DatosBancarios.DatoBancario loDB in _oCliente._TRelDatosBancarios._Items)
                {
                    // Bank data rows with a blank account are left out of both the dictionary and
                    // the combo.
                    if (!String.IsNullOrWhiteSpace(loDB._CuentaIban))
                    {
                        // The bank name is trimmed and cut to 10 characters; for example, a
                        // 14-character name keeps only its first 10.
                        lcBanco = loDB._Banco.Trim();
                        if (lcBanco.Length > 10)
                        {
                            lcBanco = lcBanco.Substring(0, 10);
                        }
                        // The account is split into groups of four when it has at least 20
                        // characters; a shorter account is shown as it is. For example "ES12" + a 20-digit
                        // account gives "BANK ES12 1234 5678 9012 3456 7890" with the last group
                        // holding whatever follows position 20.
                        if (loDB._CuentaIban.Length >= 20)
                            lcBanc_Cli = lcBanco + " " + loDB._Iban + " " + loDB._CuentaIban.Substring(0, 4) + " " + loDB._CuentaIban.Substring(4, 4) + " " + loDB._CuentaIban.Substring(8, 4) + " " + loDB._CuentaIban.Substring(12, 4) + " " + loDB._CuentaIban.Substring(16, 4) + " " + loDB._CuentaIban.Substring(20).Trim();
                        else
                            lcBanc_Cli = lcBanco + " " + loDB._Iban + " " + loDB._CuentaIban.Trim();
                        // When two accounts produce the same display text, only the first line is
                        // kept.
                        if (!_dicCuentasBanc_Cli.ContainsKey(lcBanc_Cli))
                            _dicCuentasBanc_Cli.Add(lcBanc_Cli, loDB._Linia);
                    }
                }

                // The combo list is rebuilt from the dictionary keys in their enumeration order.
                List<object> lcCombo = new List<object>();

                foreach (string lcNombre in _dicCuentasBanc_Cli.Keys)
                {
                    lcCombo.Add(lcNombre);
                }

                // The list replaces the combo values of the visible account column defined in
                // crearEstructura.
                this._ListDefCampos["_Banc_CliVisual"]._ComboValues = lcCombo;
            }

            #endregion

        }
    }
}
