/*
 * Keeps a company group's new fiscal year settings in three parts: general options, document
 * counters and data-transfer items. All three are written as XML into one string, each part
 * wrapped in its own marker tags. ConstructorPrivado gives every part the same GrupoEmpresa and a
 * back-reference to this object. The parts use that reference for screen mode, condition checks
 * and the extension hooks that decide visibility. _Deserialize cuts the string at the markers,
 * loads each part and merges counters and transfer items with the embedded default resources
 * according to each default item's ElementState. It falls back to those defaults when a part is
 * absent. _CopyTo writes the combined string to other groups' NUEVOEJER column, and the
 * scheduled-task methods create or cancel an automatic task by comparing the loaded process type
 * with the current one.
 */
using CallaBex.S50.Addons;
using CallaBex.S50.NuevoEjercicio.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.db;
using brinoria.objetos;
using brinoria.interficies;
using CallaBex.S50.Update;
using static CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.TraspasoDatos;
using static CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.General;
using System.Net.NetworkInformation;
using System.IO;
using brinoria.usuario;
using brinoria.functions;
using CallaBex.S50.NuevoEjercicio.Properties;

/// <summary>
/// Configuración del grupo de empresas
/// </summary>
namespace CallaBex.S50.NuevoEjercicio
{
    /// <summary>
    /// Root object that owns the three configuration parts. They exist only after
    /// ConstructorPrivado has run, so an instance built without a group code keeps _General,
    /// _Contadores and _TraspasoDatos null until _SetGrupoEmpAct is called.
    /// </summary>
    public class GrupoEmpConfig
    {
        #region Tipos que componen la configuración
        /// <summary>
        /// Flat general settings, serialized with XmlSerializer using its own type. Members marked
        /// XmlIgnore (the UI control, the loaded snapshot, the group and the parent) are therefore
        /// left out of the stored XML.
        /// </summary>
        public class General
        {
            /// <summary>
            /// Read from the items of the embedded default lists during the merges in
            /// DeserializaContadores and DeserializaTraspasoDatos. New inserts a missing item,
            /// Modified overwrites the stored item's definition, Deleted marks it for removal, and
            /// NoChanges leaves it alone.
            /// </summary>
            public enum ElementState
            {
                NoChanges,
                New,
                Modified,
                Deleted
            }
            /// <summary>
            /// Stored in _Tipoproceso as a decimal; by declaration order Manualmente is 0 and
            /// Automáticamente is 1, which are the literal values
            /// _CrearTareaProgramadaNuevoEjercicio compares against.
            /// </summary>
            public enum _TiposProceso
            {
                Manualmente,
                Automáticamente
            }
            private brinoria.ewbase.GrupoEmpresa _privateGrupoempresa;
            /// <summary>
            /// Instance produced by the last _Deserialize, kept as a snapshot of the stored values.
            /// _CrearTareaProgramadaNuevoEjercicio compares its _Tipoproceso with the current one.
            /// While it is null, because nothing stored was loaded, task creation returns without
            /// doing anything.
            /// </summary>
            [XmlIgnore()] public GrupoEmpConfig.General _GeneralCopia;
            /// <summary>
            /// Settings screen refreshed through _Binding after loading or resetting and locked
            /// through _Bloquear_Controles; every use checks for null, so General also works
            /// without a screen attached.
            /// </summary>
            [XmlIgnore()] public CallaBex.S50.NuevoEjercicio.UserControls.GupoEmpConfigNuevoEjer _GupoEmpNuevoEjer;
            [XmlIgnore()]
            public brinoria.ewbase.GrupoEmpresa _GrupoEmpresa
            {
                get { return this._privateGrupoempresa; }
                // Assigning a non-null group overwrites the backup path with the group's
                // _RutaLocalCopia. The group must therefore be assigned before stored data is
                // loaded, as ConstructorPrivado does, or a loaded path would be replaced.
                set
                {
                    this._privateGrupoempresa = value;
                    if (this._privateGrupoempresa != null)
                    {
                        this._privateRutacopiaseguridad = this._GrupoEmpresa._RutaLocalCopia;
                    }
                }
            }
            /// <summary>
            /// Back-reference to the owning configuration, set by ConstructorPrivado.
            /// </summary>
            [XmlIgnore()] public GrupoEmpConfig _GrupoEmpConfig { get; set; }

            /// <summary>
            /// Defaults used for a fresh instance, including the instances XmlSerializer builds
            /// inside _Deserialize: process day 31 December and notification day 1 December of the
            /// current year, and backup, opening entry, initial stock, extend offers and template
            /// transfer switched on. _New and _Deserialize later set the notification day to 15
            /// December.
            /// </summary>
            public General()
            {
                this._privateGrupo = string.Empty;
                DateTime ldFecha = DateTime.Now;
                // Only the date part is kept, so the default process day carries a time of 00:00,
                // which becomes the scheduled hour and minute if it is never changed.
                ldFecha = ldFecha.Date;
                this._privateDiaproceso = new DateTime(ldFecha.Year, 12, 31);
                ldFecha = DateTime.Now.Date;
                this._privateDianotificacion = new DateTime(ldFecha.Year, 12, 1);
                this._privateMailnotificacion = string.Empty;
                this._privateCopiaseguridad = true;
                this._privateRutacopiaseguridad = string.Empty;
                this._privateAsientoapertura = true;
                this._privateStockinicial = true;
                this._privateExtenderofertas = true;
                this._privateTraspasarPlanificacionesPlantillasDocumentos = true;
            }

            private string _privateGrupo;
            public string _Grupo
            {
                get { return this._privateGrupo; }
                set { this._privateGrupo = value; }
            }

            /// <summary>
            /// Holds a _TiposProceso value as a number: 0 for manual and 1 for automatic
            /// processing.
            /// </summary>
            private decimal _privateTipoproceso;
            public decimal _Tipoproceso
            {
                get { return this._privateTipoproceso; }
                set { this._privateTipoproceso = value; }
            }

            private DateTime _privateDiaproceso;
            public DateTime _Diaproceso
            {
                get { return this._privateDiaproceso; }
                set { this._privateDiaproceso = value; }
            }

            private DateTime _privateDianotificacion;
            public DateTime _Dianotificacion
            {
                get { return this._privateDianotificacion; }
                set { this._privateDianotificacion = value; }
            }

            private bool _privateNotificarmail;
            public bool _Notificarmail
            {
                get { return this._privateNotificarmail; }
                set { this._privateNotificarmail = value; }
            }

            private string _privateMailnotificacion;
            public string _Mailnotificacion
            {
                get { return this._privateMailnotificacion; }
                set { this._privateMailnotificacion = value; }
            }

            private bool _privateCopiaseguridad;
            public bool _Copiaseguridad
            {
                get { return this._privateCopiaseguridad; }
                set { this._privateCopiaseguridad = value; }
            }

            private string _privateRutacopiaseguridad;
            public string _Rutacopiaseguridad
            {
                get { return this._privateRutacopiaseguridad; }
                set { this._privateRutacopiaseguridad = value; }
            }

            private bool _privateAsientoapertura;
            public bool _Asientoapertura
            {
                get { return this._privateAsientoapertura; }
                set { this._privateAsientoapertura = value; }
            }

            private bool _privateStockinicial;
            public bool _Stockinicial
            {
                get { return this._privateStockinicial; }
                set { this._privateStockinicial = value; }
            }

            private bool _privateInicialStock0;
            public bool _InicialStock0
            {
                get { return this._privateInicialStock0; }
                set { this._privateInicialStock0 = value; }
            }

            private bool _privateInicialLotes0;
            public bool _InicialLotes0
            {
                get { return this._privateInicialLotes0; }
                set { this._privateInicialLotes0 = value; }
            }

            private bool _privateExtenderofertas;
            public bool _Extenderofertas
            {
                get { return this._privateExtenderofertas; }
                set { this._privateExtenderofertas = value; }
            }

            private bool _privateTraspasarhistoricoofertas;
            public bool _Traspasarhistoricoofertas
            {
                get { return this._privateTraspasarhistoricoofertas; }
                set { this._privateTraspasarhistoricoofertas = value; }
            }

            private bool _privateTraspasarPlanificacionesPlantillasDocumentos;
            public bool _TraspasarPlanificacionesPlantillasDocumentos
            {
                get { return this._privateTraspasarPlanificacionesPlantillasDocumentos; }
                set { this._privateTraspasarPlanificacionesPlantillasDocumentos = value; }
            }

            /// <summary>
            /// Raised only while _Deserialize is copying stored values into this instance and
            /// lowered at the end.
            /// </summary>
            public bool _IsLoading = false;

