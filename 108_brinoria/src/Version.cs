using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// La información general de un ensamblado se controla mediante el siguiente 
// conjunto de atributos. Cambie los valores de estos atributos para modificar la información
// asociada a un ensamblado.
[assembly: AssemblyTitle("Sage")]
[assembly: AssemblyDescription("Sage-Base")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Sage")]
[assembly: AssemblyProduct("Sage 50 2026.3")]
[assembly: AssemblyCopyright("Copyright (c) 2026 Sage Software Spain, S.L. All rights reserved.")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Si establece ComVisible como false, los tipos de este ensamblado no estarán visibles 
// para los componentes COM. Si es necesario obtener acceso a un tipo de este ensamblado desde 
// COM, establezca el atributo ComVisible como true en este tipo.
[assembly: ComVisible(false)]

// El siguiente GUID sirve como identificador de typelib si este proyecto se expone a COM
[assembly: Guid("d91d32c4-121b-49d8-9609-546a8d8a7881")]

// La información de versión de un ensamblado consta de los cuatro valores siguientes:
//
//      Versión principal
//      Versión secundaria 
//      Número de compilación
//      Revisión
//      
[assembly: AssemblyVersion("2026.3.0.0")]
[assembly: AssemblyFileVersion("2026.3.0.0")]
