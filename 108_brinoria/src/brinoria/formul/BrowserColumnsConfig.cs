/*
 * Holds the per-column display settings of a grid, read from and written back to JSON with
 * JavaScriptSerializer. The outer class keeps a list of BrowserColumnConfig entries: the
 * constructor deserializes the list, _Combine rebuilds it against a DataTable's columns, the
 * lookup helpers find entries by upper-cased name, and _ConfigureColumn applies title, format and
 * alignment to a DataGridViewColumn. Each BrowserColumnConfig sorts its column into numeric, date
 * or neither from its data type. That kind decides which masks apply and, through
 * ICustomTypeDescriptor, whether the mask properties are offered at all when the object is edited
 * in a property grid. ToString returns the JSON to store again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using brinoria.formul.Clases;

namespace brinoria.formul
{
    public class BrowserColumnsConfig
    {
        /// <summary>
        /// Not null after construction, because _Deserialize returns an empty list on failure and
        /// _Combine replaces it only with a new non-null list.
        /// </summary>
        private List<BrowserColumnConfig> _oBrowserColumnsConfig;

        /// <summary>
        /// Returns the live list, not a copy, so a caller that adds or removes entries changes what
        /// ToString serializes.
        /// </summary>
        public List<BrowserColumnConfig> _BrowserColumnsConfig
        {
            get { return _oBrowserColumnsConfig; }
        }

        public BrowserColumnsConfig(string tcJSON)
        {

            _oBrowserColumnsConfig = _Deserialize(tcJSON);
        }

        /// <summary>
        /// Carga json serializado de DGVColumnsConfig
        /// </summary>
        /// <param name="tcJSON">json</param>
        /// <returns></returns>
        private List<BrowserColumnConfig> _Deserialize(string tcJSON)
        {
            List<BrowserColumnConfig> oBrowserColumnsConfig = null;
            try
            {
                // Any exception, including one from null or malformed JSON, is caught below, and a
                // JSON null literal yields null. Both end as an empty list, so unreadable stored
                // text resets the configuration without an error.
                oBrowserColumnsConfig = new JavaScriptSerializer().Deserialize<List<BrowserColumnConfig>>(tcJSON);
            }
            catch
            {

            }
            return oBrowserColumnsConfig == null ? new List<BrowserColumnConfig>() : oBrowserColumnsConfig;
        }

        /// <summary>
        /// Serializa las columnas con la configuración que tienen aplicada
        /// </summary>
        /// <returns></returns>
        private string _Serialize()
        {
            try
            {
                // An empty string is returned both for a null list and when serialization throws.
                return _oBrowserColumnsConfig == null ? string.Empty : new JavaScriptSerializer().Serialize(_oBrowserColumnsConfig);
            }
            catch { return ""; }
        }

        /// <summary>
        /// Combina una tabla con la configuración de columnas actual.
        /// </summary>
        /// <param name="toTable">Tabla a combinar</param>
        public void _Combine(DataTable toTable)
        {
            // A null table leaves the current configuration unchanged.
            if (toTable != null)
            {
                // The list is rebuilt from the table's columns, so the result follows the table's
                // column order and entries for columns the table no longer has are dropped.
                List<BrowserColumnConfig> nuevaLista = new List<BrowserColumnConfig>();
                foreach (DataColumn loColumn in toTable.Columns)
                {
                    string lcCampo = loColumn.ColumnName.Trim().ToUpper();
                    // An existing entry is reused only if its code matches the trimmed,
                    // upper-cased column name and its stored kind still fits the column type. For
                    // example, a saved PRECIO entry of kind Numerica is kept when the column
                    // changes from Decimal to Int32, but is replaced with fresh defaults if the
                    // column becomes DateTime.
                    BrowserColumnConfig loColumnEncontrada = _oBrowserColumnsConfig.Where(f => f._Codigo.Equals(lcCampo) && f._ValidType(loColumn.DataType)).FirstOrDefault();
                    // New entries take the upper-cased name and the default mask set by the
                    // two-argument constructor.
                    nuevaLista.Add(loColumnEncontrada == null ? new BrowserColumnConfig(lcCampo, loColumn.DataType) : loColumnEncontrada);
                }
                _oBrowserColumnsConfig = nuevaLista;
            }
        }

        /// <summary>
        /// Devuelve el json serializado de las propiedades de DGVColumnsConfig.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _Serialize();
        }

        /// <summary>
        /// Devuelve el HeaderText configurado en la columna o su nombre por defecto si no existe.
        /// </summary>
        /// <param name="tcColumName">Nombre de columna</param>
        /// <returns></returns>
        public string _GetCaption(string tcColumName)
        {
            BrowserColumnConfig loColum = _GetColumByName(tcColumName);
            // Names with no entry fall back to the same title-casing that entries use when their
            // title is unset.
            return loColum == null ? BrowserColumnConfig._GetCaption(tcColumName) : loColum._Titulo;
        }

        /// <summary>
        /// Devuelve el formato configurado en la columna
        /// </summary>
        /// <param name="tcColumName">Nombre de columna</param>
        /// <returns></returns>
        public string _GetFormat(string tcColumName)
        {
            BrowserColumnConfig loColum = _GetColumByName(tcColumName);
            // Columns with no entry get an empty format string.
            return loColum == null ? string.Empty : loColum._GetMascara();

        }

        /// <summary>
        /// Devuelve la columna configurada por su nombre.
        /// </summary>
        /// <param name="tcColumName">Nombre de columna</param>
        /// <returns></returns>
        public BrowserColumnConfig _GetColumByName(string tcColumName)
        {
            // The requested name is upper-cased but not trimmed, whereas _Combine stores trimmed
            // names. The first matching entry wins.
            return _BrowserColumnsConfig.Where(f => f._Codigo.Equals(tcColumName.ToUpper())).FirstOrDefault();
        }

        /// <summary>
        /// Configura una columna de un DataGridView
        /// </summary>
        /// <param name="toColumn">Columna de destino</param>
        public void _ConfigureColumn(DataGridViewColumn toColumn)
        {
            // The lookup uses the grid column's Name, so it finds an entry only when Name equals
            // the data column name that _Combine used.
            BrowserColumnConfig loColum = _GetColumByName(toColumn.Name);
            if (loColum != null)
            {
                toColumn.HeaderText = loColum._Titulo;
                toColumn.DefaultCellStyle.Format = loColum._GetMascara();
                // Only numeric columns are right-aligned; date and other columns keep the grid's
                // default alignment.
                if (loColum._IsNumeric)
                {
                    toColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            else
            {
                // A column with no entry shows its raw name, not the title-cased caption that
                // _GetCaption would give.
                toColumn.HeaderText = toColumn.Name;
            }
        }

        /// <summary>
        /// Configuración de una columna
        /// </summary>
        [DefaultProperty("_Titulo")]
        public class BrowserColumnConfig : ICustomTypeDescriptor
        {
            /// <summary>
            /// Sets the kind through the _Type setter and gives Decimal and Double columns
            /// GrandTotal as their starting mask. Other numeric types and dates start at
            /// Mascara.Ninguna, the enum's zero value.
            /// </summary>
            public BrowserColumnConfig(string tcName, Type toDataType)
            {
                _Codigo = tcName;
                _Type = toDataType;
                switch (Type.GetTypeCode(toDataType))
                {
                    case TypeCode.Decimal:
                    case TypeCode.Double:
                        _oMascara = Mascara.GrandTotal;
                        break;
                }
            }

            /// <summary>
            /// Parameterless constructor needed by JavaScriptSerializer, which then fills the
            /// public properties. _TipoMascara is read back from the JSON, since _Type is never
            /// serialized.
            /// </summary>
            public BrowserColumnConfig()
            {

            }

            /// <summary>
            /// Código de columna
            /// </summary>
            [Browsable(false)]
            [ReadOnly(false)]
            public string _Codigo { get { return _cCodigo.ToUpper(); } set { _cCodigo = value; } }
            /// <summary>
            /// Stored as given; the _Codigo getter upper-cases it on every read, so comparisons
            /// against _Codigo must use upper-case names.
            /// </summary>
            private string _cCodigo = string.Empty;

            /// <summary>
            /// Título de la columna
            /// </summary>
            [ReadOnly(false)]
            [StringLength(50, ErrorMessage = "El título no puede exceder de 50 carácteres.")]
            [Category("Propiedades de la columna")]
            [DisplayName("Título")]
            [Description("Título de la columna")]
            [RefreshProperties(RefreshProperties.All)]
            public string _Titulo
            {
                // An empty title falls back to a caption built from the code. Serializing
                // therefore writes that caption, and after a round trip it is kept as an explicit
                // title.
                get { return !string.IsNullOrEmpty(_cTitulo) ? _cTitulo : _GetCaption(_Codigo); }
                set { _cTitulo = value; }
            }
            private string _cTitulo = string.Empty;

            /// <summary>
            /// Tipo de máscara
            /// </summary>
            [ReadOnly(false)]
            [Numeric]
            [Category("Mascara")]
            [DisplayName("Tipo")]
            [Description("Tipo de máscara")]
            [DefaultValue(Mascara.GrandTotal)]
            [RefreshProperties(RefreshProperties.All)]
            [Editor(typeof(Clases.FilterEnumEditor), typeof(UITypeEditor))]
            [TypeConverter(typeof(Clases.EnumConverter<Mascara>))]
            public Mascara _Mascara
            {
                // Columns that are neither numeric nor date report Ninguna whatever was stored,
                // which also makes _MascaraPersonalizada read as empty for them.
                get { return !_IsNumeric && !_IsDate ? Mascara.Ninguna : _oMascara; }
                set
                {
                    _oMascara = value;
                    // Changing the mask makes the custom-mask property read-only or editable.
                    // RefreshProperties.All on these properties makes a property grid re-read them
                    // so the change shows.
                    _SetReadOnlyProperty(nameof(_MascaraPersonalizada), _oMascara != Mascara.Personalizada);
                }
            }
            private Mascara _oMascara;

            /// <summary>
            /// Máscara numérica personalizada
            /// </summary>
            [ReadOnly(false)]
            [Numeric]
            [Category("Mascara")]
            [DisplayName("Personalizada")]
            [Description("Máscara personalizada")]
            [DefaultValue("")]
            [RefreshProperties(RefreshProperties.All)]
            [StringLength(50, ErrorMessage = "La máscara no puede exceder de 20 carácteres.")]
            public string _MascaraPersonalizada
            {
                // The custom text is kept when another mask is chosen, but it reads as empty until
                // Personalizada is selected again.
                get { return _Mascara != Mascara.Personalizada ? string.Empty : _cMascaraPersonalizada; }
                set { _cMascaraPersonalizada = value; }
            }
            private string _cMascaraPersonalizada;

            /// <summary>
            /// Obtiene la máscara de la columna según la configuración establecida.
            /// </summary>
            /// <returns></returns>
            public string _GetMascara()
            {
                // A mask not listed for the column's kind, such as a date mask on a numeric
                // column, leaves this empty string.
                string lcMascara = "";
                // Numeric masks other than Personalizada are fetched by key from
                // global.EW_GLOBAL._GetMascaraNet, so their text comes from that shared setting
                // rather than from this object.
                if (_IsNumeric)
                {
                    switch (_Mascara)
                    {
                        case Mascara.Porcentaje: lcMascara = Convert.ToString(global.EW_GLOBAL._GetMascaraNet(global.Diccionarios.KeyDiccionarioMascara.wc_tpc)); break;
                        case Mascara.Total: lcMascara = Convert.ToString(global.EW_GLOBAL._GetMascaraNet(global.Diccionarios.KeyDiccionarioMascara.wc_total)); break;
                        case Mascara.GrandTotal: lcMascara = Convert.ToString(global.EW_GLOBAL._GetMascaraNet(global.Diccionarios.KeyDiccionarioMascara.wc_grantotal)); break;
                        case Mascara.Peso: lcMascara = Convert.ToString(global.EW_GLOBAL._GetMascaraNet(global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso)); break;
                        case Mascara.Unidades: lcMascara = Convert.ToString(global.EW_GLOBAL._GetMascaraNet(global.Diccionarios.KeyDiccionarioMascara.wc_unidades)); break;
                        case Mascara.Cajas: lcMascara = Convert.ToString(global.EW_GLOBAL._GetMascaraNet(global.Diccionarios.KeyDiccionarioMascara.wc_mascaracajas)); break;
                        case Mascara.PrecioCoste: lcMascara = Convert.ToString(global.EW_GLOBAL._GetMascaraNet(global.Diccionarios.KeyDiccionarioMascara.wc_precioven)); break;
                        case Mascara.Personalizada: lcMascara = _MascaraPersonalizada; break;
                    }
                }
                else if (_IsDate)
                {
                    switch (_Mascara)
                    {
                        // Date masks are fixed .NET custom format strings; dd/MM/yy gives
                        // two-digit day, month and year.
                        case Mascara.FechaCorta: lcMascara = "dd/MM/yy"; break;
                        case Mascara.FechaCortaAnoExtendido: lcMascara = "dd/MM/yyyy"; break;
                        case Mascara.FechaHora: lcMascara = "dd/MM/yyyy HH:mm"; break;
                        case Mascara.Personalizada: lcMascara = _MascaraPersonalizada; break;
                    }
                }
                return lcMascara;
            }

            /// <summary>
            /// _TipoMascara is the serialized column kind; _IsNumeric, _IsDate, _ValidType and the
            /// property-grid filtering all derive from it.
            /// </summary>
            [Browsable(false)]
            public TipoMascara _TipoMascara { get; set; }

            /// <summary>
            /// Write-only: assigning a Type only classifies it into _TipoMascara, and the Type
            /// itself is neither kept nor serialized.
            /// </summary>
            [Browsable(false)]
            [ScriptIgnore]
            public Type _Type { set { _TipoMascara = _GetTipoMascara(value); } }

            [Browsable(false)]
            [ScriptIgnore]
            public bool _IsNumeric => _TipoMascara == TipoMascara.Numerica;

            [Browsable(false)]
            [ScriptIgnore]
            private bool _IsDate => _TipoMascara == TipoMascara.Fecha;

            /// <summary>
            /// Devuelve un tipo de máscara según el tipo de datos
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private TipoMascara _GetTipoMascara(Type value)
            {
                // For example, Int32 and Decimal map to Numerica and DateTime to Fecha, while
                // String, Boolean and Byte fall to Ninguna because Byte and SByte are not listed.
                // A null Type gives TypeCode.Empty and so also Ninguna.
                switch (Type.GetTypeCode(value))
                {
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        return TipoMascara.Numerica;
                    case TypeCode.DateTime:
                        return TipoMascara.Fecha;

                    default: return TipoMascara.Ninguna;
                };

            }


            /// <summary>
            /// Devuelve el Nombre de la columna
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return _Codigo;
            }

            /// <summary>
            /// Devuelve true cuando el formato personalizado es correcto
            /// </summary>
            /// <returns></returns>
            public bool _IsValidMask()
            {
                try
                {
                    // An empty custom mask counts as valid, and so does any mask on a column that
                    // is neither numeric nor date, since nothing is formatted then.
                    if (!string.IsNullOrEmpty(_MascaraPersonalizada))
                    {
                        switch (_TipoMascara)
                        {
                            case TipoMascara.Fecha:
                                // The sample values are only formatted and the results discarded.
                                // A format string that makes ToString throw turns into false
                                // through the catch.
                                DateTime ldDate = DateTime.Now;
                                ldDate.ToString(_MascaraPersonalizada);
                                break;
                            case TipoMascara.Numerica:
                                decimal numeroDecimal = 71.67M;
                                numeroDecimal.ToString(_MascaraPersonalizada);
                                break;
                        }
                    }
                    return true;
                }
                catch
                {
                    return false;
                }

            }

            /// <summary>
            /// Devuelve true si el Type es válido con la configuración de la columna 
            /// </summary>
            /// <param name="type">Tipo de datos de la columna</param>
            /// <returns></returns>
            public bool _ValidType(Type type)
            {
                // Only kinds are compared, so any two numeric types count as the same.
                return _TipoMascara == _GetTipoMascara(type);
            }

            /// <summary>
            /// Devuelve el título de columna
            /// </summary>
            /// <param name="lcCaption"></param>
            /// <returns></returns>
            public static string _GetCaption(string lcCaption)
            {
                // Lower-cases, title-cases with the current culture, then trims and turns
                // underscores into spaces; for example, "PRECIO VENTA" becomes "Precio Venta".
                lcCaption = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(lcCaption.ToLower());
                lcCaption = lcCaption.Trim().Replace("_", " ");
                return lcCaption;
            }

            /// <summary>
            /// Establece el atributo ReadOnly de una propiedad a tlValue
            /// </summary>
            /// <param name="tcPropertyName"></param>
            /// <param name="tlValue"></param>
            private void _SetReadOnlyProperty(string tcPropertyName, bool tlValue)
            {
                // The attribute is read from the type's property descriptors rather than from this
                // instance's. ReadOnlyAttribute has no setter, so its private isReadOnly field is
                // overwritten by reflection, and nothing changes when the property carries no such
                // attribute.
                ReadOnlyAttribute attribute = TypeDescriptor.GetProperties(GetType())[tcPropertyName]
                    .Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
                if (attribute != null)
                {
                    attribute.GetType().GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(attribute, tlValue);
                }
            }

            /// <summary>
            /// Por alguna razón el property grid no respeta la propiedad configurada [Numeric]
            /// por eso hay que ponerla a mano en esta función..
            /// </summary>
            public void _ResetSpecialProperties(bool tbForzar = true)
            {
                // With tbForzar true the custom mask is editable only while Personalizada is
                // selected; with false it is made editable regardless.
                _SetReadOnlyProperty(nameof(_MascaraPersonalizada), tbForzar ? _Mascara != Mascara.Personalizada : false);
            }

            #region ICustomTypeDescriptor manejo de numéricos
            /// <summary>
            /// The members of this region pass true to TypeDescriptor so that the default
            /// reflection-based description is used instead of this custom one, which avoids
            /// calling back into this class. GetProperties(Attribute[]) and GetPropertyOwner add
            /// their own behaviour.
            /// </summary>
            public string GetClassName()
            {
                return TypeDescriptor.GetClassName(this, true);
            }

            public AttributeCollection GetAttributes()
            {
                return TypeDescriptor.GetAttributes(this, true);
            }

            public string GetComponentName()
            {
                return TypeDescriptor.GetComponentName(this, true);
            }

            public TypeConverter GetConverter()
            {
                return TypeDescriptor.GetConverter(this, true);
            }

            public EventDescriptor GetDefaultEvent()
            {
                return TypeDescriptor.GetDefaultEvent(this, true);
            }

            public PropertyDescriptor GetDefaultProperty()
            {
                return TypeDescriptor.GetDefaultProperty(this, true);
            }

            public object GetEditor(Type editorBaseType)
            {
                return TypeDescriptor.GetEditor(this, editorBaseType, true);
            }

            public EventDescriptorCollection GetEvents(Attribute[] attributes)
            {
                return TypeDescriptor.GetEvents(this, attributes, true);
            }

            public EventDescriptorCollection GetEvents()
            {
                return TypeDescriptor.GetEvents(this, true);
            }

            public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                // Properties marked [Numeric], which are _Mascara and _MascaraPersonalizada, are
                // kept only for numeric or date columns, so a text column shows neither mask
                // field. All other properties pass through in their original order.
                List<PropertyDescriptor> orderedProps = new List<PropertyDescriptor>();

                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(this, attributes, true))
                {
                    if (pd.Attributes.OfType<NumericAttribute>().Count() > 0)
                    {
                        if (_IsNumeric || _IsDate)
                        {
                            orderedProps.Add(pd);
                        }
                    }
                    else
                    {
                        orderedProps.Add(pd);
                    }
                }

                return new PropertyDescriptorCollection(orderedProps.ToArray());
            }

            /// <summary>
            /// This overload does not apply the [Numeric] filtering.
            /// </summary>
            public PropertyDescriptorCollection GetProperties()
            {
                return TypeDescriptor.GetProperties(this, true);
            }

            public object GetPropertyOwner(PropertyDescriptor pd)
            {
                // Returning this makes every property descriptor read and write this instance.
                return this;
            }
            #endregion
        }

        /// <summary>
        /// Some values are set explicitly (Personalizada 7, FechaHora 11), so FechaCorta is 8,
        /// FechaCortaAnoExtendido 9 and PrecioCoste 12. JavaScriptSerializer stores enums as these
        /// numbers, so renumbering changes the meaning of saved configurations. Each member's
        /// TipoMascara attribute names the column kinds it applies to.
        /// </summary>
        public enum Mascara
        {
            [Description("Ninguna")]
            Ninguna = 0,
            [Description("Porcentaje")]
            [TipoMascara(TipoMascara.Numerica)]
            Porcentaje,
            [Description("Total")]
            [TipoMascara(TipoMascara.Numerica)]
            Total,
            [Description("Gran total")]
            [TipoMascara(TipoMascara.Numerica)]
            GrandTotal,
            [Description("Peso")]
            [TipoMascara(TipoMascara.Numerica)]
            Peso,
            [Description("Unidades")]
            [TipoMascara(TipoMascara.Numerica)]
            Unidades,
            [Description("Cajas")]
            [TipoMascara(TipoMascara.Numerica)]
            Cajas,
            /// <summary>
            /// The only member tagged with both kinds, so it applies to numeric and date columns
            /// alike.
            /// </summary>
            [Description("Personalizada")]
            [TipoMascara(TipoMascara.Fecha, TipoMascara.Numerica)]
            Personalizada = 7,
            //Fecha
            [Description("dd/MM/YY")]
            [TipoMascara(TipoMascara.Fecha)]
            FechaCorta,
            [Description("dd/MM/YYYY")]
            [TipoMascara(TipoMascara.Fecha)]
            FechaCortaAnoExtendido,
            [Description("hh:mm")]
            [TipoMascara(TipoMascara.Fecha)]
            FechaHora = 11,
            [Description("Precio/Coste")]
            [TipoMascara(TipoMascara.Numerica)]
            PrecioCoste
        }


        /// <summary>
        /// Column kind derived from the data type. Ninguna is zero, so an entry whose JSON lacks
        /// _TipoMascara counts as neither numeric nor date.
        /// </summary>
        public enum TipoMascara
        {
            Ninguna = 0,
            Fecha,
            Numerica
        }
    }
}
