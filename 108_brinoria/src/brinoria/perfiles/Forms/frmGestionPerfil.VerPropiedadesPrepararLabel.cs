/*
 * Copies appearance settings from the object in _ctrObjeto_Propiedades onto a dynamic properties
 * target, choosing which members to copy by the key tcTipo. A switch on the key runs one group of
 * assignments, and keys it does not list get the text and both colours copied. After the switch,
 * the key ewTotalArticulos also gets its calculation type mapped, and any source for which
 * Control_Tiene_Propiedad reports a BorderStyle gets its border translated. Because the target is
 * dynamic, each member is bound at run time, so a target lacking a member throws when that line
 * runs.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;


using brinoria.perfiles.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        /// <summary>
        /// The target is dynamic, so it can be any object that has the members set for the given
        /// key; nothing is returned and the target is changed in place.
        /// </summary>
        private void Ver_Propiedades_Preparar_Label(string tcTipo, dynamic tCtrlEWLabel_Propiedades)
        {
            string lcValor = string.Empty;
            string lcPropiedad = string.Empty;

            // La excepción
            if (tcTipo == "txtObservaciones") { return; }

            // Each key reaches exactly one branch, and the code after the switch runs for every
            // key except txtObservaciones.
            switch (tcTipo)
            {
                case "txtClienteDocVen":
                case "txtProveedorDocCompra":
                    tCtrlEWLabel_Propiedades._AltoTitulo = _ctrObjeto_Propiedades._AltoTitulo;
                    tCtrlEWLabel_Propiedades._BackColor = _ctrObjeto_Propiedades._BackColor;
                    // When _lCompras is set, the offer colours are skipped here and on the next
                    // such line, so the target keeps whatever offer colours it already had.
                    if (!_lCompras) { tCtrlEWLabel_Propiedades._ColorFondoOferta = _ctrObjeto_Propiedades._ColorFondoOferta; }
                    tCtrlEWLabel_Propiedades._ColorFondoTitulo = _ctrObjeto_Propiedades._ColorFondoTitulo;
                    if (!_lCompras) { tCtrlEWLabel_Propiedades._ColorFuenteOferta = _ctrObjeto_Propiedades._ColorFuenteOferta; }
                    tCtrlEWLabel_Propiedades._ColorFuenteEtiquetas = _ctrObjeto_Propiedades._ColorFuenteEtiquetas;
                    tCtrlEWLabel_Propiedades._ColorFuenteTitulo = _ctrObjeto_Propiedades._ColorFuenteTitulo;
                    tCtrlEWLabel_Propiedades._FuenteEtiquetas = _ctrObjeto_Propiedades._FuenteEtiquetas;
                    tCtrlEWLabel_Propiedades._FuenteTitulo = _ctrObjeto_Propiedades._FuenteTitulo;
                    tCtrlEWLabel_Propiedades._FuenteTextos = _ctrObjeto_Propiedades._FuenteTextos;
                    tCtrlEWLabel_Propiedades._Separacion = _ctrObjeto_Propiedades._Separacion;

                    // The source holds these visibility flags as booleans, while the target takes
                    // the _Tipos_Si_No enum, so true maps to Si and false to No.
                    tCtrlEWLabel_Propiedades._Visible_CIF = _ctrObjeto_Propiedades._Visible_CIF ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                    tCtrlEWLabel_Propiedades._Visible_Direccion = _ctrObjeto_Propiedades._Visible_Direccion ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                    tCtrlEWLabel_Propiedades._Visible_CPostal = _ctrObjeto_Propiedades._Visible_CPostal ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                    tCtrlEWLabel_Propiedades._Visible_Poblacion = _ctrObjeto_Propiedades._Visible_Poblacion ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                    tCtrlEWLabel_Propiedades._Visible_Provincia = _ctrObjeto_Propiedades._Visible_Provincia ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                    tCtrlEWLabel_Propiedades._Visible_Telefono = _ctrObjeto_Propiedades._Visible_Telefono ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                    tCtrlEWLabel_Propiedades._Visible_Email = _ctrObjeto_Propiedades._Visible_Email ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                    break;
                case "ctDocBeneficio":
                    // The source's positive colours go into the target's plain back and fore
                    // colour members, beside the separate negative pair.
                    tCtrlEWLabel_Propiedades._BackColor = _ctrObjeto_Propiedades._BackColorPositivo;
                    tCtrlEWLabel_Propiedades._ForeColor = _ctrObjeto_Propiedades._ForeColorPositivo;
                    tCtrlEWLabel_Propiedades._BackColorNegativo = _ctrObjeto_Propiedades._BackColorNegativo;
                    tCtrlEWLabel_Propiedades._ForeColorNegativo = _ctrObjeto_Propiedades._ForeColorNegativo;
                    break;
                case "btEntrega":
                    // This reads the standard BackColor and ForeColor members rather than the
                    // underscored ones used by most other branches.
                    tCtrlEWLabel_Propiedades._BackColor = _ctrObjeto_Propiedades.BackColor;
                    tCtrlEWLabel_Propiedades._ForeColor = _ctrObjeto_Propiedades.ForeColor;
                    tCtrlEWLabel_Propiedades._TituloPositivo = _ctrObjeto_Propiedades._TextoLineaPositivo;
                    tCtrlEWLabel_Propiedades._TituloNegativo = _ctrObjeto_Propiedades._TextoLineaNegativo;
                    break;
                case "ewSelloEnUso":
                    tCtrlEWLabel_Propiedades._Titulo = _ctrObjeto_Propiedades._TextoSello;
                    tCtrlEWLabel_Propiedades._BackColor = _ctrObjeto_Propiedades._SelloColorFondo;
                    tCtrlEWLabel_Propiedades._ForeColor = _ctrObjeto_Propiedades._TextoColor;
                    break;
                case "ewOrdenSoportado":
                case "ewTotalBaseDoc":
                case "ewRetenDoc":
                case "ewTotalDoc":
                case "ctRecFinan":
                case "ewTotalSuplidos":
                case "ewTotalPuntoVerde":
                case "btNavegacionOrden":
                case "ctDtoPP":
                case "ewTxtPortes":
                    // Only btNavegacionOrden among the shared keys copies the button back colour,
                    // and only when it differs from the target's current value.
                    if (tcTipo == "btNavegacionOrden" && tCtrlEWLabel_Propiedades._BackColorBotones != _ctrObjeto_Propiedades._BackColorBotones)
                    {
                        tCtrlEWLabel_Propiedades._BackColorBotones = _ctrObjeto_Propiedades._BackColorBotones;
                    }
                    tCtrlEWLabel_Propiedades._BackColor = _ctrObjeto_Propiedades._BackColor;
                    tCtrlEWLabel_Propiedades._ForeColor = _ctrObjeto_Propiedades._ForeColor;
                    break;
                // The empty branch keeps lblEstadoSII out of the default copy, though it still
                // reaches the border step below.
                case "lblEstadoSII":
                    break;
                default:
                    // Leading and trailing spaces are trimmed from the source text before it
                    // becomes the title.
                    lcValor = _ctrObjeto_Propiedades.Text.Trim();
                    tCtrlEWLabel_Propiedades._Titulo = lcValor;
                    tCtrlEWLabel_Propiedades._BackColor = _ctrObjeto_Propiedades.BackColor;
                    tCtrlEWLabel_Propiedades._ForeColor = _ctrObjeto_Propiedades.ForeColor;
                    break;
            }
            // ewTotalArticulos is not listed in the switch, so it has already had its title and
            // colours copied by the default branch before this mapping runs.
            if (tcTipo == "ewTotalArticulos")
            {
                lcPropiedad = _ctrObjeto_Propiedades._TipoCalculo.ToString();
                // The source value is compared by its ToString name, for example _TotalLineas
                // becomes Líneas; any other name leaves the target's calculation type unchanged.
                switch (lcPropiedad)
                {
                    case "_DistintosArticulos":
                        tCtrlEWLabel_Propiedades._Tipo_Calculo = _Tipos_Calculo.Artículos;
                        break;
                    case "_TotalLineas":
                        tCtrlEWLabel_Propiedades._Tipo_Calculo = _Tipos_Calculo.Líneas;
                        break;
                    case "_TotalUnidades":
                        tCtrlEWLabel_Propiedades._Tipo_Calculo = _Tipos_Calculo.Unidades;
                        break;
                }
            }
            // The source's BorderStyle is read only after this check, so sources without that
            // property skip the border step and the target's border stays as it was.
            if (Control_Tiene_Propiedad(_ctrObjeto_Propiedades, "BorderStyle") == true)
            {
                BorderStyle lBorderStyle = _ctrObjeto_Propiedades.BorderStyle;
                // Ninguno is the starting value, so BorderStyle.None and any value not matched
                // below both end up as Ninguno.
                _Tipos_BorderStyle ltipo = _Tipos_BorderStyle.Ninguno;
                switch (lBorderStyle)
                {
                    case BorderStyle.FixedSingle:
                        ltipo = _Tipos_BorderStyle.Sencillo;
                        break;
                    case BorderStyle.Fixed3D:
                        ltipo = _Tipos_BorderStyle.Tridimensional;
                        break;
                }
                tCtrlEWLabel_Propiedades._Borde = ltipo;
            }
        }
    }
}