            /// <summary>
            /// Resets every field to blank values, deserializes a separate General from the XML,
            /// keeps it in _GeneralCopia and copies each property back. The XML instance was built
            /// by the parameterless constructor, so any element missing from the XML keeps that
            /// constructor's default, and that default is what gets copied. The method returns
            /// true; malformed XML surfaces as an exception from XmlSerializer.Deserialize.
            /// </summary>
            public bool _Deserialize(string serializedData)
            {
                bool lbDatosOk = true;

                this._IsLoading = true;

                // These resets are all overwritten by the property copy below; only _Grupo is not
                // reset here and is copied later like the rest.
                this._Tipoproceso = 0;
                DateTime ldFecha = DateTime.Now;
                ldFecha = ldFecha.Date;
                this._Diaproceso = new DateTime(ldFecha.Year, 12, 31);
                ldFecha = DateTime.Now.Date;
                this._Dianotificacion = new DateTime(ldFecha.Year, 12, 15);
                this._Notificarmail = false;
                this._Mailnotificacion = string.Empty;
                this._Copiaseguridad = false;
                this._Rutacopiaseguridad = string.Empty;
                this._Asientoapertura = false;
                this._Stockinicial = false;
                this._InicialStock0 = false;
                this._InicialLotes0 = false;
                this._Extenderofertas = false;
                this._Traspasarhistoricoofertas = false;
                this._TraspasarPlanificacionesPlantillasDocumentos = true;

                var loSerializer = new XmlSerializer(typeof(General));
                var loTextReader = new StringReader(serializedData);
                // The result is a new object whose XmlIgnore members are null, so it carries only
                // the stored values and never a screen or group link.
                _GeneralCopia = (General)loSerializer.Deserialize(loTextReader);

                this._Grupo = this._GeneralCopia._Grupo;
                this._Tipoproceso = this._GeneralCopia._Tipoproceso;
                this._Diaproceso = this._GeneralCopia._Diaproceso;
                this._Dianotificacion = this._GeneralCopia._Dianotificacion;
                this._Notificarmail = this._GeneralCopia._Notificarmail;
                this._Mailnotificacion = this._GeneralCopia._Mailnotificacion;
                this._Copiaseguridad = this._GeneralCopia._Copiaseguridad;
                this._Rutacopiaseguridad = this._GeneralCopia._Rutacopiaseguridad;
                this._Asientoapertura = this._GeneralCopia._Asientoapertura;
                this._Stockinicial = this._GeneralCopia._Stockinicial;
                this._InicialStock0 = this._GeneralCopia._InicialStock0;
                this._InicialLotes0 = this._GeneralCopia._InicialLotes0;
                this._Extenderofertas = this._GeneralCopia._Extenderofertas;
                this._Traspasarhistoricoofertas = this._GeneralCopia._Traspasarhistoricoofertas;
                this._TraspasarPlanificacionesPlantillasDocumentos = this._GeneralCopia._TraspasarPlanificacionesPlantillasDocumentos;

                // Pushes the freshly loaded values into the bound screen controls, if a screen is
                // attached.
                if (this._GupoEmpNuevoEjer != null)
                {
                    this._GupoEmpNuevoEjer._Binding();
                }


                this._IsLoading = false;

                return lbDatosOk;
            }

            /// <summary>
            /// Fills the defaults for a configuration with nothing stored: manual processing and
            /// the current year's end dates. Backup, opening entry, initial stock, zero initial
            /// lots, extend offers and template transfer are switched on. _GrupoEmpresa must be
            /// set, because its backup path is read without a null check. Returns true.
            /// </summary>
            public bool _New()
            {
                bool lbDatosOk = true;

                // For an enum, GetHashCode returns its underlying integer, so this stores 0.
                this._Tipoproceso = _TiposProceso.Manualmente.GetHashCode();
                DateTime ldFecha = DateTime.Now;
                ldFecha = ldFecha.Date;
                this._Diaproceso = new DateTime(ldFecha.Year, 12, 31);
                ldFecha = DateTime.Now.Date;
                this._Dianotificacion = new DateTime(ldFecha.Year, 12, 15);
                this._Notificarmail = false;
                this._Mailnotificacion = string.Empty;
                this._Copiaseguridad = true;
                this._Rutacopiaseguridad = string.Empty;

                this._Asientoapertura = true;
                this._Stockinicial = true;
                this._InicialStock0 = false;
                this._InicialLotes0 = true;
                this._Extenderofertas = true;
                this._Traspasarhistoricoofertas = false;
                this._TraspasarPlanificacionesPlantillasDocumentos = true;

                // The group's own local backup path wins; only when it is blank is a folder built
                // and created under the server path.
                if (!String.IsNullOrWhiteSpace(this._GrupoEmpresa._RutaLocalCopia))
                    this._Rutacopiaseguridad = this._GrupoEmpresa._RutaLocalCopia;
                else
                {
                    // Convert.ToString of a null variable gives an empty string, in which case the
                    // combined path below becomes relative: COPIASEG followed by the group code.
                    string lcPath = Convert.ToString(global::brinoria.global.EW_GLOBAL._GetVariable("wc_iniServidor")).Trim();
                    // Example: a server path of C:\Srv and group code G1 give C:\Srv\COPIASEG\G1;
                    // Directory.CreateDirectory does nothing if the folder already exists.
                    string lcPath2 = Path.Combine(lcPath, "COPIASEG", _GrupoEmpresa._Codigo);
                    Directory.CreateDirectory(lcPath2);
                    this._Rutacopiaseguridad = lcPath2;
                }

                if (this._GupoEmpNuevoEjer != null)
                    this._GupoEmpNuevoEjer._Binding();

                return lbDatosOk;
            }

            /// <summary>
            /// Serializes this instance with XmlSerializer for its runtime type; the output is the
            /// XML that _Deserialize reads back, with XmlIgnore members omitted.
            /// </summary>
            public string _Serialize()
            {
                string lcSerializedData = string.Empty;

                XmlSerializer loSerializer = new XmlSerializer(this.GetType());

                using (StringWriter textWriter = new StringWriter())
                {
                    loSerializer.Serialize(textWriter, this);
                    lcSerializedData = textWriter.ToString();
                }

                return lcSerializedData;
            }


            /// <summary>
            /// Passes the read-only flag to the attached general settings screen; without a screen
            /// it does nothing.
            /// </summary>
            public void _Bloquear_Controles(bool tlReadOnly)
            {
                if (this._GupoEmpNuevoEjer != null)
                {
                    this._GupoEmpNuevoEjer._BloquearControles(tlReadOnly);
                }
            }

            /// <summary>
            /// The only validation for the general part: enabling email notification with a blank
            /// address fails and sets error_message. Otherwise error_message is left untouched and
            /// the result is true.
            /// </summary>
            public bool _Save_Before(ref string error_message)
            {
                bool llResult = true;

                if (this._Notificarmail && String.IsNullOrWhiteSpace(this._Mailnotificacion))
                {
                    error_message = "Ha activado notificar por email el aviso para la creación de nuevo ejercicio. Debe indicar una dirección de correo electrónico.";
                    llResult = false;
                }
                return llResult;
            }
        }//General

        /// <summary>
        /// Counter definitions kept in a BindingList so a grid can bind to them. Only that list is
        /// serialized, so the group, parent and screen references never reach the XML.
        /// </summary>
        public class Contadores : IEnumerable<Contadores.Contador>
        {
            //Contexto
            private brinoria.ewbase.GrupoEmpresa _privateGrupoempresa;
            /// <summary>
            /// Counters screen; _Deserialize points its grid at this object after every load, and
            /// _Bloquear_Controles forwards to it.
            /// </summary>
            public CallaBex.S50.NuevoEjercicio.UserControls.GrupoEmpContadores _GrupoEmpContadores;

