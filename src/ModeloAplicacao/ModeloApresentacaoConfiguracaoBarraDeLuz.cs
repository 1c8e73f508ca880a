/*
 * Page model for the light bar settings: it keeps the shared application model for the page to
 * edit, and its Confirmar exposes the base Voltar command.
 */
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo
{
    public class ModeloApresentacaoConfiguracaoBarraDeLuz : ModeloApresentacaoConfiguracao<IdentidadeDispositivoControlando>
    {
        public ModeloApresentacaoConfiguracaoBarraDeLuz(ModeloAplicacaoControladorVeiculoGuia modeloAplicacaoControladorVeiculo)
        {
            ModeloAplicacaoControladorVeiculo = modeloAplicacaoControladorVeiculo;
        }

        public ModeloAplicacaoControladorVeiculoGuia ModeloAplicacaoControladorVeiculo { get; }

        /// <summary>
        /// Confirming runs the same command as going back, whatever Voltar does.
        /// </summary>
        public SynchronizedCommand Confirmar => Voltar;
    }
}
