/*
 * A Xamarin.Forms page that serves as a presenter by handing all of its work to the presentation
 * model it receives. The constructor makes that model the binding source. Finish, FinishWithError
 * and RunAsync forward directly to the same model, so the page keeps no flow state of its own.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ApresentacaoConfiguracaoGps : ContentPage, PresenterBase<ModeloApresentacaoConfiguracaoGps, IdentidadeDispositivoControlando, Void>
    {
        public ApresentacaoConfiguracaoGps(ModeloApresentacaoConfiguracaoGps modeloApresentacao)
        {
            // The same instance becomes both the XAML binding source and the ModeloApresentacao
            // property.
            BindingContext = ModeloApresentacao = modeloApresentacao;
            InitializeComponent();
        }
        public ModeloApresentacaoConfiguracaoGps ModeloApresentacao {get;}
        public void Dispose()
        {
        }

        /// <summary>
        /// Explicit interface implementation that reports the page's own Title through
        /// PresenterHandle.
        /// </summary>
        string PresenterHandle.Title { get { return base.Title; } }

        public Task<bool> Finish(Void result)
            => ModeloApresentacao.Finish(result);

        public Task<bool> FinishWithError(Exception exception)
            => ModeloApresentacao.FinishWithError(exception);

        /// <summary>
        /// Input, context and token pass through unchanged, and the caller awaits the model's task.
        /// </summary>
        public Task<Void> RunAsync(IdentidadeDispositivoControlando input, PresentationExecutionContext context, CancellationToken cancellationToken = default(CancellationToken))
            => ModeloApresentacao.RunAsync(input, context, cancellationToken);
    }
}
