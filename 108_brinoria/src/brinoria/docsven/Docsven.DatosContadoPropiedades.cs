/*
 * Extends the partial Docsven class with the cash-sale customer data block ewDatosContado and adds
 * three interfaces to the footer class obveVanPie. ewDatosContado holds the customer's name,
 * address, tax id, contact and fiscal-year strings, each behind a read-write property. Its
 * two-argument constructor links the block to a sales document and a document type. _Existe is not
 * stored: every read calls EstadoDatosContado.
 */
using System;
using System.Data;
using brinoria.interficies;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanPie:IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades
        {
        }
        #region "Datos de contado"
        public partial class ewDatosContado : ISageReportsFilterProvider
		{
            /// <summary>
            /// Document this block belongs to, late-bound; the constructor stores it without
            /// inspecting its type.
            /// </summary>
            private dynamic _oDocVentaRef;
            /// <summary>
            /// Document type code, stored exactly as the constructor receives it.
            /// </summary>
            private int _TipoDoc;
            /// <summary>
            /// Starts false in the two-argument constructor.
            /// </summary>
            private bool _lHayDatosContado;
            private DataTable _dtDatosCopia;
            private DataRow _drDatosCopia;
            /// <summary>
            /// The text fields start as empty strings, but their setters accept null, and most
            /// getters return null unchanged.
            /// </summary>
            private string _cNombre = "";
            private string _cDireccion = "";
            private string _cCodPost = "";
            private string _cPoblacion = "";
            private string _cProvincia = "";
            private string _cPais = "";
            private string _cCif = "";
            private string _cEmail = "";
            private string _cTelefono = "";
            private string _cEjercicio = "";
            /// <summary>
            /// Every read calls EstadoDatosContado again, so the result can change without any
            /// setter being called here.
            /// </summary>
            public bool _Existe
            {
                get
                {
                    return EstadoDatosContado();
                }
            }

            public string _Nombre
            {
                get
                {
                    return _cNombre;
                }

                set
                {
                    _cNombre = value;
                }
            }

            public string _Direccion
            {
                get
                {
                    return _cDireccion;
                }

                set
                {
                    _cDireccion = value;
                }
            }

            public string _CodPost
            {
                get
                {
                    return _cCodPost;
                }

                set
                {
                    _cCodPost = value;
                }
            }

            public string _Poblacion
            {
                get
                {
                    return _cPoblacion;
                }

                set
                {
                    _cPoblacion = value;
                }
            }

            public string _Provincia
            {
                get
                {
                    return _cProvincia;
                }

                set
                {
                    _cProvincia = value;
                }
            }

            public string _Pais
            {
                get
                {
                    return _cPais;
                }

                set
                {
                    _cPais = value;
                }
            }

            public string _Cif
            {
                get
                {
                    return _cCif;
                }

                set
                {
                    _cCif = value;
                }
            }

            public string _Telefono
            {
                get
                {
                    return _cTelefono;
                }

                set
                {
                    _cTelefono = value;
                }
            }

            public string _Email
            {
                get
                {
                    if ((_cEmail == null))
                    {
                        _cEmail = "";
                    }

                    return (_cEmail.TrimEnd());
                }

                set
                {
                    _cEmail = value;
                }
            }

            /// <summary>
            /// A null value is turned into "" and stored. Unlike _Email, this getter does not trim.
            /// </summary>
            public string _Ejercicio
            {
                get
                {
                    if ((_cEjercicio == null))
                    {
                        _cEjercicio = "";
                    }

                    return _cEjercicio;
                }

                set
                {
                    _cEjercicio = value;
                }
            }

            #region "Constructores"
            /// <summary>
            /// Leaves the document reference and the copy row null and the type 0.
            /// </summary>
            public ewDatosContado()
			{
			}

			/// <summary>
			/// Stores the document and the type before filling the copy row, so DataRowLinea runs
			/// after both fields are set.
			/// </summary>
			public ewDatosContado(object toDocVenta, int tnTipoDoc)
			{
				_oDocVentaRef = toDocVenta;
				_TipoDoc = tnTipoDoc;
				_lHayDatosContado = false;
				_drDatosCopia = DataRowLinea();
			}
			#endregion
		}
		#endregion
	}
}
