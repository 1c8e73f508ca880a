/*
 * Provides a Xamarin.Forms page that acts as a presenter for an antenna displacement model, taking
 * a controlled-device identity as input and returning no result. The constructor binds the page to
 * the supplied model, and the presenter entry points pass through to that model, so the run and
 * finish behaviour lives there. Two string properties hold left and right antenna distance text
 * and raise change notifications, and a keyboard event handler fills the left one.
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
    public partial class ApresentacaoDeslocamentoAntenaVeiculoGuia : ContentPage, PresenterBase<ModeloApresentacaoDeslocamentoAntena, IdentidadeDispositivoControlando, Void>
    {

        /// <summary>
        /// Both fields start null until first assigned, and the setters compare new values against
        /// them.
        /// </summary>
        private string distanciaPosicaAntenaEsquerda;
        private string distanciaPosicaAntenaDireita;

        public ApresentacaoDeslocamentoAntenaVeiculoGuia(ModeloApresentacaoDeslocamentoAntena modeloApresentacao)
        {
            // The model becomes the BindingContext before InitializeComponent runs, so bindings
            // declared in the XAML resolve against the model as the controls are created.
            BindingContext = ModeloApresentacao = modeloApresentacao;
            InitializeComponent();
        }

        public ModeloApresentacaoDeslocamentoAntena ModeloApresentacao { get; }

        /// <summary>
        /// Distância de posição da antena esquerda.
        /// </summary>
        public string DistanciaPosicaAntenaEsquerda
        {
            get => distanciaPosicaAntenaEsquerda;
            set
            {
                // An ordinal comparison skips the notification when the text is unchanged; two
                // nulls compare equal, so assigning null to a null field raises nothing.
                if (string.Equals(distanciaPosicaAntenaEsquerda, value, StringComparison.Ordinal))
                    return;

                distanciaPosicaAntenaEsquerda = value;
                OnPropertyChanged(nameof(DistanciaPosicaAntenaEsquerda));
            }
        }

        /// <summary>
        /// Distância de posição da antena direita.
        /// </summary>
        public string DistanciaPosicaAntenaDireita
        {
            get => distanciaPosicaAntenaDireita;
            set
            {
                if (string.Equals(distanciaPosicaAntenaDireita, value, StringComparison.Ordinal))
                    return;

                distanciaPosicaAntenaDireita = value;
                OnPropertyChanged(nameof(DistanciaPosicaAntenaDireita));
            }
        }

        /// <summary>
        /// The explicit interface member reports the page's own Title as the presenter title.
        /// </summary>
        string PresenterHandle.Title => Title;

        public void Dispose()
        {
        }

        /// <summary>
        /// Finish, FinishWithError and RunAsync all delegate to the model. The page keeps no state
        /// of its own for the presentation flow.
        /// </summary>
        public Task<bool> Finish(Void result) => ModeloApresentacao.Finish(result);

        public Task<bool> FinishWithError(Exception exception) => ModeloApresentacao.FinishWithError(exception);

        public Task<Void> RunAsync(IdentidadeDispositivoControlando input, PresentationExecutionContext context, CancellationToken cancellationToken = default) => ModeloApresentacao.RunAsync(input, context, cancellationToken);

		private void TecladoDados( object sender, EventArgs e )
		{
			// Copies the current Value of the teclado element into the left distance, which raises
			// PropertyChanged only when the text differs.
			DistanciaPosicaAntenaEsquerda = teclado.Value;
		}
	}
}
