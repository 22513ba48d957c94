using System;
using System.Collections.Generic;
using System.Reflection;

namespace Sage.Zip.Forms
{
    /// <summary>
    /// Clase para poder listar enumerados con su descripción.
    /// </summary>
    public class TypeList
    {
        #region Variables Privadas

        /// <summary>
        /// <see cref="Value"/>
        /// </summary>
        private Object _value;

        /// <summary>
        /// <see cref="Description"/>
        /// </summary>
        private String _description;

        #endregion

        #region Constructors
        
        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        /// <param name="value">Valor asociado.</param>
        /// <param name="description">Descripción asociado.</param>
        public TypeList(Object value, String description)
        {
            _value = value;
            _description = description;
        }
 
        #endregion

        #region Properties

        /// <summary>
        /// Valor de la propiedad.
        /// </summary>
        public Object Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Descripción de la propiedad.
        /// </summary>
        public String Description
        {
            get { return _description; }
        }
        
        #endregion

        #region Métodos Privados Estáticos

        /// <summary>
        /// Método para obtener los valores asociados a cada uno de los miembros del tipo indicado.
        /// </summary>
        /// <param name="value">Valor del tipo</param>
        /// <returns>Nombre del valor.</returns>
        protected static String GetName(Object value)
        {
            return "";
        }        

        /// <summary>
        /// Método para obtener la lista de campos relacionado
        /// con un enumerado. Busca 
        ///  - los campos estaticos del enumerado
        ///  - por cada uno la tipolista buscando un método esttatico NombreTipo.getname(objeto)
        /// </summary>
        /// <typeparam name="T">Tipo genérico de la lista a crear.</typeparam>
        /// <returns></returns>
        protected static List<T> GetList<T>() where T : TypeList
        {
            Type thisType = typeof(T);
            Type relatedType = null;

            // The attribute is searched on the type and its base classes; with none present, the
            // lookup falls back to a nested enum whose name comes from the class name.
            object[] attributes = thisType.GetCustomAttributes(typeof(RelatedEnumAttribute), true) as RelatedEnumAttribute[];
            if (attributes.Length == 0)
            {
                // Si no hay nada, buscamos en la propia clase
                string typeName = thisType.Name.Replace("List", "Enum");
                relatedType = thisType.GetNestedType(typeName, BindingFlags.Static | BindingFlags.Public);
                if (relatedType == null)
                {
                    throw new Exception(string.Format(
                        "La clase {0} no tiene definido el enumerado {1}.",
                        thisType.Name, typeName));
                }
            }
            else
            {
                // Only the first attribute is used; an attribute built with a null type is
                // rejected here, but a non-enum type only fails later in Enum.GetValues.
                relatedType = (attributes[0] as RelatedEnumAttribute).EnumType;
                if (relatedType == null)
                {
                    throw new Exception(string.Format(
                        "La clase {0} tiene especificado como atributo un enumerado que no es válido.",
                        thisType.Name));
                }
            }

            // Buscamos el método para obtener el nombre.
            MethodInfo method = thisType.GetMethod("GetName",
                BindingFlags.Static | BindingFlags.Public,
                null, new Type[] { typeof(object) }, null);
            if (method == null)
            {
                throw new Exception(string.Format(
                    "La clase {0} no tiene definido el método estático {1}.",
                    thisType.Name, "GetName(object)"));
            }

            // Buscamos el constructor
            ConstructorInfo[] constructors = thisType.GetConstructors();
            if (constructors == null || constructors.Length == 0)
            {
                throw new Exception(string.Format(
                    "La clase {0} no tiene definido el constructor {1}.",
                    thisType.Name, thisType.Name + "(object, string)"));
            }
            // Only the first public constructor is checked and used, and it must take exactly two
            // parameters, in the order (value, description).
            if (constructors[0].GetParameters().Length != 2)
            {
                throw new Exception(string.Format(
                    "La clase {0} solo puede tener un constructor {1}.",
                    thisType.Name, thisType.Name + "(object, string)"));
            }

            List<T> l = new List<T>();
            // One item is created per enum value, in the order Enum.GetValues returns them, and
            // each item's description is the result of GetName.
            foreach (object value in Enum.GetValues(relatedType))
            {
                string name = (string)method.Invoke(null, new object[] { value });
                // If the constructor's object is not a T, the as cast yields null and that null is
                // added to the list.
                T tipo = constructors[0].Invoke(new object[] { value, name }) as T;
                l.Add(tipo);                        
            }
            return l;
        }

        #endregion 

    }
}
