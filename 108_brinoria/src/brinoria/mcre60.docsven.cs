/*
 * Adds properties to the sales document header: a lazily created cash-sale data object, a postal
 * code that never reads back as null, and totals and an export date whose setters notify the
 * owning document with the matching CampsDocVentaCab field. Every member except _CPostal and
 * _Canal goes through _oDocVentaRef, so it must be set before they are used. The year carry-over
 * flag also marks the document modified and updates the matching stamp.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VB = Microsoft.VisualBasic;
using brinoria.interficies;

namespace brinoria
{
    namespace docsven
    {
        public partial class Docsven
        {
            public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
            {
                public ewDatosContado _DatosContado
                {
                    get
                    {

                        // The cash-sale data is built on first read, passing the owning document
                        // and its type; when the type is 3 and nothing was assigned, the getter
                        // returns null.
                        if (_oDatosContado == null && _oDocVentaRef._TipoDoc != 3)
                        {
                            _oDatosContado = (ewDatosContado)Activator.CreateInstance(typeof(ewDatosContado), _oDocVentaRef, _oDocVentaRef._TipoDoc);
                        }
                        return _oDatosContado;
                    }
                    set
                    {
                        if (_oDatosContado == null && _oDocVentaRef._TipoDoc != 3)
                        {
                            _oDatosContado = (ewDatosContado)Activator.CreateInstance(typeof(ewDatosContado), _oDocVentaRef, _oDocVentaRef._TipoDoc);
                        }
                        // The assigned value replaces whatever is stored, including null, so a
                        // later read of a non-type-3 document builds a fresh object again.
                        _oDatosContado = value;
                    }
                }
                public string _CPostal
                {
                    get
                    {
                        // Null is stored as an empty string first, so Convert.ToString yields ""
                        // rather than null for a field that was never filled.
                        if (_ewCampoCPostal._NewVal == null)
                            _ewCampoCPostal._NewVal = "";
                        return Convert.ToString(_ewCampoCPostal._NewVal);
                    }
                    set
                    {
                        if (_ewCampoCPostal._NewVal == null)
                            _ewCampoCPostal._NewVal = "";
                        _ewCampoCPostal._NewVal = value;
                    }
                }
                public decimal _TotalUnidades
                {
                    get
                    {
                        return _nTotalUnidades;
                    }
                    set
                    {
                        _nTotalUnidades = value;
                        // The notification follows the assignment, so listeners read the new
                        // total; it is raised even when the value is unchanged.
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.TotalUnidades, null);
                    }
                }
                public decimal _TotalImporteIva
                {
                    get
                    {
                        return _nTotalImporteIva;
                    }
                    set
                    {
                        _nTotalImporteIva = value;
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.TotalImporteIva, null);
                    }
                }
                public System.DateTime? _Exportar
                {
                    get
                    {
                        return _dExportar;
                    }
                    set
                    {
                        _dExportar = value;
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Exportar, null);
                    }
                }
                public virtual string _Canal
                {
                    get
                    {
                        return _cCanal;
                    }

                    set
                    {
                        // Unlike the totals above, changing the channel raises no notification and
                        // does not mark the document modified.
                        _cCanal = value;
                    }
                }
                public bool _TraspasadoEjercicio
                {
                    get
                    {

                        return _lTraspasadoEjercicio;
                    }
                    set
                    {
                        // The comparison must run before the assignment; afterwards it would
                        // always be false and the change would not be recorded as a modification.
                        _oDocVentaRef._Control_Modificado(_lTraspasadoEjercicio != value);
                        _lTraspasadoEjercicio = value;
                        // Shows or hides the year carry-over stamp so it follows the new flag
                        // value.
                        _Mostrar_Sellos(global._TipoSello.TraspEjer, value);
                    }
                }
            }
        }
    }
}
