/*
 * Picks a storage implementation for model configuration rows from the FamiliaModelo given at
 * construction and forwards Delete, Load and Save to it. Unless one is injected, the
 * implementation is built on first use: Retenciones maps to table MODVARIO with column VALOR,
 * Impuestos to MODTIPO with TIPO_IVA, both in GESTION. RepositoryBase builds plain SQL text from
 * item fields and runs it through DB.SQLExec, and Save is a delete of every listed type followed
 * by inserts of the non-blank values.
 */
using brinoria.db;
using brinoria.enumerations;
using brinoria.@global;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace CallaBex.S50.Modelos.Clases
{
    public class ConfigModeloRepository : IConfigModeloRepository
    {
        #region Propiedades

        private IConfigModeloRepository _oImplementacion;
        /// <summary>
        /// Creates the concrete repository on first access, so an unsupported family throws only
        /// when a method is first called, not in the constructor.
        /// </summary>
        private IConfigModeloRepository _Implementacion
        {
            get
            {
                if (_oImplementacion == null)
                {
                    _oImplementacion = InstanciarRepositorioConcreto();
                }
                return _oImplementacion;
            }
            set { _oImplementacion = value; }
        }
        
        private FamiliaModelo _familiaModelo;
        private string _codigoModelo = string.Empty;

        #endregion


        #region Constructor
        public ConfigModeloRepository(string codigoModelo, FamiliaModelo familiaModelo)
        {
            _codigoModelo = codigoModelo;
            _familiaModelo = familiaModelo;
        }

        /// <summary>
        /// A non-null repository here is used as is and skips the family switch; passing null falls
        /// back to the lazy choice.
        /// </summary>
        public ConfigModeloRepository(string codigoModelo, FamiliaModelo familiaModelo, IConfigModeloRepository repositorio)
            :this(codigoModelo,familiaModelo)
        {
            _oImplementacion = repositorio;
        }
        #endregion

        #region Métodos

        public bool Delete(IEnumerable<IConfigModeloItem> items)
        {
            return _Implementacion.Delete(items);
        }

        public IEnumerable<IConfigModeloItem> Load(string codigModelo, string tcEmpresa)
        {
            return _Implementacion.Load(codigModelo, tcEmpresa);
        }

        public IEnumerable<IConfigModeloItem> Load(string codigModelo)
        {
            return _Implementacion.Load(codigModelo);
        }

        public bool Save(IEnumerable<IConfigModeloItem> items)
        {
            return _Implementacion.Save(items);
        }

        /// <summary>
        /// Each call builds a new instance, but the getter caches it, so this runs at most once per
        /// successful creation; Indeterminado and any unlisted value throw NotSupportedException.
        /// </summary>
        private IConfigModeloRepository InstanciarRepositorioConcreto()
        {
            IConfigModeloRepository repositorio;

            switch (_familiaModelo)
            {
                case FamiliaModelo.Retenciones:
                    repositorio = new RepositorioDeRetenciones();
                    break;

                case FamiliaModelo.Impuestos:
                    repositorio = new RepositorioDeIVA();
                    break;

                case FamiliaModelo.Indeterminado:
                default:
                    throw new NotSupportedException("Tipo de modelo repositorio de modelo no informado.");
            }

            return repositorio;
        }

        #endregion

        #region Subclases

        public class RepositorioDeRetenciones : RepositoryBase
        {
            public RepositorioDeRetenciones() : base("MODVARIO", "GESTION", "VALOR")
            {
            }

        }

        public class RepositorioDeIVA : RepositoryBase
        {
            public RepositorioDeIVA() : base("MODTIPO", "GESTION", "TIPO_IVA")
            {
            }

        }



        /// <summary>
        /// The two subclasses differ only in these three names; every query below is assembled from
        /// them.
        /// </summary>
        public abstract class RepositoryBase : IConfigModeloRepository
        {
            #region Propiedades
            readonly string _Tabla = string.Empty;
            readonly string _BaseDeDatos = string.Empty;
            readonly string _CampoValor = string.Empty;
            #endregion

            #region Metodos

            private RepositoryBase()
            {
            }

            #endregion
            #region Constructor

            public RepositoryBase(string tabla, string baseDeDatos, string campoValor)
            {
                _Tabla = tabla;
                _BaseDeDatos = baseDeDatos;
                _CampoValor = campoValor;
            }

            #endregion

            #region metodos
            /// <summary>
            /// An empty sequence returns true without touching the database; otherwise one DELETE
            /// per item is concatenated and the batch runs in a single SQLExec call.
            /// </summary>
            public bool Delete(IEnumerable<IConfigModeloItem> items)
            {

                if (!items.Any()) return true;

                StringBuilder sb = new StringBuilder();

                foreach (var item in items)
                {
                    // The key has no LINEA, so each DELETE removes every line of that empresa,
                    // modelo and tipo; items sharing a type repeat the same statement.
                    sb.Append(GetQueryDelete(item));
                }

                return DB.SQLExec(sb.ToString());
            }


            public IEnumerable<IConfigModeloItem> Load(string modelo, string tcEmpresa)
            {
                List<IConfigModeloItem> listaDeRegistros = new List<IConfigModeloItem>();
                DataTable dtDatos = new DataTable();
                // Aliasing the value column to VALOR gives the same column names whichever
                // subclass runs the query.
                string csSql = @"SELECT EMPRESA, MODELO, TIPO, "
                        + _CampoValor + @" as VALOR, LINEA FROM " + DB.SQLDatabase(_BaseDeDatos, _Tabla) + @" WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + @" AND MODELO = " + DB.SQLString(modelo) + @" ";


                // A failed query and an empty result both return an empty list, so callers cannot
                // tell them apart.
                if (DB.SQLExec(csSql, ref dtDatos) && dtDatos.Rows.Count > 0)
                {
                    dtDatos.AsEnumerable().Cast<DataRow>().ToList().ForEach(r => listaDeRegistros.Add(new ConfigModeloItem(r)));
                }

                return listaDeRegistros;
            }

            public IEnumerable<IConfigModeloItem> Load(string modelo)
            {
                // A null global yields an empty company code, since Convert.ToString turns null
                // into an empty string.
                string tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                return Load(modelo,tcEmpresa);
            }

            public bool Save(IEnumerable<IConfigModeloItem> items)
            {
                bool resultado = false;

                // Items with blank values are deleted too, so saving a blank clears that type; if
                // the delete fails, nothing is inserted and false is returned.
                resultado = Delete(items);

                if (resultado)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var item in items)
                    {
                        if (string.IsNullOrWhiteSpace(item._Valor)) continue;
                        sb.Append(GetQueryInsert(item));
                    }
                    // With every value blank no INSERT runs and the delete result stands: two
                    // blank items return true once their rows are gone.
                    if (sb.Length != 0)
                        resultado = DB.SQLExec(sb.ToString());
                }

                return resultado;
            }


            string GetQueryDelete(IConfigModeloItem item)
            {
                return @"DELETE FROM " + DB.SQLDatabase(_BaseDeDatos, _Tabla) + @" WHERE EMPRESA = " + DB.SQLString(item._Empresa) + @" AND MODELO = " + DB.SQLString(item._Modelo) + @" AND TIPO = " + DB.SQLString(item._Tipo) + @" ";
            }

            /// <summary>
            /// Each INSERT ends in a semicolon so several share one batch; _Linea goes in unquoted
            /// through string.Format, so 3 becomes "3)".
            /// </summary>
            string GetQueryInsert(IConfigModeloItem item)
            {
                return "INSERT INTO " + DB.SQLDatabase(_BaseDeDatos, _Tabla) + " (EMPRESA, MODELO, TIPO, " + _CampoValor + ", LINEA)  VALUES ("
                    + DB.SQLString(item._Empresa)
                    + ", " + DB.SQLString(item._Modelo)
                    + "," + DB.SQLString(item._Tipo)
                    + ", " + DB.SQLString(item._Valor)
                    + ", " + (string.Format("{0})", item._Linea)) + " ; ";

            }

            #endregion
        }
        #endregion
    }
}
