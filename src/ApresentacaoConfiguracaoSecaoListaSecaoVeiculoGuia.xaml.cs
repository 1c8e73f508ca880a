/*
 * Shows a list of distance entries from the presentation model and lets the user pick one entry
 * and edit its width with a keypad. The page's lifecycle calls go straight to the model. Selecting
 * an entry through CommandEscrever repaints the old and new entries and loads the new entry's
 * width into the keypad. Keypad changes are written back to whichever entry is selected. Two
 * flags, which the page keeps opposite to each other, mark whether the width options or the
 * displacement options are shown.
 */
using System;
using System.Windows.Input;
using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.Cabecalhos;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApresentacaoConfiguracaoSecaoListaSecaoVeiculoGuia : ContentPage, PresenterBase<ModeloApresentacaoConfiguracaoSecaoListaSecao, Tuple<int, float>, Void>
    {
        /// <summary>
        /// Index of the highlighted entry in ListaDeDistancia. It starts at 0, so the first
        /// selection repaints entry 0 white, and the list must hold at least one entry.
        /// </summary>
        private int selecionado = 0;
        /// <summary>
        /// Width starts shown and displacement hidden, and the two Exibir methods only ever set
        /// these flags to opposite values.
        /// </summary>
        private bool _BotaoLarguraSelecionado = true;
        private bool _BotaoDeslocamentoSelecionado = false;
        private ICommand _CommandEscrever;

        public ApresentacaoConfiguracaoSecaoListaSecaoVeiculoGuia(ModeloApresentacaoConfiguracaoSecaoListaSecao modeloApresentacao)
        {
            // The binding context and the command are set before InitializeComponent, so both
            // already exist when the XAML elements are built.
            BindingContext = ModeloApresentacao = modeloApresentacao;
            CommandEscrever = new Presentation.View.SynchronizedCommand(TaskComando, Presentation.View.SynchronizationBehavior.JustOneAtATime);
            InitializeComponent();
        }

        public ModeloApresentacaoConfiguracaoSecaoListaSecao ModeloApresentacao { get; }

        public bool BotaoLarguraSelecionado
        {
            get { return _BotaoLarguraSelecionado; }
            set
            {
                // Returning on an equal value stops PropertyChanged from firing when nothing
                // changed; the other two setters use the same guard.
                if (_BotaoLarguraSelecionado == value)

                    return;
                _BotaoLarguraSelecionado = value;
                OnPropertyChanged(nameof(BotaoLarguraSelecionado));
            }
        }

        public bool BotaoDeslocamentoSelecionado
        {
            get { return _BotaoDeslocamentoSelecionado; }
            set
            {
                if (_BotaoDeslocamentoSelecionado == value)

                    return;
                _BotaoDeslocamentoSelecionado = value;
                OnPropertyChanged(nameof(BotaoDeslocamentoSelecionado));
            }
        }

        public ICommand CommandEscrever
        {
            get { return _CommandEscrever; }
            set
            {
                if (Equals(_CommandEscrever, value))

                    return;
                _CommandEscrever = value;
                OnPropertyChanged(nameof(CommandEscrever));
            }
        }

        #region IDisposable

        public void Dispose()
        {
        }

        #endregion IDisposable

        #region LifeCycleStep

        /// <summary>
        /// The model holds the lifecycle, and the page returns the model's task unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<bool> Finish(Void result)
        {
            return ModeloApresentacao.Finish(result);
        }

        public System.Threading.Tasks.Task<bool> FinishWithError(Exception exception)
        {
            return ModeloApresentacao.FinishWithError(exception);
        }

        public System.Threading.Tasks.Task<Void> RunAsync(Tuple<int, float> input, Presentation.View.PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default)
        {
            return ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }

        #endregion LifeCycleStep

        #region Rotinas

        /// <summary>
        /// Any parameter that is not an int is ignored. Example: with entry 0 selected, passing 2
        /// turns entry 0 white, records 2 as selected, turns entry 2 red and shows entry 2's width
        /// in the keypad.
        /// </summary>
        private System.Threading.Tasks.Task TaskComando(object sessao)
        {
            if (sessao is int indice)
            {
                ModeloApresentacao.ListaDeDistancia[selecionado].Cor = Color.White;
                selecionado = indice;
                ModeloApresentacao.ListaDeDistancia[indice].Cor = Color.Red;
                // An entry with no width yet shows as "0", which TecladoDados would parse back as
                // 0 m.
                teclado.Value = ModeloApresentacao.ListaDeDistancia[indice].Largura == null ? "0" : ModeloApresentacao.ListaDeDistancia[indice].Largura.Value.ToString();
            }
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void ExibirOpcoesComandoLargura()
        {
            // Each call works only when its option is not already shown. It shows that option and
            // hides the other, so exactly one stays selected.
            if (BotaoLarguraSelecionado == false)
            {
                BotaoLarguraSelecionado = true;
                BotaoDeslocamentoSelecionado = false;
            }
        }

        private void ExibirOpcoesComandoDeslocamento()
        {
            if (BotaoDeslocamentoSelecionado == false)
            {
                BotaoDeslocamentoSelecionado = true;
                BotaoLarguraSelecionado = false;
            }
        }

        /// <summary>
        /// Runs when the keypad changes and writes to the entry TaskComando last selected.
        /// </summary>
        private void TecladoDados(object sender, EventArgs e)
        {
            // An emptied keypad writes 0 m instead of failing to parse, and text that is not yet a
            // number, such as a lone "-" or separator, writes nothing. float.TryParse uses the
            // current culture, so the keypad text must use that culture's decimal separator.
            if (float.TryParse(teclado.Value == string.Empty ? "0" : teclado.Value, out var largura))
                ModeloApresentacao.ListaDeDistancia[selecionado].Largura = new Metre(largura);
        }



        #endregion Rotinas

        #region Presenter

        /// <summary>
        /// Gives the presenter interface the page's own Title.
        /// </summary>
        string Presentation.View.PresenterHandle.Title => base.Title;
        #endregion Presenter
    }
}
