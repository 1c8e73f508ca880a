/*
 * Page model for the implement settings: it keeps the shared application model for the page to
 * edit, and its Confirmar is the base Voltar command under another name.
 */
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo
{
    public class ModeloApresentacaoConfiguracaoImplemento : ModeloApresentacaoConfiguracao<IdentidadeDispositivoControlando>
    {
        public ModeloApresentacaoConfiguracaoImplemento(ModeloAplicacaoControladorVeiculoGuia modeloAplicacaoControladorVeiculo)
        {
            ModeloAplicacaoControladorVeiculo = modeloAplicacaoControladorVeiculo;
        }

        public ModeloAplicacaoControladorVeiculoGuia ModeloAplicacaoControladorVeiculo { get; }

        /// <summary>
        /// Confirming and going back run the same command.
        /// </summary>
        public SynchronizedCommand Confirmar => Voltar;
    }
}
