/*
 * Checks that touching each of five entries on the vehicle page opens another page showing that
 * heading, and that Cancelar there returns to the same vehicle page instance.
 */
using System;
using Xunit;

namespace Solribex.Tests
{
    public class AppTests
    {
        [Fact]
        public void EachEntryOpensItsPageAndCancelarBringsTheVehiclePageBack()
        {
            var host = Configuracao.IniciarApp();
            var veiculo = host.PaginaAtual;
            Assert.StartsWith("== Configuração do Veículo Guia ==", host.Tela());

            foreach (var cabecalho in new[] { "Configuração do Implemento", "Configuração da Seção", "Configuração da Barra de Luz", "Deslocamento da Antena", "Configurar GPS Veiculo" })
            {
                var tela = host.Tocar(cabecalho);
                Assert.NotSame(veiculo, host.PaginaAtual);
                // Surrounding the heading with line breaks makes it match only a whole screen
                // line, not part of a longer text.
                Assert.Contains(Environment.NewLine + cabecalho + Environment.NewLine, tela);

                host.Tocar("Cancelar");
                Assert.Same(veiculo, host.PaginaAtual);
            }
        }
    }
}
