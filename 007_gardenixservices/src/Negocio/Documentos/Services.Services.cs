/*
 * Defines the line type of a service document's detail collection: each line records a
 * technician's work with start and end times, notes, an article and costs, and its properties
 * carry ReportProperty names for reports. The time setters clean and validate the typed hh:mm
 * value and derive hours worked, counting across midnight. Setting the hours recomputes the line's
 * total cost and, unless the parent collection is loading, asks the owning Services document to
 * recalculate its lines. Helper methods find a technician's article for an expense type, falling
 * back to the expense type's own article, and read that article's cost. The parent link must be
 * set before the time and article setters do any validation or calculation.
 */
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.tpv;
using brinoria.interficies;
using System;
using System.Linq;
using System.Windows.Forms;
using gardenix.services.Visual.Forms;
using brinoria.reports;
namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental

    {
        #region Campos


        #region ServicesDetalle

        public partial class ServicesDetalle : ewManteTRel<ServicesDetalle.Linia, ServicesDetalle.Clave>
        {
            public partial class Linia : ILinTRel
            {
                public Linia()
                {
                }

                #region variables privadas

                /// <summary>
                /// String fields start as empty strings, so their getters return "" rather than
                /// null until a caller assigns null.
                /// </summary>
                private string _privateEjercicio = "";
                private string _privateEmpresa = "";
                private string _privateNumero = "";
                private string _privateLetra = "";
                /// <summary>
                /// A new line is dated today and marked billable unless a caller changes these
                /// values.
                /// </summary>
                private DateTime _privateFecha = DateTime.Today;
                private string _privateTecnico = "";
                private string _privateTipogasto = "";
                private bool _privateFacturable = true;
                private string _privateHora_Ini = "";
                private string _privateHora_Fin = "";
                private string _privateNotas = "";

                private string _cArticulo = "";
                private string _cArticuloAgrupacion = "";
                private string nombreTecnico = "";
                private string nombreTipoGasto = "";

                #endregion

                [ReportProperty("HORA_INI")]
                public string _Hora_Ini
                {
                    // Returns the stored start time as typed, such as "08:30", or "" when cleared.
                    get
                    {
                        return _privateHora_Ini;
                    }
                    set
                    {
                        // With no parent, such as before the line joins a collection, the value is
                        // stored as given, with no validation, no error message and no change to
                        // units.
                        if (null != loParent)
                        {
                            if (!String.IsNullOrWhiteSpace(value))
                            {
                                // Spaces become zeros and short values are padded on the right to
                                // five characters, so "08:3 " becomes "08:30" and "08:" becomes
                                // "08:00".
                                if (value.Trim() != ":")
                                {
                                    value = value.Replace(' ', '0');
                                    value = value.PadRight(5, '0');
                                }                              
                                ExpresionesRegulares loEr = new ExpresionesRegulares();
                                // A bare colon and a blank value both count as valid and mean "no
                                // time"; anything else must match the Hora pattern.
                                Boolean lbValida = value.Trim() == ":" || String.IsNullOrWhiteSpace(value) || loEr._Validate(FormatoExpresionRegular.Hora, value);

                                if (value.Trim() == ":")
                                {
                                    value = "";
                                }
                                if (!lbValida)
                                {
                                    loParent._Show_Error_Message(loEr._Error_Message);
                                }
                                if (lbValida)
                                {
                                    // Hours are computed only when the new start time is non-blank
                                    // and a real end time is already stored; otherwise both units
                                    // and time are reset to zero.
                                    if (value != null && !String.IsNullOrWhiteSpace(value) && _Hora_Ini != null && !String.IsNullOrWhiteSpace(_Hora_Fin) && _Hora_Fin.Trim() != ":")
                                    {
                                        // The times are compared as hhmm integers, so "22:00"
                                        // gives 2200 and "02:00" gives 200; a start after the end
                                        // means the work ran past midnight.
                                        if (Convert.ToInt16(value.Replace(":", "")) > Convert.ToInt16(_Hora_Fin.Replace(":", "")))
                                        {
                                            // Example: start 22:00, end 02:00 gives 2 - 22 = -20
                                            // hours, plus 24 = 4 hours, which is then rounded by
                                            // Redondeo.
                                            _Unidades = _oMascaraImport.Redondeo(Convert.ToDecimal((Convert.ToDateTime(_Hora_Fin) - Convert.ToDateTime(value)).TotalHours) + 24);
                                        }
                                        else
                                        {
                                            _Unidades = _oMascaraImport.Redondeo(Convert.ToDecimal((Convert.ToDateTime(_Hora_Fin) - Convert.ToDateTime(value)).TotalHours));
                                        }
                                        // Time always mirrors the computed units, so both show the
                                        // same hours.
                                        _Tiempo = _Unidades;                                       
                                    }
                                    else
                                    {
                                        _Unidades = 0;
                                        _Tiempo = 0;
                                    }
                                }
                                // An invalid entry is rejected by putting back the previous start
                                // time, after the error has been shown.
                                if (!lbValida)
                                {
                                    value = _privateHora_Ini;
                                }
                            }
                        }
                        _privateHora_Ini = value;
                    }
                }

                [ReportProperty("HORA_FIN")]
                public string _Hora_Fin
                {
                    // Returns the stored end time as typed, or "" when cleared.
                    get
                    {
                        return _privateHora_Fin;
                    }
                    set
                    {
                        // The end time follows the same cleaning and validation as the start time
                        // and also needs a parent.
                        if (null != loParent)
                        {
                            if (!String.IsNullOrWhiteSpace(value))
                            {
                                if (value.Trim() != ":")
                                {
                                    value = value.Replace(' ', '0');
                                    value = value.PadRight(5, '0');
                                }
                                ExpresionesRegulares loEr = new ExpresionesRegulares();
                                Boolean lbValida = value.Trim() == ":" || String.IsNullOrWhiteSpace(value) || loEr._Validate(FormatoExpresionRegular.Hora, value);
                                if (value.Trim() == ":")
                                {
                                    value = "";
                                }
                                if (!lbValida)
                                {
                                    loParent._Show_Error_Message(loEr._Error_Message);
                                }
                                if (lbValida)
                                {
                                    // Hours are computed only when a real start time is stored and
                                    // the new end time is non-blank.
                                    if (_Hora_Ini != null && !String.IsNullOrWhiteSpace(_Hora_Ini) && value != null && !String.IsNullOrWhiteSpace(value) && _Hora_Ini.Trim() != ":")
                                    {
                                        // An end time earlier than the start, compared as hhmm
                                        // integers, is treated as the next day.
                                        if (Convert.ToInt16(value.Replace(":", "")) < Convert.ToInt16(_Hora_Ini.Replace(":", "")))
                                        {
                                            // Example: start 23:30, end 01:00 gives 1 - 23.5 =
                                            // -22.5 hours, plus 24 = 1.5 hours.
                                            _Unidades = _oMascaraImport.Redondeo(Convert.ToDecimal((Convert.ToDateTime(value) - Convert.ToDateTime(_Hora_Ini)).TotalHours) + 24);
                                        }
                                        else
                                        {
                                            _Unidades = _oMascaraImport.Redondeo(Convert.ToDecimal((Convert.ToDateTime(value) - Convert.ToDateTime(_Hora_Ini)).TotalHours));
                                        }
                                        _Tiempo = _Unidades;
                                    }
                                    else
                                    {
                                        _Unidades = 0;
                                        _Tiempo = 0;
                                    }
                                }
                                // An invalid end time leaves the stored end time unchanged.
                                if (!lbValida)
                                {
                                    value = _privateHora_Fin;
                                }
                            }
                        }
                        _privateHora_Fin = value;
                    }
                }

                [ReportProperty("UNIDADES")]
                public decimal _Unidades
                {
                    get
                    {
                        return _privateUnidades;
                    }
                    // Every assignment, including the zeroing done by the time setters, recomputes
                    // the total cost and may recalculate the document. The getter of loParent is
                    // used directly here, so the parent must be set.
                    set
                    {
                        _privateUnidades = value;
                        // Total cost is units times the unit cost taken from the article, for
                        // example 1.5 hours at 20 gives 30.
                        _CosteTotal = _privateUnidades * _privateCoste;
                        // Document recalculation is skipped while the parent reports it is
                        // loading; otherwise every change to units recalculates all lines of the
                        // owning document.
                        if (!loParent._bIsLoading)
                        {
                            _Document._RecalculoLineas(true);

                        }
                    }
                }


                [ReportProperty("TIEMPO")]
                public decimal _Tiempo
                {
                    get
                    {
                        return _privateTiempo;
                    }
                    // Only stores the value; unlike units, it triggers no cost or document
                    // recalculation.
                    set
                    {
                        _privateTiempo = value;
                    }
                }



                [ReportProperty("NOTAS")]
                public string _Notas
                {
                    get
                    {
                        return _privateNotas;
                    }
                    set
                    {
                        _privateNotas = value;
                    }
                }

                public string _Articulo
                {
                    get
                    {
                        return _cArticulo;
                    }
                    // Cost and validation run only when the code changes and the line has a
                    // parent; without a parent the code is stored and the cost is left as it is.
                    set
                    {
                        if (_cArticulo != value && null != loParent)
                        {

                            // When this validation call returns true, the incoming code is
                            // replaced by the current one and the cost is reloaded from the
                            // current article; when it returns false, the cost is reset to zero
                            // and the new code is stored.
                            if (loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                            {
                                value = _cArticulo;
                                brinoria.articulo.Articulo loArticulo = new brinoria.articulo.Articulo(_cArticulo);
                                _privateCoste = loArticulo._Coste();
                            }
                            else
                            {
                                _privateCoste = default(decimal);
                            }
                        }
                        // The code is assigned only if it differs from the current value, so
                        // reassigning the same code does nothing.
                        if (_Articulo != value)
                        {
                            _cArticulo = value;
                        }
                    }
                }

                public string _ArticuloAgrupacion
                {
                    get
                    {
                        return _cArticuloAgrupacion;
                    }
                    set
                    {
                        if (_ArticuloAgrupacion != value)
                        {
                            _cArticuloAgrupacion = value;
                        }
                    }
                }

                [ReportProperty("NOMBRE_TECNICO")]
                public string _NombreTecnico
                {
                    get
                    {
                        return nombreTecnico;
                    }
                    set
                    {
                        nombreTecnico = value;
                    }
                }

                [ReportProperty("NOMBRE_GASTO")]
                public string _NombreTipoGasto
                {
                    get
                    {
                        return nombreTipoGasto;
                    }
                    set
                    {
                        nombreTipoGasto = value;
                    }
                }

                [ReportProperty("COSTE_TOTAL")]
                public decimal _CosteTotal
                {
                    get
                    {
                        return _privateCosteTotal;
                    }
                    set
                    {
                        _privateCosteTotal = value;
                    }
                }

                /// <summary>
                /// Adds the colon to a time typed without one: a three-character value such as
                /// "930" becomes "9:30", and any other length gets the colon after two characters,
                /// so "0930" becomes "09:30". Values that already contain a colon are returned
                /// unchanged.
                /// </summary>
                private string rellenaPuntosHora(string hora)
                {
                    string time = hora;
                    if (!hora.Contains(':'))
                    {
                        // The length check trims the value but the colon is inserted into the
                        // untrimmed string, so leading spaces shift where it lands.
                        if (hora.Trim().Length == 3)
                        {
                            time = hora.Insert(1, ":");
                        }
                        else
                        {
                            time = hora.Insert(2, ":");
                        }
                    }
                    return time;
                }

                /// <summary>
                /// Returns the cost of the article found for the technician and expense type, or 0
                /// when either code is blank or no article is found.
                /// </summary>
                private decimal _ObtenerCosteArticuloDeTecnico(string codTecnico, string codTipoGasto)
                {
                    decimal prCoste = 0;
                    if (!String.IsNullOrWhiteSpace(codTecnico) && !String.IsNullOrWhiteSpace(codTipoGasto))
                    {
                        string articulo = _ObtenerArticuloDeTecnico(codTecnico, codTipoGasto);
                        if (!String.IsNullOrWhiteSpace(articulo))
                        {
                            brinoria.articulo.Articulo loArticulo = new brinoria.articulo.Articulo(articulo);
                            prCoste = loArticulo._Coste();
                        }
                    }
                    return prCoste;
                }

                
                /// <summary>
                /// Looks up the technician's article for the expense type; if the technician has
                /// none, it uses the expense type's own article. It returns "" when either code is
                /// blank.
                /// </summary>
                public string _ObtenerArticuloDeTecnico(string codTecnico, string codTipoGasto)
                {
                    string articulo = "";
                    if (!String.IsNullOrWhiteSpace(codTecnico) && !String.IsNullOrWhiteSpace(codTipoGasto))
                    {
                        var loTecnico = new gardenix.services.Negocio.Mantes.Tecnicos(codTecnico);
                        articulo = loTecnico._ObtenerArticuloSegunTipoGasto(codTipoGasto);
                        // Falls back to the expense type's article only when the technician gives
                        // no article for that type.
                        if (String.IsNullOrWhiteSpace(articulo))
                        {
                            var loTipoGasto = new gardenix.services.Negocio.Mantes.TipoGastos(codTipoGasto);
                            articulo = loTipoGasto._Articulo;
                        }
                    }
                    return articulo;
                }

                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    // The value must be a ServicesDetalle; any other object makes the cast throw
                    // an InvalidCastException.
                    set
                    {

                        loParent = (ServicesDetalle)value;
                    }
                }

                public Services _Document
                {
                    // Reaches the owning document through the parent collection's main record,
                    // which must be a Services instance, or the cast throws.
                    get
                    {
                        return (Services)loParent._ewMantePrincipal;
                    }
                }
            }

            /// <summary>
            /// Handler signature for reporting a detail-line validation error as a message string.
            /// </summary>
            public delegate void _Error_Validar_ServicesDetalle_Handler(String tcErrorMessage);
        }
        #endregion
    }

    #endregion

}
