using brinoria.articulo;
using brinoria.cliente;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.formul;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// Clase base de un documento de venta.
        /// _TipoDocCab = Tipo de cabecera.
        /// _TipoDocLin = Tipo de linea.
        /// _TipoDocPie = Tipo de pie. 
        /// </summary>
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>,
            IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider,
            IDisposable, IDivisaOperable, IDivisaOperableTipoCambio, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged,
            IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            #region Métodos
            /// <summary>
            /// Devuelve un DataRow con los datos de las propiedades contenidas en cabecera y pie, que van precedidas por un guion bajo.
            /// Esto es útil para detectar diferencias y evitar guardar si los datos no han sido modificados.
            /// </summary>
            /// <param name="toCabecera"></param>
            /// <param name="toPie"></param>
            /// <returns></returns>
            protected internal virtual DataRow _DatarowCabeceraPie(object toCabecera = null, object toPie = null)
            {
                // Método para comparar en cada guardado las propiedades de la cabecera y el pie

                // 1. Si el datatable de la copia de la cabecera y el pie está vacío, se recorren las propiedades y se añaden columnas al datatable.
                // 2. Los valores se guardan en un datarow y se devuelven al método que lo ha llamado.
                PropertyDescriptorCollection _lui_Propiedades_Cabecera = TypeDescriptor.GetProperties(typeof(_TipoDocCab));
                PropertyDescriptorCollection _lui_Propiedades_Pie = TypeDescriptor.GetProperties(typeof(_TipoDocPie));

                // Excluimos cabecera
                List<string> ar_Excluidos_Cabecera = new List<string>() { "_oOperario", "_oDivisa", "_TipoCambio", "_Mensaje_Info_Cambio", "_oCliente", "_Evitar_Control_Solo_Lectura",
                                                                                                    "_oFuturo_Cliente", "_Tarifa", "_DatosContado", "_TotalUnidades", "_TotalImporteIva", "_Puntos", "_Coste", "_oObra", "_FormaDePago"};
                // Sólo para el pie
                List<string> ar_Incluidos_Pie = new List<string>() { "_RecFinan", "_DtoPP", "_RetencionPorcen", "_RetencionModo" };

                // The column layout is built on the first call and then reused by every later call
                // on this instance, so both snapshots always share the same columns. Header and
                // footer properties go into one table, so a footer name must never match a header
                // name, or Columns.Add throws.
                if (_dtCopiaCabeceraPie == null)
                {
                    _dtCopiaCabeceraPie = new DataTable();

                    foreach (PropertyDescriptor _oPropiedad in _lui_Propiedades_Cabecera)
                    {
                        // Siempre empiezan con un guión bajo
                        if (!string.IsNullOrWhiteSpace(_oPropiedad.Name)  // cuidado, que haya algún caso, con out, que de null en lugar de ""
                            && _oPropiedad.Name.Substring(0, 1) == "_"
                            && !ar_Excluidos_Cabecera.Contains(_oPropiedad.Name) // las propiedades excluidas no las guardamos
                            )
                        {
                            // DataColumn cannot take Nullable<T>, so the underlying type is used
                            // and a null value is stored as DBNull.
                            _dtCopiaCabeceraPie.Columns.Add(_oPropiedad.Name, Nullable.GetUnderlyingType(_oPropiedad.PropertyType) ?? _oPropiedad.PropertyType);
                        }
                    }

                    foreach (PropertyDescriptor _oPropiedad in _lui_Propiedades_Pie)
                    {
                        // Siempre empiezan con un guión bajo
                        if (!string.IsNullOrWhiteSpace(_oPropiedad.Name)  // cuidado, que haya algún caso, con out, que de null en lugar de ""
                            && _oPropiedad.Name.Substring(0, 1) == "_"
                            && ar_Incluidos_Pie.Contains(_oPropiedad.Name) // Sólo las propiedades permitidas para el pie se guardan
                            )
                        {
                            _dtCopiaCabeceraPie.Columns.Add(_oPropiedad.Name, Nullable.GetUnderlyingType(_oPropiedad.PropertyType) ?? _oPropiedad.PropertyType);
                        }
                    }
                }

                // Le ponemos los datos del objeto
                // Método a utilizar
                DataRow _datarowRet;
                // The row is never added to the table; it is a detached snapshot used only for
                // comparison.
                _datarowRet = _dtCopiaCabeceraPie.NewRow();

                foreach (PropertyDescriptor _oPropiedad in _lui_Propiedades_Cabecera)
                {
                    // Siempre empiezan con un guión bajo
                    if (!string.IsNullOrWhiteSpace(_oPropiedad.Name)  // cuidado, que haya algún caso, con out, que de null en lugar de ""
                        && _oPropiedad.Name.Substring(0, 1) == "_"
                        && !ar_Excluidos_Cabecera.Contains(_oPropiedad.Name) // las propiedades excluidas no las guardamos
                        )
                    {
                        // A getter that throws, including a call with a null object, is recorded
                        // as DBNull so the snapshot can still be built and compared.
                        try
                        {
                            _datarowRet[_oPropiedad.Name] = _oPropiedad.GetValue(toCabecera) ?? DBNull.Value;

                            //Trimeamos todos los strings
                            if (_datarowRet[_oPropiedad.Name] is string)
                            {
                                // Strings are trimmed so padding alone does not count as a change:
                                // "A  " and "A" compare equal.
                                _datarowRet[_oPropiedad.Name] = _datarowRet[_oPropiedad.Name].ToString().Trim();
                            }
                        }
                        catch (Exception)
                        {
                            _datarowRet[_oPropiedad.Name] = DBNull.Value;
                        }
                    }
                }

                foreach (PropertyDescriptor _oPropiedad in _lui_Propiedades_Pie)
                {
                    // Siempre empiezan con un guión bajo
                    if (!string.IsNullOrWhiteSpace(_oPropiedad.Name)  // cuidado, que haya algún caso, con out, que de null en lugar de ""
                        && _oPropiedad.Name.Substring(0, 1) == "_"
                        && ar_Incluidos_Pie.Contains(_oPropiedad.Name) // Sólo las propiedades permitidas para el pie se guardan
                        )
                    {
                        try
                        {
                            // Only the footer fields listed in ar_Incluidos_Pie are read, so
                            // changes to other footer values never trigger an update of the
                            // header.
                            _datarowRet[_oPropiedad.Name] = _oPropiedad.GetValue(toPie) ?? DBNull.Value;

                            //Trimeamos todos los strings
                            if (_datarowRet[_oPropiedad.Name] is string)
                            {
                                _datarowRet[_oPropiedad.Name] = _datarowRet[_oPropiedad.Name].ToString().Trim();
                            }
                        }
                        catch (Exception)
                        {
                            _datarowRet[_oPropiedad.Name] = DBNull.Value;
                        }
                    }
                }
                return _datarowRet;
            }

            /// <summary>
            /// Sets _eInsertUpdateCabecera to Insert, Update or Nothing, and leaves the current
            /// values as the baseline for the next save.
            /// </summary>
            protected void _InsertUpdateCabecera()
            {
                // Actualizamos la cabecera y el pie. Solo se actualizará si ha habido algún cambio 
                //Datarow temporal del documento
                DataRow _datarowCabPieTemp = _DatarowCabeceraPie(toCabecera: this._Cabecera, toPie: this._Pie);

                // Controlamos el resultado para evitar guardados innecesarios.
                // Comparamos los dos datarow de golpe.
                // El datarowcopia se crea en el momento del abrir del documento (forms), este se compara con el temporal del documento, qeu puede cambiar a cada momento.
                if (_drCabeceraPieCopia != null)
                {
                    // Both rows come from _dtCopiaCabeceraPie, so DataRowComparer compares the
                    // same columns by value, one by one.
                    if (!DataRowComparer.Default.Equals(_drCabeceraPieCopia, _datarowCabPieTemp))
                    {
                        // A timestamp is only set when a compared value differs, so saving an
                        // unchanged document keeps _Modified as it was.
                        _Cabecera._Modified = DateTime.Now;

                        // Si contiene la propiedad _Modified
                        if (_datarowCabPieTemp.Table.Columns.Contains("_Modified"))
                        {
                            // The new timestamp is copied into the snapshot as well. Otherwise the
                            // next save would see _Modified differ from the stored copy and report
                            // a change that the user never made.
                            _datarowCabPieTemp["_Modified"] = _Cabecera._Modified;
                        }
                        _eInsertUpdateCabecera = eTipoActualizacionDocumento.Update;
                    }
                    else
                    {
                        _eInsertUpdateCabecera = eTipoActualizacionDocumento.Nothing;
                    }
                }
                else // Abrir un nuevo documento y guardarlo
                {
                    // Without a previous snapshot the document is treated as new, whatever its
                    // contents.
                    _eInsertUpdateCabecera = eTipoActualizacionDocumento.Insert;
                }
                // Liberamos el datarowcopia
                _drCabeceraPieCopia = null;

                // Restablecemos el valor al correcto.
                _drCabeceraPieCopia = _datarowCabPieTemp;
            }

            // Objetivo: Devolver la linea en formato datarow, para comparar con la copia y ver que no hayan cambiado datos.
            /// <summary>
            /// Devuelve un DataRow con los datos de las propiedades contenidas en linea que van precedidas por un guion bajo.
            /// Esto es útil para detectar diferencias y evitar guardar si los datos no han sido modificados.
            /// </summary>
            /// <param name="toLinea"></param>
            /// <returns></returns>
            protected internal DataRow _DatarowLinea(object toLinea)
            {
                // Método para comparar en cada guardado las propiedades de la copia del carrito y el original

                // 1. Si el datatable de la copia de la linea está vacío, se recorren las propiedades y se añaden columnas al datatable.
                // 2. Los valores se guardan en un datarow y se devuelven al método que lo ha llamado.
                PropertyDescriptorCollection _lui_Propiedades = TypeDescriptor.GetProperties(typeof(_TipoDocLin));

                // Excluimos
                List<string> ar_Excluidos = new List<string>() { "_oArticulo", "_UnidadesConSerie", "_UsaLotes", "_Localizacion", "_Empresa", "_Numero", "_Letra", "_TipoDocumento" };

                // Same scheme as the header: the line layout is fixed on the first call and reused
                // for every line, so every line snapshot can be compared with any other.
                if (_dtLineaCopia == null)
                {
                    _dtLineaCopia = new DataTable();

                    foreach (PropertyDescriptor _oPropiedad in _lui_Propiedades)
                    {
                        // Siempre empiezan con un guión bajo
                        if (!string.IsNullOrWhiteSpace(_oPropiedad.Name)  // cuidado, que haya algún caso, con out, que de null en lugar de ""
                            && _oPropiedad.Name.Substring(0, 1) == "_"
                            && !ar_Excluidos.Contains(_oPropiedad.Name) // las propiedades excluidas no las guardamos
                            )
                        {
                            _dtLineaCopia.Columns.Add(_oPropiedad.Name, Nullable.GetUnderlyingType(_oPropiedad.PropertyType) ?? _oPropiedad.PropertyType);
                        }
                    }
                }

                // Le ponemos los datos del objeto
                // Método a utilizar
                DataRow _datarowRet;
                _datarowRet = _dtLineaCopia.NewRow();

                // Excluded properties are neither columns nor values, so changes to them never
                // make a line count as modified.
                foreach (PropertyDescriptor _oPropiedad in _lui_Propiedades)
                {
                    // Siempre empiezan con un guión bajo
                    if (!string.IsNullOrWhiteSpace(_oPropiedad.Name)  // cuidado, que haya algún caso, con out, que de null en lugar de ""
                        && _oPropiedad.Name.Substring(0, 1) == "_"
                        && !ar_Excluidos.Contains(_oPropiedad.Name) // las propiedades excluidas no las guardamos
                        )
                    {
                        try
                        {
                            // A getter that throws, or a null line, leaves DBNull in that column
                            // instead of stopping the snapshot.
                            _datarowRet[_oPropiedad.Name] = _oPropiedad.GetValue(toLinea) ?? DBNull.Value;

                            //Trimeamos todos los strings
                            if (_datarowRet[_oPropiedad.Name] is string)
                            {
                                // Strings are trimmed so padded and unpadded values compare equal.
                                _datarowRet[_oPropiedad.Name] = _datarowRet[_oPropiedad.Name].ToString().Trim();
                            }
                        }
                        catch (Exception)
                        {
                            _datarowRet[_oPropiedad.Name] = DBNull.Value;
                        }
                    }
                }
                return _datarowRet;
            }
            #region _DonaPreu
            // Creado método general para llamar desde clases que no correspondan a dicha familia.

            protected internal virtual int _DonaPreu(Cliente toCliente, Articulo toArticulo, DateTime tdFecha,
                ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa, decimal tnUnidades = 0.0m,
                string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "",
                bool tlEsCaja = false, decimal tnCajasReales = 0, DataTable tdtCurTc = null, string tcCodigoAgrupacion = "")
            {
                // Thin pass-through so classes outside this hierarchy can get the same prices. The
                // result tables come back through the ref parameters.
                return EW_PRECIOS._PrecioVenta(toCliente: toCliente,
                    toArticulo: toArticulo,
                    tdFecha: tdFecha,
                    tdtResposta: ref tdtResposta,
                    tdtRegalo: ref tdtRegalo,
                    tcDivisa: tcDivisa,
                    tnUnidades: tnUnidades,
                    tcObra: tcObra,
                    tcTalla: tcTalla,
                    tcColor: tcColor,
                    tcTarifaAlbaran: tcTarifaAlbaran,
                    tlEsCaja: tlEsCaja,
                    tnCajasReales: tnCajasReales,
                    tdtCurTc: tdtCurTc,
                    tcCodAgrupa: tcCodigoAgrupacion);
            }
            #endregion
            #region _Direcciones_Envio_Cliente - Preguntar por la dirección de envio del cliente

            protected internal virtual bool _Direcciones_Envio_Cliente(Cliente toCliente, ref Dictionary<string, object> toDicDireccion)
            {
                //Valores por defecto
                bool llRetorno = false;
                // Without _llEnvALb or a linked form, no dialog is shown, the dictionary is left
                // untouched and the method returns false.
                if (_llEnvALb && _LinkForm)
                {
                    DataTable ldtTemporal = new DataTable();
                    ldtTemporal = toCliente._Direcciones();
                    //Si devuelve más de una dirección, llamo a ventana para seleccionar la dirección
                    if (ldtTemporal.Rows.Count > 1)
                    {
                        // Touch forms get the touch layout of the selection window.
                        toDicDireccion = toCliente._Seleccionar_Direccion(_oForm._TipoFormulario == _TiposFormulario.Tactil);

                        // The header's shipping address only changes when something was selected.
                        // A null or empty dictionary keeps the previous _Env_cli.
                        if (toDicDireccion != null && toDicDireccion.Count > 0)
                        {
                            // The "linea" entry holds the address line number, which the header
                            // keeps in _Env_cli.
                            _oCabecera._Env_cli = Convert.ToInt32(toDicDireccion["linea"]);
                        }
                        llRetorno = true;
                    }
                    // The temporary table is disposed on every path that created it.
                    FUNCTIONS._DisposeDatatable(ref ldtTemporal);
                }
                return llRetorno;
            }
            #endregion

            #region _Vendedor_Cliente,_Escalado_Vendedor_Defecto - Controlar vendedor que se pone por defecto
            /// <summary>
            /// Devuelve el vendedor asignado de la ficha del cliente
            /// </summary>
            /// <returns></returns>
            protected internal virtual string _Vendedor_Cliente()
            {
                // Reads the "vendedor" field of the header's customer. A null field gives an empty
                // string.
                return Convert.ToString(_oCabecera._oCliente._Campo("vendedor"));
            }

            /// <summary>
            /// Metodo que devuelve el vendedor por defecto que se pone y rellena la propiedad Vendedor de la cabecera usando las diferentes escalas (Perfil, Cliente o Empresa)
            /// </summary>
            /// <returns></returns>
            protected virtual string _Escalado_Vendedor_Defecto()
            {
                object _oVendedorPerfil = null;
                // The default is all spaces of the salesperson length. That counts as blank, so
                // with no profile value the method falls through to the customer.
                string lcRetorno = new string(' ', this._nLongVendedor);
                string lcVendedorCliente = "";
                string lcEscalado = "";

                // Vendedor x defecto del usuario en el perfil
                if (_LinkForm)
                    _oVendedorPerfil = _oForm._Obtener_Valor_Defecto_CampoCap("_Vendedor");

                // Only a linked form can supply a profile value; without one the profile step is
                // skipped.
                if (_oVendedorPerfil != null)
                    lcRetorno = Convert.ToString(_oVendedorPerfil);

                // A blank profile value, or the marker "ven_cli", hands the choice to the customer
                // and then to the company.
                if (string.IsNullOrWhiteSpace(lcRetorno.ToString()) || lcRetorno == "ven_cli")
                {
                    // With no customer code, _Vendedor is left unchanged and the method returns an
                    // empty string.
                    if (!this._Cliente_Vacio())
                    {
                        if (String.IsNullOrWhiteSpace(lcVendedorCliente))
                        {
                            // Vendedor del cliente
                            lcVendedorCliente = _Vendedor_Cliente();
                        }
                        if (String.IsNullOrWhiteSpace(lcVendedorCliente))
                        {
                            string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                            // Company-level fallback used when the customer record has no
                            // salesperson.
                            lcVendedorCliente = Convert.ToString(EW_GLOBAL._GetVariable("wc_vendedor"));
                            lcEscalado = "empresa";
                        }
                        else
                        {
                            lcEscalado = "cliente";
                        }
                        // Whichever level supplied it, the salesperson is written to the header
                        // here, even when the company value is itself blank.
                        this._oCabecera._Vendedor = lcVendedorCliente;
                    }
                }
                else
                {
                    // A non-blank profile value wins over the customer and the company.
                    this._oCabecera._Vendedor = lcRetorno;
                    lcEscalado = "perfil";
                }
                // Returns "perfil", "cliente", "empresa" or "" to tell the caller which level set
                // the salesperson.
                return lcEscalado;
            }
            #endregion

            #region _Cliente_Vacio
            protected internal virtual bool _Cliente_Vacio()
            {
                // Whitespace-only customer codes count as empty, the same rule used for the
                // salesperson values.
                return string.IsNullOrWhiteSpace(this._oCabecera._oCliente._Codigo);
            }
            #endregion
            #region _Nombre_Documento

            protected internal string _Nombre_Documento(bool tlSingular = true)
            {
                string lcRetorno = string.Empty;

                // Any document type not listed, including ones added later, gets the generic
                // "documento de venta" names.
                switch (_TipoDocumento)
                {
                    case eTipoDocumento.Ticket:
                        if (tlSingular)
                        {
                            lcRetorno = "ticket de venta";
                        }
                        else
                        {
                            lcRetorno = "tickets de venta";
                        }
                        break;
                    case eTipoDocumento.AlbaranVenta:
                        if (tlSingular)
                        {
                            lcRetorno = "albarán de venta";
                        }
                        else
                        {
                            lcRetorno = "albaranes de venta";
                        }
                        break;
                    case eTipoDocumento.PresupuestoVenta:
                        if (tlSingular)
                        {
                            lcRetorno = "presupuesto de venta";
                        }
                        else
                        {
                            lcRetorno = "presupuestos de venta";
                        }
                        break;
                    case eTipoDocumento.PedidoVenta:
                        if (tlSingular)
                        {
                            lcRetorno = "pedido de venta";
                        }
                        else
                        {
                            lcRetorno = "pedidos de venta";
                        }
                        break;
                    case eTipoDocumento.DepositoVenta:
                        if (tlSingular)
                        {
                            lcRetorno = "depósito de venta";
                        }
                        else
                        {
                            lcRetorno = "depósitos de venta";
                        }
                        break;
                    default:
                        if (tlSingular)
                        {
                            lcRetorno = "documento de venta";
                        }
                        else
                        {
                            lcRetorno = "documentos de venta";
                        }
                        break;
                }

                return lcRetorno;
            }
            #endregion

            #endregion
        }
    }
}
