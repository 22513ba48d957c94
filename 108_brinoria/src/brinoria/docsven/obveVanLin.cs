using log4net;
using brinoria;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Microsoft.CSharp.RuntimeBinder;


using CallaBex.ERP.SEPA;
using Newtonsoft.Json;
using Sage.AppMirror.Pendo;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// Clase de línea de documento de venta.<para> </para>
        /// Implementa IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones e ILineaOrdenable.
        /// <para>Docsven.</para>
        /// </summary>
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            protected internal int _nLinea;
            protected internal bool _lSemafAviso;
            protected internal Articulo _oArti;
            /// <summary>
            /// Parent document header, typed dynamic so its members are bound at run time.
            /// _Empresa, _Numero and _Letra are read through it with no compile-time check, and a
            /// header object without those members fails only when they are read. When this is null
            /// the line has no parent, and those three properties return an empty string instead of
            /// throwing.
            /// </summary>
            protected dynamic _oDocVentaRef;
            protected internal int _nTipoPrec;
            protected internal int _nDoc;
            protected internal int _nDoc_Lin;
            protected internal bool _lControlBorradoInterno;
            private bool _bBarrasPeso;
            protected internal bool _lLoteNavidad;
            protected internal bool _lUsaSeries;
            protected internal bool _lVentaLot;
            protected internal int _nUnidadesConSerie;
            protected bool _lSuplido;
            /// <summary>
            /// Kept separate from _lUsaLotes so the forced setting and the plain setting can be
            /// read independently.
            /// </summary>
            protected bool _lForzarUsaLotes;
            protected bool _lUsaLotes;
            /// <summary>
            /// Works together with _lstCamposLineaDistintos, which holds the field names that this
            /// flag refers to.
            /// </summary>
            protected internal bool _lGuardarCamposDistintos;
            /// <summary>
            /// Names of line fields, kept as plain strings. Adding the same name twice is not
            /// prevented here.
            /// </summary>
            protected internal List<string> _lstCamposLineaDistintos;
            /// <summary>
            /// Nullable, so "no value" stays apart from DateTime.MinValue. Readers must handle null
            /// before using the date.
            /// </summary>
            protected internal DateTime? _dCreated;
            /// <summary>
            /// Nullable for the same reason as _dCreated.
            /// </summary>
            protected internal DateTime? _dModified;
            public bool _Abonando;
            private bool _lTraspasando;
            private object _oTraspasar_Extensiones;

            #region - IDocVentaLin -

            /// <summary>
            /// <b>IDocVentaLin</b> filtros extra para consultas sobre líneas en el gesdoc.
            /// </summary>
            public virtual string _Empresa { get { return _oDocVentaRef == null ? string.Empty : _oDocVentaRef._Empresa; } set { } }
            /// <summary>
            /// <b>IDocVentaLin</b> filtros extra para consultas sobre líneas en el gesdoc.
            /// </summary>
            public virtual string _Numero { get { return _oDocVentaRef == null ? string.Empty : _oDocVentaRef._Numero; } set { } }
            /// <summary>
            /// <b>IDocVentaLin</b> filtros extra para consultas sobre líneas en el gesdoc.
            /// </summary>
            public virtual string _Letra { get { return _oDocVentaRef == null ? string.Empty : _oDocVentaRef._Letra; } set { } }

            #endregion // - IDocVentaLin -
        }
    }
}
