namespace brinoria.usuario;

using System.Linq;
using brinoria.@global;
using System.Drawing;
using System;

/// <summary>
/// Password strength rating and the length, validity and character rules that are read through the
/// public properties.
/// </summary>
public static class Password
{
    #region Enums

    public enum FortalezaPassword
    {
        Blanco = 0,
        MuyDebil,
        Debil,
        Media,
        Fuerte,
        MuyFuerte
    };

    #endregion

    #region Propiedades publicas

    public static int _Longitud_Minima { get { return _nLongitudMinima; } }
    public static int _Longitud_Maxima { get { return _nLongitudMaxima; } }
    public static int _Validez_Minima { get { return _nValidezMinima; } }
    public static int _Validez_Maxima { get { return _nValidezMaxima; } }
    public static bool _Requerir_Especiales { get { return _lRequerir_Especiales; } }
    public static bool _Requerir_Numero { get { return _lRequerir_Numero; } }
    public static bool _Requerir_Mayuscula { get { return _lRequerir_Mayuscula; } }

    #endregion

    #region Propiedades privadas

    private static int _nLongitudMinima = 8;
    private static int _nLongitudMaxima = 20;
    private static int _nValidezMinima = 30;
    private static int _nValidezMaxima = 90;
    private static bool _lRequerir_Especiales = false;
    private static bool _lRequerir_Numero = false;
    /// <summary>
    /// Read once from the global variable when the type is first used; later changes to the setting
    /// are not picked up.
    /// </summary>
    private static bool _lRequerir_Mayuscula = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_STRONGPWD", false));

    #endregion

    /// <summary>
    /// Calcula la fortaleza de una clave en función de diversos parámetros tales como su longitud,
    /// los caracteres que se utilicen, cuántos de ellos son caracteres Alfanuméricos, Numéricos o
    /// caracteres especiales.
    /// </summary>
    public static FortalezaPassword _CheckPasswordStrenght(string tcPassword)
    {
        // The score starts at 1, so a password of four or more characters rates at least MuyDebil;
        // each test adds a point, with a cap at MuyFuerte.
        int lnScore = 1;

        // Si es blanco no se comprueba nada más
        if (tcPassword.Length < 1)
        {
            return FortalezaPassword.Blanco;
        }

        // Si es muy pequeña, no se comprueba nada más
        if (tcPassword.Length < 4)
        {
            return FortalezaPassword.MuyDebil;
        }
        // Si tiene 6 o más caracteres añade un punto a su fortaleza
        if (tcPassword.Length >= 6)
        {
            lnScore++;
        }

        if (tcPassword.Length >= 12)
        {
            lnScore++;
        }

        // Any character that is neither a letter nor a digit, spaces included, adds a point.
        if (!tcPassword.All(c => char.IsLetter(c) || char.IsDigit(c)))
        {
            lnScore++;
        }

        if (tcPassword.Any(c => char.IsDigit(c)))
        {
            lnScore++;
        }

        if (tcPassword.Any(c => char.IsUpper(c)) && tcPassword.Any(c => char.IsLower(c)))
        {
            ++lnScore;
        }

        // Up to six points are possible, so the cap is needed to stay within the enum. For
        // example, "Abcdef12345!" scores 1+1+1+1+1+1 = 6 and is reported as 5.
        if (lnScore > 5)
        {
            lnScore = 5;
        }

        return (FortalezaPassword)lnScore;
    }

    /// <summary>
    /// Calcula los parámetros de una contraseña en función de su fortaleza. Obtiene el valor en 
    /// porcentaje de la fortaleza, su descripción textual (p.e, Debil, Media, Fuerte, Muy Fuerte),
    /// y el color que se corresponderá para la visualización del indicador.
    /// </summary>
    public static void _GetPasswordStrenght(string tcPassword, out int tcValor, out string tcDescripcion, out Color toColor)
    {

        var lnScore = _CheckPasswordStrenght(tcPassword);

        switch (lnScore)
        {
            case FortalezaPassword.Blanco:
                {
                    tcValor = 0;
                    tcDescripcion = "";
                    toColor = Color.White;
                    break;
                }
            case FortalezaPassword.MuyDebil:
                {
                    tcValor = 20;
                    tcDescripcion = "Muy débil";
                    toColor = Color.Red;
                    break;
                }
            case FortalezaPassword.Debil:
                {
                    tcValor = 40;
                    tcDescripcion = "Débil";
                    toColor = Color.OrangeRed;
                    break;
                }
            case FortalezaPassword.Media:
                {
                    tcValor = 60;
                    tcDescripcion = "Media";
                    toColor = Color.Orange;
                    break;
                }
            case FortalezaPassword.Fuerte:
                {
                    tcValor = 80;
                    tcDescripcion = "Fuerte";
                    toColor = Color.LightGreen;
                    break;
                }
            case FortalezaPassword.MuyFuerte:
                {
                    tcValor = 100;
                    tcDescripcion = "Muy fuerte";
                    toColor = Color.Green;
                    break;
                }
            // Unreachable with the current scoring, since the result always falls between Blanco
            // and MuyFuerte.
            default:
                {
                    tcValor = 0;
                    tcDescripcion = "Indeterminado";
                    toColor = Color.White;
                    break;
                }
        }
    }
}
