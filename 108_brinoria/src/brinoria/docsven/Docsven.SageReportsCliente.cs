using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Dynamic;
using System.Reflection.Emit;
using System.Web;
using System.Windows.Forms;

using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.formul;
using brinoria.interficies;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase que recoge los datos y metodos para actualizar los documentos de venta
    /// </summary>
    public partial class Docsven
    {
        /// <summary>
        /// Clase que recoge los miembros de todos los documentos de venta
        /// </summary>
        /// <typeparam name="_TipoDocCab">La clase que debe tener las cabeceras de documentacion</typeparam>
        /// <typeparam name="_TipoDocLin">La clase que debe tener las lineas de documentacion</typeparam>
        /// <typeparam name="_TipoDocPie">La clase que debe tener el pie de documentacion</typeparam>
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>,
            brinoria.interficies.IDocumentoTipado, brinoria.interficies.IDocumentoImprimible,
            brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider,
            brinoria.interficies.ISageReportsEditDataProvider, IDisposable,
            brinoria.interficies.IDivisaOperable, brinoria.interficies.IDivisaOperableTipoCambio,
            brinoria.interficies.IProgresoObservable<brinoria.ewbase.ProgresoProceso>, INotifyPropertyChanged,
            brinoria.interficies.IGestionDocumental, brinoria.interficies.IMarcaImpreso,
            brinoria.interficies.IAddons, brinoria.interficies.IGetPropiedades
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            /// <summary>
            /// Obtenemos el código de artículo de proveedor
            /// </summary>
            /// <param name="loLin"></param>
            /// <param name="lcArticulo"></param>
            protected void Obtener_Referencia_Proveedor(IDocVentaLin loLin, ref string lcArticulo)
            {
                //si tenemos referencias obtenemos la correspondiente en caso de que exista
                if (loLin._oArticulo._Referencias != null)
                {
                    // Any exception from the lookup, such as a null size or colour on a reference
                    // or on the line, is logged and the method returns normally, leaving
                    // lcArticulo unchanged.
                    try
                    {
                        // Only a reference marked as default whose size and colour match the line,
                        // ignoring trailing spaces, is taken; if several match, the first in list
                        // order wins.
                        var referencia = loLin._oArticulo._Referencias._Items.
                
                                FirstOrDefault(loEle => loEle._Predet && loEle._Talla.TrimEnd() == loLin._Talla.TrimEnd() && loEle._Color.TrimEnd() == loLin._Color.TrimEnd());

                        // When no default reference matches, lcArticulo keeps the value the caller
                        // passed in, so the caller's article code stays in effect.
                        if (referencia != null)
                        {
                            lcArticulo = referencia._Referencia;
                        }

                    }
                    catch (Exception e)
                    {
                        DB.Registrar_Error(e);
                    }
                }
            }

            #region SageReports

            /// <summary>
            /// Método get que devuelve los filtros por defecto para SageReports.
            /// </summary>
            /// <returns>Los filtros por defecto de SageReports.</returns>
            /// <remarks>Conservar la firma del método según el modo de desarrollo empleado.
            /// Como se va a cargar dinámicamente el fichero ENT en un artículo embebido, 
            /// no incluir en el código el propio modificador de acceso (protected, public...), porque no lo va a detectar correctamente.
            /// Hay que dejar el código así: "_Obtener_Filtros_Cliente_SageReports()".</remarks>
            protected internal virtual Dictionary<string, object> _Obtener_Filtros_Cliente_SageReports()
            {
                var dicFiltrosPredefinidos = new Dictionary<string, object>();

                var cliente = _Cabecera._oCliente;
                // The customer is loaded before the checks below so that its cash-sale status and
                // code reflect stored data.
                cliente._Load();

			    // Converting to string first lets a null or empty delivery address be skipped, so
			    // no "_Env_cli" filter is added for it.
			    if (!string.IsNullOrEmpty(Convert.ToString(_Cabecera._Env_cli)))
			    {
				    dicFiltrosPredefinidos.Add("_Env_cli", _Cabecera._Env_cli);
			    }

                // Cash-sale data is only offered as a filter for cash customers or for the
                // customer whose code equals _lcClivarios.
                if (cliente._Es_Contado() || cliente._Codigo == _lcClivarios)
                {
                    if (_Cabecera._DatosContado != null)
                    {
                        dicFiltrosPredefinidos.Add("_DatosContado", _Cabecera._DatosContado);
                    }
                }

                // The customer builds the final filter set from these predefined entries, so an
                // empty dictionary is passed when neither condition applies.
                return cliente._Obtener_Filtros_SageReports(dicFiltrosPredefinidos);
            }

            public virtual bool _ReproducirSonidoArticuloInexistente()
            {
                return true;
            }

            public DataTable _Modificar_Datos_SageReports(DataTable toDatatable, Dictionary<string, object> tdicParametros = null)
            {
                if (_Addons.Count > 0)
                {
                    foreach (var item in _Addons)
                    {
                        // A failure in one add-on is reported and the loop carries on, so the
                        // remaining add-ons still run on the last table that succeeded.
                        try
                        {
                            if (item.Value is ISageReportsEditDataProvider)
                            {
                                // Each add-on receives the table returned by the previous one, so
                                // add-ons are applied as a chain in the iteration order of
                                // _Addons.
                                toDatatable = ((ISageReportsEditDataProvider)item.Value)._Modificar_Datos_SageReports(toDatatable, tdicParametros);
                            }
                        }
                        catch (Exception oEx)
                        {
                            _Addons_Messagebox(item.Key, nameof(_Modificar_Datos_SageReports), oEx.Message);
                        }
                    }
                }
                // With no add-ons, or none implementing the interface, the input table is returned
                // as it came in.
                return toDatatable;
            }
            #endregion Sage Reports
        }
    }
}
