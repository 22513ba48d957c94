/*
 * Reads and writes a supplier's related records: the default phone, bank accounts, shipping
 * addresses, giros and notes. It also clones a supplier, creates a new one through an explicit
 * transaction, and works out free supplier codes. Most lookups query tables keyed by the current
 * `_Codigo` and return early when it is blank. Bank lookups try the supplier table `banc_pro`
 * first and then the account table `banc_cue`. Cloning runs in two steps: `_Clonar` builds and
 * loads the copy, and `_ClonarAjustesFinales` renews identifiers and duplicates the linked
 * accounting `Cuenta`. Code generation reads the configured prefix and digit length, then scans
 * existing codes for the next free value or a gap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.docscompra
{
    public partial class Proveedor : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, IEntidadComunicado, IProveed, IMante, IGestionTipoIVA, IManteEntidadComunicados

    {

        protected override void _DescargarDatos()
        {
            // The base unload runs first; clearing the cached additional-fields list afterwards
            // makes the next access rebuild it for whatever record is loaded next.
            base._DescargarDatos();
            _oListCamposAdicionales = null;
        }

        public string _TelefonoPredeterminado()
        {
            DataTable tdtTab = new DataTable();
            String lcRetValue = "";

            // With no code loaded, this returns the same 15-space filler used when no default
            // phone exists, so callers always get a fixed-width value.
            if (string.IsNullOrWhiteSpace(this._Codigo)) { return new String(' ', 15); }   // Maximo telefono

            // The default phone is the `telf_pro` row whose `orden` flag is true. If several rows
            // carry the flag, only the first row returned is used.
            DB.SQLExec("SELECT telefono FROM " + DB.SQLDatabase("telf_pro") + " WHERE proveedor=" + DB.SQLString(this._Codigo) + " and orden=" + DB.SQLTrue() + " ", ref tdtTab);
            if (tdtTab.Rows.Count > 0)
            {
                lcRetValue = Convert.ToString(tdtTab.Rows[0]["telefono"]);
            }
            else
            {
                lcRetValue = new String(' ', 15);
            }
            return lcRetValue;
        }

        /// <summary>
        /// Muestra en modo lectura las observaciones del proveedor
        /// </summary>
        /// <returns>Si se han mostrado las observaciones</returns>
        public bool _Show_Observaciones()
        {
            bool llSoloLectura = true;
            string lcObserva = "";

            // Returns false without opening any form when no supplier is loaded or its notes are
            // blank, so true means the dialog was actually shown.
            if (string.IsNullOrWhiteSpace(_Codigo)) { return false; }

            lcObserva = Convert.ToString(_Campo("observacio")).Trim();
            if (string.IsNullOrWhiteSpace(lcObserva)) { return false; }

            brinoria.formul.Forms.frmObserv toObserv = new brinoria.formul.Forms.frmObserv(llSoloLectura)
            {
                _ReadOnly = llSoloLectura,
                _Titulo = "Observaciones del proveedor: " + _Nombre.Trim(),
                _Text = lcObserva
            };
            // The dialog is modal, so this method returns only after the user closes it.
            toObserv._ShowDialog();
            return true;
        }


        // Cuentas de bancos del proveedor
        public Dictionary<String, Object> _Banco(String tcCodigo)
        {
            Dictionary<string, object> tR = new Dictionary<string, object>();

            // An empty code returns an empty dictionary rather than null, so callers can index it
            // without a null check.
            if (string.IsNullOrEmpty(tcCodigo)) { return tR; }
            // Si no lo encontramos en proveedor, lo buscamos en cuentas
            tR = DB.SQLREGValor("banc_pro", new String[] { "proveedor", "codigo" }, new Object[2] { this._Codigo, tcCodigo });
            // A miss in `banc_pro` shows up as a blank `proveedor` value, not as an absent key;
            // only then is the same bank code looked up in `banc_cue`, where the supplier code is
            // stored in the `cuenta` column.
            if (string.IsNullOrWhiteSpace(tR["proveedor"].ToString()))
                tR = DB.SQLREGValor("banc_cue", new String[] { "cuenta", "codigo" }, new Object[2] { this._Codigo, tcCodigo });

            return tR;
        }

        public DataTable _Bancos()
        {
            DataTable ltTab = new DataTable();
            // Both queries select the same columns in the same order, so callers see one shape
            // whichever table supplies the rows.
            DB.SQLExec(" SELECT CODIGO, BANCO, DIRECCION, CODPOS, POBLACION, PROVINCIA, CTABANCO, CTASUCUR, DIGCON, CTACUENTA  " +
                        " FROM " + DB.SQLDatabase("GESTION", "BANC_PRO") + " WHERE PROVEEDOR = " + DB.SQLString(_Codigo) + " ORDER BY ORDEN ASC ", ref ltTab);
            // The `banc_cue` query fills the same table only when the supplier has no rows of its
            // own; rows from the two sources are never mixed.
            if (ltTab.Rows.Count == 0)
            {
                DB.SQLExec(" SELECT CODIGO, BANCO, DIRECCION, CODPOS, POBLACION, PROVINCIA, CTABANCO, CTASUCUR, DIGCON, CTACUENTA  " +
                        " FROM " + DB.SQLDatabase("GESTION", "BANC_CUE") + " WHERE CUENTA = " + DB.SQLString(_Codigo) + " ORDER BY ORDEN ASC ", ref ltTab);
            }
            return ltTab;
        }

        public Dictionary<String, Object> _Banco_Predeterminado()
        {
            Dictionary<string, object> tR = new Dictionary<string, object>();
            // Unlike `_Banco`, this returns null rather than an empty dictionary when no code is
            // loaded.
            if (string.IsNullOrWhiteSpace(_Codigo)) { return null; }
            // The default account is the row whose `orden` flag is true, and the flag value is
            // passed already quoted through `DB.SQLString(true)`. The `banc_cue` fallback below
            // uses the same test on a blank `proveedor` as `_Banco`.
            tR = DB.SQLREGValor("banc_pro", new String[] { "proveedor", "orden" }, new Object[2] { this._Codigo, DB.SQLString(true) });
            // Si no lo encontramos en proveedor, lo buscamos en cuentas
            if (string.IsNullOrWhiteSpace(tR["proveedor"].ToString()))
                tR = DB.SQLREGValor("banc_cue", new String[] { "cuenta", "orden" }, new Object[2] { this._Codigo, DB.SQLString(true) });

            return tR;
        }

        public virtual Proveedor _Clonar()
        {
            // Only the key, table, database and navigation settings are copied, and the copy
            // receives a fresh upper-case GUID. Its field values come from the `_Load` call below,
            // not from this instance.
            var toMant_Destino = new Proveedor
            {
                Navegacion = this.Navegacion,
                _Clave = _Clave,
                _Codigo = this._Codigo,
                _DataBase = _DataBase,
                _lTodos = _lTodos,
                _Tabla = _Tabla,
                // Esto debe salir lo antes posible para evitar errores graves que se pueden producir con objetos extensiones
                _Guid_Id = Guid.NewGuid().ToString().ToUpper()
            };
            // `_Load` reads the record for the copied code, so the clone reflects the stored data
            // rather than any unsaved edits on this instance.
            toMant_Destino._Load();

            return toMant_Destino;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected override ewMante _ClonarAjustesFinales(ewMante origen, ewMante destino)
        {
            // Both casts use `as`, so the code below assumes both the origin and the destination
            // really are `Proveedor` instances.
            Proveedor toMant_Origen = origen as Proveedor;
            Proveedor toMant_Destino = destino as Proveedor;

            // Clonar lista camposAdicionales
            if (toMant_Origen._ListCamposAdicionales != null
                && !string.IsNullOrEmpty(toMant_Origen._ListCamposAdicionales._GetCodigo()))
            {
                // Additional fields are copied only when the origin has a list with a non-empty
                // code. The destination list is reset to null before `_CopyInfo` is called on it.
                toMant_Destino._ListCamposAdicionales = null;
                toMant_Destino._ListCamposAdicionales._CopyInfo(toMant_Origen._ListCamposAdicionales);
            }

            // Renovar identificadores de contactos y teléfonos
            if (toMant_Destino._TRelContacTelefs != null)
            {
                if (toMant_Destino._TRelContacTelefs._Items.Count > 0)
                {
                    // Each contact-phone link in the destination gets a new GUID and fresh created
                    // and modified timestamps, so it is stored as a new row rather than sharing
                    // identity with the origin's rows. Iterating over `ToList()` walks a snapshot
                    // of the items.
                    foreach (var toRegistro in toMant_Destino._TRelContacTelefs._Items.ToList())
                    {
                        toRegistro._Guid_Id = Guid.NewGuid().ToString().ToUpper();
                        toRegistro._Modified = DateTime.Now;
                        toRegistro._Created = DateTime.Now;
                    }
                }
            }

            // Esto debe salir lo antes posible para evitar errores graves que se pueden producir con objetos extensiones
            destino._Guid_Id = Guid.NewGuid().ToString().ToUpper();

            // Insertamos registro cuenta igual con el mismo codigo
            var toCuentaDestino = new brinoria.contabilidad.Cuenta(destino._Codigo);
            // The linked accounting account is cloned from the origin's account and saved under
            // the destination code. It is flagged as coming from a client or supplier before
            // `_Clonar` and `_Save` run.
            var toCuentaOrigen = new brinoria.contabilidad.Cuenta(origen._Codigo);
            toCuentaDestino._VeDeClientProveidor = true;
            toCuentaDestino._Clonar(toCuentaOrigen);
            toCuentaDestino._Save();

            // The transfer-message handler is attached only when `DB._EsPenultimoEjercicio()` is
            // true. Clones made in any other fiscal year never raise these prompts.
            if (DB._EsPenultimoEjercicio())
            {
                destino._OnMessageTraspasoPenultimoEjercicio += this.CuentaDestino__OnMessageTraspasoPenultimoEjercicio;
            }


            return destino;
        }

        /// <summary>
        /// Handles the transfer-to-next-year message. For `Preguntar` it asks Yes/No and returns
        /// true only on Yes. For `Informar` it shows an OK notice and returns true. Any other
        /// action returns true without showing anything.
        /// </summary>
        bool CuentaDestino__OnMessageTraspasoPenultimoEjercicio(enumerations.AccionTraspasoUltimoEjercicio toAccion, bool tbIsNew, String tcNextEjer, String tcCadena)
        {
            var tbRetorno = true;
            if (toAccion == brinoria.enumerations.AccionTraspasoUltimoEjercicio.Preguntar)
            {
                tbRetorno = System.Windows.Forms.DialogResult.Yes == FUNCTIONS._MessageBox(tcCadena, "Duplicar registro", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            }
            else if (toAccion == brinoria.enumerations.AccionTraspasoUltimoEjercicio.Informar)
            {
                FUNCTIONS._MessageBox(tcCadena, "Duplicar registro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }

            return tbRetorno;
        }

        public DataTable _Direcciones()
        {
            // Returns null with no code loaded, and an empty table when the supplier has no
            // addresses. `_Seleccionar_Direccion` uses the result directly.
            if (string.IsNullOrWhiteSpace(_Codigo)) { return null; }

            DataTable ltTab = new DataTable();
            DB.SQLExec("SELECT direccion, codpos, poblacion, provincia, nombre, linea, telefono, pais " +
                        "FROM " + DB.SQLDatabase("ENV_PRO") +
                        " WHERE proveedor = " + DB.SQLString(this._Codigo) + " ORDER BY poblacion", ref ltTab);

            // Captions and read-only flags are set only when rows exist; an empty result keeps the
            // raw column names.
            if (ltTab != null && ltTab.Rows.Count > 0)
            {
                ltTab.Columns["direccion"].Caption = "Dirección";
                ltTab.Columns["direccion"].ReadOnly = true;
                ltTab.Columns["codpos"].Caption = "Cod. Postal";
                ltTab.Columns["codpos"].ReadOnly = true;
                ltTab.Columns["poblacion"].Caption = "Población";
                ltTab.Columns["poblacion"].ReadOnly = true;
                ltTab.Columns["provincia"].Caption = "Provincia";
                ltTab.Columns["provincia"].ReadOnly = true;
                ltTab.Columns["nombre"].Caption = "Contacto";
                ltTab.Columns["nombre"].ReadOnly = true;
                ltTab.Columns["linea"].Caption = "Línea";
                ltTab.Columns["linea"].ReadOnly = true;
                ltTab.Columns["telefono"].Caption = "Teléfono";
                ltTab.Columns["telefono"].ReadOnly = true;
                ltTab.Columns["pais"].Caption = "País";
                ltTab.Columns["pais"].ReadOnly = true;
            }
            return ltTab;
        }

        /// <summary>
        /// Obtener la dirección de envío por defecto del proveedor
        /// </summary>
        /// <returns>Diccionario con la dirección de envío</returns>
        public Dictionary<String, Object> _Direccion_Predeterminada(int tnDireccion = 0)
        {
            Dictionary<String, Object> tR = new Dictionary<string, object>();
            // Returns null with no code loaded. If the lookup finds nothing, the dictionary comes
            // from `DB.SQLREGValor` unchanged.
            if (string.IsNullOrWhiteSpace(_Codigo)) { return null; }

            int tnDireccion_Asociada;
            if (tnDireccion != 0)
                tnDireccion_Asociada = tnDireccion;
            else
                tnDireccion_Asociada = Convert.ToInt32(_Campo("env_pro"));

            // Buscar la direccion por defecto en la datatable "ENV_PRO"
            tR = DB.SQLREGValor("env_pro", new String[] { "proveedor", "linea" }, new Object[2]
                { this._Codigo
                    , DB.SQLString(tnDireccion_Asociada)
                });

            return tR;
        }

        /// <summary>
        /// Muestra un formulario para seleccionar una dirección de entre todas
        /// las direcciones del proveedor consultado
        /// </summary>
        /// <param name="tlTactil">Boolean que indica si se ve en tactil</param>
        /// <returns>Diccionario con la dirección seleccionada</returns>
        public Dictionary<String, Object> _Seleccionar_Direccion(bool tlTactil = false)
        {
            Dictionary<String, Object> toDireccion = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(_Codigo)) { return null; }

            DataTable ltTab = this._Direcciones();
            // `linea` is hidden from the grid but stays in the table, because the chosen row's
            // `LINEA` value is read back after the dialog closes. The `tipo` column is not in the
            // query, so the null-conditional makes its hide a no-op.
            ltTab.Columns["linea"].ExtendedProperties.Add("NoVisible", true);
            ltTab.Columns["tipo"]?.ExtendedProperties.Add("NoVisible", true);

            brinoria.formul.Forms.Seleccionar toSelect = new brinoria.formul.Forms.Seleccionar();
            toSelect.Width = 800;
            toSelect._Ajustar_Alto_A_Registros = false;
            toSelect._Height = 500;
            toSelect._Titulo = "Seleccionar dirección";
            toSelect._DataTable = ltTab;
            if (tlTactil)
                toSelect._TipoFormulario = brinoria.formul._TiposFormulario.Tactil;
            toSelect._ShowDialog();

            // Only an OK result re-reads the full `env_pro` row for the chosen line. If the dialog
            // is cancelled, the method returns the empty dictionary created at the start, not
            // null.
            if (toSelect.DialogResult == DialogResult.OK)
            {
                toDireccion = DB.SQLREGValor("env_pro", new String[] { "proveedor", "linea" }, new Object[2]
                { this._Codigo
                    , DB.SQLString(toSelect._DataRowSelect.Field<int>("LINEA"))
                });
            }
            // The form is disposed only after `_DataRowSelect` has been read.
            toSelect.Dispose();

            return toDireccion;
        }

        /// <summary>
        /// Comprobar Si es proveedor Acreedor
        /// </summary>
        /// <param name="tcCodigo">Codigo de proveedor</param>
        /// <returns>Lo que devuelve NIVEL3 de ese proveedor</returns>
        public bool _Es_ProvAcreed(String tcCodigo)
        {
            // Codes of three characters or fewer return false. Otherwise the `NIVEL3` flag is
            // looked up for the first three characters; for example, "4000012" is looked up as
            // "400".
            if (string.IsNullOrWhiteSpace(tcCodigo) || tcCodigo.Length <= 2) { return false; }

            return Convert.ToBoolean(DB.SQLValor("NIVEL3", "CODIGO", tcCodigo.Substring(0, 3), "PROVEEDOR", "GESTION"));
        }


        /// <summary>
        /// Proveedor._GIROS
        /// </summary>
        public List<Int32> _Giros()
        {
            DataTable tdtTab = new DataTable();
            List<Int32> girosList = new List<Int32>();

            // Returns null with no code loaded. A supplier with no `giro_pro` rows gets an empty
            // list.
            if (string.IsNullOrWhiteSpace(_Codigo)) { return null; }

            DB.SQLExec("SELECT giro FROM " + DB.SQLDatabase("giro_pro") + " WHERE proveedor = " + DB.SQLString(_Codigo) + " ORDER BY giro", ref tdtTab);
            foreach (DataRow giros in tdtTab.Rows)
            {
                girosList.Add(Convert.ToInt32(giros["giro"]));
            }
            return girosList;
        }

        /// <summary>
        /// Proveedor._Giros
        /// </summary>
        public List<LineaGiro> _GirosPrc()
        {
            DataTable tdtTab = new DataTable();
            List<LineaGiro> tlist = new List<LineaGiro>();

            if (string.IsNullOrWhiteSpace(_Codigo)) { return null; }

            DB.SQLExec("SELECT giro, prcreparto FROM " + DB.SQLDatabase("giro_pro") + " WHERE proveedor = " + DB.SQLString(_Codigo) + " ORDER BY giro", ref tdtTab);
            // `_NumGiro` is a position counter starting at 1 in ascending `giro` order, not a
            // stored value. For example, giros 5 and 9 become numbers 1 and 2.
            int liNumGiro = 1;
            foreach (DataRow r in tdtTab.Rows)
            {
                tlist.Add(new LineaGiro { _NumGiro = liNumGiro, _Giro = Convert.ToInt32(r["giro"]), _Porcentaje = Convert.ToDecimal(r["prcreparto"]) });
                ++liNumGiro;
            }

            brinoria.functions.FUNCTIONS._DisposeDatatable(tdtTab);
            return tlist;
        }


        /// <summary>
        /// Método sólo usado para el plugin MayoristasWORK-FACE
        /// </summary>
        /// <param name="tcNombre">Nombre del nuevo proveedor</param>
        /// <param name="tcDireccion">Direccion del nuevo proveedor</param>
        /// <param name="tcCodPost">Código postal del nuevo proveedor</param>
        /// <param name="tcPoblacion">Población del nuevo proveedor</param>
        /// <param name="tcProvincia">Provincia del nuevo proveedor</param>
        /// <param name="tcCif">CIRF del nuevo proveedor</param>
        /// <param name="tcEmail">Email del nuevo proveedor</param>
        /// <param name="tcWeb">Dirección Web del nuevo proveedor</param>
        /// <param name="tcTelefono1">Primer teléfono del nuevo proveedor</param>
        /// <param name="tcTelefono2">Segundo teléfono del nuevo proveedor</param>
        /// <param name="tcFax">FAX del nuevo proveedor</param>
        /// <param name="tcObserva">Observaciones del nuevo proveedor</param>
        /// <param name="tcContacto">Persona de contacto del nuevo proveedor</param>
        /// <param name="tcPais">Nombre del país del nuevo proveedor</param>
        /// <param name="tcHorario">Horario del nuevo proveedor</param>
        /// <param name="tcFacebook">Facebook del nuevo proveedor</param>
        /// <param name="tcTwitter">Twitter del nuevo proveedor</param>
        /// <param name="tcSkype">Skype del nuevo proveedor</param>
        /// <param name="tcDivisa">Código moneda utilizada en el nuevo proveedor</param>
        /// <returns>Si ha insertado o no nuevo registro</returns>
        [Obsolete("A partir de 5 de noviembre 2025. Este método sólo se usaba para la comunidad sage/mayoristas que ya no existe. Para crear proveedores, utilice new Proveedor(codigo), rellene las propiedades y haga un Save", false)]
        public bool _New(string tcNombre = "", string tcDireccion = "", string tcCodPost = "", string tcPoblacion = "",
               string tcProvincia = "", string tcCif = "", string tcEmail = "", string tcWeb = "",
               string tcTelefono1 = "", string tcTelefono2 = "", string tcFax = "", string tcObserva = "", string tcContacto = "", string tcPais = "",
               string tcHorario = "", string tcFacebook = "", string tcTwitter = "", string tcSkype = "", string tcDivisa = "")
        {
            var llOk = false;
            var telfs = new Dictionary<int, string>();
            int liOrden = 0;

            // A blank code is replaced by the next code from `_Obtener_Codigo`. If that code is
            // still blank or already exists, the method returns false before any transaction
            // starts.
            if (string.IsNullOrWhiteSpace(_Codigo))
                _Codigo = this._Obtener_Codigo(_Tipo_Proveedor_New.Siguiente, _Codigo);

            if (string.IsNullOrWhiteSpace(_Codigo) || this._Existe_Registro()) { return false; }
            if (string.IsNullOrWhiteSpace(tcDivisa))
                tcDivisa = _lcMonedaDefecto;

            // Every insert below, including the accounting account, runs inside this transaction
            // and is committed or rolled back together at the end.
            DB.SQLBegin();
            string _query = string.Empty;

            // Tabla proveed
            _query = "insert into " + DB.SQLDatabase("GESTION", "PROVEED") + " (codigo,nombre,direccion,codpost,poblacion," +
                        "provincia,cif,email,http,env_pro,observacio,pais,facebook,twitter,skype,idioma) values (" + DB.SQLString(this._Codigo) + ", " +
                        DB.SQLString(tcNombre) + ", " + DB.SQLString(tcDireccion) + "," + DB.SQLString(tcCodPost) + "," +
                        DB.SQLString(tcPoblacion) + "," + DB.SQLString(tcProvincia) + "," + DB.SQLString(tcCif) + ", " +
                        DB.SQLString(tcEmail) + "," + DB.SQLString(tcWeb) + "," + DB.SQLTrue() + "," + DB.SQLString(tcObserva) + "," +
                        DB.SQLString(tcPais) + "," + DB.SQLString(tcFacebook) + "," + DB.SQLString(tcTwitter) + "," + DB.SQLString(tcSkype) + ", " +
                        DB.SQLString(tcDivisa) + ")";

            // The `PROVEED` insert gates all the rest. If it fails, `llOk` stays false and the
            // transaction is rolled back.
            if (DB.SQLExec(_query))
            {
                llOk = true;
                // Tabla env_pro
                _query = "insert into " + DB.SQLDatabase("GESTION", "ENV_PRO") + " (proveedor, nombre, direccion, " +
                    "codpos, poblacion, provincia,linea, horario) values (" + DB.SQLString(this._Codigo) + "," + DB.SQLString(tcNombre) + "," +
                    DB.SQLString(tcDireccion) + "," + DB.SQLString(tcCodPost) + "," + DB.SQLString(tcPoblacion) + "," +
                    DB.SQLString(tcProvincia) + "," + DB.SQLString(1) + "," + DB.SQLString(tcHorario) + ")";
                if (!DB.SQLExec(_query))
                {
                    _Error_Message = "Error insertando la dirección de envío del proveedor.";
                    llOk = false;
                }
                // Tabla cont_pro
                _query = "insert into " + DB.SQLDatabase("GESTION", "CONT_PRO") + " (proveedor, linea, persona, " +
                        "email, orden, telefono) values (" + DB.SQLString(this._Codigo) + "," + DB.SQLString(1) + "," + DB.SQLString(tcContacto) + "," +
                        DB.SQLString(tcEmail) + "," + DB.SQLTrue() + "," + DB.SQLString(tcTelefono1) + ")";
                if (!DB.SQLExec(_query))
                {
                    _Error_Message = "Error insertando la persona de contacto del proveedor.";
                    llOk = false;
                }


                int i = 1;
                if (!string.IsNullOrWhiteSpace(tcTelefono1))
                {
                    llOk &= this.insertTelfPro(this._Codigo, i, tcTelefono1, "TELÉFONO " + i.ToString(), i == 1);
                    telfs.Add(i, (tcTelefono1.Trim() + "@TELÉFONO " + i.ToString()));
                    ++i;
                }
                if (!string.IsNullOrWhiteSpace(tcTelefono2))
                {
                    llOk &= this.insertTelfPro(this._Codigo, i, tcTelefono2, "TELÉFONO " + i.ToString(), i == 1);
                    telfs.Add(i, (tcTelefono2.Trim() + "@TELÉFONO " + i.ToString()));
                    ++i;
                }
                if (!string.IsNullOrWhiteSpace(tcFax))
                {
                    llOk &= this.insertTelfPro(this._Codigo, i, tcFax, "FAX", i == 1);
                    telfs.Add(i, (tcFax.Trim() + "@FAX"));
                    ++i;
                }

                if (llOk)
                {
                    // Contact-phone links are written only when at least one contact, email or
                    // phone value is present. With no phones, a single placeholder with key 0 and
                    // an empty number and label is added, so one link row still holds the contact
                    // and email.
                    if (!string.IsNullOrWhiteSpace(tcContacto) || !string.IsNullOrWhiteSpace(tcEmail) || !string.IsNullOrWhiteSpace(tcTelefono1) || !string.IsNullOrWhiteSpace(tcTelefono2) || !string.IsNullOrWhiteSpace(tcFax))
                    {
                        if (telfs.Count == 0)
                            telfs.Add(0, "@");

                        foreach (KeyValuePair<int, string> t in telfs)
                        {
                            ++liOrden;
                            string[] var_telf = t.Value.Split('@');
                            string telf = var_telf[0];
                            string telfObs = var_telf[1];

                            // The first link row alone carries the contact name, the email and
                            // `predet`. `lincontpro` is 1 only on that first row and only if the
                            // contact or email is non-blank. `lintelfpro` holds the phone line
                            // number, or 0 for the placeholder.
                            _query = "INSERT INTO " + DB.SQLDatabase("contlf_pro") + "(proveedor, persona, email, telefono, observa, linea, predet, lincontpro, lintelfpro) VALUES(" +
                                DB.SQLString(this._Codigo) + ", " +
                                DB.SQLString(liOrden == 1 ? tcContacto : "") + ", " +
                                DB.SQLString(liOrden == 1 ? tcEmail : "") + ", " +
                                DB.SQLString(telf) + ", " +
                                DB.SQLString(telfObs) + ", " +
                                DB.SQLString(liOrden) + " , " +
                                DB.SQLString(liOrden == 1) + " , " +
                                DB.SQLString(!(string.IsNullOrWhiteSpace(tcContacto + tcEmail) || liOrden != 1) ? 1 : 0) + " , " +
                                DB.SQLString(t.Key) +
                                ")";
                            llOk = llOk && (DB.SQLExec(_query));
                        }
                    };
                }
            }

            //Insertar registro Cuenta
            if (llOk && !_VeDeCuentas)
            {
                using (brinoria.contabilidad.Cuenta contCuenta = new brinoria.contabilidad.Cuenta())
                {
                    contCuenta._VeDeClientProveidor = true;
                    contCuenta._Codigo = this._Codigo; //Debe existir el objeto antes de consultar para que se obtenga el codigo 51899
                    Boolean llExisteCuenta = contCuenta._Existe_Registro();
                    if (!llExisteCuenta)
                    {
                        contCuenta._Codigo = string.Empty;
                        contCuenta._Codigo = this._Codigo;
                        contCuenta._New();
                        contCuenta._Nombre = tcNombre;
                        contCuenta._CIF = tcCif;
                        contCuenta._Moneda = _Moneda;
                        contCuenta._Save();
                    }
                }
            }


            // On success the commit happens before the after-new add-in hook runs. On failure, the
            // error reported is `DB.Error_Message`, set before the rollback.
            if (llOk)
            {
                DB.SQLCommit();
                _Addons_New(TipoExecute.After, _Codigo);
            }
            else
            {
                _Error_Message = DB.Error_Message;
                DB.SQLRollback();
            }

            return llOk;
        }

        public DataTable _FindByCif(string tcCif, string tcAct)
        {
            DataTable tdtTab = new DataTable();
            // Matches CIFs that start with the given text, ignoring case, and excludes the code in
            // `tcAct` so a record is not reported as its own duplicate.
            DB.SQLExec(" Select codigo,nombre,cif "
                + " From " + DB.SQLDatabase("proveed")
                + " Where codigo!=" + DB.SQLString(tcAct)
                + " and upper(CIF) Like " + DB.SQLString(tcCif.ToUpper() + "%"), ref tdtTab);
            return tdtTab;
        }


        /// <summary>
        /// Obtiene el ultimo código con un prefijo determinado. 
        /// Si no hay prefijo obtiene el máximo de todos los códigos que sean numéricos. 
        /// </summary>
        /// <param name="tcPrefijo">Prefijo del código</param>
        /// <returns>El máximo código con el prefijo indicado</returns>
        public string _MaxCodigo(string tcPrefijo)
        {
            string lcCodigo = "";
            DataTable tdtTab = new DataTable();
            // Only codes made entirely of digits are considered, using SQL Server's `[^0-9]`
            // pattern. The result is an empty string when nothing matches, because `max` then
            // returns NULL.
            DB.SQLExec(
                "select max(codigo) as maximo from " + DB.SQLDatabase("gestion", "proveed") +
                " where codigo not like '%[^0-9]%' " +
                (!string.IsNullOrWhiteSpace(tcPrefijo) ? " and codigo like " + DB.SQLString(tcPrefijo.Trim() + "%") : " ")
            , ref tdtTab);
            if (tdtTab.Rows.Count > 0)
            {
                lcCodigo = Convert.ToString(tdtTab.Rows[0]["maximo"]);
            }
            return lcCodigo;
        }

        /// <summary>
        /// Obtiene el primer código o código siguiente con un prefijo determinado. 
        /// </summary>
        /// <param name="tcPrefijo">Prefijo del código</param>
        /// <returns>El primer código libre con el prefijo indicado</returns>
        public string _ObtenerCodigoBorrado(string tcPrefijo)
        {
            string lcCodigo = "";
            DataTable tdtTab = new DataTable();
            // The code length comes from the `wn_digitos` setting. The lowest and highest codes
            // for the prefix are built by padding with 0s and 9s; for example, prefix "400" with 7
            // digits gives "4000000" and "4009999".
            int tnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            String lcCodigoMin = tcPrefijo + new string('0', tnDigitos - tcPrefijo.Length);
            String lcCodigoMax = tcPrefijo + new string('9', tnDigitos - tcPrefijo.Length);
            DB.SQLExec(
                "select codigo from " + DB.SQLDatabase("gestion", "proveed") +
                " where " +
                (!string.IsNullOrWhiteSpace(tcPrefijo) ? " codigo like " + DB.SQLString(tcPrefijo.Trim() + "%") + " and " : " ") +
                " len(codigo)=" + tnDigitos.ToString().Trim() +
                " order by codigo"
            , ref tdtTab);
            if (tdtTab.Rows.Count > 0)
            {
                Boolean lbAddMin = false;
                // The bounds are added only when missing, and then the rows are sorted again. The
                // walk below therefore runs from the lowest to the highest possible code.
                if (tdtTab.Select("codigo=" + DB.SQLString(lcCodigoMin)).Count() == 0)
                {
                    DataRow r = tdtTab.NewRow();
                    r["codigo"] = lcCodigoMin;
                    tdtTab.Rows.Add(r);
                    lbAddMin = true;
                }
                if (tdtTab.Select("codigo=" + DB.SQLString(lcCodigoMax)).Count() == 0)
                {
                    DataRow r = tdtTab.NewRow();
                    r["codigo"] = lcCodigoMax;
                    tdtTab.Rows.Add(r);
                    lbAddMin = true;
                }
                DataView ldv = new DataView(tdtTab);
                if (lbAddMin)
                {
                    ldv.Sort = "codigo ASC";
                }
                tdtTab = ldv.ToTable();
                String lcHuecoEncontrado = "";
                foreach (DataRow r in tdtTab.Rows)
                {
                    // Each row sets the expected next code to its value plus 1, and the first row
                    // that differs from that expectation reveals a gap. For example, for 4000000,
                    // 4000001 and 4000003, the expected value after 4000001 is 4000002, the next
                    // row is 4000003, so 4000002 is returned.
                    if (!string.IsNullOrWhiteSpace(lcHuecoEncontrado) && lcHuecoEncontrado != Convert.ToString(r["codigo"]))
                    {
                        lcCodigo = lcHuecoEncontrado;
                        break;
                    }
                    else
                    {
                        lcHuecoEncontrado = Convert.ToString(Convert.ToInt64(r["codigo"]) + 1);
                    }
                }
                if (string.IsNullOrWhiteSpace(lcCodigo))
                {
                    // When the walk finds no gap, the result is a string of '@' characters of the
                    // configured length instead of a code.
                    lcCodigo = new String('@', tnDigitos);
                }
            }
            else
            {
                // When no code with this prefix and length exists yet, the lowest code for the
                // prefix is returned.
                lcCodigo = tcPrefijo + new string('0', tnDigitos - tcPrefijo.Length);
            }
            return lcCodigo;
        }


        public string _ObtenerNuevoCodigo()
        {
            Proveedor tcProveedor = new Proveedor();
            string lcPrefijo = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
            int tnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            // Only the first three characters of the `wc_proveed` setting are used as the prefix.
            lcPrefijo = lcPrefijo.Substring(0, 3);
            string lcCodigo = "";
            Boolean encontradoNuevoCodigo = false;


            string lcMaxCodigo = tcProveedor._MaxCodigo(lcPrefijo);
            if (string.IsNullOrWhiteSpace(lcMaxCodigo))//Si no hay clientes con ese prefijo debemos empezar a contar
            {
                // With no existing code for the prefix, the search starts one below the lowest
                // code, so the first candidate is the lowest code itself; for example, "4000000"
                // minus 1 gives 3999999, and the first try is 4000000.
                lcMaxCodigo = Convert.ToString(Convert.ToInt64(lcPrefijo + new string('0', tnDigitos - 3)) - 1);
            }
            String codigoMaximoPosible = lcPrefijo + new string('9', tnDigitos - 3);
            // When the highest numeric code already equals the top of the range, such as
            // "4009999", a code made entirely of '9's is returned without any search.
            if (lcMaxCodigo == codigoMaximoPosible)
            {
                lcCodigo = new String('9', tnDigitos);
                return lcCodigo;
            }
            // Up to 11 consecutive codes after the current maximum are tried, each checked with
            // `_Existe_Registro`. If all are taken, a string of '@' characters of the configured
            // length is returned.
            for (int i = 0; i <= 10; i++)
            {
                lcCodigo = Convert.ToString(Convert.ToInt64(lcMaxCodigo) + 1);
                tcProveedor._Codigo = lcCodigo;
                if (!tcProveedor._Existe_Registro())
                {
                    encontradoNuevoCodigo = true;
                    break;
                }
                lcMaxCodigo = lcCodigo;
            }
            if (!encontradoNuevoCodigo)
            {
                lcCodigo = new String('@', tnDigitos);
            }
            return lcCodigo;
        }

        public DataTable _FindByContacto(string tcValue)
        {
            DataTable tdtTab = new DataTable();
            // Matches contacts whose name contains the text anywhere, ignoring case. A supplier
            // with several matching link rows appears once per row.
            DB.SQLExec(" Select p.codigo, p.nombre, c.persona "
                + " From " + DB.SQLDatabase("contlf_pro") + " c "
                + " Inner Join " + DB.SQLDatabase("proveed") + " p On c.proveedor = p.codigo "
                + " Where upper(persona) Like " + DB.SQLString("%" + tcValue.ToUpper() + "%"), ref tdtTab);
            return tdtTab;
        }

        public DataTable _FindByTelefono(string tcValue)
        {
            DataTable tdtTab = new DataTable();
            // Matches phones containing the text anywhere, ignoring case. As with contacts, a
            // supplier can appear once per matching link row.
            DB.SQLExec(" Select p.codigo, p.nombre, c.telefono "
                + " From " + DB.SQLDatabase("contlf_pro") + " c "
                + " Inner Join " + DB.SQLDatabase("proveed") + " p On c.proveedor = p.codigo "
                + " Where upper(telefono) Like " + DB.SQLString("%" + tcValue.ToUpper() + "%"), ref tdtTab);
            return tdtTab;
        }

        public static decimal _CambioPactado(string tcProveedor, string tcDivisa, DateTime tdtFecha)
        {
            // Builds the supplier from its code and delegates to the instance overload with an out
            // parameter, discarding the exchange-rate type it reports.
            Proveedor toProv = new Proveedor(tcProveedor);
            eTipoCambio teTipoCambio = eTipoCambio.Indeterminado;
            return toProv._CambioPactado(tcDivisa, tdtFecha, out teTipoCambio);
        }

        public static decimal _CambioPactado(string tcProveedor, string tcDivisa, DateTime tdtFecha, out eTipoCambio teTipoCambio)
        {
            // Same as the overload above, but the exchange-rate type reported by the instance
            // method is passed back to the caller.
            Proveedor toProv = new Proveedor(tcProveedor);
            return toProv._CambioPactado(tcDivisa, tdtFecha, out teTipoCambio);
        }

        /// <summary>
        /// Devuelve el cambio pactado segun la divisa y fecha indicada
        /// </summary>
        /// <param name="tcDivisa">divisa</param>
        /// <param name="tdtFecha">fecha</param>
        /// <returns></returns>
        public decimal _CambioPactado(string tcDivisa, DateTime tdtFecha)
        {
            // The exchange-rate type starts as `Indeterminado` and is discarded; only the agreed
            // rate is returned.
            eTipoCambio teTipo = eTipoCambio.Indeterminado;
            return this._CambioPactado(tcDivisa, tdtFecha, out teTipo);
        }
    }
}
