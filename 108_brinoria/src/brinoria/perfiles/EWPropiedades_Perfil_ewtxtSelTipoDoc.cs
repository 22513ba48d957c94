/*
 * Extends EWPropiedades_Perfil_ewTxtCodLabel with a visual type whose choice adjusts layout
 * values: Cuadrícula sets columns and row height and raises _Alto to at least 80, other types
 * clear _Imagen_y_Texto, and every non-Cuadrícula type zeroes the grid columns. _Cargando is
 * raised around these follow-up writes, and RefreshProperties.All makes the grid reread every
 * property after a change.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace brinoria.perfiles
{
    /// <summary>
    /// Esta clase nos permite poder gestionar las propiedades del objeto seleccionado
    /// </summary>
    public class EWPropiedades_Perfil_ewtxtSelTipoDoc : EWPropiedades_Perfil_ewTxtCodLabel
    {
        private _Tipos_Visuales_txtSelTipoDoc _cTipo_Visual;
        private _Tipos_Si_No _lImagen_y_Texto = _Tipos_Si_No.No;
        private string _cTitulo = string.Empty;

        #region Gestion propiedades generales        

        #region Comportamiento

        [Category("Etiqueta")]
        [DisplayName("Título")]
        [Browsable(false)]
        public override string _Titulo
        {
            get
            {
                return _cTitulo;
            }
            set
            {
                _cTitulo = value;
            }
        }

        [Category("Tipo")]
        [DisplayName("Tipo")]
        [Description("Tipo de aspecto del elemento.")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public _Tipos_Visuales_txtSelTipoDoc _Tipo_Visual
        {
            get
            {
                return _cTipo_Visual;
            }
            set
            {
                // Raised only around the field write; the checks below see the restored value.
                Boolean lCargando = this._Cargando;
                this._Cargando = true;
                _cTipo_Visual = value;
                this._Cargando = lCargando;

                if (!this._Cargando)
                {
                    // Matches the enum's text, so it depends on the member being named Cuadrícula.
                    // Example: with _Alto 50 the result is 3 columns, row height 80 and _Alto 80;
                    // with _Alto 120 the height stays 120.
                    if (value.ToString() == "Cuadrícula")
                    {
                        this._Cargando = true;
                        this._Grid_Columnas = 3;
                        this._Alto_Filas = 80;
                        if (this._Alto < 80)
                        {
                            this._Alto = 80;
                        }
                        // Set to false rather than restored; this branch only runs when the flag
                        // was false on entry, so the outcome is the same.
                        this._Cargando = false;
                    }
                    else
                    {
                        // Writes the field directly rather than the _Imagen_y_Texto property, and
                        // only outside a load.
                        this._lImagen_y_Texto = _Tipos_Si_No.No;
                    }

                }
                // Assigned on every call, loads included.
                this._Tipo_Visual_Comprobar = _cTipo_Visual;

                //Si el _Tipo_Visual no es cuadrícula reseteamos las columnas de la rejilla
                if (value.ToString() != "Cuadrícula")
                {
                    // Unlike the block above this also runs during a load, so a non-Cuadrícula
                    // type always ends with zero columns.
                    this._Cargando = true;
                    this._Grid_Columnas = 0;
                    this._Cargando = lCargando;
                }
            }
        }

        [Browsable(false)]
        public override _Tipos_Si_No _Imagen_y_Texto
        {
            get
            {
                return _lImagen_y_Texto;
            }
            set
            {
                _lImagen_y_Texto = value;
            }
        }
    }
        #endregion Comportamiento

        #endregion Gestion propiedades generales       
}
