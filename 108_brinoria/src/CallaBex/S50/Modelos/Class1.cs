/*
 * Defines the small objects a book grid is described with: toolbar buttons, the value lists behind
 * combo columns, column definitions and the coloured legend lines for rows. Each of the four
 * classes keeps its state in private fields behind plain get/set properties and implements the
 * same dispose pattern, in which a guarded Dispose(bool) calls the overridable _LiberarMemoria
 * hook at most once. A column definition creates its own empty value list on demand. A value list
 * keeps only the dictionary from its last _Load call. Clicks on columns of certain field kinds are
 * passed to the owning ILibro as navigation keys, along with the clicked row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using brinoria.objetos;

namespace CallaBex.S50.Modelos
{
    /********************************************************************************/
    /******* BOTONES	                                     ***************************/
    /********************************************************************************/
    #region BOTONES
    public class LibroBotonBase : ILibroBoton, IDisposable
    {
        public string _Texto
        {
            get { return this._cTexto; }
            set { this._cTexto = value; }
        }

        public NavegacionModelos _Key
        {
            get { return this._eKey; }
            set { this._eKey = value; }
        }

        public string _KeyPersonalizados
        {
            get { return this._cKey; }
            set { this._cKey = value; }
        }

        public ewbutton _ewButton
        {
            get { return this._oButton; }
            set { this._oButton = value; }
        }

        public bool _PonerEnBotonMas
        {
            get { return this._lPonerEnBotonMas; }
            set { this._lPonerEnBotonMas = value; }
        }

        public bool _RefrescarAfter
        {
            get { return this._lRefrescarAfter; }
            set { this._lRefrescarAfter = value; }
        }

        /// <summary>
        /// Text fields start as empty strings, so _Texto and _KeyPersonalizados return null only if
        /// null is assigned to them. _eKey starts at the enum's zero value, and _oButton starts as
        /// null.
        /// </summary>
        private string _cTexto = string.Empty;
        private string _cKey = string.Empty;
        private NavegacionModelos _eKey;
        private ewbutton _oButton;
        private bool _lPonerEnBotonMas;
        private bool _lRefrescarAfter;


        public LibroBotonBase() { }



        #region Métodos IDisposable
        /*************************************************************************/
        /******* Liberar memoria instanciada al eliminar la clase ********************/
        /*************************************************************************/

        private bool disposedValue;

        /// <summary>
        /// The disposedValue flag means a second Dispose call does nothing. When disposing is
        /// false, _LiberarMemoria is skipped but the flag is still set, so the hook cannot run
        /// later.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this._LiberarMemoria();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el método 'Dispose(disposing As Boolean)'.
            Dispose(true);
            // Tells the runtime that finalization is no longer needed, because cleanup has already
            // run through Dispose(true).
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty hook that derived button classes override to release what they hold. It runs only
        /// through Dispose(true).
        /// </summary>
        protected virtual void _LiberarMemoria()
        {
        }
        #endregion
    }
    #endregion BOTONES
    /********************************************************************************/
    /******* COLUMNA POSIBLES VALORES	                         *******************/
    /********************************************************************************/
    #region COLUMNA POSIBLES VALORES
    public class LibroColumnaComboValor : ILibroColumnaComboValor, IDisposable
    {
        /// <summary>
        /// Read-only view of whichever dictionary the last _Load stored, typed as object. Callers
        /// must cast it back to Dictionary&lt;string,string&gt;, Dictionary&lt;int,string&gt; or
        /// Dictionary&lt;object,string&gt;, depending on the overload used. It is null until _Load
        /// is called.
        /// </summary>
        public object _Key
        {
            get { return this._oKey; }
        }

        private object _oKey;


        public LibroColumnaComboValor() { }



        /// <summary>
        /// Stores a reference to the caller's dictionary, so later changes the caller makes to it
        /// show through _Key.
        /// </summary>
        public void _Load(Dictionary<string, string> toDatos)
        {
            this._oKey = toDatos;
        }

        public void _Load(Dictionary<int, string> toDatos)
        {
            this._oKey = toDatos;
        }

        /// <summary>
        /// Builds a dictionary whose keys are the boxed enum values and whose values are the texts
        /// returned by _GetEnumDescription. Excluded values are matched through List.Contains,
        /// which uses Equals, so they must be boxed values of the same enum T; an int with the same
        /// number does not match. A non-enum T makes Enum.GetValues throw. An enum with two names
        /// for one value yields duplicate keys, and ToDictionary then throws.
        /// </summary>
        public void _Load<T>(List<object> tlsDescartar = null) where T : struct
        {
            Dictionary<object, string> loValoresList = new Dictionary<object, string>();
            loValoresList = Enum.GetValues(typeof(T)).Cast<object>().Where(t => tlsDescartar != null ? !tlsDescartar.Contains(t) : true).ToDictionary(t => t, t => brinoria.functions.FUNCTIONS._GetEnumDescription((Enum)t));
            this._oKey = loValoresList;
        }

        public void _OnClick(CamposModelos teKey, System.Data.DataRow tdRow)
        {
            switch (teKey)
            {
                case CamposModelos.CamposAdicionales:
                    break;
            }
        }



        #region Métodos IDisposable
        /*************************************************************************/
        /******* Liberar memoria instanciada al eliminar la clase ********************/
        /*************************************************************************/

        private bool disposedValue;

        /// <summary>
        /// Same once-only guard as in the button class; _LiberarMemoria runs only when disposing is
        /// true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this._LiberarMemoria();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el método 'Dispose(disposing As Boolean)'.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void _LiberarMemoria()
        {
        }
        #endregion

    }
    #endregion COLUMNA POSIBLES VALORES
    /********************************************************************************/
    /******* COLUMNA DEF	                                ***************************/
    /********************************************************************************/
    #region COLUMNA DEF

    public class LibroColumnaDefBase : ILibroColumnaDef, IDisposable
    {
        public string _Titulo
        {
            get { return this._cTitulo; }
            set { this._cTitulo = value; }
        }

        public TipoColumnaModelos _Tipo
        {
            get { return this.eTipo; }
            set { this.eTipo = value; }
        }

        public int _Width
        {
            get { return this._nWidth; }
            set { this._nWidth = value; }
        }

        public int _ComboWidth
        {
            get { return this._nComboWidth; }
            set { this._nComboWidth = value; }
        }

        public bool _AutoSize
        {
            get { return this._lAutoSize; }
            set { this._lAutoSize = value; }
        }

        public int _MaxInputLength
        {
            get { return this._nMaxInputLength; }
            set { this._nMaxInputLength = value; }
        }

        public bool _Readonly
        {
            get { return this._lReadonly; }
            set { this._lReadonly = value; }
        }

        /// <summary>
        /// The getter never returns null: if no list was assigned, or null was assigned, it creates
        /// and keeps an empty LibroColumnaComboValor. The setter always ends with the assigned
        /// value, including null.
        /// </summary>
        public ILibroColumnaComboValor _PosiblesValores
        {
            get
            {
                if (this._oPosiblesValores == null)
                {
                    this._oPosiblesValores = new LibroColumnaComboValor();
                }

                return this._oPosiblesValores;
            }
            set
            {
                if (this._oPosiblesValores == null)
                {
                    this._oPosiblesValores = new LibroColumnaComboValor();
                }
                this._oPosiblesValores = value;
            }
        }

        public CamposModelos _Propiedad
        {
            get { return this.ePropiedad; }
            set { this.ePropiedad = value; }
        }

        public string _PropiedadNombrePersonalizado
        {
            get { return this._cPropiedadNombrePersonalizado; }
            set { this._cPropiedadNombrePersonalizado = value; }
        }

        /// <summary>
        /// Falls back to the screen title when no print title was set. For example, with _Titulo "*
        /// Tipo envío" and no print title, this returns "* Tipo envío". The setter trims the value,
        /// so the value must not be null; a value of only spaces becomes empty and brings the
        /// fallback back.
        /// </summary>
        public string _TituloImpresion
        {
            get
            {
                if (!string.IsNullOrEmpty(this._cTituloImpresion))
                {
                    return this._cTituloImpresion;
                }
                else
                {
                    return this._cTitulo;
                }
            }
            set { this._cTituloImpresion = value.Trim(); }
        }

        public Color _BackColor
        {
            get { return this._cBackColor; }
            set { this._cBackColor = value; }
        }

        /// <summary>
        /// New columns are printable unless a caller sets this to false.
        /// </summary>
        public bool _ColumnaImprimible { get; set; } = true;

        /// <summary>
        /// Column defaults: text type, read-only, no bound property (SinPropiedad), Color.Empty as
        /// the back colour, and 0 for the width, combo width and maximum input length. Setters that
        /// declare editable columns must set _Readonly to false explicitly.
        /// </summary>
        private string _cTitulo = string.Empty;
        private string _cTituloImpresion = string.Empty;
        private TipoColumnaModelos eTipo = TipoColumnaModelos.Text;
        private string _cMascara = string.Empty;
        private bool _lReadonly = true;
        private CamposModelos ePropiedad = CamposModelos.SinPropiedad;
        private string _cPropiedadNombrePersonalizado = string.Empty;
        private Color _cBackColor = Color.Empty;
        private int _nWidth;
        private int _nComboWidth;
        private int _nMaxInputLength;
        private ILibroColumnaComboValor _oPosiblesValores;
        private bool _lAutoSize;


        public LibroColumnaDefBase() { }



        public void _OnClick(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
            CamposModelos eCampo = toColumn._Propiedad;
            switch (eCampo)
            {
                case CamposModelos.CamposAdicionales:
                    break;
            }
        }

        /// <summary>
        /// Turns a field key into a navigation request on the book. Both CamposAdicionales and
        /// Rectificativa send NavegacionModelos.CamposAdicionales with the same row. Any other key
        /// returns without calling toLibro.
        /// </summary>
        public void _OnClick(ILibro toLibro, CamposModelos teKey, ILibroFila toLibroFila)
        {
            switch (teKey)
            {
                case CamposModelos.CamposAdicionales:
                    toLibro._OnClick(NavegacionModelos.CamposAdicionales, toLibroFila);
                    break;
                case CamposModelos.Rectificativa:
                    toLibro._OnClick(NavegacionModelos.CamposAdicionales, toLibroFila);
                    break;
            }
        }

        public void _OnChange(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
        }



        #region Métodos IDisposable
        /*************************************************************************/
        /******* Liberar memoria instanciada al eliminar la clase ********************/
        /*************************************************************************/

        private bool disposedValue;

        /// <summary>
        /// Column definitions hold their own disposedValue flag, so disposing one column has no
        /// effect on its value list in _oPosiblesValores.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this._LiberarMemoria();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el método 'Dispose(disposing As Boolean)'.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void _LiberarMemoria()
        {
        }
        #endregion

    }
    #endregion COLUMNA DEF
    /********************************************************************************/
    /******* DESCRIPCION FILA	                        *****************************/
    /********************************************************************************/
    #region DESCRIPCION FILA
    public class LibroDescripcionFilaBase : ILibroDescripcionFila, IDisposable
    {
        public string _Texto
        {
            get { return this._cTexto; }
            set { this._cTexto = value; }
        }

        public Color _Color
        {
            get { return this._oColor; }
            set { this._oColor = value; }
        }

        /// <summary>
        /// _oColor is left at default(Color), which equals Color.Empty, until a caller assigns a
        /// legend colour.
        /// </summary>
        private string _cTexto = string.Empty;
        private Color _oColor;

        public LibroDescripcionFilaBase() { }



        #region Métodos IDisposable
        /*************************************************************************/
        /******* Liberar memoria instanciada al eliminar la clase ********************/
        /*************************************************************************/

        private bool disposedValue;

        /// <summary>
        /// The same guarded pattern is used here: repeated calls run _LiberarMemoria at most once,
        /// and only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this._LiberarMemoria();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en el método 'Dispose(disposing As Boolean)'.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty hook for derived legend classes; it is reached only through the public Dispose.
        /// </summary>
        protected virtual void _LiberarMemoria()
        {
        }
        #endregion
    }
    #endregion
}
