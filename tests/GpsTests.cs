/*
 * Runs the GPS configuration page directly through a PresentationExecutionContext on a bare
 * navigation page and picks values in its three pickers. It checks that the choices reach the
 * model, that Confirmar completes the run and pops the page, and that a second run shows the
 * earlier choice selected.
 */
using PlataformaTexto;
using Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo;
using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;
using Xamarin.Forms;
using Xunit;

namespace Solribex.Tests
{
    public class GpsTests
    {
        [Fact]
        public void ChosenAntennaPortAndBaudRateReachTheModelAndStayChosen()
        {
            Configuracao.SemContextoDeSincronizacao();
            var modelo = new ModeloApresentacaoConfiguracaoGps(new[] { "/dev/ttyUSB0", "/dev/ttyUSB1" });
            var pagina = new ApresentacaoConfiguracaoGps(modelo);
            // A fresh Application with a plain root page gives the context a navigation stack to
            // push the GPS page onto.
            var host = new HostTexto(new Application { MainPage = new NavigationPage(new ContentPage()) });
            var contexto = new PresentationExecutionContext(host.App.MainPage.Navigation);
            var identidade = new IdentidadeDispositivoControlando();

            var execucao = contexto.RunAsync(pagina, identidade);
            var tela = host.Tela();
            // The pickers are numbered after two numbered items above them, and the escolher
            // commands below use these same indexes.
            Assert.Contains("[3] <Real | Simulada>", tela);
            Assert.Contains("[4] </dev/ttyUSB0 | /dev/ttyUSB1>", tela);
            Assert.Contains("[5] <4800 | 9600 | 19200 | 38400 | 57600 | 115200>", tela);

            host.Fazer("escolher 3 Simulada");
            host.Fazer("escolher 4 /dev/ttyUSB1");
            host.Fazer("escolher 5 115200");
            Assert.Equal("Simulada", modelo.TipoAntenaSelecionado);
            Assert.Equal("/dev/ttyUSB1", modelo.ParametroNomeDaPortaSerial);
            Assert.Equal(115200, modelo.BaundrateSelecionado);

            host.Tocar("Confirmar");
            Assert.True(execucao.IsCompletedSuccessfully);
            Assert.NotSame(pagina, host.PaginaAtual);

            _ = contexto.RunAsync(pagina, identidade);
            Assert.Contains("[5] <4800 | 9600 | 19200 | 38400 | 57600 | *115200*>", host.Tela());
        }
    }
}
