/*
 * Page model for the section settings: it holds the number of sections and the distance between
 * them, and ExibirConfiguracaoSecaoVeiculo opens the section list with those two values.
 * ComandoConfirmar is the base Voltar command.
 */
using System;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo
{
    public class ModeloApresentacaoConfiguracaoSecao : ModeloApresentacaoConfiguracao<IdentidadeDispositivoControlando>
    {
        private int quantidadeSessoes;
        private int distanciaDasSessoes;

        /// <summary>
        /// Models don't know pages: the App hands the way to make a section list. Each listing runs
        /// a new one, through the context that this step was run with.
        /// </summary>
        public ModeloApresentacaoConfiguracaoSecao(Func<LifecycleStep<Tuple<int, float>, Void>> criarListaSecao)
        {
            // The values are read when the command runs, not when it is built, so 4 sections at
            // distance 3 become the tuple (4, 3f). JustOneAtATime ignores a second tap while the
            // list is still running.
            ExibirConfiguracaoSecaoVeiculo = new SynchronizedCommand(
                _ => Context.RunAsync(criarListaSecao(), Tuple.Create(QuantidadeSessoes, (float)DistanciaDasSessoes)),
                SynchronizationBehavior.JustOneAtATime);
        }

        public int QuantidadeSessoes
        {
            get => quantidadeSessoes;
            set
            {
                if (quantidadeSessoes == value)
                {
                    return;
                }
                quantidadeSessoes = value;
                OnPropertyChanged();
            }
        }

        public int DistanciaDasSessoes
        {
            get => distanciaDasSessoes;
            set
            {
                if (distanciaDasSessoes == value)
                {
                    return;
                }
                distanciaDasSessoes = value;
                OnPropertyChanged();
            }
        }

        public SynchronizedCommand ExibirConfiguracaoSecaoVeiculo { get; }

        public SynchronizedCommand ComandoConfirmar => Voltar;
    }
}
