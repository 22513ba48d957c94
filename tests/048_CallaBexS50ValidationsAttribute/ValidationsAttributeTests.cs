using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CallaBex.S50.ValidationsAttribute;
using Xunit;
using Compare = CallaBex.S50.ValidationsAttribute.CompareAttribute;

namespace Tests.CallaBexS50ValidationsAttribute
{
    public class ValidationsAttributeTests
    {
        class Documento
        {
            [NotEqual(0, ErrorMessage = "sin serie")]
            public int Serie { get; set; }
            public DateTime Desde { get; set; }
            [Compare(Compare.OperatorType.GreatherOrEqualThan, nameof(Desde), ErrorMessage = "hasta < desde")]
            public DateTime Hasta { get; set; }
            [EmailFormat("email")]
            public string Email { get; set; }
        }

        class Plazo
        {
            public DateTime? Desde { get; set; }
            [Compare(Compare.OperatorType.GreatherOrEqualThan, nameof(Desde), ErrorMessage = "hasta < desde")]
            public DateTime Hasta { get; set; }
        }

        public static class Mensajes
        {
            public static string HastaAntesDeDesde { get { return "hasta < desde"; } }
        }

        class Periodo
        {
            public DateTime Desde { get; set; }
            [Compare(Compare.OperatorType.GreatherOrEqualThan, nameof(Desde), ErrorMessageResourceType = typeof(Mensajes), ErrorMessageResourceName = nameof(Mensajes.HastaAntesDeDesde))]
            public DateTime Hasta { get; set; }
        }

        static List<string> Errores(object d)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(d, new ValidationContext(d), results, true);
            return results.ConvertAll(r => r.ErrorMessage);
        }

        [Fact]
        public void AValidDocumentPasses()
        {
            var d = new Documento { Serie = 1, Desde = new DateTime(2026, 1, 1), Hasta = new DateTime(2026, 2, 1), Email = "a@b.es;c@d.es" };
            Assert.Empty(Errores(d));
        }

        [Fact]
        public void EachRuleReportsItsOwnMessage()
        {
            var d = new Documento { Serie = 0, Desde = new DateTime(2026, 2, 1), Hasta = new DateTime(2026, 1, 1), Email = "a@b.es;" };
            Assert.Equal(new[] { "sin serie", "hasta < desde", "email" }, Errores(d).ToArray());
        }

        // A period whose optional start is left empty has nothing to compare its end with, and
        // passes instead of failing the validation.
        [Fact]
        public void UnInicioSinFecha_NoSeCompara()
        {
            Assert.Empty(Errores(new Plazo { Hasta = new DateTime(2026, 1, 1) }));
        }

        // The attribute is one instance per property, so the second validation meets what the
        // first one left behind.
        [Fact]
        public void AMessageTakenFromResourcesIsReportedEveryTime()
        {
            var p = new Periodo { Desde = new DateTime(2026, 2, 1), Hasta = new DateTime(2026, 1, 1) };

            Assert.Equal(new[] { "hasta < desde" }, Errores(p).ToArray());
            Assert.Equal(new[] { "hasta < desde" }, Errores(p).ToArray());
        }
    }
}
