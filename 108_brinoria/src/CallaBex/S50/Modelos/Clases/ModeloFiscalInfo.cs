/*
 * Attribute holding a tax model's code, database code, name, family and key list, set once by its
 * constructor and readable from outside but settable only inside the class.
 */
using System;

namespace CallaBex.S50.Modelos.Clases
{
    public class ModeloFiscalInfo : Attribute
    {
        private ModeloFiscalInfo()
        {

        }

        public ModeloFiscalInfo(string codigo, string codigoBaseDeDatos, string nombre, FamiliaModelo familiaModelo, string[] listaClaves)
            : this()
        {
            _Codigo = codigo;
            _CodigoBaseDeDatos = codigoBaseDeDatos;
            _Nombre = nombre;
            _FamiliaDelModelo = familiaModelo;
            // The array is stored as given, so every caller of the key list shares the same
            // instance.
            _ListaClaves = listaClaves;
        }

        public string _Codigo { get; private set; }
        public string _CodigoBaseDeDatos { get; private set; }
        public string _Nombre { get; private set; }
        public FamiliaModelo _FamiliaDelModelo { get; private set; }
        public string[] _ListaClaves { get; private set; }
    }
}
