/*
 * Shows and edits the settings of a guidance vehicle: maximum and minimum speed, distance between
 * lines and realignment distance. Three commands switch which option group is shown by keeping
 * three selection flags mutually exclusive. A field handler loads that field's stored text into
 * the numeric keypad and marks it as the active field. Keypad events then copy the keypad text to
 * the active field's display property and parse it into the application model's editable
 * parameters as km/h, metres or centimetres. The lifecycle calls go to the presentation model,
 * which is also the page's binding context.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo
{
    /// <summary>
    /// ApresentacaoConfiguracaoVeiculoGuia class
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApresentacaoConfiguracaoVeiculoGuia : ContentPage, LifecycleStep<IdentidadeDispositivoControlando, Void>, PresenterHandle, PresenterBase<ModeloApresentacaoConfiguracaoVeiculo<ModeloAplicacaoControladorVeiculoGuia>, IdentidadeDispositivoControlando, Void>
    {
        /// <summary>
        /// Get-only, so it is assigned once in the constructor, where the same instance becomes the
        /// binding context. Every parameter write and lifecycle call goes through it.
        /// </summary>
        public ModeloApresentacaoConfiguracaoVeiculo<ModeloAplicacaoControladorVeiculoGuia> ModeloApresentacao
        {
            get;
        }

        /// <summary>
        /// Display text for maximum speed. It stays null until the first keypad event while this
        /// field is active, and the field handler turns null into an empty keypad value.
        /// </summary>
        private string? fieldValorVelocidadeMaxima;
        public string? ValorVelocidadeMaxima
        {
            get => this.fieldValorVelocidadeMaxima;
            set
            {
                // Ordinal comparison makes an unchanged value return early, so bindings get no
                // change notification for the same text. The other display-text setters follow the
                // same rule.
                if (string.Equals(this.fieldValorVelocidadeMaxima, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.fieldValorVelocidadeMaxima = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Display text for minimum speed, written only by the keypad handler while the
        /// minimum-speed field is active.
        /// </summary>
        private string? fieldValorVelocidadeMinima;
        public string? ValorVelocidadeMinima
        {
            get => this.fieldValorVelocidadeMinima;
            set
            {
                if (string.Equals(this.fieldValorVelocidadeMinima, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.fieldValorVelocidadeMinima = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Display text for the realignment distance, which is stored as centimetres when it
        /// parses.
        /// </summary>
        private string? fieldValorRealinhamento;
        public string? ValorRealinhamento
        {
            get => this.fieldValorRealinhamento;
            set
            {
                if (string.Equals(this.fieldValorRealinhamento, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.fieldValorRealinhamento = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Display text for the distance between lines, which is stored as metres when it parses.
        /// </summary>
        private string? fieldValorDistanciaEntreLinhas;
        public string? ValorDistanciaEntreLinhas
        {
            get => this.fieldValorDistanciaEntreLinhas;
            set
            {
                if (string.Equals(this.fieldValorDistanciaEntreLinhas, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.fieldValorDistanciaEntreLinhas = value;
                this.OnPropertyChanged();        
            }
        }

        /// <summary>
        /// Starts true, so the speed group is the one selected before any command runs. With the
        /// realignment and line flags, it forms a one-of-three choice that the ExibirOpcoes methods
        /// maintain.
        /// </summary>
        private bool fieldBotaoVelocidadeSelecionado = true;
        public bool BotaoVelocidadeSelecionado
        {
            get => this.fieldBotaoVelocidadeSelecionado;
            set
            {
                // Equal values return early, so repeated assignments from the ExibirOpcoes methods
                // raise no change notification. The other flag setters behave the same way.
                if (this.fieldBotaoVelocidadeSelecionado == value)
                {
                    return;
                }
                this.fieldBotaoVelocidadeSelecionado = value;
                this.OnPropertyChanged();
            }
        }
        private bool fieldBotaoRealinhamentoSelecionado = false;
        public bool BotaoRealinhamentoSelecionado
        {
            get => this.fieldBotaoRealinhamentoSelecionado;
            set
            {
                if (this.fieldBotaoRealinhamentoSelecionado == value)
                {
                    return;
                }
                this.fieldBotaoRealinhamentoSelecionado = value;
                this.OnPropertyChanged();
            }
        }
        private bool fieldBotaoLinhaSelecionado = false;
        public bool BotaoLinhaSelecionado
        {
            get => this.fieldBotaoLinhaSelecionado;
            set
            {
                if (this.fieldBotaoLinhaSelecionado == value)
                {
                    return;
                }
                this.fieldBotaoLinhaSelecionado = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Marks the field that keypad events currently write to. All four field flags start false,
        /// so a keypad event before any field handler runs changes nothing.
        /// </summary>
        private bool fieldLabelVelocidadeMaximaSelecionada = false;
        public bool LabelVelocidadeMaximaSelecionada
        {
            get => this.fieldLabelVelocidadeMaximaSelecionada;
            set
            {
                if (this.fieldLabelVelocidadeMaximaSelecionada == value)
                {
                    return;
                }
                this.fieldLabelVelocidadeMaximaSelecionada = value;
                this.OnPropertyChanged();
            }
        }

        private bool fieldLabelVelocidadeMinimaSelecionada = false;
        public bool LabelVelocidadeMinimaSelecionada
        {
            get => this.fieldLabelVelocidadeMinimaSelecionada;
            set
            {
                if (this.fieldLabelVelocidadeMinimaSelecionada == value)
                {
                    return;
                }
                this.fieldLabelVelocidadeMinimaSelecionada = value;
                this.OnPropertyChanged();
            }
        }

        private bool fieldLabelDistanciaEntreLinhasSelecionada = false;
        public bool LabelDistanciaEntreLinhasSelecionada
        {
            get => this.fieldLabelDistanciaEntreLinhasSelecionada;
            set
            {
                if (this.fieldLabelDistanciaEntreLinhasSelecionada == value)
                {
                    return;
                }
                this.fieldLabelDistanciaEntreLinhasSelecionada = value;
                this.OnPropertyChanged();
            }
        }

        private bool fieldLabelRealinhamentoSelecionada = false;
        public bool LabelRealinhamentoSelecionada
        {
            get => this.fieldLabelRealinhamentoSelecionada;
            set
            {
                if (this.fieldLabelRealinhamentoSelecionada == value)
                {
                    return;
                }
                this.fieldLabelRealinhamentoSelecionada = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// The static Equals also handles null on either side, so clearing or first setting the
        /// command compares without throwing.
        /// </summary>
        private SynchronizedCommand? fieldComandoVelocidade;
        public SynchronizedCommand? ComandoVelocidade
        {
            get => this.fieldComandoVelocidade;
            set
            {
                if (Equals(this.fieldComandoVelocidade, value))
                {
                    return;
                }
                this.fieldComandoVelocidade = value;
                this.OnPropertyChanged();
            }
        }

        private SynchronizedCommand? fieldComandoRealinhamento;
        public SynchronizedCommand? ComandoRealinhamento
        {
            get => this.fieldComandoRealinhamento;
            set
            {
                if (Equals(this.fieldComandoRealinhamento, value))
                {
                    return;
                }
                this.fieldComandoRealinhamento = value;
                this.OnPropertyChanged();
            }
        }
        private SynchronizedCommand? fieldComandoLinha;
        public SynchronizedCommand? ComandoLinha
        {
            get => this.fieldComandoLinha;
            set
            {
                if (Equals(this.fieldComandoLinha, value))
                {
                    return;
                }
                this.fieldComandoLinha = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// The constructor sets the binding context and creates the commands before
        /// InitializeComponent, so both are already assigned when the page's components are built.
        /// </summary>
        public ApresentacaoConfiguracaoVeiculoGuia(ModeloApresentacaoConfiguracaoVeiculo<ModeloAplicacaoControladorVeiculoGuia> modeloApresentacao)
        {
            this.BindingContext = this.ModeloApresentacao = modeloApresentacao;
            this.ComandoVelocidade = new SynchronizedCommand(this.ExibirOpcoesComandoVelocidade);
            this.ComandoRealinhamento = new SynchronizedCommand(this.ExibirOpcoesComandoRealinhamento);
            this.ComandoLinha = new SynchronizedCommand(this.ExibirOpcoesComandoLinha);
            this.InitializeComponent();
        }

        /// <summary>
        /// Does nothing if speed is already selected. Otherwise it selects speed and clears the
        /// other two, keeping exactly one group flag true.
        /// </summary>
        private void ExibirOpcoesComandoVelocidade()
        {
            if (this.BotaoVelocidadeSelecionado == false)
            {
                this.BotaoVelocidadeSelecionado = true;
                this.BotaoRealinhamentoSelecionado = false;
                this.BotaoLinhaSelecionado = false;
            }
        }
        /// <summary>
        /// Same pattern for the realignment group: the flag checked is the one set true, and the
        /// other two are cleared.
        /// </summary>
        private void ExibirOpcoesComandoRealinhamento()
        {
            if (this.BotaoRealinhamentoSelecionado == false)
            {
                this.BotaoRealinhamentoSelecionado = true;
                this.BotaoLinhaSelecionado = false;
                this.BotaoVelocidadeSelecionado = false;
            }
        }

        /// <summary>
        /// Same pattern for the line group. Calling it twice leaves the state as the first call set
        /// it.
        /// </summary>
        private void ExibirOpcoesComandoLinha()
        {
            if (this.BotaoLinhaSelecionado == false)
            {
                this.BotaoLinhaSelecionado= true;
                this.BotaoVelocidadeSelecionado = false;
                this.BotaoRealinhamentoSelecionado = false;
            }
        }

        /// <summary>
        /// The branches are checked in order: maximum speed, minimum speed, line distance,
        /// realignment. Only the first true flag is used, and the field handlers keep at most one
        /// true. In each branch, sender is cast to NumericKeyboard, so another sender type throws
        /// InvalidCastException.
        /// </summary>
        private void TecladoDados(object sender, EventArgs e)
        {
            if (this.LabelVelocidadeMaximaSelecionada)
            {
                var teclado = (Solribex.Presentation.View.Layout.XamarinForms.Controls.NumericKeyboard)sender;
                this.ValorVelocidadeMaxima = teclado.Value;
                // The keypad text is parsed with the current culture's float format. An empty
                // field stores zero rather than leaving the previous parameter value, so clearing
                // the keypad resets that parameter. Text that is not yet a number, such as a lone
                // separator, is shown but leaves the previous value.
                if (float.TryParse(this.ValorVelocidadeMaxima == string.Empty ? "0" : this.ValorVelocidadeMaxima, out var velocidadeMaxima))
                    this.ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel.VelocidadeMaxima = new KilometrePerHour(velocidadeMaxima);
            }
            else if (this.LabelVelocidadeMinimaSelecionada)
            {
                // Same parse rule as maximum speed. If the text is "8" the minimum becomes 8 km/h,
                // and if it is empty it becomes 0 km/h.
                var teclado = (Solribex.Presentation.View.Layout.XamarinForms.Controls.NumericKeyboard)sender;
                this.ValorVelocidadeMinima = teclado.Value;
                if (float.TryParse(this.ValorVelocidadeMinima == string.Empty ? "0" : this.ValorVelocidadeMinima, out var velocidadeMinima))
                    this.ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel.VelocidadeMinima = new KilometrePerHour(velocidadeMinima);
            }
            else if (this.LabelDistanciaEntreLinhasSelecionada)
            {
                // The parsed number is taken as metres. If the text is "3" the line distance
                // becomes 3 m.
                var teclado = (Solribex.Presentation.View.Layout.XamarinForms.Controls.NumericKeyboard)sender;
                this.ValorDistanciaEntreLinhas = teclado.Value;
                if (float.TryParse(this.ValorDistanciaEntreLinhas == string.Empty ? "0" : this.ValorDistanciaEntreLinhas, out var distanciaEntreLinhas))
                    this.ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel.DistanciaEntreLinhas =
                        new Metre(distanciaEntreLinhas);
            }
            else if(this.LabelRealinhamentoSelecionada)
            {
                // The parsed number is taken as centimetres. If the text is "35" the realignment
                // becomes 35 cm, and an empty keypad sets 0 cm.
                var teclado = (Solribex.Presentation.View.Layout.XamarinForms.Controls.NumericKeyboard)sender;
                this.ValorRealinhamento = teclado.Value;
                if (float.TryParse(this.ValorRealinhamento == string.Empty ? "0" : this.ValorRealinhamento, out var realinhamento))
                    this.ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel.DistanciaDeRealinhamento =
                        new Centimetre(realinhamento);
            }
        }
        /// <summary>
        /// Puts the field's last entered text back into the keypad, so editing continues from it. A
        /// field never edited shows an empty keypad. This field's flag is then set and the other
        /// three are cleared.
        /// </summary>
        private void DadosVelocidadeMaxima(object sender, EventArgs e)
        {
            this.Teclado.Value = this.ValorVelocidadeMaxima ?? string.Empty;
            this.LabelVelocidadeMaximaSelecionada = true;
            this.LabelVelocidadeMinimaSelecionada = false;
            this.LabelDistanciaEntreLinhasSelecionada = false;
            this.LabelRealinhamentoSelecionada = false;
            // Every field handler turns off the minus key, so the keypad gives no way to type a
            // negative speed or distance.
            this.Teclado.DisableMinus = true;
        }
        /// <summary>
        /// Same pattern for minimum speed: it loads that field's stored text and makes it the only
        /// active field.
        /// </summary>
        private void DadosVelocidadeMinima(object sender, EventArgs e)
        {
            this.Teclado.Value = this.ValorVelocidadeMinima ?? string.Empty;
            this.LabelVelocidadeMinimaSelecionada = true;
            this.LabelVelocidadeMaximaSelecionada = false;
            this.LabelDistanciaEntreLinhasSelecionada = false;
            this.LabelRealinhamentoSelecionada = false;
            this.Teclado.DisableMinus = true;
        }
        /// <summary>
        /// Same pattern for realignment. Later keypad events go to the centimetre parameter.
        /// </summary>
        private void DadosRealinhamento(object sender, EventArgs e)
        {
            this.Teclado.Value = this.ValorRealinhamento ?? string.Empty;
            this.LabelRealinhamentoSelecionada = true;
            this.LabelVelocidadeMinimaSelecionada = false;
            this.LabelVelocidadeMaximaSelecionada = false;
            this.LabelDistanciaEntreLinhasSelecionada = false;
            this.Teclado.DisableMinus = true;
        }
        /// <summary>
        /// Same pattern for distance between lines. Later keypad events go to the metre parameter.
        /// </summary>
        private void DadosDistanciaEntreLinhas(object sender, EventArgs e)
        {
            this.Teclado.Value = this.ValorDistanciaEntreLinhas ?? string.Empty;
            this.LabelDistanciaEntreLinhasSelecionada = true;
            this.LabelRealinhamentoSelecionada = false;
            this.LabelVelocidadeMinimaSelecionada = false;
            this.LabelVelocidadeMaximaSelecionada = false;
            this.Teclado.DisableMinus = true;
        }

        /// <summary>
        /// Empty. The page releases nothing itself.
        /// </summary>
        public void Dispose() { }
        /// <summary>
        /// Passes the result to the presentation model and returns its task unchanged.
        /// </summary>
        public Task<bool> Finish(Void result)
        {
            return this.ModeloApresentacao.Finish(result);
        }
        /// <summary>
        /// Passes the exception to the presentation model and returns its task without handling it
        /// here.
        /// </summary>
        public Task<bool> FinishWithError(Exception exception)
        {
            return this.ModeloApresentacao.FinishWithError(exception);
        }
        /// <summary>
        /// Passes the device identity, context and cancellation token to the presentation model and
        /// returns its task.
        /// </summary>
        public Task<Void> RunAsync(IdentidadeDispositivoControlando input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            return this.ModeloApresentacao.RunAsync(input, context, cancellationToken);
        }
    }
}
