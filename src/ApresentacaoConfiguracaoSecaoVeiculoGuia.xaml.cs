/*
 * Edits a vehicle's section settings with one numeric keypad that writes either the section count
 * or the section distance into the presentation model, depending on which of two mutually
 * exclusive selection flags is set. The model passed to the constructor is also the
 * BindingContext, and the Finish, FinishWithError and RunAsync presenter calls are all forwarded
 * to it. Keypad changes go through TecladoDados. The two selection handlers flip the flags and
 * reload the keypad with the value already stored for the chosen field.
 */
using System.Threading;
using System.Threading.Tasks;

using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;

using Solribex.Presentation.View;
using Solribex.Presentation.View.Components;
using Solribex.Presentation.View.UseCase;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApresentacaoConfiguracaoSecaoVeiculoGuia : ContentPage, PresenterBase<ModeloApresentacaoConfiguracaoSecao, IdentidadeDispositivoControlando, Void>
    {

        #region DECLARAÇÕES

        private ModeloApresentacaoBotaoInterativoBiFasico botaoInterativoConfiguracaoSecao;
        /// <summary>
        /// The handlers below keep this flag and the quantity flag opposite, so the keypad targets
        /// one field at a time.
        /// </summary>
        private bool labelDistanciasSecaoSelecionada;
        private bool labelQuantidadeSecaoSelecionada;
        private int secaoUm;
        private int secaoDois;
        private int secaoTres;

        #endregion

        #region PUBLIC

        public ApresentacaoConfiguracaoSecaoVeiculoGuia(ModeloApresentacaoConfiguracaoSecao modeloApresentacao)
        {

            // The backing fields are set directly, so no change notification is raised; the page
            // starts with the quantity field selected.
            labelDistanciasSecaoSelecionada = false;
            labelQuantidadeSecaoSelecionada = true;

            // XAML bindings resolve against the model, not against this page.
            BindingContext = ModeloApresentacao = modeloApresentacao;

            // The button runs the model's ExibirConfiguracaoSecaoVeiculo command and carries the
            // given text as its disabled reason.
            BotaoInterativoConfiguracaoSecao = new ModeloApresentacaoBotaoInterativoBiFasico(
                ComandoFuncionalidade: modeloApresentacao.ExibirConfiguracaoSecaoVeiculo,
                MotivoDesabilitado: "Listar todas as Seções");

            // Runs last, so the model, the flags and the button already exist when the XAML
            // elements are created.
            InitializeComponent();
        }

        #endregion

        #region PROPRIEDADES

        public ModeloApresentacaoConfiguracaoSecao ModeloApresentacao { get; }

        public ModeloApresentacaoBotaoInterativoBiFasico BotaoInterativoConfiguracaoSecao
        {
            get => botaoInterativoConfiguracaoSecao;

            set
            {
                // Skips the notification when the same instance is assigned again.
                if (Equals(botaoInterativoConfiguracaoSecao, value))
                {
                    return;
                }

                botaoInterativoConfiguracaoSecao = value;
                OnPropertyChanged();
            }
        }

        public bool LabelDistanciasSecaoSelecionada
        {
            get => labelDistanciasSecaoSelecionada;
            // The setter is private, so only the selection handlers in this page change the flag.
            private set
            {
                if (labelDistanciasSecaoSelecionada == value)
                {
                    return;
                }

                labelDistanciasSecaoSelecionada = value;
                OnPropertyChanged();
            }
        }

        public bool LabelQuantidadeSecaoSelecionada
        {
            get => labelQuantidadeSecaoSelecionada;
            private set
            {
                if (labelQuantidadeSecaoSelecionada == value)
                {
                    return;
                }

                labelQuantidadeSecaoSelecionada = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// TecladoDados gives all three section fields the same value whenever a distance is typed.
        /// </summary>
        public int SecaoUm
        {
            get => secaoUm;
            set
            {
                if (secaoUm == value)
                {
                    return;
                }

                secaoUm = value;
                OnPropertyChanged();
            }
        }

        public int SecaoDois
        {
            get => secaoDois;
            set
            {
                if (secaoDois == value)
                {
                    return;
                }

                secaoDois = value;
                OnPropertyChanged();
            }
        }

        public int SecaoTres
        {
            get => secaoTres;
            set
            {
                if (secaoTres == value)
                {
                    return;
                }

                secaoTres = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region INTERFACE

        /// <summary>
        /// Nothing is released here.
        /// </summary>
        public void Dispose()
        {
        }

        public Task<bool> Finish(Void result)
            => ModeloApresentacao.Finish(result);

        public Task<bool> FinishWithError(System.Exception exception)
            => ModeloApresentacao.FinishWithError(exception);

        /// <summary>
        /// Explicit interface member that exposes the page's own Title.
        /// </summary>
        string PresenterHandle.Title => Title;

        public Task<Void> RunAsync(IdentidadeDispositivoControlando input,
            PresentationExecutionContext context,
            CancellationToken cancellationToken = default)
            => ModeloApresentacao.RunAsync(input, context, cancellationToken);

        #endregion

        #region METODOS

        private void TecladoDados(object sender, System.EventArgs e)
        {
            // An empty keypad, for example after the last digit is erased, counts as 0 so
            // int.TryParse gets a number. Text that is not a plain int, such as a lone "-" or a
            // separator, is shown on the keypad but changes neither field.
            if (!int.TryParse(Teclado.Value == string.Empty ? "0" : Teclado.Value, out var valorNumerico))
            {
                return;
            }

            // Quantity is checked first, so it would win if both flags were ever true.
            if (LabelQuantidadeSecaoSelecionada)
            {
                ModeloApresentacao.QuantidadeSessoes = valorNumerico;
            }

            else if (LabelDistanciasSecaoSelecionada)
            {
                ModeloApresentacao.DistanciaDasSessoes = valorNumerico;
                // For example, typing 25 while distances are selected sets DistanciaDasSessoes and
                // SecaoUm, SecaoDois and SecaoTres to 25.
                SecaoUm = SecaoDois = SecaoTres = valorNumerico;
            }
        }

        void DadosQuantidadeSecao(object sender, System.EventArgs e)
        {
            // Tapping the label that is already selected does nothing, so digits typed so far stay
            // on the keypad.
            if (!LabelQuantidadeSecaoSelecionada)
            {
                LabelDistanciasSecaoSelecionada = false;
                LabelQuantidadeSecaoSelecionada = true;

                // Puts the stored count back on the keypad, for example "4", so further typing
                // edits that value rather than the distance.
                Teclado.Value = ModeloApresentacao.QuantidadeSessoes.ToString();
            }
        }

        void DadosDistanciasSecao(object sender, System.EventArgs e)
        {
            // Same guard as the quantity handler: a repeat tap keeps the current keypad text.
            if (!LabelDistanciasSecaoSelecionada)
            {
                LabelQuantidadeSecaoSelecionada = false;
                LabelDistanciasSecaoSelecionada = true;

                // Shows the stored distance, and further typing edits that value and all three
                // section fields.
                Teclado.Value = ModeloApresentacao.DistanciaDasSessoes.ToString();
            }
        }

        #endregion
    }
}