            /// <summary>
            /// Replaced with a new list on every _Deserialize, so a reference taken to the old list
            /// no longer reflects the current counters.
            /// </summary>
            public BindingList<Contador> _Items = new BindingList<Contador>();
            /// <summary>
            /// Stops at the first null entry, so LINQ queries over this object, such as the merge
            /// in DeserializaContadores, ignore every item after a null. The non-generic enumerator
            /// below does not stop.
            /// </summary>
            public IEnumerator<Contador> GetEnumerator()
            {
                foreach (var item in this._Items)
                {
                    if (item == null)
                    {
                        break;
                    }
                    yield return item;
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this._Items.GetEnumerator();
            }
            /// <summary>
            /// The 'as' cast turns any argument that is not a Contador into null, and that null is
            /// added to the list.
            /// </summary>
            public void Add(Object contador)
            {
                this._Items.Add(contador as Contadores.Contador);
            }
            public Contadores.Contador Add()
            {
                Contadores.Contador detalle = new Contadores.Contador();
                this._Items.Add(detalle);
                return detalle;
            }
            /// <summary>
            /// The setter inserts instead of replacing: assigning this[2] pushes the current item 2
            /// down to index 3 and makes the list one longer.
            /// </summary>
            public Contadores.Contador this[int index]
            {
                get { return this._Items[index]; }
                set { this._Items.Insert(index, value); }
            }

            #region Contexto

            /// <summary>
            /// Group context, assigned by ConstructorPrivado.
            /// </summary>
            public brinoria.ewbase.GrupoEmpresa _GrupoEmpresa
            {
                get { return this._privateGrupoempresa; }
                set
                {
                    this._privateGrupoempresa = value;
                }
            }

            public GrupoEmpConfig _GrupoEmpConfig { get; set; }
            #endregion

            #region Métodos
            /// <summary>
            /// Nuvea empresa
            /// </summary>
            public bool _New()
            {
                // Loads the embedded default counter list through _Deserialize, so defaults get
                // the same visibility and addon passes as stored data. Returns true.
                _Items.Clear();

                string serializedData = Resources.Contadores;
                this._Deserialize(serializedData);

                return true;
            }


            /// <summary>
            /// Serializes only _Items as BindingList&lt;Contador&gt;, the same type _Deserialize
            /// reads, so the two round-trip.
            /// </summary>
            public string _Serialize()
            {
                string lcSerializedData = string.Empty;

                XmlSerializer loSerializer = new XmlSerializer(this._Items.GetType());

                using (StringWriter textWriter = new StringWriter())
                {
                    loSerializer.Serialize(textWriter, this._Items);
                    lcSerializedData = textWriter.ToString();
                }

                return lcSerializedData;
            }

            /// <summary>
            /// Passes the read-only flag to the attached counters screen, if any.
            /// </summary>
            public void _Bloquear_Controles(bool tlReadOnly)
            {
                if (this._GrupoEmpContadores != null)
                {
                    this._GrupoEmpContadores._BloquearControles(tlReadOnly);
                }
            }

            /// <summary>
            /// Replaces _Items with the stored list, then runs three passes: edition and condition
            /// visibility, merging of counters offered by installed addons, and addon
            /// configuration. Because visibility runs first, addon counters end up with the
            /// _Visible supplied by the addon, which the merge sets on new and existing entries.
            /// Returns true; malformed XML throws.
            /// </summary>
            public bool _Deserialize(string serializedData)
            {
                bool lbDatosOk = true;

                var serializer = new XmlSerializer(typeof(BindingList<Contador>));
                using (var reader = new StringReader(serializedData))
                {
                    _Items = (BindingList<Contador>)serializer.Deserialize(reader);
                }

                ComprobarRestricciones();

                ContadoresAddons();

                ContadoresAddonsConfig();

                if (_GrupoEmpContadores != null)
                {
                    // The grid was bound to the list just replaced, so it is pointed at this
                    // object again to see the new items.
                    this._GrupoEmpContadores._MantegridContadores._Contadores = this;
                }

                return lbDatosOk;
            }

            /// <summary>
            /// For each counter, the current edition (_SaborCallevan) selects one pair of flags.
            /// The Grupo flag counts on the group screen and the Asistente flag in the wizard, and
            /// an edition not listed hides the counter. Example: Standard edition in the wizard
            /// with _StandardAsistente true and condition !wl_tpv leaves the counter visible only
            /// when the TPV module is absent. Without a parent configuration, as for the temporary
            /// list built during merging, nothing is changed.
            /// </summary>
            public void ComprobarRestricciones()
            {
                //Actualizar el campo visible según las restricciones para cada opción
                if (this._GrupoEmpConfig == null) return;

                foreach (var contador in this._Items)
                {
                    bool llVisible = false;

                    switch (global::brinoria.global.EW_GLOBAL._SaborCallevan)
                    {
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.Premium:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && contador._PremiumGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && contador._PremiumAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.Standard:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && contador._StandardGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && contador._StandardAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.Essential:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && contador._EssentialGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && contador._EssentialAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.PremiumSoloConta:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && contador._PremiumSoloContaGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && contador._PremiumSoloContaAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.StandardSoloConta:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && contador._StandarSoloContaGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && contador._StandarSoloContaAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.EssentialSoloConta:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && contador._EssentialSoloContaGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && contador._EssentialSoloContaAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.AsesorContable:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && contador._AsesorFiscalGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && contador._AsesorFiscalAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.Torbetro:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && contador._TorbetroGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && contador._TorbetroAsistente));
                            break;
                        default:
                            llVisible = false;
                            break;
                    }

                    // Counters contributed by an addon are shown whatever the edition flags say;
                    // the condition and the final hook can still hide them.
                    if (!string.IsNullOrWhiteSpace(contador._NombreAddon))
                    {
                        llVisible = true;
                    }

                    //Evaluar la condición
                    if (llVisible && this._GrupoEmpConfig._VisualizandoEn == VisualizarEn.Asistente && !string.IsNullOrWhiteSpace(contador._Condicion))
                        llVisible = this._GrupoEmpConfig._EvaluarCondicion(contador._Condicion);

                    // Runs for every counter, visible or not, before the final visibility
                    // decision, and may rewrite its data type.
                    this._GrupoEmpConfig._ContadorActualizarCampos(contador);

                    //Llamada para que el desarrollo externo pueda sobrescribir la opción visible
                    contador._Visible = this._GrupoEmpConfig._ContadorEvaluarCondicionAdicional(contador, llVisible);
                }
            }

            #region Contadores de módulos

            /// <summary>
            /// Fetches the counters that installed addons declare and first prunes stored addon
            /// counters no longer offered. It then matches each offered counter to a stored one by
            /// Addon, Nombre, Tabla and Campo, ignoring case. Unmatched counters are appended;
            /// matched ones take the addon name, visibility and, when supplied, the data type.
            /// </summary>
            private void ContadoresAddons()
            {
                List<IAperturaContador> lstContadoresAddons = AddonsController.Instance.Methods.AperturaContadores();

                RevisarContadoresAddons(lstContadoresAddons);

                // Pruning has already run; RevisarContadoresAddons handles a null or empty list
                // itself by removing every stored addon counter.
                if (lstContadoresAddons == null || lstContadoresAddons.AsEnumerable().Count() == 0)
                    return;

                foreach (var loContadorAddon in lstContadoresAddons)
                {
                    Contador loContadorExistente = (from a in this._Items.AsEnumerable().ToList()
                                                    where string.Compare(a._Addon, loContadorAddon._Addon, true) == 0 &&
                                                    string.Compare(a._Nombre, loContadorAddon._Nombre, true) == 0 &&
                                                    string.Compare(a._Tabla, loContadorAddon._Tabla, true) == 0 &&
                                                    string.Compare(a._Campo, loContadorAddon._Campo, true) == 0
                                                    select a).FirstOrDefault();

                    if (loContadorExistente == null)
                    {
                        this._Items.Add(new Contador(loContadorAddon));
                    }
                    else
                    {
                        loContadorExistente._NombreAddon = loContadorAddon._NombreAddon;
                        loContadorExistente._Visible = loContadorAddon._Visible;

                        // A blank type from the addon keeps the stored type, and a non-blank one
                        // replaces both the internal and the displayed type.
                        if (!string.IsNullOrWhiteSpace(loContadorAddon._TipoDato))
                        {
                            loContadorExistente._TipoDatoVisible = loContadorExistente._TipoDato = loContadorAddon._TipoDato;
                        }
                    }
                }
            }

            /// <summary>
            /// Counters carrying an addon name are collected into a separate list first, so
            /// removing them from _Items inside the loop does not disturb the iteration. Each one
            /// is dropped when no addon counter is offered at all, or when none matches it on the
            /// four keys ignoring case.
            /// </summary>
            private void RevisarContadoresAddons(List<IAperturaContador> tlstContadorAddons)
            {
                List<Contador> lstContadoresAddon = (from a in this._Items.AsEnumerable()
                                                     where !string.IsNullOrWhiteSpace(a._NombreAddon)
                                                     select a).ToList();

                if (lstContadoresAddon == null || lstContadoresAddon.AsEnumerable().Count() == 0)
                    return;

                foreach (var loContadorAddon in lstContadoresAddon)
                {
                    if (tlstContadorAddons == null || tlstContadorAddons.AsEnumerable().Count() == 0)
                    {
                        this._Items.Remove(loContadorAddon);
                    }
                    else
                    {
                        var loContador = (from a in tlstContadorAddons.AsEnumerable()
                                          where string.Compare(a._Addon, loContadorAddon._Addon, true) == 0 &&
                                          string.Compare(a._Nombre, loContadorAddon._Nombre, true) == 0 &&
                                          string.Compare(a._Tabla, loContadorAddon._Tabla, true) == 0 &&
                                          string.Compare(a._Campo, loContadorAddon._Campo, true) == 0
                                          select a).Count();

                        if (loContador == 0)
                            this._Items.Remove(loContadorAddon);
                    }
                }
            }

            /// <summary>
            /// Builds one configuration entry per counter from its name, start type, number and
            /// disabled message, and keeps clones as the starting snapshot. The live entries go to
            /// the addons through AperturaContadoresConfig, which may change them, and
            /// ActualizarContadores then writes back the ones an addon claimed.
            /// </summary>
            private void ContadoresAddonsConfig()
            {
                List<IAperturaContadorConfig> lstContadores = new List<IAperturaContadorConfig>();

                this._Items.AsEnumerable().ToList().ForEach(detalle => lstContadores.Add(new brinoria.ewbase.AperturaContadorConfig(detalle._Nombre, detalle._Contador, detalle._Numero, detalle._MensajeDeshabilitado)));
                var lstContadoresIni = new List<IAperturaContadorConfig>();

                lstContadores.ForEach(detalle => lstContadoresIni.Add(((brinoria.ewbase.AperturaContadorConfig)detalle)._Clonar()));

                AddonsController.Instance.Methods.AperturaContadoresConfig(lstContadores);

                ActualizarContadores(lstContadores, lstContadoresIni);

            }

