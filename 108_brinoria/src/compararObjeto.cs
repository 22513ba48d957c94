/*
 * Wraps a grid cell value as a typed value chosen by a one-letter type code, so that two values
 * can be compared with > and <. The constructor parses the value into the field for its code. If
 * parsing fails, it shows a message and clears the given cell. Both operators switch on the left
 * operand's code and read the matching field of each side.
 */
using System;

using System.Windows.Forms;

using brinoria.db;

using brinoria.functions;
using static brinoria.functions.FUNCTIONS;

using brinoria.ewbase;

using static brinoria.db.DB;


public class compararObjeto
{
    private int iDato;
    private string sDato;
    private DateTime fDato;
    private bool bDato;
    private decimal dDato;
    private string tipo = string.Empty;

    /// <summary>
    /// x must not be null, because every branch calls x.ToString(). A code outside C, N, D, L and M
    /// sets no field and raises no error.
    /// </summary>
    public compararObjeto(object x, string t, DataGridViewCell ewCamposAdic)
    {
        bool booleano = true;
        tipo = t;

        switch (tipo)
        {
            case "C":
                if (string.IsNullOrEmpty(x.ToString().Trim()))
                {
                    sDato = "";
                }
                else
                {
                    sDato = Convert.ToString(x).Trim();
                }
                break;

            // TryParse only checks the trimmed text; the value stored comes from Convert.ToInt32
            // on the original object. "12a" fails, so iDato keeps 0 and the cell is cleared.
            case "N":
                if (string.IsNullOrEmpty(x.ToString().Trim()))
                {
                    iDato = 0;
                }
                else
                {
                    int comprobar = 0;
                    booleano = int.TryParse(Convert.ToString(x).Trim(), out comprobar);

                    if (booleano)
                    {
                        iDato = Convert.ToInt32(x);
                    }
                }
                break;

            case "D":
                if (string.IsNullOrEmpty(x.ToString().Trim()))
                {
                    // Convert.ToDateTime(null) gives DateTime.MinValue, so an empty date sorts
                    // before any real date.
                    fDato = Convert.ToDateTime(null);
                }
                else
                {
                    DateTime comprobarFecha = new DateTime();
                    booleano = DateTime.TryParse(Convert.ToString(x).Trim(), out comprobarFecha);

                    if (booleano)
                    {
                        fDato = Convert.ToDateTime(x);
                    }
                }
                break;

            case "L":
                if (string.IsNullOrEmpty(x.ToString().Trim()))
                {
                    // Convert.ToBoolean(null) is false.
                    bDato = Convert.ToBoolean(null);
                }
                else
                {
                    // Only the exact text "Sí" gives true; "No", "true" or "si" all give false,
                    // and this branch never shows the format message.
                    x = x.ToString() == "Sí" ? true : false;
                    bDato = Convert.ToBoolean(x);
                }
                break;

            case "M":
                if (string.IsNullOrEmpty(x.ToString().Trim()))
                {
                    dDato = 0;
                }
                else
                {
                    // Empty text counts as 0, like "N"; "3,5" or "3.5" is parsed with the current
                    // culture.
                    decimal comprobarDecimal = 0;
                    booleano = decimal.TryParse(Convert.ToString(x).Trim(), out comprobarDecimal);

                    if (booleano)
                    {
                        dDato = Convert.ToDecimal(x);
                    }
                }
                break;
        }

        // On failure the field keeps its default value, so comparisons treat the value as 0,
        // MinValue or false.
        if (!booleano)
        {
            _MessageBox("El dato introducido no tiene el formato correcto");
            ewCamposAdic.Value = "";
        }
    }

    /// <summary>
    /// Uses o1's code only, so both operands are expected to share it. "L" and unknown codes always
    /// return false. "C" uses culture-aware string.CompareTo, so "b" &gt; "a" is true.
    /// </summary>
    public static bool operator >(compararObjeto o1, compararObjeto o2)
    {
        string tipo = o1.tipo;
        bool respuesta = false;

        switch (tipo)
        {
            case "C":
                if (o1.sDato.CompareTo(o2.sDato) > 0)
                {
                    respuesta = true;
                }
                break;

            case "N":
                respuesta = o1.iDato > o2.iDato;
                break;

            case "D":
                respuesta = o1.fDato > o2.fDato;
                break;

            case "M":
                respuesta = o1.dDato > o2.dDato;
                break;
        }

        return respuesta;
    }

    /// <summary>
    /// Mirror of &gt;; for "L" neither operator returns true, so boolean values never compare as
    /// ordered.
    /// </summary>
    public static bool operator <(compararObjeto o1, compararObjeto o2)
    {
        string tipo = o1.tipo;
        bool respuesta = false;

        switch (tipo)
        {
            case "C":
                if (o1.sDato.CompareTo(o2.sDato) < 0)
                {
                    respuesta = true;
                }
                break;

            case "N":
                respuesta = o1.iDato < o2.iDato;
                break;

            case "D":
                respuesta = o1.fDato < o2.fDato;
                break;

            case "M":
                respuesta = o1.dDato < o2.dDato;
                break;
        }

        return respuesta;
    }
}
