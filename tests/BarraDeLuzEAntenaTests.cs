/*
 * Drives the light bar and antenna offset pages through the text host, typing on their numeric
 * keyboards and checking both the screen text and the stored parameter, then confirms back to the
 * vehicle page.
 */
using System;
using Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo;
using Xunit;

namespace Solribex.Tests
{
    public class BarraDeLuzEAntenaTests
    {
        [Fact]
        public void TypedDistanceBetweenLightBarPointsIsStoredAndShownTwice()
        {
            var host = Configuracao.IniciarApp();
            var veiculo = host.PaginaAtual;
            host.Tocar("Configuração da Barra de Luz");
            var parametros = ((ApresentacaoConfiguracaoBarraDeLuzVeiculoGuia)host.PaginaAtual).ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel;

            // Carriage returns are dropped so the expected text can use bare line feeds on any
            // platform; the typed 35 must appear both beside the label and on a line of its own.
            var tela = host.Fazer("teclar 35").Replace("\r", string.Empty);
            Assert.Contains("Distância entre pontos (cm):35\nimagem: icone_distancia_entre_pontos_b_luz.png\nimagem: icone_barra_luz.png\nDistância entre pontos (cm)\n35\n", tela);
            Assert.Equal(35, parametros.DistanciaEntrePontosBarraDeLuz.Value);
            // Erasing both digits and typing the separator alone leaves an entry that is stored as
            // zero.
            host.Fazer("teclar ⌫⌫" + Configuracao.Separador);
            Assert.Equal(0, parametros.DistanciaEntrePontosBarraDeLuz.Value);

            host.Tocar("Confirmar");
            Assert.Same(veiculo, host.PaginaAtual);
        }

        [Fact]
        public void TypedAntennaOffsetIsShownForward()
        {
            var host = Configuracao.IniciarApp();
            var veiculo = host.PaginaAtual;
            Assert.Contains("para frente (m): 0" + Environment.NewLine, host.Tocar("Deslocamento da Antena"));

            Assert.Contains("para frente (m): 1" + Configuracao.Separador + "2", host.Fazer("teclar 1" + Configuracao.Separador + "2"));

            host.Tocar("Confirmar");
            Assert.Same(veiculo, host.PaginaAtual);
        }
    }
}
