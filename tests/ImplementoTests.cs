/*
 * Edits the implement's width and its X and Y offsets by touching each group and then its field,
 * typing on the numeric keyboard. It checks the stored metre values, that the offset images follow
 * the value's sign, that a field's value comes back into the keyboard, and that a confirmed width
 * survives reopening the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo;
using Solribex.Mathematics.Model.Dimensions.Length;
using Xunit;

namespace Solribex.Tests
{
    public class ImplementoTests
    {
        [Fact]
        public void WidthAndOffsetsAreStoredInMetresAndTheImagesFollowTheOffsetSign()
        {
            var host = Configuracao.IniciarApp();
            var veiculo = host.PaginaAtual;
            host.Tocar("Configuração do Implemento");
            var pagina = (ApresentacaoConfiguracaoImplementoVeiculoGuia)host.PaginaAtual;
            var parametros = pagina.ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel;
            var largura = "2" + Configuracao.Separador + "5";

            host.Tocar("Largura (m)");
            // Exercises separator, minus and erase before the width is typed; the assert below
            // shows the field then holds exactly the typed width.
            host.Fazer("teclar " + Configuracao.Separador + "⌫-⌫");
            Assert.Contains("] Largura (m) " + largura, host.Fazer("teclar " + largura));
            Assert.Equal(2.5, parametros.LarguraDeImplemento.Value);

            host.Tocar("Deslocamento X");
            host.Tocar("Deslocamento X (m)");
            // A lone minus and separator is not yet a number, so the stored offset stays
            // Metre.Zero until a digit replaces the separator and gives -1.
            Assert.Contains("] Deslocamento X (m) -" + Configuracao.Separador + "\n", host.Fazer("teclar -" + Configuracao.Separador).Replace("\r", string.Empty));
            Assert.Equal(Metre.Zero, parametros.DeslocamentoDeImplementoX);
            var tela = host.Fazer("teclar ⌫1");
            Assert.Equal(-1, parametros.DeslocamentoDeImplementoX.Value);
            Assert.Equal(new[] { "icone_largura_implemento.png", "icone_deslocamento_x_negativo.png" }, Imagens(tela));

            host.Tocar("Deslocamento Y");
            host.Tocar("Deslocamento Y (m)");
            Assert.Equal(new[] { "icone_largura_implemento.png", "icone_deslocamento_x_negativo.png", "icone_deslocamento_y_centro.png" }, Imagens(host.Fazer("teclar 0")));

            host.Tocar("Largura");
            Assert.Contains("teclado: «" + largura + "»", host.Tocar("Largura (m)"));

            host.Tocar("Confirmar");
            Assert.Same(veiculo, host.PaginaAtual);
            Assert.Contains("] Largura (m) " + largura, host.Tocar("Configuração do Implemento"));
        }

        /// <summary>
        /// Lists the image names from the screen lines that start with the image prefix, in screen
        /// order.
        /// </summary>
        private static IEnumerable<string> Imagens(string tela)
            => tela.Split(Environment.NewLine).Where(l => l.StartsWith("imagem: ")).Select(l => l.Substring("imagem: ".Length));
    }
}