            /// <summary>
            /// Selects every edited entry whose _Modulo was set, taking its values from the edited
            /// list; entries left without a module are not applied.
            /// </summary>
            private void ActualizarContadores(List<IAperturaContadorConfig> lstContadores, List<IAperturaContadorConfig> lstContadoresIni)
            {

                var contadorModificados = (from origen in lstContadores.AsEnumerable()
                                           join destino in lstContadoresIni.AsEnumerable() on origen._Nombre equals destino._Nombre into leftJoin
                                           from c in leftJoin.DefaultIfEmpty()
                                           where origen._Modulo != null
                                           select new brinoria.ewbase.AperturaContadorConfig(origen._Nombre, origen._MensajeDeshabilitado, origen._Inicializar, origen._ValorPersonalizado, origen._Modulo)).ToList();


                if (contadorModificados == null || contadorModificados.Count == 0)
                    return;

                foreach (var loContadorMod in contadorModificados)
                {
                    // Matched by exact name and only the first counter with that name is updated.
                    var loContador = (from x in this._Items.AsEnumerable() where x._Nombre == loContadorMod._Nombre select x).FirstOrDefault();
                    if (loContador != null)
                    {
                        // The entry's _Inicializar becomes the counter's _Contador, its custom
                        // value becomes _Numero, and the module's _Nombre2 is recorded as
                        // _NombreAddonConfig.
                        loContador._Contador = (int)loContadorMod._Inicializar;
                        loContador._Numero = loContadorMod._ValorPersonalizado;
                        loContador._MensajeDeshabilitado = loContadorMod._MensajeDeshabilitado;
                        loContador._NombreAddonConfig = loContadorMod._Modulo._Nombre2;
                    }
                }
            }

            #endregion
            #endregion


            #region Clases

            /// <summary>
            /// One counter row. The eight flag pairs, one per edition with Asistente and Grupo
            /// variants, are read only by ComprobarRestricciones. _State matters only in the
            /// embedded default list, where it drives the merge in DeserializaContadores.
            /// </summary>
            public class Contador
            {
                public int _Contador { get; set; }
                public long _Numero { get; set; }

                public bool _PremiumAsistente { get; set; }
                public bool _PremiumGrupo { get; set; }

                public bool _StandardAsistente { get; set; }
                public bool _StandardGrupo { get; set; }

                public bool _EssentialAsistente { get; set; }
                public bool _EssentialGrupo { get; set; }

                public bool _PremiumSoloContaAsistente { get; set; }
                public bool _PremiumSoloContaGrupo { get; set; }

                public bool _StandarSoloContaAsistente { get; set; }
                public bool _StandarSoloContaGrupo { get; set; }

                public bool _EssentialSoloContaAsistente { get; set; }
                public bool _EssentialSoloContaGrupo { get; set; }

                public bool _AsesorFiscalAsistente { get; set; }
                public bool _AsesorFiscalGrupo { get; set; }

                public bool _TorbetroAsistente { get; set; }
                public bool _TorbetroGrupo { get; set; }

                public string _TipoDato { get; set; } = "";
                public string _TipoDatoVisible { get; set; } = "";
                public string _Nombre { get; set; } = "";
                public string _Condicion { get; set; } = "";
                public bool _Visible { get; set; }

                public string _Tabla { get; set; }
                public string _Campo { get; set; }
                public short _Longitud { get; set; }
                public short _TipoDoc { get; set; }
                public string _NombreAddon { get; set; }
                public string _MensajeDeshabilitado { get; set; } = "";
                public string _NombreAddonConfig { get; set; } = "";

                public string _Addon { get; set; }

                public ElementState _State { get; set; }
                /// <summary>
                /// Parameterless constructor that XmlSerializer needs to rebuild counters from XML.
                /// </summary>
                public Contador()
                {
                }

                /// <summary>
                /// Builds a row from an addon counter. When the addon gives no data type, its addon
                /// name is used for both type fields, so the counter is listed under that name.
                /// </summary>
                public Contador(brinoria.interficies.IAperturaContador toContador)
                {
                    _TipoDatoVisible = string.IsNullOrWhiteSpace(toContador._TipoDato) ? toContador._NombreAddon : toContador._TipoDato;
                    _TipoDato = _TipoDatoVisible;
                    _NombreAddon = toContador._NombreAddon;
                    _Addon = toContador._Addon;
                    _Nombre = toContador._Nombre;
                    _Visible = toContador._Visible;
                    _Contador = (int)toContador._TipoContador;
                    _Tabla = toContador._Tabla;
                    _Campo = toContador._Campo;
                    _Longitud = toContador._Longitud;
                    _TipoDoc = (short)toContador._TipoDoc;
                }
                /// <summary>
                /// Copies the definition (types, name, flags, condition, table, field, length,
                /// document type, addon data and disabled message). It leaves _Contador, _Numero,
                /// _Visible, _State and _NombreAddonConfig alone, so a Modified merge keeps the
                /// group's own start settings.
                /// </summary>
                public void _CopyPropertiesFrom(Contador contador)
                {
                    this._TipoDato = contador._TipoDato;
                    this._TipoDatoVisible = contador._TipoDatoVisible;
                    this._Nombre = contador._Nombre;

                    this._PremiumAsistente = contador._PremiumAsistente;
                    this._PremiumGrupo = contador._PremiumGrupo;

                    this._StandardAsistente = contador._StandardAsistente;
                    this._StandardGrupo = contador._StandardGrupo;

                    this._EssentialAsistente = contador._EssentialAsistente;
                    this._EssentialGrupo = contador._EssentialGrupo;

                    this._PremiumSoloContaAsistente = contador._PremiumSoloContaAsistente;
                    this._PremiumSoloContaGrupo = contador._PremiumSoloContaGrupo;

                    this._StandarSoloContaAsistente = contador._StandarSoloContaAsistente;
                    this._StandarSoloContaGrupo = contador._StandarSoloContaGrupo;

                    this._EssentialSoloContaAsistente = contador._EssentialSoloContaAsistente;
                    this._EssentialSoloContaGrupo = contador._EssentialSoloContaGrupo;

                    this._AsesorFiscalAsistente = contador._AsesorFiscalAsistente;
                    this._AsesorFiscalGrupo = contador._AsesorFiscalGrupo;

                    this._TorbetroAsistente = contador._TorbetroAsistente;
                    this._TorbetroGrupo = contador._TorbetroGrupo;

                    this._Condicion = contador._Condicion;

                    this._Tabla = contador._Tabla;
                    this._Campo = contador._Campo;
                    this._Longitud = contador._Longitud;
                    this._TipoDoc = contador._TipoDoc;
                    this._NombreAddon = contador._NombreAddon;
                    this._Addon = contador._Addon;
                    this._MensajeDeshabilitado = contador._MensajeDeshabilitado;
                }
            }

            /// <summary>
            /// Start options whose Description texts are the display labels; declaration order
            /// gives the values 0 to 3.
            /// </summary>
            public enum TiposInicioContador
            {
                [Description("Comenzar desde 0")]
                Comenzar0,
                [Description("Inicio del periodo")]
                InicioPeriodo,
                [Description("Continuar del año anterior")]
                ContinuarAñoAnterior,
                [Description("Valor personalizado")]
                Manual
            }

            #endregion
        }//Contadores

        /// <summary>
        /// Data-transfer items with the same list, serialization and visibility pattern as
        /// Contadores, but keyed by _Clave and with no addon merging.
        /// </summary>
        public class TraspasoDatos : IEnumerable<Dato>
        {
            //Contexto
            private brinoria.ewbase.GrupoEmpresa _privateGrupoempresa;
            /// <summary>
            /// Transfer screen; _Deserialize points its grid at this object after each load.
            /// </summary>
            public CallaBex.S50.NuevoEjercicio.UserControls.GrupoEmpTraspasoDatos _GrupoEmpTraspasoDatos;

            /// <summary>
            /// Replaced with a new list on every _Deserialize, exactly like the counters list.
            /// </summary>
            public BindingList<Dato> _Items = new BindingList<Dato>();
            /// <summary>
            /// Stops at the first null item, so LINQ over this object, including the merge by
            /// _Clave, ignores anything after it.
            /// </summary>
            public IEnumerator<Dato> GetEnumerator()
            {
                foreach (var item in this._Items)
                {
                    if (item == null)
                    {
                        break;
                    }
                    yield return item;
                }
            }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this._Items.GetEnumerator();
            }
            /// <summary>
            /// A non-Dato argument becomes null through the 'as' cast and is added as null.
            /// </summary>
            public void Add(Object dato)
            {
                this._Items.Add(dato as Dato);
            }
            public Dato Add()
            {
                Dato detalle = new Dato();
                this._Items.Add(detalle);
                return detalle;
            }
            /// <summary>
            /// As with the counters, assigning through the indexer inserts and shifts the existing
            /// item down instead of replacing it.
            /// </summary>
            public Dato this[int index]
            {
                get { return this._Items[index]; }
                set { this._Items.Insert(index, value); }
            }

            #region Contexto

            public brinoria.ewbase.GrupoEmpresa _GrupoEmpresa
            {
                get { return this._privateGrupoempresa; }
                set
                {
                    this._privateGrupoempresa = value;
                }
            }

            public GrupoEmpConfig _GrupoEmpConfig { get; set; }

            #endregion

            #region Métodos

