/*
 * Model of the vehicle page: it holds the application model, typed as
 * ModeloAplicacaoControladorVeiculoGuia or a subclass, and a title fixed at construction.
 * Grupo_configuracao starts empty and is get-only, so additions always go to this same list and
 * anything holding it sees them.
 */
using System.Collections.Generic;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View.Components;
using Solribex.Presentation.View.UseCase;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo
{
    public class ModeloApresentacaoConfiguracaoVeiculo<TModeloAplicacao> : PresentationModelBase<IdentidadeDispositivoControlando, Void>
        where TModeloAplicacao : ModeloAplicacaoControladorVeiculoGuia
    {
        public ModeloApresentacaoConfiguracaoVeiculo(TModeloAplicacao modeloAplicacaoControladorVeiculo, string title)
        {
            ModeloAplicacaoControladorVeiculo = modeloAplicacaoControladorVeiculo;
            Title = title;
        }

        public TModeloAplicacao ModeloAplicacaoControladorVeiculo { get; }

        public string Title { get; }

        /// <summary>
        /// The entries of the configuration pages, filled by the App.
        /// </summary>
        public List<ModeloApresentacaoBotaoInterativoBiFasico> Grupo_configuracao { get; } = new List<ModeloApresentacaoBotaoInterativoBiFasico>();
    }
}
