/*
 * Sets a section count of 3 and a distance of 2 on the section page, then checks the three 2 m
 * rows and the full list page. It edits the second row's width there, which also marks that row
 * red. It then returns, sets the count to 1 and types 7 on the list page, leaving a single row of
 * width 7.
 */
using System;
using System.Linq;
using Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo;
using Xamarin.Forms;
using Xunit;

namespace Solribex.Tests
{
    public class SecaoTests
    {
        [Fact]
        public void CountAndDistanceMakeTheListWhereATouchedRowTakesTheTypedWidth()
        {
            var host = Configuracao.IniciarApp();
            host.Tocar("Configuração da Seção");
            var secao = (ApresentacaoConfiguracaoSecaoVeiculoGuia)host.PaginaAtual;

            // The minus is erased and the trailing separator leaves the count at 3; touching item
            // 4 then moves the keyboard to the distance field.
            host.Fazer("teclar -⌫3" + Configuracao.Separador);
            host.Fazer("tocar 4");
            var tela = host.Fazer("teclar 2");
            Assert.Contains("[3] 3", tela);
            Assert.Equal(3, tela.Split(Environment.NewLine).Count(l => l == "2 m"));
            Assert.Equal((3, 2), (secao.ModeloApresentacao.QuantidadeSessoes, secao.ModeloApresentacao.DistanciaDasSessoes));

            tela = host.Tocar("Listar todas as Seções");
            Assert.Equal(new[] { "Seção 1 2", "Seção 2 2", "Seção 3 2" }, tela.Split('\n').Where(l => l.Contains("] Distância (m) ")).Select(l => l.Split(") ")[1].Trim()));
            var lista = ((ApresentacaoConfiguracaoSecaoListaSecaoVeiculoGuia)host.PaginaAtual).ModeloApresentacao.ListaDeDistancia;

            Assert.Contains("teclado: «2»", host.Tocar("Distância (m) Seção 2"));
            Assert.Equal(new[] { Color.White, Color.Red, Color.White }, lista.Select(s => s.Cor));
            // Traced: 2, empty, separator, empty, 5; only the touched second row takes the new
            // width.
            host.Fazer("teclar ⌫" + Configuracao.Separador + "⌫5");
            Assert.Equal(new[] { 2.0, 5, 2 }, lista.Select(s => s.Largura.Value));

            host.Tocar("Voltar");
            Assert.Same(secao, host.PaginaAtual);
            Assert.Contains("[4] 2", host.Tela());

            host.Fazer("tocar 3");
            host.Fazer("teclar ⌫1");
            host.Tocar("Listar todas as Seções");
            host.Fazer("teclar 7");
            Assert.Equal(new[] { 7.0 }, ((ApresentacaoConfiguracaoSecaoListaSecaoVeiculoGuia)host.PaginaAtual).ModeloApresentacao.ListaDeDistancia.Select(s => s.Largura.Value));
        }
    }
}