            /// <summary>
            /// Nuvea empresa
            /// </summary>
            public bool _New()
            {
                // Loads the embedded default transfer list through _Deserialize, which also
                // applies visibility. Returns true.
                _Items.Clear();

                string serializedData = Resources.TraspasoDatos;
                this._Deserialize(serializedData);

                return true;
            }


            /// <summary>
            /// Serializes only _Items as BindingList&lt;Dato&gt;, matching the type _Deserialize
            /// expects.
            /// </summary>
            public string _Serialize()
            {
                string lcSerializedData = string.Empty;

                XmlSerializer loSerializer = new XmlSerializer(this._Items.GetType());

                using (StringWriter textWriter = new StringWriter())
                {
                    loSerializer.Serialize(textWriter, this._Items);
                    lcSerializedData = textWriter.ToString();
                }

                return lcSerializedData;
            }

            /// <summary>
            /// Passes the read-only flag to the attached transfer screen, if any.
            /// </summary>
            public void _Bloquear_Controles(bool tlReadOnly)
            {
                if (this._GrupoEmpTraspasoDatos != null)
                {
                    this._GrupoEmpTraspasoDatos._BloquearControles(tlReadOnly);
                }
            }
            /// <summary>
            /// Replaces the list with the stored items, applies visibility and re-points the grid,
            /// which was bound to the old list. Returns true; malformed XML throws.
            /// </summary>
            public bool _Deserialize(string serializedData)
            {
                bool lbDatosOk = true;

                var serializer = new XmlSerializer(typeof(BindingList<Dato>));
                using (var reader = new StringReader(serializedData))
                {
                    _Items = (BindingList<Dato>)serializer.Deserialize(reader);
                }
                ComprobarRestricciones();

                if (_GrupoEmpTraspasoDatos != null)
                {
                    this._GrupoEmpTraspasoDatos._ManteGridTraspasarDatos._TraspasoDatos = this;
                }

                return lbDatosOk;
            }

            /// <summary>
            /// Same edition and screen flag selection as for counters, without the addon override.
            /// In the wizard a visible item's condition can still hide it, _DatoActualizarCampos
            /// leaves items unchanged, and _DatoEvaluarCondicionAdicional sets the final _Visible.
            /// Without a parent configuration nothing is changed.
            /// </summary>
            public void ComprobarRestricciones()
            {
                //Actualizar el campo visible según las restricciones para cada opción
                if (this._GrupoEmpConfig == null) return;

                foreach (var datoTraspaso in this._Items)
                {
                    bool llVisible = false;

                    switch (global::brinoria.global.EW_GLOBAL._SaborCallevan)
                    {
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.Premium:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && datoTraspaso._PremiumGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && datoTraspaso._PremiumAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.Standard:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && datoTraspaso._StandardGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && datoTraspaso._StandardAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.Essential:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && datoTraspaso._EssentialGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && datoTraspaso._EssentialAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.PremiumSoloConta:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && datoTraspaso._PremiumSoloContaGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && datoTraspaso._PremiumSoloContaAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.StandardSoloConta:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && datoTraspaso._StandarSoloContaGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && datoTraspaso._StandarSoloContaAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.EssentialSoloConta:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && datoTraspaso._EssentialSoloContaGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && datoTraspaso._EssentialSoloContaAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.AsesorContable:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && datoTraspaso._AsesorFiscalGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && datoTraspaso._AsesorFiscalAsistente));
                            break;
                        case global::brinoria.global.EW_GLOBAL.SaboresCallevan.Torbetro:
                            llVisible = ((this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.GrupoEmpresa && datoTraspaso._TorbetroGrupo) || (this._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente && datoTraspaso._TorbetroAsistente));
                            break;
                        default:
                            llVisible = false;
                            break;
                    }

                    //Evaluar la condición
                    if (llVisible && this._GrupoEmpConfig._VisualizandoEn == VisualizarEn.Asistente && !string.IsNullOrWhiteSpace(datoTraspaso._Condicion))
                        llVisible = this._GrupoEmpConfig._EvaluarCondicion(datoTraspaso._Condicion);

                    this._GrupoEmpConfig._DatoActualizarCampos(datoTraspaso);

