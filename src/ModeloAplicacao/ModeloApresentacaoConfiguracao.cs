using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo
{
    /// <summary>
    /// What the configuration models share: Voltar ends the step. The values typed already live in
    /// ParametrosEditavel, so confirming ends it the same way.
    /// </summary>
    public abstract class ModeloApresentacaoConfiguracao<TEntrada> : PresentationModelBase<TEntrada, Void>
    {
        protected ModeloApresentacaoConfiguracao()
        {
            Voltar = new SynchronizedCommand(() => Finish(default));
        }

        public SynchronizedCommand Voltar { get; }
    }
}
