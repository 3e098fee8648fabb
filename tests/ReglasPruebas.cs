/*
 * Tests the pure helpers of AppAltaLicencias: the licence built from a MAC and the text and number
 * functions in Funciones.
 */
using AppAltaLicencias;
using Xunit;

namespace Pruebas
{
    public class ReglasPruebas
    {
        [Fact]
        public void LaLicenciaSaleDeLosDigitosHexadecimalesDeLaMacYCualquierOtroCaracterValeCero()
        {
            // The same MAC in lowercase gives a different licence, which shows that only uppercase
            // hex letters add value.
            Assert.Equal("1135", CalculoLicencia.ArmaLicencia("0A1B2C"));
            Assert.Equal("1020", CalculoLicencia.ArmaLicencia("0a1b2c"));
        }

        [Fact]
        public void FuncionesDeTextoCortanRellenanYMidenComoDiceSuCodigo()
        {
            // Substr counts from 1 and cuts any length that runs past the end. A start beyond the
            // text, or an empty text, gives "".
            Assert.Equal("ol", Funciones.Substr("Hola", 2, 2));
            Assert.Equal("la", Funciones.Substr("Hola", 3, 10));
            Assert.Equal("", Funciones.Substr("Hola", 5, 1));
            Assert.Equal("ola", Funciones.Substr("Hola", 2));
            Assert.Equal("", Funciones.Substr("Hola", 5));
            Assert.Equal("", Funciones.Substr("", 1));
            // Rellenar pads on the left up to the width and never shortens a longer text.
            Assert.Equal("00012", Funciones.Rellenar("12", '0', 5));
            Assert.Equal("123456", Funciones.Rellenar("123456", '0', 5));
            Assert.Equal("", Funciones.Rellenar("", '0', 0));
            Assert.Equal("   ", Funciones.Space(3));
            Assert.Equal(4, Funciones.Len(" ab "));
            Assert.Equal("ab", Funciones.Alltrim(" ab "));
            // En_Blanco is true only for zero, whether short or decimal.
            Assert.True(Funciones.En_Blanco((short)0));
            Assert.False(Funciones.En_Blanco(1));
            Assert.True(Funciones.En_Blanco(0m));
            Assert.False(Funciones.En_Blanco(0.5m));
        }
    }
}
