/*
 * Checks NumericKeyboard rules by pressing its keys: only key presses raise ValueChange, a minus
 * is taken only as the first character and never while DisableMinus is set, a second separator is
 * dropped, and erase removes one character at a time.
 */
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Xunit;

namespace Solribex.Tests
{
    public class NumericKeyboardTests
    {
        [Fact]
        public void KeyPressRaisesValueChangeButValueSetFromCodeDoesNot()
        {
            var teclado = new NumericKeyboard();
            var avisos = 0;
            teclado.ValueChange += (sender, e) => { Assert.Same(teclado, sender); avisos++; };

            teclado.Value = "4";
            Assert.Equal(0, avisos);

            Configuracao.Teclar(teclado, "2");
            Assert.Equal("42", teclado.Value);
            Assert.Equal(1, avisos);
        }

        [Fact]
        public void MinusIsTakenOnlyFirstAndNotWhileDisabled()
        {
            var teclado = new NumericKeyboard();
            // The trailing minus is refused because the value already has a character.
            Configuracao.Teclar(teclado, "-1-");
            Assert.Equal("-1", teclado.Value);

            var semMenos = new NumericKeyboard { DisableMinus = true };
            Configuracao.Teclar(semMenos, "-1");
            Assert.Equal("1", semMenos.Value);
        }

        [Fact]
        public void SecondSeparatorIsIgnored()
        {
            var teclado = new NumericKeyboard();
            Configuracao.Teclar(teclado, "1" + Configuracao.Separador + "5" + Configuracao.Separador + "2");
            Assert.Equal("1" + Configuracao.Separador + "52", teclado.Value);
        }

        [Fact]
        public void EraseTakesTheLastCharacterAndStopsWhenEmpty()
        {
            var teclado = new NumericKeyboard();
            var avisos = 0;
            teclado.ValueChange += (sender, e) => avisos++;
            // Traced: 1, 12, 1, empty; the third erase finds nothing to remove and raises no
            // change, so there are four notices.
            Configuracao.Teclar(teclado, "12⌫⌫⌫");
            Assert.Equal(string.Empty, teclado.Value);
            Assert.Equal(4, avisos);
        }
    }
}
