/*
 * Wires up the guidance vehicle's configuration. One application model is shared by every page
 * model that edits it, and each configuration page becomes an entry button that runs the page
 * through a single execution context. The entries must be in Grupo_configuracao before the vehicle
 * page is built. The context needs MainPage's Navigation, so it is made after MainPage, and only
 * then is the vehicle page run.
 */
using System.IO.Ports;
using Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo;
using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;
using Solribex.Presentation.View.Components;
using Xamarin.Forms;

namespace Solribex.Maquina.Controladores.Apresentacao.XamarinForms
{
    /// <summary>
    /// Opens the vehicle page, whose entries run each configuration page through one context.
    /// Each of these pages is made once, so what it shows stays between visits.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            var modeloAplicacao = new ModeloAplicacaoControladorVeiculoGuia();
            var identidade = new IdentidadeDispositivoControlando();
            var modeloApresentacao = new ModeloApresentacaoConfiguracaoVeiculo<ModeloAplicacaoControladorVeiculoGuia>(modeloAplicacao, "Configuração do Veículo Guia");
            // Null until MainPage exists. The entry commands read it only when they run, so it
            // must be assigned before any entry is tapped.
            PresentationExecutionContext contexto = null;

            // JustOneAtATime keeps a second tap from starting the same page while it is still
            // running.
            ModeloApresentacaoBotaoInterativoBiFasico Entrada(LifecycleStep<IdentidadeDispositivoControlando, Void> pagina, string cabecalho) =>
                new ModeloApresentacaoBotaoInterativoBiFasico(
                    ComandoFuncionalidade: new SynchronizedCommand(_ => contexto.RunAsync(pagina, identidade), SynchronizationBehavior.JustOneAtATime),
                    MotivoDesabilitado: cabecalho);

            // The serial port names passed to the GPS model are read once, here, so ports attached
            // later don't appear.
            modeloApresentacao.Grupo_configuracao.AddRange(new[]
            {
                Entrada(new ApresentacaoConfiguracaoImplementoVeiculoGuia(new ModeloApresentacaoConfiguracaoImplemento(modeloAplicacao)), "Configuração do Implemento"),
                Entrada(new ApresentacaoConfiguracaoSecaoVeiculoGuia(new ModeloApresentacaoConfiguracaoSecao(
                    () => new ApresentacaoConfiguracaoSecaoListaSecaoVeiculoGuia(new ModeloApresentacaoConfiguracaoSecaoListaSecao()))), "Configuração da Seção"),
                Entrada(new ApresentacaoConfiguracaoBarraDeLuzVeiculoGuia(new ModeloApresentacaoConfiguracaoBarraDeLuz(modeloAplicacao)), "Configuração da Barra de Luz"),
                Entrada(new ApresentacaoDeslocamentoAntenaVeiculoGuia(new ModeloApresentacaoDeslocamentoAntena()), "Deslocamento da Antena"),
                Entrada(new ApresentacaoConfiguracaoGps(new ModeloApresentacaoConfiguracaoGps(SerialPort.GetPortNames())), "Configurar GPS Veiculo"),
            });

            var paginaVeiculo = new ApresentacaoConfiguracaoVeiculoGuia(modeloApresentacao);
            MainPage = new NavigationPage(paginaVeiculo);
            contexto = new PresentationExecutionContext(MainPage.Navigation);
            // The returned task is discarded; the constructor doesn't wait for the page.
            _ = paginaVeiculo.RunAsync(identidade, contexto);
        }
    }
}
