/*
 * Holds the extra fields of a sales document line for the loyalty extension: document
 * identification (year, company, number, letter, line), registered and promotion card codes, the
 * promotion amount and points, and a collection line number. Every setter passes its backing field
 * by reference to _SetValue together with the property's name. Strings start empty and numbers
 * start at zero, except the year.
 */
using _Extension_Documento = gardenix.fideliza.Negocio.Clases.ExtDocVenta_Fideliza;

namespace gardenix.fideliza.Negocio.Clases
{ 
//**************************************************************

public class _Extension_Lin_AV : 
    brinoria.ewbase._ExtensionDocVentaDocumentoLinea
{
    /// <summary>
    /// The year is read once, when the object is created, from the global variable "wc_any" and
    /// converted with ToString, so an existing instance does not pick up later changes to that
    /// variable.
    /// </summary>
    private string _cEjercicio = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
    public string _Ejercicio
    {
        get
        {
            return _cEjercicio;
        }
        set
        {
            // The text passed to _SetValue is the property's own name; every setter below follows
            // this pattern with its own field.
            _SetValue(ref _cEjercicio, value, "_Ejercicio");
        }
    }
    
    private string _cEmpresa = "";
    public string _Empresa
    {
        get
        {
            return _cEmpresa;
        }
        set
        {
            _SetValue(ref _cEmpresa, value, "_Empresa");
        }
    }
    private string _cNumero = "";
    public string _Numero
    {
        get
        {
            return _cNumero;
        }
        set
        {
            _SetValue(ref _cNumero, value, "_Numero");
        }
    }
    private string _cLetra = "";
    public string _Letra
    {
        get
        {
            return _cLetra;
        }
        set
        {
            _SetValue(ref _cLetra, value, "_Letra");
        }
    }
    private int _nLinia = 0;
    public int _Linia
    {
        get
        {
            return _nLinia;
        }
        set
        {
            _SetValue(ref _nLinia, value, "_Linia");
        }
    }
    private string _cTarjetaReg = "";
    public string _TarjetaReg
    {
        get
        {
            return _cTarjetaReg;
        }
        set
        {
            _SetValue(ref _cTarjetaReg, value, "_TarjetaReg");
        }
    }
    private string _cTarjetaPro = "";
    public string _TarjetaPro
    {
        get
        {
            return _cTarjetaPro;
        }
        set
        {
            _SetValue(ref _cTarjetaPro, value, "_TarjetaPro");
        }
    }
    /// <summary>
    /// _ImpPromo is the only decimal field; _PuntosPro and _LineaCob are whole numbers like _Linia.
    /// </summary>
    private decimal _nImpPromo = 0;
    public decimal _ImpPromo
    {
        get
        {
            return _nImpPromo;
        }
        set
        {
            _SetValue(ref _nImpPromo, value, "_ImpPromo");
        }
    }
    private int _nPuntosPro = 0;
    public int _PuntosPro
    {
        get
        {
            return _nPuntosPro;
        }
        set
        {
            _SetValue(ref _nPuntosPro, value, "_PuntosPro");
        }
    }
    private int _nLineaCob = 0;
    public int _LineaCob
    {
        get
        {
            return _nLineaCob;
        }
        set
        {
            _SetValue(ref _nLineaCob, value, "_LineaCob");
        }
    }


}
}
