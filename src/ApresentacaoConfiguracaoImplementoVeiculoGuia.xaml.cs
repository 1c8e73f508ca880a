/*
 * Lets the user edit an implement's width and its X and Y offsets on a Xamarin.Forms page, and
 * writes each value that parses, in metres, into the model's editable vehicle parameters. Three
 * commands switch which option frame is highlighted. Three tap handlers choose which value the
 * shared numeric keypad edits and load that value's saved text into the keypad. Each keypad change
 * arrives in TecladoDados, which keeps the raw text in a bindable property, stores the number once
 * it parses and, for the offsets, sets one of three direction icons from its sign. Every bindable
 * property raises PropertyChanged only when its value really changes.
 */
using System;
using System.Threading.Tasks;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
using Solribex.Presentation.View;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApresentacaoConfiguracaoImplementoVeiculoGuia :ContentPage, PresenterBase<ModeloApresentacaoConfiguracaoImplemento, Mensagens.ModuloControlador.DispositivosControlando.Dados.IdentidadeDispositivoControlando, Void>
    {
        /// <summary>
        /// Starting state: the width frame and the width icon are on, and every offset icon and
        /// every label flag is off. Until a label tap handler runs, no value is selected for
        /// editing, so TecladoDados ignores keypad input.
        /// </summary>
        public ApresentacaoConfiguracaoImplementoVeiculoGuia(ModeloApresentacaoConfiguracaoImplemento modeloApresentacao)
        {
            frameBotaoLarguraSelecionado = true;
            frameBotaoDeslocamentoXSelecionado = false;
            frameBotaoDeslocamentoYSelecionado = false;


            imagemDeslocamentoSelecionadoYCentro = false;
            imagemDeslocamentoSelecionadoYNegativo = false;
            imagemDeslocamentoSelecionadoYPositivo = false;
            imagemDeslocamentoSelecionadoXCentro = false;
            imagemDeslocamentoSelecionadoXPositivo = false;
            imagemDeslocamentoSelecionadoXNegativo = false;
            imagemLarguraSelecionado = true;
            labelImplementoDeslocamentoXSelecionada = false;
            labelImplementoDeslocamentoYSelecionada = false;
            labelImplementoLarguraSelecionada = false;

            // The model, not the page, becomes the binding context. ModeloApresentacao is get-only
            // and is assigned only here, so every later call uses the instance passed to the
            // constructor.
            BindingContext = ModeloApresentacao = modeloApresentacao;

            // Each command wraps a private method that highlights one frame. The commands are
            // created before InitializeComponent, so the command properties already hold them when
            // the XAML loads.
            ComandoLarguraDoImplemento = new SynchronizedCommand(()=>ExibirOpcoesComandoLargura());
            ComandoDeslocamentoDoImplementoX = new SynchronizedCommand(()=>ExibirOpcoesComandoDeslocamentoX());
            ComandoDeslocamentoDoImplementoY = new SynchronizedCommand(()=>ExibirOpcoesComandoDeslocamentoY());

            InitializeComponent();

        }

        /// <summary>
        /// Source of the editable parameters written by TecladoDados and the target of all three
        /// presenter calls.
        /// </summary>
        public ModeloApresentacaoConfiguracaoImplemento ModeloApresentacao { get; }

        /// <summary>
        /// The constructor assigns these backing fields directly, which raises no PropertyChanged;
        /// only the property setters notify.
        /// </summary>
        bool frameBotaoLarguraSelecionado;
        /// <summary>
        /// One of three frame flags. The ExibirOpcoes methods keep exactly one of them true once
        /// any of them has run.
        /// </summary>
        public bool FrameBotaoLarguraSelecionado
        {
            get { return frameBotaoLarguraSelecionado; }
            set
            {
                if (frameBotaoLarguraSelecionado != value)
                {
                    frameBotaoLarguraSelecionado = value;
                    OnPropertyChanged(nameof(FrameBotaoLarguraSelecionado));
                }
            }
        }
        bool frameBotaoDeslocamentoXSelecionado;
        public bool FrameBotaoDeslocamentoXSelecionado
        {
            get { return frameBotaoDeslocamentoXSelecionado; }
            set
            {
                if (frameBotaoDeslocamentoXSelecionado != value)
                {
                    frameBotaoDeslocamentoXSelecionado = value;
                    OnPropertyChanged(nameof(FrameBotaoDeslocamentoXSelecionado));
                }
            }
        }
        bool frameBotaoDeslocamentoYSelecionado;
        public bool FrameBotaoDeslocamentoYSelecionado
        {
            get { return frameBotaoDeslocamentoYSelecionado; }
            set
            {
                if (frameBotaoDeslocamentoYSelecionado != value)
                {
                    frameBotaoDeslocamentoYSelecionado = value;
                    OnPropertyChanged(nameof(FrameBotaoDeslocamentoYSelecionado));
                }
            }
        }






        /// <summary>
        /// Y direction icon flags. All start false, so no Y icon is on until the first Y offset
        /// that parses. After TipoImagemDeslocamentoY handles non-empty text, exactly one flag of
        /// the three is true.
        /// </summary>
        bool imagemDeslocamentoSelecionadoYCentro;
        public bool ImagemDeslocamentoSelecionadoYCentro
        {
            get { return imagemDeslocamentoSelecionadoYCentro; }
            set
            {
                if (imagemDeslocamentoSelecionadoYCentro != value)
                {
                    imagemDeslocamentoSelecionadoYCentro = value;
                    OnPropertyChanged(nameof(ImagemDeslocamentoSelecionadoYCentro));
                }
            }
        }

        bool imagemDeslocamentoSelecionadoYNegativo;
        public bool ImagemDeslocamentoSelecionadoYNegativo
        {
            get { return imagemDeslocamentoSelecionadoYNegativo; }
            set
            {
                if (imagemDeslocamentoSelecionadoYNegativo != value)
                {
                    imagemDeslocamentoSelecionadoYNegativo = value;
                    OnPropertyChanged(nameof(ImagemDeslocamentoSelecionadoYNegativo));
                }
            }
        }

        bool imagemDeslocamentoSelecionadoYPositivo;
        public bool ImagemDeslocamentoSelecionadoYPositivo
        {
            get { return imagemDeslocamentoSelecionadoYPositivo; }
            set
            {
                if (imagemDeslocamentoSelecionadoYPositivo != value)
                {
                    imagemDeslocamentoSelecionadoYPositivo = value;
                    OnPropertyChanged(nameof(ImagemDeslocamentoSelecionadoYPositivo));
                }
            }
        }

        /// <summary>
        /// X direction icon flags, kept by TipoImagemDeslocamentoX under the same one-of-three rule
        /// as the Y flags.
        /// </summary>
        bool imagemDeslocamentoSelecionadoXCentro;
        public bool ImagemDeslocamentoSelecionadoXCentro
        {
            get { return imagemDeslocamentoSelecionadoXCentro; }
            set
            {
                if (imagemDeslocamentoSelecionadoXCentro != value)
                {
                    imagemDeslocamentoSelecionadoXCentro = value;
                    OnPropertyChanged(nameof(ImagemDeslocamentoSelecionadoXCentro));
                }
            }
        }

        bool imagemDeslocamentoSelecionadoXPositivo;
        public bool ImagemDeslocamentoSelecionadoXPositivo
        {
            get { return imagemDeslocamentoSelecionadoXPositivo; }
            set
            {
                if (imagemDeslocamentoSelecionadoXPositivo != value)
                {
                    imagemDeslocamentoSelecionadoXPositivo = value;
                    OnPropertyChanged(nameof(ImagemDeslocamentoSelecionadoXPositivo));
                }
            }
        }

        bool imagemDeslocamentoSelecionadoXNegativo;
        public bool ImagemDeslocamentoSelecionadoXNegativo
        {
            get { return imagemDeslocamentoSelecionadoXNegativo; }
            set
            {
                if (imagemDeslocamentoSelecionadoXNegativo != value)
                {
                    imagemDeslocamentoSelecionadoXNegativo = value;
                    OnPropertyChanged(nameof(ImagemDeslocamentoSelecionadoXNegativo));
                }
            }
        }

        /// <summary>
        /// Starts true and is set true again after each width that parses.
        /// </summary>
        bool imagemLarguraSelecionado;
        public bool ImagemLarguraSelecionado
        {
            get { return imagemLarguraSelecionado; }
            set
            {
                if (imagemLarguraSelecionado != value)
                {
                    imagemLarguraSelecionado = value;
                    OnPropertyChanged(nameof(ImagemLarguraSelecionado));
                }
            }
        }


        /// <summary>
        /// Which value the keypad edits. Each Dados tap handler sets exactly one of these three
        /// flags true. TecladoDados checks them in the order width, X, Y.
        /// </summary>
        bool labelImplementoDeslocamentoXSelecionada;
        public bool LabelImplementoDeslocamentoXSelecionada
        {
            get { return labelImplementoDeslocamentoXSelecionada; }
            set
            {
                if (labelImplementoDeslocamentoXSelecionada != value)
                {
                    labelImplementoDeslocamentoXSelecionada = value;
                    OnPropertyChanged(nameof(LabelImplementoDeslocamentoXSelecionada));
                }
            }
        }

        bool labelImplementoDeslocamentoYSelecionada;
        public bool LabelImplementoDeslocamentoYSelecionada
        {
            get { return labelImplementoDeslocamentoYSelecionada; }
            set
            {
                if (labelImplementoDeslocamentoYSelecionada != value)
                {
                    labelImplementoDeslocamentoYSelecionada = value;
                    OnPropertyChanged(nameof(LabelImplementoDeslocamentoYSelecionada));
                }
            }
        }

        bool labelImplementoLarguraSelecionada;
        public bool LabelImplementoLarguraSelecionada
        {
            get { return labelImplementoLarguraSelecionada; }
            set
            {
                if (labelImplementoLarguraSelecionada != value)
                {
                    labelImplementoLarguraSelecionada = value;
                    OnPropertyChanged(nameof(LabelImplementoLarguraSelecionada));
                }
            }
        }

        /// <summary>
        /// Raw keypad text for the width. It is kept even when it does not parse, so the display
        /// shows what was typed. It starts as null.
        /// </summary>
        private string valorLarguraDoImplemento;

        public string ValorLarguraDoImplemento
        {
            get { return valorLarguraDoImplemento; }
            set
            {
                // Ordinal comparison treats null and "" as different, so a change from null to ""
                // still raises PropertyChanged.
                if (!string.Equals(valorLarguraDoImplemento, value, StringComparison.Ordinal))
                {
                    valorLarguraDoImplemento = value;
                    OnPropertyChanged(nameof(ValorLarguraDoImplemento));
                }
            }
        }

        /// <summary>
        /// Raw text for the X offset, with the same null start and ordinal change check as the
        /// width text.
        /// </summary>
        private string valorDeslocamentoDoImplementoX;

        public string ValorDeslocamentoDoImplementoX
        {
            get { return valorDeslocamentoDoImplementoX; }
            set
            {
                if (!string.Equals(valorDeslocamentoDoImplementoX, value, StringComparison.Ordinal))
                {
                    valorDeslocamentoDoImplementoX = value;
                    OnPropertyChanged(nameof(ValorDeslocamentoDoImplementoX));
                }
            }
        }

        /// <summary>
        /// Raw text for the Y offset, handled the same way as the X offset text.
        /// </summary>
        private string valorDeslocamentoDoImplementoY;

        public string ValorDeslocamentoDoImplementoY
        {
            get { return valorDeslocamentoDoImplementoY; }
            set
            {
                if (!string.Equals(valorDeslocamentoDoImplementoY, value, StringComparison.Ordinal))
                {
                    valorDeslocamentoDoImplementoY = value;
                    OnPropertyChanged(nameof(ValorDeslocamentoDoImplementoY));
                }
            }
        }

        /// <summary>
        /// The command setters compare with object Equals, so assigning the instance already held
        /// raises no notification.
        /// </summary>
        SynchronizedCommand comandoDeslocamentoDoImplementoX;

        public SynchronizedCommand ComandoDeslocamentoDoImplementoX
        {
            get { return comandoDeslocamentoDoImplementoX; }
            set
            {
                if (!Equals(comandoDeslocamentoDoImplementoX, value))
                {
                    comandoDeslocamentoDoImplementoX = value;
                    OnPropertyChanged(nameof(ComandoDeslocamentoDoImplementoX));
                }
            }
        }

        SynchronizedCommand comandoDeslocamentoDoImplementoY;
        public SynchronizedCommand ComandoDeslocamentoDoImplementoY
        {
            get { return comandoDeslocamentoDoImplementoY; }
            set
            {
                if (!Equals(comandoDeslocamentoDoImplementoY, value))
                {
                    comandoDeslocamentoDoImplementoY = value;
                    OnPropertyChanged(nameof(ComandoDeslocamentoDoImplementoY));
                }
            }
        }

        SynchronizedCommand comandoLarguraDoImplemento;
        public SynchronizedCommand ComandoLarguraDoImplemento
        {
            get { return comandoLarguraDoImplemento; }
            set
            {
                if (!Equals(comandoLarguraDoImplemento, value))
                {
                    comandoLarguraDoImplemento = value;
                    OnPropertyChanged(nameof(ComandoLarguraDoImplemento));
                }
            }
        }


        /// <summary>
        /// Tapping the option that is already highlighted does nothing. Otherwise the width frame
        /// turns on and both offset frames turn off.
        /// </summary>
        void ExibirOpcoesComandoLargura()
        {
            if (!FrameBotaoLarguraSelecionado)
            {

                // The new frame is turned on before the others are turned off. A listener that
                // reacts to the first notification therefore briefly sees two frames selected.
                FrameBotaoLarguraSelecionado = true;
                FrameBotaoDeslocamentoXSelecionado = false;
                FrameBotaoDeslocamentoYSelecionado = false;

            }
        }

        /// <summary>
        /// Same rule for the X offset frame: it does nothing if X is already highlighted, otherwise
        /// only the X frame stays on.
        /// </summary>
        void ExibirOpcoesComandoDeslocamentoX()
        {
            if (!FrameBotaoDeslocamentoXSelecionado)
            {

                FrameBotaoDeslocamentoXSelecionado = true;
                FrameBotaoLarguraSelecionado = false;
                FrameBotaoDeslocamentoYSelecionado = false;
            }
        }

        /// <summary>
        /// Same rule for the Y offset frame.
        /// </summary>
        void ExibirOpcoesComandoDeslocamentoY()
        {
        
            if (!FrameBotaoDeslocamentoYSelecionado)
            {

                FrameBotaoDeslocamentoYSelecionado = true;
                FrameBotaoLarguraSelecionado = false;
                FrameBotaoDeslocamentoXSelecionado = false;
            }
        }

        /// <summary>
        /// Handler for keypad changes. Only the branch for the selected label runs. With no label
        /// selected, the input is dropped. The sender must be a NumericKeyboard, or the cast throws
        /// InvalidCastException.
        /// </summary>
        void TecladoDados(object sender, EventArgs e)
        {
            if (LabelImplementoLarguraSelecionada)
            {
                // This local teclado hides the page member of the same name that the tap handlers
                // use, so the keypad here comes from sender.
                NumericKeyboard teclado = (NumericKeyboard)sender;
                // The text is stored before parsing, so the display follows every keystroke,
                // including text that is not a number yet.
                ValorLarguraDoImplemento = teclado.Value;
                // Clearing the keypad stores a width of zero metres, because an empty string is
                // replaced by "0" before parsing. Text that is not yet a number, such as a lone
                // "-" or separator, is shown but keeps the last stored width.
                if (!float.TryParse(ValorLarguraDoImplemento == string.Empty ? "0" : ValorLarguraDoImplemento, out var largura))
                {
                    return;
                }
                // Reached only when the text parses. float.TryParse uses the current culture, so
                // the decimal separator typed on the keypad has to match that culture.
                ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel.LarguraDeImplemento = new Metre(largura);
                ImagemLarguraSelecionado = true;
            }
            else if (LabelImplementoDeslocamentoXSelecionada)
            {
                NumericKeyboard teclado = (NumericKeyboard)sender;
                // The raw text is stored first, as for the width.
                ValorDeslocamentoDoImplementoX = teclado.Value;
                // A lone "-", a separator typed first or "-" and a separator begin a number but
                // cannot be parsed as one. Returning here shows the text but keeps the last stored
                // offset and icon. For example, typing "-" and then "2" saves nothing on "-" and
                // saves -2 m on "-2".
                if (!double.TryParse(ValorDeslocamentoDoImplementoX == string.Empty ? "0" : ValorDeslocamentoDoImplementoX, out var deslocamentoX))
                {

                    return;

                }
                // Offsets are parsed as double, while the width is parsed as float.
                ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel.DeslocamentoDeImplementoX = new Metre(deslocamentoX);

                // The icon is computed from the stored text, not from deslocamentoX. After the
                // keypad is cleared, 0 m is stored, but TipoImagemDeslocamentoX skips empty text,
                // so the X icon stays as it was.
                TipoImagemDeslocamentoX();
            }
            else if (LabelImplementoDeslocamentoYSelecionada)
            {
                NumericKeyboard teclado = (NumericKeyboard)sender;
                ValorDeslocamentoDoImplementoY = teclado.Value;
                // Same rule as the X offset: text that is not yet a number, such as a lone "-", is
                // shown but not stored or used to update the icon until a digit follows.
                if (!double.TryParse(ValorDeslocamentoDoImplementoY == string.Empty ? "0" : ValorDeslocamentoDoImplementoY, out var deslocamentoY))
                {

                    return;

                }
                // Y is stored in metres under the same rules as X, including 0 m when the text is
                // empty.
                ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel.DeslocamentoDeImplementoY = new Metre(deslocamentoY);

                // As with X, empty text stores zero but leaves the Y icons unchanged.
                TipoImagemDeslocamentoY();
            }
        }

        /// <summary>
        /// Makes the keypad edit the Y offset. The keypad is loaded with the saved Y text, or empty
        /// text if there is none yet, so typing continues from that text. Then only the Y label
        /// flag is left on.
        /// </summary>
        void DadosDeslocamentoImplementoY(object sender, EventArgs e)
        {
            teclado.Value = ValorDeslocamentoDoImplementoY == null ? string.Empty : ValorDeslocamentoDoImplementoY;
            LabelImplementoDeslocamentoYSelecionada = true;
            LabelImplementoDeslocamentoXSelecionada = false;
            LabelImplementoLarguraSelecionada = false;
        }

        /// <summary>
        /// Same as the Y handler, but loads the X text and selects only the X label.
        /// </summary>
        void DadosDeslocamentoImplementoX(object sender, EventArgs e)
        {
            teclado.Value = ValorDeslocamentoDoImplementoX == null ? string.Empty : ValorDeslocamentoDoImplementoX;
            LabelImplementoDeslocamentoXSelecionada = true;
            LabelImplementoDeslocamentoYSelecionada = false;
            LabelImplementoLarguraSelecionada = false;
        }

        /// <summary>
        /// Same as the Y handler, but loads the width text and selects only the width label.
        /// </summary>
        void DadosDistanciaLarguraDoImplemento(object sender, EventArgs e)
        {
            teclado.Value = ValorLarguraDoImplemento == null ? string.Empty : ValorLarguraDoImplemento;
            LabelImplementoLarguraSelecionada = true;
            LabelImplementoDeslocamentoYSelecionada = false;
            LabelImplementoDeslocamentoXSelecionada = false;
        }

        /// <summary>
        /// Chooses the X direction icon from the sign of the stored text. Null or empty text leaves
        /// all three flags unchanged. TecladoDados calls this only after the same text parsed with
        /// double.TryParse, so double.Parse succeeds on that path. Example: "-0.3" turns on the
        /// negative flag and turns off positive and centre. Both "0" and "-0" select centre,
        /// because -0 equals 0.
        /// </summary>
        void TipoImagemDeslocamentoX()
        {
            if (ValorDeslocamentoDoImplementoX == null)
            {
                return;
            }

            if (ValorDeslocamentoDoImplementoX.Length > 0)
            {
                // In each case the chosen flag is set first and the other two are cleared, so
                // exactly one X flag ends up true.
                if (double.Parse(ValorDeslocamentoDoImplementoX) == 0)
                {

                    ImagemDeslocamentoSelecionadoXCentro = true;
                    ImagemDeslocamentoSelecionadoXPositivo = false;
                    ImagemDeslocamentoSelecionadoXNegativo = false;

                }
                else if (double.Parse(ValorDeslocamentoDoImplementoX) < 0)
                {

                    ImagemDeslocamentoSelecionadoXNegativo = true;
                    ImagemDeslocamentoSelecionadoXPositivo = false;
                    ImagemDeslocamentoSelecionadoXCentro = false;
                }
                else if (double.Parse(ValorDeslocamentoDoImplementoX) > 0)
                {
                    ImagemDeslocamentoSelecionadoXPositivo = true;
                    ImagemDeslocamentoSelecionadoXNegativo = false;
                    ImagemDeslocamentoSelecionadoXCentro = false;
                }

            }
        }

        /// <summary>
        /// Same rules as the X icon, applied to the Y text and the three Y flags. For example,
        /// "1.2" turns on only the positive flag.
        /// </summary>
        void TipoImagemDeslocamentoY()
        {
            if (ValorDeslocamentoDoImplementoY == null)
            {
                return;
            }

            if (ValorDeslocamentoDoImplementoY.Length > 0)
            {
                if (double.Parse(ValorDeslocamentoDoImplementoY) == 0)
                {

                    ImagemDeslocamentoSelecionadoYCentro = true;
                    ImagemDeslocamentoSelecionadoYNegativo = false;
                    ImagemDeslocamentoSelecionadoYPositivo = false;
                }
                else if(double.Parse(ValorDeslocamentoDoImplementoY) < 0)
                {

                    ImagemDeslocamentoSelecionadoYNegativo = true;
                    ImagemDeslocamentoSelecionadoYPositivo = false;
                    ImagemDeslocamentoSelecionadoYCentro = false;
                }else if (double.Parse(ValorDeslocamentoDoImplementoY) > 0)
                {
                    ImagemDeslocamentoSelecionadoYPositivo = true;
                    ImagemDeslocamentoSelecionadoYNegativo = false;
                    ImagemDeslocamentoSelecionadoYCentro = false;
                }

            }
        }



        public void Dispose()
        {

        }

        /// <summary>
        /// The presenter contract is met by delegating to the model.
        /// </summary>
        public Task<bool> Finish(Void result) => ModeloApresentacao.Finish(result);

        /// <summary>
        /// Passes the exception to the model and returns the model's task unchanged.
        /// </summary>
        public Task<bool> FinishWithError(Exception exception) => ModeloApresentacao.FinishWithError(exception);

        /// <summary>
        /// The input, the context and the cancellation token go to the model unchanged. If the
        /// caller omits the token, the default token is passed.
        /// </summary>
        public Task<Void> RunAsync(Mensagens.ModuloControlador.DispositivosControlando.Dados.IdentidadeDispositivoControlando input, PresentationExecutionContext context, System.Threading.CancellationToken cancellationToken = default) => ModeloApresentacao.RunAsync(input, context, cancellationToken);
    }
}
