/*
 * Keeps an editable list of configuration items for one fiscal model and the current company, each
 * item pairing a type code with a value. The list is read and written through a repository that is
 * created lazily from the model's database code and family. It is loaded once on first access
 * through GarantizarDatosCargados, or explicitly with _Load, then cut down to the type codes the
 * model declares, and that cut runs again before each _Save. Retenciones models keep one value per
 * type through SetValorPorTipo, while Impuestos models keep several values per type through the
 * add, remove and set-list methods. Writes refuse a value already used under a different type and
 * leave the reason in _Mensaje_Error or show it in a message box.
 */
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.articulo;
using brinoria.contabilidad;
using brinoria.empresa;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Derived classes reach the items through the protected accessors, and enumerating an instance
    /// yields the current in-memory list.
    /// </summary>
    public abstract class ConfigModelo : IConfigModelo, IEnumerable<IConfigModeloItem>
    {
        /// <summary>
        /// Assigned only by the constructors; FiltrarClaves reads its key list to decide which item
        /// types are kept.
        /// </summary>
        public readonly ModeloFiscal _Modelo;
        private readonly FamiliaModelo _familiaModelo;
        /// <summary>
        /// Set by _Load; until then any lookup that calls GarantizarDatosCargados triggers a load.
        /// </summary>
        private bool _datosCargados;

        /// <summary>
        /// Resolved from the global wc_empresa variable when the object is built; its code is used
        /// for every repository load and is stamped on each new item.
        /// </summary>
        private Empresa _oEmpresa = Empresa._NewEmpresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));

        public Empresa _Empresa
        {
            get
            {
                return _oEmpresa;
            }
            set
            {
                _oEmpresa = value;
            }
        }

        /// <summary>
        /// Passed to the repository when it is created and on each load, and stamped on every new
        /// item.
        /// </summary>
        private readonly string _CodigoModeloBBDD = string.Empty;
        private readonly string _DescripcionModelo = string.Empty;

        // Parámetro para que el Modelo No provoque el mensaje de error si el controlador está asociado a una ventana o no.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool _LinkForm { get; set; }

        public delegate void _RefreshVisual_Handler(string tcTipo);
        /// <summary>
        /// Raised by SetValorPorTipo with the type code when a value is refused because it is used
        /// in another block, so a bound view can redisplay that type.
        /// </summary>
        public event _RefreshVisual_Handler? _RefreshVisual;
        /// <summary>
        /// Mensaje en caso de error
        /// </summary>
        public string _Mensaje_Error { get; set; }

        /// <summary>
        /// Working list that all edits change in place; Items returns it as is, and the Items
        /// setter replaces it with a new list.
        /// </summary>
        private List<IConfigModeloItem> _listaItems = new List<IConfigModeloItem>(); 
        /// <summary>
        /// Type codes that EsUnTipoExclusivo treats as exclusive; for these a value clash gets the
        /// "specified in another block" message rather than the one naming the other block.
        /// </summary>
        private readonly List<string> _tiposExclusivos = new List<string> { "SER_01", "DEV_ON", "DEV_IS", "DEV_MO", "DED_RE", "DEV_EI", "DED_AD", "SUJ_B1", "NSECDD" };
            
         

     
        private IConfigModeloRepository? _oRepositorio;
        /// <summary>
        /// Created on first use with the model code and family; the setter lets another repository
        /// be supplied before that first use.
        /// </summary>
        private IConfigModeloRepository _Repositorio
        {
            get
            {
                _oRepositorio ??= new ConfigModeloRepository(_CodigoModeloBBDD, _familiaModelo);
                return _oRepositorio;
            }
            set => _oRepositorio = value;
        }

        private IEnumerable<IConfigModeloItem> Items
        {
            get => _listaItems;
            // Copies the given sequence with ToList, so later edits go to the new list and not to
            // the caller's sequence.
            set => _listaItems = value.ToList();
        }

        private ConfigModelo()
        {
        }
    
        public ConfigModelo(ModeloFiscal modelo, string claveModeloBBDD, FamiliaModelo familia) : this()
        {
            _Modelo = modelo;
            _CodigoModeloBBDD = claveModeloBBDD;
            _familiaModelo = familia;
        }

        /// <summary>
        /// Takes the database code, family and description from the model itself instead of from
        /// arguments.
        /// </summary>
        public ConfigModelo(ModeloFiscal modelo) : this()
        {
            _Modelo = modelo;
            _CodigoModeloBBDD = modelo.__CodigoBaseDatos();
            _familiaModelo = modelo.__Familia();
            _DescripcionModelo = modelo.__Nombre();
        }

        /// <summary>
        /// Replaces the whole list with what the repository returns for this model and company,
        /// discarding unsaved edits, then drops types outside the model's key list. It always
        /// returns true, and it sets the flag last so that GarantizarDatosCargados does not load
        /// again.
        /// </summary>
        public bool _Load()
        {
            var items = new List<IConfigModeloItem>();
            var configurcion = _Repositorio.Load(_CodigoModeloBBDD, _Empresa._Codigo);
            if (configurcion.Any())
            {
                items.AddRange(configurcion);
            }
            Items = items;
            FiltrarClaves();
            _datosCargados = true;
            return true;
        }

        /// <summary>
        /// Filters again first, so types outside the model's keys are not passed to the repository.
        /// It saves the list as it is in memory and does not load first; on failure it stores a
        /// fixed message and returns false.
        /// </summary>
        public bool _Save()
        {
            FiltrarClaves();
            var retorno = _Repositorio.Save(Items);
            if (!retorno) _Mensaje_Error = "Se ha producido un error al guardar los datos.";
            return retorno;
        }
        protected int Count()
        {
            return Items.Count();
        }

        protected int Count(Func<IConfigModeloItem, bool> predicate)
        {
            return Items.Count(predicate);
        }

        /// <summary>
        /// Goes through GetOrCreateItemPorTipo, so reading a type that has no item adds an item
        /// with an empty value to the list, and that item is saved later.
        /// </summary>
        protected string GetValorPorTipo(string tipo)
        {
            return GetOrCreateItemPorTipo(tipo)._Valor;
        }

        public IEnumerable<string> GetValoresPorTipo(TipoConfiguracionModeloImpuestos tipo)
        {
            return GetValoresPorTipo(tipo.__Codigo());
        }

        /// <summary>
        /// Returns a new list with the values of every item of the type, or an empty collection
        /// when there are none.
        /// </summary>
        protected IEnumerable<string> GetValoresPorTipo(string tipo)
        {
            var lista = GetAllItemsPorTipo(tipo);

            return lista.Any() ? lista.Select(i => i._Valor).ToList() : [];
        }

        /// <summary>
        /// Replaces all values of a type with the given ones. A repeat within the list, or a clash
        /// with another type, stores a message and leaves the current items untouched. With an
        /// empty list the checks are skipped and the type's items are simply removed.
        /// </summary>
        protected void SetValoresPorTipo(string tipo, IEnumerable<string> valores)
        {
            if (valores.Any())
            {

                // Repeats are detected after trailing spaces are trimmed, so "G1" and "G1 " count
                // as the same value.
                if (ContieneRepetidos(valores))
                {
                    string tipoRepetido = PrimerValorRepetido(valores);
                    _Mensaje_Error = "El tipo " + tipoRepetido + " se ha entrado anteriormente.";
                    return;
                }

                foreach (string valor in valores)
                {
                    if (!ValidacionesValoresExclusivosCorrectas(tipo, valor, out var errorMessage))
                    {
                        _Mensaje_Error = errorMessage;
                        return;
                    }
                }
            }
            // Old items of the type are removed before adding, so the new values are not compared
            // with them. Each add still goes through AddValorPorTipo, which requires the Impuestos
            // family.
            GetAllItemsPorTipo(tipo).ToList().ForEach(e => _listaItems.Remove(e));
            foreach (var valor in valores)
            {
                AddValorPorTipo(tipo, valor);
            }
        }

        /// <summary>
        /// Fails as soon as the value is found under any type other than the given one; exclusivity
        /// and the family only choose the wording of the message. For example, value "G1" stored
        /// under DEV_ON and entered under SER_01 fails with the "specified in another block" text,
        /// because SER_01 is exclusive.
        /// </summary>
        private bool ValidacionesValoresExclusivosCorrectas(string tipo, string valor, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool retorno = true;
            var tiposUtilizados = ObtenerTiposUtilizados();
            // The type itself is left out, so entering a value under its own type is not refused
            // here.
            var tiposOtros = tiposUtilizados.Except(new[] { tipo });

            foreach (var tipoOtro in tiposOtros)
            {
                if (SeUtilizaElValorPorTipo(tipoOtro, valor))
                {
                    if (EsUnTipoExclusivo(tipo) || _familiaModelo == FamiliaModelo.Retenciones)
                    {
                        if (_familiaModelo == FamiliaModelo.Retenciones)
                        {
                            errorMessage = "El " + GetNombreImpuesto() + " introducido se ha especificado en otro bloque. " + Environment.NewLine +
                                              "Únicamente se pueden entrar grupos de contribuyente no relacionados." + Environment.NewLine +
                                              "Si es necesario elimínelo de la configuración donde se haya configurado y podrá añadirlo en este bloque. ";
                        }
                        else
                        {
                            errorMessage = "El tipo de " + GetNombreImpuesto() + " introducido se ha especificado en otro bloque. " + Environment.NewLine +
                                              "Únicamente se pueden entrar tipos de " + GetNombreImpuesto() + " no relacionados." + Environment.NewLine +
                                              "Si es necesario elimínelo de la configuración donde se haya configurado y podrá añadirlo en este bloque. ";
                        }
                    } 
                    else
                    {
                        // The block named is Operaciones no sujetas when the clashing type is
                        // DEV_ON or DEV_IS, and the intra-community services block otherwise.
                        string bloque = tipoOtro.Equals("DEV_ON") || tipoOtro.Equals("DEV_IS") ? "Operaciones no sujetas" : GetNombreImpuesto() + " Devengado y deducible en las adquisiciones intracomunitarias de servicios" ;
                        errorMessage = "El tipo de " + GetNombreImpuesto()+" introducido se ha especificado en la configuración en: " + Environment.NewLine +
                                              " " + bloque + ". " + Environment.NewLine +
                                              " Los tipo de " + GetNombreImpuesto()+" especificados en dicho bloque son exclusivos y no se pueden relacionar con otros bloques. " + Environment.NewLine +
                                              "Si es necesario elimínelo de la configuración y podrá añadirlo en este bloque.";
                    }
                    return false;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Gives the word used in messages: IVA for Indeterminado and Impuestos, grupo de
        /// contribuyente for Retenciones, and the initial literal for any other family.
        /// </summary>
        private string GetNombreImpuesto()
        {
            string siglas = "siglasDelImpuesto";
            switch (_familiaModelo)
            {
                case FamiliaModelo.Indeterminado:
                case FamiliaModelo.Impuestos:
                    siglas = "IVA";
                    break;
                case FamiliaModelo.Retenciones:
                    siglas = "grupo de contribuyente";
                    break;
            }

            return siglas;
        }

      
       

        private string ObtenerNombrePorTipo(string tipo)
        {
            string retorno = tipo;
            return retorno;
        }

        /// <summary>
        /// Loads the data if needed, through GetValoresPorTipo, and compares values exactly,
        /// without trimming.
        /// </summary>
        private bool SeUtilizaElValorPorTipo(string tipo, string valor)
        {
            var existe = GetValoresPorTipo(tipo).Contains(valor);
            return existe;
        }

        /// <summary>
        /// Returns the distinct type codes present in the loaded list as a new collection.
        /// </summary>
        private IEnumerable<string> ObtenerTiposUtilizados()
        {
            GarantizarDatosCargados();
            return [.. _listaItems.Select(i => i._Tipo).Distinct()];
        }
        /// <summary>
        /// Eliminamos los tipos no utilizados
        /// </summary>
        /// <returns></returns>
        private void FiltrarClaves()
        {
            // When either the item list or the model's key list is empty nothing is removed, so a
            // model without keys keeps every item.
            var filtro = _Modelo.__ListaClaves();
            if (Items.Any() && filtro.Any())
            {
                Items = Items.Where(item => filtro.Contains(item._Tipo)).ToList();
            }
        }

        /// <summary>
        /// Single-value path for Retenciones models; any other family throws NotSupportedException.
        /// A blank value skips both checks and clears the type's value. Any other value must exist
        /// in the master table and must not be used under another type.
        /// </summary>
        protected void SetValorPorTipo(string tipo, string valor)
        {
            SoloParaRetenciones();

            if (ValidacionesValorCandidatoCorrectas(valor, out var errorMessage))
            {
                if (string.IsNullOrWhiteSpace(valor) || ValidacionesValoresExclusivosCorrectas(tipo, valor, out var errorMessageBd))
                    GetOrCreateItemPorTipo(tipo)._Valor = valor;
                else
                {
                    MensajeError(errorMessageBd); //Si no es correcta no lo añadimos
                    // Lets a bound view redisplay the type, since the stored value was left
                    // unchanged.
                    _RefreshVisual?.Invoke(tipo);
                }
            }
            else
            {
                MensajeError(errorMessage);
            }
        }

        /// <summary>
        /// With _LinkForm set, the message is shown in a warning box and _Mensaje_Error is not
        /// updated; otherwise the message is only stored.
        /// </summary>
        private void MensajeError(string tcMensaje)
        {
            if (_LinkForm)
            {
                FUNCTIONS._MessageBox(tcMensaje, string.Empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                _Mensaje_Error = tcMensaje;
            }
        }


        public void AddValorPorTipo(TipoConfiguracionModeloImpuestos tipo, string valor)
        {
            AddValorPorTipo(tipo.__Codigo(), valor);
        }

        /// <summary>
        /// Multi-value path for Impuestos models; other families throw. The same value can be added
        /// twice under one type, because only other types are checked. The new item gets its line
        /// from CalcularNumeroDeLineaPorTipo before it is appended.
        /// </summary>
        protected void AddValorPorTipo(string tipo, string valor)
        {
            SoloParaImpuestos();

            if (ValidacionesValoresExclusivosCorrectas(tipo, valor, out var errorMessage))
            {
                var itemAnadir = CrearNuevoItemByTipo(tipo);
                itemAnadir._Valor = valor;
                _listaItems.Add(itemAnadir);
            }
            else
            {
                _Mensaje_Error = errorMessage;
            }

        }

        public void RemoveValorPorTipo(TipoConfiguracionModeloImpuestos tipo, string valor)
        {
            RemoveValorPorTipo(tipo.__Codigo(), valor);
        }

        /// <summary>
        /// Impuestos only. Removes the first item whose value matches exactly, and does nothing
        /// when none matches.
        /// </summary>
        protected void RemoveValorPorTipo(string tipo, string valor)
        {
            SoloParaImpuestos();

            var itemEliminar = BuscarPorTipoyValor(tipo, valor);
            if (itemEliminar != null)
            {
                _listaItems.Remove(itemEliminar);
            }
        }

        /// <summary>
        /// Unlike the add and set methods, this checks neither the family nor other types; it
        /// changes the first item holding the old value, if there is one.
        /// </summary>
        protected void UpdateValorPorTipo(string tipo, string oldVal, string newval)
        {
            var item = BuscarPorTipoyValor(tipo, oldVal);
            if (item != null)
            {
                item._Valor = newval;
            }
        }

        /// <summary>
        /// Validaciones para retenciones del tipo de opción.
        /// </summary>
        /// <param name="valorCandidato"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        ///
        private bool ValidacionesValorCandidatoCorrectas(string valorCandidato, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool retorno = true;

            if (!string.IsNullOrWhiteSpace(valorCandidato))
            {
                //Se selecciona el archivo de maestro adecuado para compobar si existe
                if (_familiaModelo == FamiliaModelo.Retenciones)
                {
                    retorno = ewMante._ExisteRegistro<GrupoContribuyentes>(valorCandidato);
                }
                else
                {
                    retorno = ewMante._ExisteRegistro<TipoIVA>(valorCandidato);
                }
                if (!retorno)
                {
                    errorMessage = "El tipo indicado no existe.";
                }
            }
            
            return retorno;
        }

        /// <summary>
        /// The type code is trimmed at the end but the value must match exactly, so "A " does not
        /// find an item holding "A".
        /// </summary>
        private IConfigModeloItem? BuscarPorTipoyValor(string tipo, string valor)
        {
            var lista = GetAllItemsPorTipo(tipo);
            if (lista.Any())
            {
                var itemEliminar = lista.Where(x => x._Valor.Equals(valor)).ToList();
                if (itemEliminar.Any()) return itemEliminar.First();
            }
            return null;
        }

        /// <summary>
        /// Trailing spaces are trimmed before the lookup, so "DEV_ON  " counts as exclusive; blank
        /// or null codes are never exclusive.
        /// </summary>
        private bool EsUnTipoExclusivo(string tipo)
        {
            bool retorno = false;
            if (!string.IsNullOrWhiteSpace(tipo))
            {
                tipo = tipo.TrimEnd();
                retorno = _tiposExclusivos.Contains(tipo);
            }
            return retorno;
        }

        private void SoloParaRetenciones()
        {
            if (_familiaModelo != FamiliaModelo.Retenciones)
            {
                throw new NotSupportedException("Esta operación es para tipos con valores únicos.");
            }
        }

        private void SoloParaImpuestos()
        {
            if (_familiaModelo != FamiliaModelo.Impuestos)
            {
                throw new NotSupportedException("Esta operación es para tipos con valores múltiples.");
            }
        }

        /// <summary>
        /// Groups the values by their text without trailing spaces and reports whether any group
        /// has more than one member; an empty sequence gives false.
        /// </summary>
        private bool ContieneRepetidos(IEnumerable<string> valores)
        {
            bool retorno = false;
            if (valores.Any())
            {
                retorno = (from x in valores group x by x.TrimEnd() into grupo select new { Codigo = grupo.Key.TrimEnd(), Count = grupo.Count() }).Where(g => g.Count > 1).Any();

            }
            return retorno;

        }

        /// <summary>
        /// Example: for "A", "B ", "B" the groups are A with one member and B with two, so "B" is
        /// returned; with no repeat the result is empty.
        /// </summary>
        private string PrimerValorRepetido(IEnumerable<string> valores)
        {
            string retorno = string.Empty;
            if (valores.Any() && ContieneRepetidos(valores))
            {
                retorno = (from x in valores group x by x.TrimEnd() into grupo select new { Codigo = grupo.Key.TrimEnd(), Count = grupo.Count() }).Where(g => g.Count > 1).FirstOrDefault().Codigo;

            }
            return retorno;
        }

        /// <summary>
        /// Loads first if needed and returns a copy, so callers can remove the found items from
        /// _listaItems while walking the result. The given code is trimmed, while stored codes are
        /// matched as they are.
        /// </summary>
        private IEnumerable<IConfigModeloItem> GetAllItemsPorTipo(string tipo)
        {
            GarantizarDatosCargados();
            return [.. _listaItems.Where(i => i._Tipo.Equals(tipo.TrimEnd()))];
        }


        private bool ValorUtilizadoEnOtroElemento(string valor)
        {
            var itemUsado = _listaItems.Where(i => i._Valor.Equals(valor.TrimEnd())).ToList();
            return itemUsado.Any();
        }

        /// <summary>
        /// Matches the code exactly, without trimming, and returns the first match. When there is
        /// no match, it creates an item with an empty value and appends it to the list.
        /// </summary>
        private IConfigModeloItem GetOrCreateItemPorTipo(string tipo)
        {
            GarantizarDatosCargados();
            IConfigModeloItem retorno;
            var itemsExistentes = Items.Where(i => i._Tipo == tipo).ToList();
            if (itemsExistentes.Any())
            {
                retorno = itemsExistentes.First();
            }
            else
            {
                retorno = CrearNuevoItemByTipo(tipo);
                _listaItems.Add(retorno);
            }
            return retorno;
        }

        /// <summary>
        /// Builds an item for the current company and model with an empty value; callers set the
        /// value afterwards.
        /// </summary>
        private IConfigModeloItem CrearNuevoItemByTipo(string tipo)
        {
            var linea = CalcularNumeroDeLineaPorTipo(tipo);
            var retorno = new ConfigModeloItem(_Empresa._Codigo, _CodigoModeloBBDD, tipo, "", linea);
            return retorno;
        }

        [ExcludeFromCodeCoverage]
        private int CalcularNumeroDeLineaPorTipo(string tipo)
        {
            int retorno;

            switch (tipo.TrimEnd())
            {
                //Generales
                case "trabadi":
                    retorno = 1;
                    break;
                case "trabaes":
                    retorno = 2;
                    break;
                case "actividi":
                    retorno = 3;
                    break;
                case "activies":
                    retorno = 4;
                    break;
                case "partidi":
                    retorno = 5;
                    break;
                case "parties":
                    retorno = 6;
                    break;
                case "derechos":
                    retorno = 7;
                    break;
                case "forestdi":
                    retorno = 8;
                    break;
                case "forestes":
                    retorno = 9;
                    break;
                case "alquiler":
                    retorno = 10;
                    break;
                case "trabailtdi":
                    retorno = 11;
                    break;
                case "trabailtes":
                    retorno = 12;
                    break;
                case "concudi":
                    retorno = 13;
                    break;
                case "concues":
                    retorno = 14;
                    break;

                default:
                    retorno = Items.Where(i => i._Tipo == tipo).Select(i => i._Linea).DefaultIfEmpty(0).Max() + 1;
                    break;
            }
            return retorno;
        }

        /// <summary>
        /// Loads only once per object. After that, edits stay in memory until _Save, or until an
        /// explicit _Load discards them.
        /// </summary>
        private void GarantizarDatosCargados()
        {
            if (!_datosCargados) _Load();
        }

        /// <summary>
        /// Configuración de los valores
        /// </summary>
        /// <returns></returns>
        public IEnumerator<IConfigModeloItem> GetEnumerator()
        {
            // Walks the live list, so changing the items during enumeration makes the List
            // enumerator throw InvalidOperationException.
            foreach (var item in Items)
                yield return item;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
    /// <summary>
    /// One row of model configuration: company, model, type, value and its line number.
    /// </summary>
    public class ConfigModeloItem : IConfigModeloItem
    {
        public int _Linea { get; set; }

        public string _Empresa { get; set; } = string.Empty;

        public string _Modelo { get; set; } = string.Empty;

        public string _Tipo { get; set; } = string.Empty;

        public string _Valor { get; set; } = string.Empty;

        private ConfigModeloItem()
        {
        }

        public ConfigModeloItem(System.Data.DataRow row) : this()
        {
            if (row != null)
            {
                _Empresa = Convert.ToString(row["EMPRESA"]).TrimEnd();
                _Modelo = Convert.ToString(row["MODELO"]).TrimEnd();
                _Tipo = Convert.ToString(row["TIPO"]).TrimEnd();
                _Valor = Convert.ToString(row["VALOR"]).TrimEnd();
                _Linea = Convert.ToInt32(row["LINEA"]);
            }
        }

        /// <summary>
        /// Stores the arguments as given, without trimming.
        /// </summary>
        public ConfigModeloItem(string empresa, string modelo, string tipo, string valor, int linea) : this()
        {
            _Empresa = empresa;
            _Modelo = modelo;
            _Tipo = tipo;
            _Valor = valor;
            _Linea = linea;
        }
    }
}