                    //Llamada para que el desarrollo externo pueda sobrescribir la opción visible
                    datoTraspaso._Visible = this._GrupoEmpConfig._DatoEvaluarCondicionAdicional(datoTraspaso, llVisible);
                }
            }

            #endregion

            #region Clases

            /// <summary>
            /// One transfer item; _Clave is the only key used to match stored items with the
            /// defaults.
            /// </summary>
            public class Dato
            {
                public string _Clave { get; set; } = "";
                public int _PresentarDetalle { get; set; }
                public int _Traspasar { get; set; }
                public string _TipoDato { get; set; } = "";
                public string _TipoDatoVisible { get; set; } = "";
                public string _Nombre { get; set; } = "";
                public string _Descripcion { get; set; } = "";
                public string _Observaciones { get; set; } = "";

                public bool _PremiumAsistente { get; set; }
                public bool _PremiumGrupo { get; set; }

                public bool _StandardAsistente { get; set; }
                public bool _StandardGrupo { get; set; }

                public bool _EssentialAsistente { get; set; }
                public bool _EssentialGrupo { get; set; }

                public bool _PremiumSoloContaAsistente { get; set; }
                public bool _PremiumSoloContaGrupo { get; set; }

                public bool _StandarSoloContaAsistente { get; set; }
                public bool _StandarSoloContaGrupo { get; set; }

                public bool _EssentialSoloContaAsistente { get; set; }
                public bool _EssentialSoloContaGrupo { get; set; }

                public bool _AsesorFiscalAsistente { get; set; }
                public bool _AsesorFiscalGrupo { get; set; }

                public bool _TorbetroAsistente { get; set; }
                public bool _TorbetroGrupo { get; set; }

                public string _Condicion { get; set; } = "";

                public bool _Visible { get; set; }

                /// <summary>
                /// Starts at 1 for new items; _CopyPropertiesFrom never copies it, so a stored
                /// value survives a Modified merge.
                /// </summary>
                public int _PresentarDetalleDoc { get; set; } = 1;
                public ElementState _State { get; set; }

                /// <summary>
                /// Copies descriptive fields, the flags, the condition and _PresentarDetalle. It
                /// does not copy _Clave, _Traspasar, _PresentarDetalleDoc, _Visible or _State, so
                /// the group's transfer choice survives a Modified merge.
                /// </summary>
                public void _CopyPropertiesFrom(TraspasoDatos.Dato dato)
                {
                    this._TipoDato = dato._TipoDato;
                    this._TipoDatoVisible = dato._TipoDatoVisible;
                    this._Nombre = dato._Nombre;
                    this._Descripcion = dato._Descripcion;
                    this._PresentarDetalle = dato._PresentarDetalle;
                    this._Observaciones = dato._Observaciones;

                    this._PremiumAsistente = dato._PremiumAsistente;
                    this._PremiumGrupo = dato._PremiumGrupo;

                    this._StandardAsistente = dato._StandardAsistente;
                    this._StandardGrupo = dato._StandardGrupo;

                    this._EssentialAsistente = dato._EssentialAsistente;
                    this._EssentialGrupo = dato._EssentialGrupo;

                    this._PremiumSoloContaAsistente = dato._PremiumSoloContaAsistente;
                    this._PremiumSoloContaGrupo = dato._PremiumSoloContaGrupo;

                    this._StandarSoloContaAsistente = dato._StandarSoloContaAsistente;
                    this._StandarSoloContaGrupo = dato._StandarSoloContaGrupo;

                    this._EssentialSoloContaAsistente = dato._EssentialSoloContaAsistente;
                    this._EssentialSoloContaGrupo = dato._EssentialSoloContaGrupo;

                    this._AsesorFiscalAsistente = dato._AsesorFiscalAsistente;
                    this._AsesorFiscalGrupo = dato._AsesorFiscalGrupo;

                    this._TorbetroAsistente = dato._TorbetroAsistente;
                    this._TorbetroGrupo = dato._TorbetroGrupo;

                    this._Condicion = dato._Condicion;
                }
            }

            /// <summary>
            /// Labels for the integer _Traspasar: NoTraspasar is 0 and Traspasar is 1 by
            /// declaration order.
            /// </summary>
            public enum TrapasarDato
            {
                [Description("No")]
                NoTraspasar,
                [Description("Si")]
                Traspasar
            }

            #endregion
        }//TraspasoDatos

        #endregion


        #region Propiedades
        /// <summary>
        /// The screen the configuration is shown on. It decides which flag of each pair
        /// ComprobarRestricciones reads and whether conditions are evaluated. Visibility is
        /// computed while loading, so the mode must be set before _Deserialize or _New.
        /// </summary>
        public enum VisualizarEn
        {
            GrupoEmpresa,
            Asistente
        }

        /// <summary>
        /// Set only by ConstructorPrivado; null before that.
        /// </summary>
        public General _General { get; set; }
        public Contadores _Contadores { get; set; }
        public TraspasoDatos _TraspasoDatos { get; set; }
        /// <summary>
        /// Screen identifier handed to the automatic task when it is created.
        /// </summary>
        public string _PantallaAuto = "NUEVOEJERCICIOAUTO";

        //Contexto
        public brinoria.ewbase.GrupoEmpresa _GrupoEmpresa;
        /// <summary>
        /// Static, so one value is shared by every instance in the process.
        /// </summary>
        public static bool _ModoEdicion = false;
        /// <summary>
        /// Raised by _New when the group has _LinkForm set, then shown and cleared once by
        /// _GrupoEmp_Save_After.
        /// </summary>
        private bool MostrarMensajeConfiguracionCopiada = false;
        public VisualizarEn _VisualizandoEn = VisualizarEn.GrupoEmpresa;
        #endregion

        #region Constructor

        public GrupoEmpConfig()
        {
            // With a blank current group code the parts stay null, and the caller must use
            // _SetGrupoEmpAct before anything else.
            if (!string.IsNullOrWhiteSpace(CallaBex.S50.NuevoEjercicio.Config._GrupoEmpAct))
            {
                ConstructorPrivado(new brinoria.ewbase.GrupoEmpresa(CallaBex.S50.NuevoEjercicio.Config._GrupoEmpAct));
            }
        }

        public GrupoEmpConfig(brinoria.ewbase.GrupoEmpresa grupoempresa)
        {
            ConstructorPrivado(grupoempresa);
        }

        /// <summary>
        /// Rebuilds all three parts for the given group code, dropping anything loaded and any
        /// screen links, since the new General has no _GupoEmpNuevoEjer.
        /// </summary>
        public void _SetGrupoEmpAct(string codigogrupo)
        {
            ConstructorPrivado(new brinoria.ewbase.GrupoEmpresa(codigogrupo));
        }

        /// <summary>
        /// The group goes to General first, and its setter copies the group's backup path into the
        /// new defaults. Each part also gets the back-reference it needs for screen mode,
        /// conditions and hooks during later loads.
        /// </summary>
        private void ConstructorPrivado(brinoria.ewbase.GrupoEmpresa grupoempresa)
        {
            this._GrupoEmpresa = grupoempresa;

            this._General = new General();
            this._General._GrupoEmpresa = grupoempresa;
            this._General._GrupoEmpConfig = this;

            this._Contadores = new Contadores();
            this._Contadores._GrupoEmpresa = grupoempresa;
            this._Contadores._GrupoEmpConfig = this;

            this._TraspasoDatos = new TraspasoDatos();
            this._TraspasoDatos._GrupoEmpresa = grupoempresa;
            this._TraspasoDatos._GrupoEmpConfig = this;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Produces the stored format: for each non-blank part, an opening marker, a newline, the
        /// XML, a newline, the closing marker and a newline. The readers skip exactly the opening
        /// marker plus two characters, which matches a two-character newline, so this layout must
        /// not change. The transfer part uses the marker TraspasoDatos, not TraspasoDatosData.
        /// </summary>
        public string _Serialize()
        {
            string loSerializedData = "";

            string lcGeneralData = this._General._Serialize();
            if (!string.IsNullOrWhiteSpace(lcGeneralData))
            {
                loSerializedData += "<GeneralData>" + Environment.NewLine + lcGeneralData + Environment.NewLine + "</GeneralData>" + Environment.NewLine;
            }

            string lcContadoresData = this._Contadores._Serialize();
            if (!string.IsNullOrWhiteSpace(lcContadoresData))
            {
                loSerializedData += "<ContadoresData>" + Environment.NewLine + lcContadoresData + Environment.NewLine + "</ContadoresData>" + Environment.NewLine;
            }

            string lcTraspasoDatosData = this._TraspasoDatos._Serialize();
            if (!string.IsNullOrWhiteSpace(lcTraspasoDatosData))
            {
                loSerializedData += "<TraspasoDatos>" + Environment.NewLine + lcTraspasoDatosData + Environment.NewLine + "</TraspasoDatos>" + Environment.NewLine;
            }

            return loSerializedData;
        }

        public void _GrupoEmp_Save_After()
        {
            // Menu reconfiguration runs after every group save, whether or not a message is
            // pending.
            CallaBex.S50.NuevoEjercicio.Config._ConfigurarMenuEjercicios();
            if (this.MostrarMensajeConfiguracionCopiada)
            {
                // The message reports the active group's code as the source of the copied
                // configuration; the flag is cleared so it appears only once.
                var lcGrupo = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual();
                brinoria.functions.FUNCTIONS._MessageBox("Se ha copiado la configuración de nuevo ejercicio del grupo activo (" + lcGrupo + ")." + Environment.NewLine
                                                        + "Recuerde revisar la configuración para el nuevo grupo.", "Nuevo ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.MostrarMensajeConfiguracionCopiada = false;
            }
        }

        public bool _Deserialize(string serializedData)
        {
            // The non-short-circuit & runs all three loaders left to right even if one fails. The
            // counter and transfer loaders return true after falling back to defaults, so a false
            // result in practice means the general markers were missing.
            return this._Deserialize_General(serializedData) & this.DeserializaContadores(serializedData) & this.DeserializaTraspasoDatos(serializedData);
        }

        /// <summary>
        /// Extracts the counters part; if found, loads it and merges the embedded defaults into it.
        /// If missing, it loads the defaults instead. Then every counter marked Deleted is removed,
        /// whichever path was taken.
        /// </summary>
        private bool DeserializaContadores(string serializedData)
        {
            var llContinuar = false;
            var lnStartIndex = 0;
            var lcDataContadores = serializedData;

            lnStartIndex = lcDataContadores.IndexOf("<ContadoresData>");
            if (lnStartIndex > -1)
            {
                // Skips the marker (16 characters) and the newline after it: a marker at index 0
                // gives a content start of 18. The newline before the closing marker stays in the
                // substring, where XmlSerializer reads it as whitespace.
                lnStartIndex += "<ContadoresData>".Length + 2;

                var lnEndIndex = lcDataContadores.IndexOf("</ContadoresData>");
                if (lnEndIndex > -1)
                {
                    // Turns the closing marker's position into a length: closing marker at 500
                    // with a start of 18 gives 482 characters.
                    lnEndIndex -= lnStartIndex;
                    lcDataContadores = lcDataContadores.Substring(lnStartIndex, lnEndIndex);

                    llContinuar = this._Contadores._Deserialize(lcDataContadores);
                }
                if (llContinuar)
                {
                    // The defaults are loaded into a standalone Contadores with no parent, so its
                    // visibility pass changes nothing, although the addon passes still run on it.
                    GrupoEmpConfig.Contadores loContadoresConfiguracion = new Contadores();
                    loContadoresConfiguracion._Deserialize(Resources.Contadores);

                    // Starts as a Contador that is not in the list, so IndexOf returns -1 and the
                    // first inserted default goes to index 0. Each later insert goes right after
                    // the last matched or inserted counter. Example: defaults A (stored), B (New,
                    // missing) and C put B right after A.
                    GrupoEmpConfig.Contadores.Contador loContadorAnterior = new Contadores.Contador();
                    foreach (var loContadorConfDefecto in loContadoresConfiguracion._Items)
                    {
                        // Matches on Addon, Nombre, Tabla, Campo and TipoDato with exact,
                        // case-sensitive comparison, ignoring stored counters already marked
                        // Deleted.
                        var loContadorGrupo = this._Contadores.Where(c => c._Addon == loContadorConfDefecto._Addon && c._Nombre == loContadorConfDefecto._Nombre && c._Tabla == loContadorConfDefecto._Tabla && c._Campo == loContadorConfDefecto._Campo && c._TipoDato == loContadorConfDefecto._TipoDato && c._State != ElementState.Deleted).FirstOrDefault();
                        if (loContadorGrupo == null)
                        {
                            // A missing default is added only when it is marked New; missing
                            // defaults in any other state are skipped.
                            if (loContadorConfDefecto._State == ElementState.New)
                            {
                                int liIndex = 0;
                                if (loContadorAnterior != null)
                                {
                                    liIndex = this._Contadores._Items.IndexOf(loContadorAnterior) + 1;
                                }

                                this._Contadores._Items.Insert(liIndex, loContadorConfDefecto);
                                // The default object itself is moved into the group's list and
                                // marked NoChanges, so it is saved as an ordinary counter.
                                loContadorConfDefecto._State = ElementState.NoChanges;

                                loContadorAnterior = loContadorConfDefecto;
                            }
                        }
                        else
                        {
                            loContadorAnterior = loContadorGrupo;

                            // Modified defaults overwrite the stored definition but keep its start
                            // values (see _CopyPropertiesFrom); Deleted defaults mark the stored
                            // counter for the removal pass below.
                            switch (loContadorConfDefecto._State)
                            {
                                case ElementState.NoChanges:
                                    break;
                                case ElementState.New:
                                    break;
                                case ElementState.Modified:
                                    loContadorGrupo._CopyPropertiesFrom(loContadorConfDefecto);
                                    loContadorGrupo._State = ElementState.NoChanges;
                                    break;
                                case ElementState.Deleted:
                                    loContadorGrupo._State = ElementState.Deleted;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            // Reached when the markers are missing or the stored load returned false; the embedded
            // defaults replace the list.
            if (!llContinuar)
            {
                lcDataContadores = Resources.Contadores;
                llContinuar = this._Contadores._Deserialize(lcDataContadores);
            }

            //Solo deben ser visibles los contadores indicados en la configuración general
            if (llContinuar)
            {
                for (int i = this._Contadores._Items.Count - 1; i >= 0; i--)
                {
                    // Walked from the end so RemoveAt does not shift items not yet visited; this
                    // also drops defaults marked Deleted in the fallback path.
                    if (this._Contadores._Items[i]._State == ElementState.Deleted) 
                    {
                        this._Contadores._Items.RemoveAt(i);
                    }
                }
            }
            return llContinuar;
        }

        /// <summary>
        /// Same extract, merge and fallback sequence as the counters, keyed only by _Clave. Deleted
        /// items are pruned only after a merge with stored data; after a fallback to defaults,
        /// nothing is removed.
        /// </summary>
        private bool DeserializaTraspasoDatos(string serializedData)
        {
            var llContinuar = false;
            var lnStartIndex = 0;
            var lcDataTraspasoDatos = serializedData;

            lnStartIndex = lcDataTraspasoDatos.IndexOf("<TraspasoDatos>");
            if (lnStartIndex > -1)
            {
                // The marker is 15 characters long, so a marker at index 0 gives a content start
                // of 17 after the newline.
                lnStartIndex += "<TraspasoDatos>".Length + 2;

                var lnEndIndex = lcDataTraspasoDatos.IndexOf("</TraspasoDatos>");
                if (lnEndIndex > -1)
                {
                    lnEndIndex -= lnStartIndex;
                    lcDataTraspasoDatos = lcDataTraspasoDatos.Substring(lnStartIndex, lnEndIndex);

                    llContinuar = this._TraspasoDatos._Deserialize(lcDataTraspasoDatos);
                }
                if (llContinuar)
                {
                    GrupoEmpConfig.TraspasoDatos loTraspasoConfiguracion = new TraspasoDatos();
                    loTraspasoConfiguracion._Deserialize(Resources.TraspasoDatos);


                    // Not in the list, so IndexOf gives -1 and the first new item is inserted at
                    // index 0; later ones follow the last matched or inserted item.
                    GrupoEmpConfig.TraspasoDatos.Dato loTraspasoAnterior = new TraspasoDatos.Dato();
                    foreach (var loDatoConfDefecto in loTraspasoConfiguracion._Items)
                    {
                        // Exact, case-sensitive key match; unlike the counters merge, items
                        // already marked Deleted can still match.
                        var loDatoGrupo = this._TraspasoDatos.Where((d) => d._Clave == loDatoConfDefecto._Clave).FirstOrDefault();
                        if (loDatoGrupo == null)
                        {
                            if (loDatoConfDefecto._State == ElementState.New)
                            {
                                int liIndex = 0;
                                if (loTraspasoAnterior != null)
                                {
                                    liIndex = this._TraspasoDatos._Items.IndexOf(loTraspasoAnterior) + 1;
                                }
                                loDatoConfDefecto._State = ElementState.NoChanges;
                                this._TraspasoDatos._Items.Insert(liIndex, loDatoConfDefecto);

                                loTraspasoAnterior = loDatoConfDefecto;
                            }
                        }
                        else
                        {
                            loTraspasoAnterior = loDatoGrupo;

                            switch (loDatoConfDefecto._State)
                            {
                                case ElementState.NoChanges:
                                    break;
                                case ElementState.New:
                                    break;
                                case ElementState.Modified:
                                    loDatoGrupo._CopyPropertiesFrom(loDatoConfDefecto);
                                    loDatoGrupo._State = ElementState.NoChanges;
                                    break;
                                case ElementState.Deleted:
                                    // Marks the stored item for the backwards removal loop that
                                    // follows the merge.
                                    loDatoGrupo._State = ElementState.Deleted;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    //Solo deben ser visibles los datos indicados en la configuración general
                    for (int i = this._TraspasoDatos._Items.Count - 1; i >= 0; i--)
                    {
                        // Walked from the end so RemoveAt does not shift items not yet visited.
                        if (this._TraspasoDatos._Items[i]._State == ElementState.Deleted)
                        {
                            this._TraspasoDatos._Items.RemoveAt(i);
                        }
                    }
                }
            }

            if (!llContinuar)
            {
                lcDataTraspasoDatos = Resources.TraspasoDatos;
                llContinuar = this._TraspasoDatos._Deserialize(lcDataTraspasoDatos);
            }

            return llContinuar;
        }

        /// <summary>
        /// Loads the general part from between its markers ("&lt;GeneralData&gt;" is 13 characters,
        /// so content starts at 15 when the marker is at 0). When the markers are absent it applies
        /// General._New, which needs the group, and returns false. In that case _GeneralCopia keeps
        /// its previous value, null for a fresh configuration.
        /// </summary>
        public bool _Deserialize_General(string serializedData)
        {
            var llContinuar = false;
            var lnStartIndex = 0;
            var lcDataGeneral = serializedData;

            lnStartIndex = lcDataGeneral.IndexOf("<GeneralData>");
            if (lnStartIndex > -1)
            {
                lnStartIndex += "<GeneralData>".Length + 2;

                var lnEndIndex = lcDataGeneral.IndexOf("</GeneralData>");
                if (lnEndIndex > -1)
                {
                    lnEndIndex -= lnStartIndex;
                    lcDataGeneral = lcDataGeneral.Substring(lnStartIndex, lnEndIndex);

                    llContinuar = this._General._Deserialize(lcDataGeneral);
                }
            }

            if (!llContinuar)
            {
                this._General._New();
            }

            return llContinuar;
        }

        #endregion

        //Método para copiar
        public bool _CopyTo(List<string> gruposdestino)
        {
            // Serializes the current configuration once and writes the same string into NUEVOEJER
            // for each target group code. An empty list returns true without serializing. Each
            // update runs even after an earlier one fails, and the result is false if any update
            // failed.
            bool lbDatosOk = true;


            if (gruposdestino.Count == 0)
            {
                return true;
            }

            string lcSerializedData = this._Serialize();

            foreach (string lcCodigodestino in gruposdestino)
            {
                string lcSQL = "Update " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") +
                                " Set NUEVOEJER = " + DB.SQLString(lcSerializedData) + " Where CODIGO = " + DB.SQLString(lcCodigodestino);
                // The &= on bool does not short-circuit, so a failed update does not stop the
                // remaining groups.
                lbDatosOk &= DB.SQLExec(lcSQL);
            }

            return lbDatosOk;
        }

        public bool _New()
        {
            // For a group with a code, copies the active group's stored configuration. The raw
            // text goes into this group and is also loaded, possibly falling back to defaults. A
            // blank backup path is then filled from the active group's local path, or from a
            // folder built for this group, and the configuration is re-serialized so the text
            // holds it. With a blank code nothing happens and the result is true.
            bool lbDatosOk = true;

            if (!string.IsNullOrWhiteSpace(this._GrupoEmpresa._Codigo))
            {
                brinoria.ewbase.GrupoEmpresa loGrupoActual = new brinoria.ewbase.GrupoEmpresa(brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual());
                this._GrupoEmpresa._NuevoEjer = loGrupoActual._NuevoEjer;
                // The result reflects only whether the general part was found in the active
                // group's text.
                lbDatosOk = this._Deserialize(loGrupoActual._NuevoEjer);

                // When the loaded path is not blank, _NuevoEjer keeps the active group's raw text
                // unchanged.
                if (string.IsNullOrWhiteSpace(this._General._Rutacopiaseguridad))
                {
                    if (!string.IsNullOrWhiteSpace(loGrupoActual._RutaLocalCopia))
                        this._General._Rutacopiaseguridad = loGrupoActual._RutaLocalCopia;
                    else
                    {
                        // Same folder rule as General._New, but the folder is named after this
                        // group's code: server path, then COPIASEG, then the code.
                        string lcPath = Convert.ToString(global::brinoria.global.EW_GLOBAL._GetVariable("wc_iniServidor")).Trim();
                        string lcPath2 = Path.Combine(lcPath, "COPIASEG", this._GrupoEmpresa._Codigo);
                        Directory.CreateDirectory(lcPath2);
                        this._General._Rutacopiaseguridad = lcPath2;
                    }

                    if (this._General._GupoEmpNuevoEjer != null)
                        this._General._GupoEmpNuevoEjer._Binding();
                    // Re-serialized so the stored text holds the newly filled backup path.
                    this._GrupoEmpresa._NuevoEjer = this._Serialize();
                }

                // Only groups flagged with _LinkForm get the one-time copy notice on their next
                // save.
                if (this._GrupoEmpresa._LinkForm)
                {
                    this.MostrarMensajeConfiguracionCopiada = true;
                }
            }

            return lbDatosOk;
        }


        public void _Bloquear_Controles(bool tlReadOnly)
        {
            // Only the general part receives the flag here; the counters and transfer parts each
            // have their own _Bloquear_Controles.
            this._General._Bloquear_Controles(tlReadOnly);
        }

        public bool _Save_Before(ref string error_message)
        {
            // Only the general part is validated; its error message is passed straight through.
            bool llResult = true;

            llResult = this._General._Save_Before(ref error_message);

            return llResult;
        }

        /// <summary>
        /// Evalúa una condición en función de su tipo
        /// </summary>
        /// <param name="condicion">condición a evaluar</param>
        public bool _EvaluarCondicion(string condicion)
        {
            // Blank is true, and true or false are matched ignoring case. One leading ! is
            // stripped and applied to the final result. wl_tpv checks for the TPV module. Anything
            // else is looked up as an option flag and, if no flag row exists, handed to
            // Menu50._EvaluarCondicion, where an exception counts as false and is logged. Example:
            // !wl_tpv with the TPV module present evaluates true, then negated, giving false.
            bool llResult = true;

            bool llNegar = false;

            if (string.IsNullOrWhiteSpace(condicion))
            {
                return true; //Si no hay condición, siempre será verdadero
            }

            condicion = condicion.Trim();

            if (condicion.ToLower() == "true")
            {
                return true;
            }
            if (condicion.ToLower() == "false")
            {
                return false;
            }

            // The literals were checked before ! was removed, so !true is not a literal and goes
            // on to the lookups with TRUE as the name.
            if (condicion.Substring(0, 1) == "!")
            {
                condicion = condicion.Substring(1);
                llNegar = true;
            }
            if (condicion.ToLower() == "wl_tpv")
            {
                // Reads a value through DB.SQLValor from the MODULOS table of the COMUNES
                // database; the condition holds only when it trims to TPV.
                llResult = DB.SQLValor("MODULOS", "NOMBRE", "TPV", "NOMBRE", "COMUNES").ToString().Trim() == "TPV";
                llResult = llNegar ? !llResult : llResult;

                return llResult;

            }
            DataTable loTabla = new DataTable();

            // The left join keeps a flag defined in OPCFLAG even without an OPCEMP row, giving a
            // null estado and therefore false. Sorting estado descending puts a true state ahead
            // of false when there are several rows.
            if (DB.SQLExec("Select p.estado From " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " o " +
                "Left join " + DB.SQLDatabase("COMUNES", "OPCEMP") + " p on o.codigo=p.tipo_opc " +
                "Where o.variable = " + DB.SQLString(condicion.ToUpper()) + " Order by p.estado Desc", ref loTabla) && loTabla.Rows.Count > 0)
            {
                if (loTabla.Rows[0]["estado"] != DBNull.Value)
                {
                    llResult = Convert.ToBoolean(loTabla.Rows[0]["estado"]);
                }
                else
                {
                    llResult = false;
                }
            }
            else
            {
                try
                {
                    // Reached when the flag query fails or finds no flag with that name.
                    llResult = brinoria.objetos.Menu50._EvaluarCondicion(condicion, "");
                }
                catch (Exception ex)
                {
                    llResult = false;
                    DB.Registrar_Error(new Exception(ex.Message));
                }

            }
            // The table is disposed on both lookup paths before the negation is applied.
            brinoria.functions.FUNCTIONS._DisposeDatatable(loTabla);

            llResult = llNegar ? !llResult : llResult;
            return llResult;
        }



        #region Contadores

        /// <summary>
        /// Se utiliza para determinar el contador según el seleccionado.
        /// Sirve para punto de desarrollo.
        /// </summary>
        public void _ContadorActualizarCampos(GrupoEmpConfig.Contadores.Contador toContador)
        {
            // The EU/ISP operations counter is compared by trimmed, lowercased name. When its type
            // is exactly Compras, both type fields become Contabilidad, so after every visibility
            // pass it is listed under Contabilidad.
            if (toContador._Nombre.ToLower().Trim() == "operaciones ue/isp"
                && toContador._TipoDato == "Compras")
            {
                toContador._TipoDato = toContador._TipoDatoVisible = "Contabilidad";
            }
        }

        /// <summary>
        /// Se utiliza para determinar visibilidad de un contador según la condición deseada.
        /// Sirve para punto de desarrollo.
        /// </summary>
        public bool _ContadorEvaluarCondicionAdicional(GrupoEmpConfig.Contadores.Contador toContador, bool tlAplica)
        {
            // The four global flags are read on every call, once per counter; a null variable
            // converts to false.
            bool llConceptosFacturables = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ConceptosFacturables"));
            bool llCosteProducto = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_PCostes"));
            bool llProductosTransformados = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ProTran"));
            bool llSolofactura = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("WL_SOLOFACTU"));

            string lcNomContador = toContador._Nombre;
            // The only rule that can turn a counter on: sales budgets in the AsesorContable
            // edition when billable concepts are enabled. Every other rule can only hide a
            // counter.
            if (lcNomContador.ToLower().Trim() == "presupuestos de venta" && brinoria.global.EW_GLOBAL._SaborCallevan == brinoria.global.EW_GLOBAL.SaboresCallevan.AsesorContable && llConceptosFacturables)
            {
                tlAplica = true;
            }
            if (lcNomContador.ToLower().Trim() == "albaranes de transformación" && !llProductosTransformados)
            {
                tlAplica = false;
            }
            if (lcNomContador.ToLower().Trim() == "albaranes de producción" && !llProductosTransformados)
            {
                tlAplica = false;
            }
            if (lcNomContador.ToLower().Trim() == "partes de coste" && !llCosteProducto)
            {
                tlAplica = false;
            }
            // With WL_SOLOFACTU set, both the EU/ISP operations counter and the input VAT order
            // counters are hidden.
            if (lcNomContador.ToLower().Trim() == "operaciones ue/isp" && llSolofactura)
            {
                tlAplica = false;
            }
            if (lcNomContador.ToLower().Trim() == "contadores de orden de iva soportado" && llSolofactura)
            {
                tlAplica = false;
            }
            return tlAplica;
        }

        #endregion

        #region TarjetaEmpresas
        /// <summary>
        /// Se utiliza para determinar el dato según el seleccionado.
        /// Sirve para punto de desarrollo.
        /// </summary>
        public void _DatoActualizarCampos(GrupoEmpConfig.TraspasoDatos.Dato toDato)
        {
        }

        /// <summary>
        /// Se utiliza para determinar visibilidad de un dato según la condición deseada.
        /// Sirve para punto de desarrollo.
        /// </summary>
        public bool _DatoEvaluarCondicionAdicional(GrupoEmpConfig.TraspasoDatos.Dato toDato, bool tlAplica)
        {
            // For transfer items, only the PRESUPUESTOVENTA key in the AsesorContable edition with
            // billable concepts is forced visible; every other item keeps the visibility it was
            // given.
            var llConceptosFacturables = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ConceptosFacturables"));
            if (toDato._Clave.Trim().ToUpper() == "PRESUPUESTOVENTA"
                && brinoria.global.EW_GLOBAL._SaborCallevan == brinoria.global.EW_GLOBAL.SaboresCallevan.AsesorContable
                && llConceptosFacturables)
            {
                tlAplica = true;
            }

            return tlAplica;
        }
        #endregion

        #region TareaProgramada
        public bool _CrearTareaProgramadaNuevoEjercicio(brinoria.usuario.Usuario toSageSystem, string tcGrupo, bool tlEliminarTarea = false)
        {
            // Without a loaded snapshot there is no previous process type to compare, so nothing
            // is scheduled or removed. Always returns true.
            if (this._General == null || this._General._GeneralCopia == null)
            {
                return true;
            }

            // The task is identified by this name, built from the group code, for both creation
            // and deletion; changing the text would leave tasks created under the old name behind.
            string lcTareaNuevoEjercicio = "Creación nuevo ejercicio para el Grupo de Empresas " + tcGrupo;
            string lcDescripcion = "Creación nuevo ejercicio para el grupo de empresas " + tcGrupo + " " + this._GrupoEmpresa._Nombre.Trim() + Environment.NewLine;
            lcDescripcion += " - Ruta ejecución: " + Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio"));

            // Si estaban programadas y se desactiva la opción "Revisar creación automática de nuevo ejercicio", entonces hay que cancelar las tareas programadas
            if (tlEliminarTarea || this._General._GeneralCopia._Tipoproceso == 1 && this._General._Tipoproceso == 0)
            {
                this._BorrarTareaProgramadaNuevoEjercicio(lcTareaNuevoEjercicio);
                return true;
            }

            // Manual before and after: nothing to schedule.
            if (this._General._GeneralCopia._Tipoproceso == 0 && this._General._Tipoproceso == 0)
            {
                return true;
            }

            DateTime ldFechaHora = this._General._Diaproceso;

            // Only the hour is padded: a process time of 09:05 gives 09:5, and the default
            // midnight gives 00:0.
            string lcHora = ldFechaHora.Hour.ToString().PadLeft(2, '0') + ":" + ldFechaHora.Minute.ToString();
            List<int> lnMeses = new List<int> { ldFechaHora.Month };
            List<int> lnDias = new List<int> { ldFechaHora.Day };
            // Reached for manual-to-automatic and automatic-to-automatic changes. The task is
            // scheduled on the single month and day of the process date, for the one group code
            // given.
            Usuario._This._CrearTareaAutomatica(lcTareaNuevoEjercicio, lcDescripcion, this._PantallaAuto, lnMeses, lnDias, null, lcHora, new List<string> { tcGrupo }, true, toSageSystem, true);
            return true;
        }

        public void _BorrarTareaProgramadaNuevoEjercicio(string tcTarea)
        {
            // Deletes the named task only when it exists, so calling this for a group with no task
            // is harmless.
            if (FUNCTIONS._ExisteTarea(tcTarea))
            {
                FUNCTIONS._BorrarTarea(tcTarea);
            }
        }
        #endregion
    }
}
