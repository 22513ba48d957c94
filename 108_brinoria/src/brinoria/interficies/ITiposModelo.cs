using System.Collections.Generic;
using System.Data;
using brinoria.articulo;
using brinoria.enumerations;

namespace brinoria.interficies
{
    /// <summary>
    /// Tax-model settings loaded and saved through a company.
    /// </summary>
    public interface ITiposModeloBase
    {
        /// <summary>
        /// The company that _Load and _Save work on. Set it before calling either method.
        /// </summary>
        brinoria.empresa.Empresa _Empresa { get; set; }

        /// <summary>
        /// Carga objetos del Modelo mediante la clase Empresa
        /// </summary>
        /// <returns></returns>
        bool _Load();

        /// <summary>
        /// Guarda los objetos del Modelo mediante la clase Empresa
        /// </summary>
        /// <returns></returns>
        bool _Save();
    }

    /// <summary>
    /// VAT or IGIC types per model and per operation key, with validation and printing.
    /// </summary>
    public interface ITiposModelo : ITiposModeloBase
    {
        /// <summary>
        /// Only a getter is exposed. It holds the reason when a method returns false.
        /// </summary>
        string _ErrorMessage { get; }
        List<string> _Modelos { get; set; }
        /// <summary>
        /// The tax type that _GetImpuestos and _ValidarTipoImpuesto validate against.
        /// </summary>
        TipoImpuestoModelos _TipoImpuesto { get; set; }
        List<ITipoModelo> _TiposModelo { get; }
        List<ITipoOperacionModelo> _TiposOperacionModelos { get; }

        /// <summary>
        /// A method form of _TiposOperacionModelos, which may load the data on demand.
        /// </summary>
        List<ITipoOperacionModelo> GetTiposOperacionModelos();

        /// <summary>
        /// Obtiene las lineas de los impuesto validos para el tipo impositivo del objeto TiposModelo
        /// </summary>
        /// <returns></returns>
        DataTable _GetImpuestos();

        /// <summary>
        /// Valida el tipo de IVA correspondiente a la operación y modelo
        /// en relacion el tipo de impuesto del Modelo
        /// </summary>
        /// <param name="tcCodigoImpuesto">Codigo del tipo de IVA que se desea validar</param>
        /// <param name="toClaveOperacion">Objeto de la clase ClaveOperacion correspondiente a la operación y Modelo</param>
        /// <returns>TRUE | FALSE</returns>
        bool _ValidarTipoImpuesto(string tcCodigoImpuesto, ITipoOperacionModelo toClaveOperacion);

        /// <summary>
        /// Obtiene las lineas del objeto TipoModelo correspondiente a la operación
        /// </summary>
        /// <param name="toTipoOperacion">Objeto de la clase ClaveOperacion correspondiente a la operación que se consulta</param>
        /// <returns>Lista de objetos TipoModelo</returns>
        List<ITipoModelo> _Tipos(ITipoOperacionModelo toTipoOperacion);

        /// <summary>
        /// Añade un nuevo tipo de IVA para la operacion y las propiedades del objeto TiposModelo
        /// </summary>
        /// <param name="toClaveOperacion">Objeto de la clase ClaveOperacion correspondiente a la operación que se consulta/modifica</param>
        /// <param name="tcTipoIva">Codigo del tipo de IVA que se desea añadir</param>
        /// <param name="tcNombreIva">Descripción del tipo de IVA</param>
        /// <returns>TRUE</returns>
        bool _AddTipo(ITipoOperacionModelo toClaveOperacion, string tcTipoIva, string tcNombreIva = "");

        /// <summary>
        /// Elimina el tipo de IVA de la objeto ModeloBase
        /// </summary>
        /// <param name="toClaveOperacion">Objeto de la clase ClaveOperacion correspondiente a la operación</param>
        /// <param name="tcTipoIva">Codigo del tipo de iva a eliminar</param>
        /// <returns>TRUE | FALSE</returns>
        bool _RemoveTipo(ITipoOperacionModelo toClaveOperacion, string tcTipoIva);

        
        /// <summary>
        /// llama al metodo de imprimir la configuración del tipo de IVA
        /// </summary>
        void _Print();

        /// <summary>
        /// Permite alcanzar diferentes objetos para añadir nuevas funcionalidades e información
        /// </summary>
        Dictionary<string, object> _Addons { get; }
    }

    /// <summary>
    /// One tax type assigned to one model for one operation.
    /// </summary>
    public interface ITipoModelo
    {
        string _Empresa { get; set; }
        string _Modelo { get; set; }
        string _Tipo { get; set; }
        string _Tipo_Iva { get; set; }
        string _Definicion { get; set; }
        /// <summary>
        /// The position of this type within its model and operation.
        /// </summary>
        int _Linea { get; set; }

        bool _Delete();
        bool _Save();

        /// <summary>
        /// The operation this type belongs to. It is read-only and comes from the instance.
        /// </summary>
        ITipoOperacionModelo _TipoOperacion { get; }
    }

    /// <summary>
    /// An operation key of a tax model.
    /// </summary>
    public interface ITipoOperacionModelo
    {
        string _Clave { get; set; }
        string _Definicion { get; set; }
        string _Modelo { get; set; }
        /// <summary>
        /// Marks the key as unique, which likely limits it to a single tax type.
        /// </summary>
        bool _Unico { get; set; }
        bool _Activo { get; set; }
        string _Observaciones { get; set; }

        /// <summary>
        /// Mensaje de error
        /// </summary>
        string _ErrorMessage { get; }

        /// <summary>
        /// Método de validación del objeto ClaveOperacion
        /// </summary>
        /// <param name="toTipoImpuesto">Enumerable TipoImpuesto (IGIC o IVA) que indica el tipo de impuesto que se desea validar</param>
        /// <param name="toIva">Objeto de la clase Iva que pertence al tipo indicado en TipoImpuesto</param>
        /// <returns></returns>
        bool _Validar(TipoImpuestoModelos toTipoImpuesto, TipoIVA toIva);
    }
}
