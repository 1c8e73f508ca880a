/*
 * Xamarin.Forms page for a vehicle's light-bar settings that hands all presenter work to the
 * presentation model it receives. The constructor sets that model as the binding context and as
 * ModeloApresentacao, and Finish, FinishWithError and RunAsync pass straight through to it. The
 * keypad handler writes the typed distance into the vehicle controller's editable parameters and
 * mirrors the raw keypad text in ValoresDoTeclado.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApresentacaoConfiguracaoBarraDeLuzVeiculoGuia :
        ContentPage,
        PresenterBase<ModeloApresentacaoConfiguracaoBarraDeLuz, IdentidadeDispositivoControlando, Void>
    {
        private string _valoresDoTeclado;

        public ApresentacaoConfiguracaoBarraDeLuzVeiculoGuia(
            ModeloApresentacaoConfiguracaoBarraDeLuz modeloApresentacao)
        {
            // The model is the binding context before InitializeComponent loads the XAML, so the
            // page's bindings resolve against it from the start.
            BindingContext =
                ModeloApresentacao =
                    modeloApresentacao;

            InitializeComponent();
        }

        public ModeloApresentacaoConfiguracaoBarraDeLuz ModeloApresentacao { get; }

        public string ValoresDoTeclado
        {
            get => _valoresDoTeclado;
            set
            {
                // An ordinal match means the text is unchanged, so the setter returns without
                // raising PropertyChanged.
                if (string.Equals(_valoresDoTeclado, value, StringComparison.Ordinal))
                    return;

                _valoresDoTeclado = value;
                OnPropertyChanged(nameof(ValoresDoTeclado));
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region PresenterBase<ModeloApresentacaoConfiguracaoBarraDeLuz, IdentidadeDispositivoControlando, Void> Members

        public Task<bool> Finish(Void result)
        {
            return ModeloApresentacao.Finish(result);
        }

        public Task<bool> FinishWithError(Exception exception)
        {
            return ModeloApresentacao.FinishWithError(exception);
        }

        public Task<Void> RunAsync(
            IdentidadeDispositivoControlando input,
            PresentationExecutionContext context,
            CancellationToken cancellationToken = default)
        {
            // The page keeps no run state of its own; input, context and cancellation all go to
            // the model.
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        #endregion

        #region PresenterHandle Members

        /// <summary>
        /// This explicit implementation makes the presenter title the page's own Title.
        /// </summary>
        string PresenterHandle.Title => Title;

        #endregion

        private void TecladoDados(object sender, EventArgs e)
        {
            // An emptied keypad stores 0 cm; text that is not yet a number, such as a lone "-" or
            // separator, keeps the last stored distance and is only shown.
            if (double.TryParse(teclado.Value == string.Empty ? "0" : teclado.Value, out var distancia))
                ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel.DistanciaEntrePontosBarraDeLuz =
                    new Centimetre(distancia);

            ValoresDoTeclado = teclado.Value;
            // The setter raises nothing for unchanged text, so this extra call makes bindings
            // refresh on every keypad event.
            OnPropertyChanged(nameof(ValoresDoTeclado));
        }
    }
}
