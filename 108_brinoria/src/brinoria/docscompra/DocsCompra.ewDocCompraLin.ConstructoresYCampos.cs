/*
 * Holds the state of a purchase document line and the constructors that attach it to its owning
 * document. Header data (company, number, warehouse, date) is not stored on the line; it is read
 * from the owning document reference on every access. Many line values are held as ewCampo
 * wrappers, next to flags for stock updates, series and lots, and the pending insert/update kind.
 * A line can be created unattached, attached to a document only, or fully set up through
 * Inicializar_Constructor_ewDocCompra_Lin.
 */
using brinoria.articulo;
using brinoria.enumerations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ewBase = brinoria.ewbase;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            protected internal int _nLinea;
            protected internal bool _llActuaRef;
            protected internal bool _llTraspActuaRef;
            protected internal brinoria.articulo.Articulo _oArti;
            protected internal int _nTipoPrec;
            protected internal int _nDoc;
            protected internal int _nDoc_Lin;
            private bool _bBarrasPeso;
            protected internal bool _lControlBorradoInterno;
            protected internal bool _lUsaSeries;
            protected internal bool _lUsaLotes;
            protected internal System.Data.DataRow _drLineaCopia;
            protected internal DateTime? _dCreated;
            protected internal DateTime? _dModified;
            public bool _Abonando;
            private object _oTraspasar_Extensiones;
            /// <summary>
            /// Created empty with each line, so code that reads it does not need to handle null
            /// after construction.
            /// </summary>
            protected internal System.Collections.Generic.Dictionary<string, object> _lisPreciosTalCol = new System.Collections.Generic.Dictionary<string, object>();
            protected internal ewBase.ewCampo _ewCampoArticulo = new ewBase.ewCampo();
            protected internal string _cCuenta = string.Empty;
            protected internal string _cDefinicion = string.Empty;
            protected internal ewBase.ewCampo _cTalla = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _cColor = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nUnidades = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nCajas = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nPeso = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nPrecio = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nPrecioDivisa = new ewBase.ewCampo();
            protected internal string _cTipoIva = string.Empty;
            protected internal ewBase.ewCampo _nCoste = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nDto1 = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nDto2 = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nDto3 = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nDto4 = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nDto5 = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nDto6 = new ewBase.ewCampo();
            protected string _cAsi = string.Empty;
            protected internal ewBase.ewCampo _nImporte = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nImporteDivisa = new ewBase.ewCampo();
            protected internal string _cEscandal = string.Empty;
            protected internal string _cDoc_Num = string.Empty;
            protected internal decimal _nDoc_Unid = 0.0M;
            protected internal decimal _nDoc_Caja = 0.0M;
            /// <summary>
            /// Each line gets its own Update_Stocks instance; it is not shared between lines.
            /// </summary>
            protected internal velnetor.Update_Stocks _oUpdatestock = new velnetor.Update_Stocks();
            protected internal string _cMensajeValidaArticulo = string.Empty;
            protected internal string _cCliente = string.Empty;
            protected internal string _cNombreCliente = string.Empty;
            protected internal ewBase.ewCampo _nServidas = new ewBase.ewCampo();
            protected internal ewBase.ewCampo _nCajaserv = new ewBase.ewCampo();
            /// <summary>
            /// Starts as Nothing, so no insert or update is recorded until other code sets it.
            /// </summary>
            protected internal brinoria.enumerations.eTipoActualizacionDocumento _eInsertUpdate = brinoria.enumerations.eTipoActualizacionDocumento.Nothing;
            protected internal string _cGuid_Id = "";
            #region IDocCompraLin


            /// <summary>
            /// No document is attached here, so the header accessors below only work once
            /// _oDocumentoRef has been set some other way.
            /// </summary>
            public ewDocCompraLin()
            {
            }

            /// <summary>
            /// Only the document reference is stored. Field initializers still run, so the ewCampo
            /// fields exist, but no article, quantity or price is loaded.
            /// </summary>
            public ewDocCompraLin(dynamic toDocCompra)
            {
                _oDocumentoRef = toDocCompra;
            }

            /// <summary>
            /// When the optional arguments are omitted, the line is set up with one unit, a price
            /// of zero and tnInsertLinea of -1, all passed unchanged to the initializer.
            /// </summary>
            public ewDocCompraLin(dynamic toDocCompra, Articulo toArticulo, decimal tnUnidades = 1.0M, decimal tnPrecio = 0.0M, int tnInsertLinea = -1)
            {
                Inicializar_Constructor_ewDocCompra_Lin(toDocCompra, toArticulo, tnUnidades, tnPrecio, tnInsertLinea);
            }
            #endregion

            #region IDocumentoCabecera
            /// <summary>
            /// Returns the same reference the constructors stored, exposed as object.
            /// </summary>
            public object DocCompra { get { return _oDocumentoRef; } }
            #endregion

            #region IDocumentoLinea
            public string _Empresa { get { return _oDocumentoRef._Empresa; } }

            /// <summary>
            /// The setter discards any value, so the number always comes from the owning document.
            /// Overrides can change this behaviour.
            /// </summary>
            public virtual string _Numero { get { return _oDocumentoRef._Numero; } set { } }

            /// <summary>
            /// Returns an empty letter unless a subclass overrides it.
            /// </summary>
            public virtual string _Letra { get { return ""; } }

            /// <summary>
            /// Read through the document's _Cabecera on every call, so it reflects the header's
            /// current warehouse rather than a copy taken when the line was created.
            /// </summary>
            public string _Almacen { get { return _oDocumentoRef._Cabecera._Almacen; } }

            /// <summary>
            /// Like _Almacen, this reads the header date live, so a change to the header date is
            /// seen here at once.
            /// </summary>
            public DateTime _Fecha { get { return _oDocumentoRef._Cabecera._Fecha; } }
            #endregion
        }
    }
}
