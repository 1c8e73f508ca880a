/*
 * A header bar with a title between buttons: TipoCabecalho picks which buttons show, and each
 * button runs the command bound to its own property. The constructor builds the buttons and the
 * title once, each bound with this control as source, so the commands and text follow the
 * control's own properties whatever its BindingContext is. Changing TipoCabecalho calls Mostrar,
 * which only toggles visibility. The constructor calls Mostrar too, because the default Padrao
 * never raises propertyChanged.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls.Figma.Cabecalhos
{
    public enum TipoCabecalho
    {
        /// <summary>"Cancelar", the title and "Confirmar".</summary>
        Padrao,

        /// <summary>"Voltar" and the title.</summary>
        Voltar,
    }

    public class Cabecalho : ContentView
    {
        public static readonly BindableProperty TextoCentralProperty = BindableProperty.Create(nameof(TextoCentral), typeof(string), typeof(Cabecalho));
        public static readonly BindableProperty ComandoCancelarProperty = BindableProperty.Create(nameof(ComandoCancelar), typeof(ICommand), typeof(Cabecalho));
        public static readonly BindableProperty ComandoConfirmarProperty = BindableProperty.Create(nameof(ComandoConfirmar), typeof(ICommand), typeof(Cabecalho));
        public static readonly BindableProperty ComandoVoltarProperty = BindableProperty.Create(nameof(ComandoVoltar), typeof(ICommand), typeof(Cabecalho));
        /// <summary>
        /// Only this property has a change callback. The texts and commands reach the children
        /// through bindings, but visibility must be recomputed by Mostrar.
        /// </summary>
        public static readonly BindableProperty TipoCabecalhoProperty = BindableProperty.Create(
            nameof(TipoCabecalho), typeof(TipoCabecalho), typeof(Cabecalho), TipoCabecalho.Padrao,
            propertyChanged: (cabecalho, antigo, novo) => ((Cabecalho)cabecalho).Mostrar());

        /// <summary>
        /// All three buttons are always in the layout; Mostrar only hides the ones the current
        /// TipoCabecalho doesn't use.
        /// </summary>
        private readonly Button cancelar;
        private readonly Button voltar;
        private readonly Button confirmar;

        public Cabecalho()
        {
            cancelar = Botao("Cancelar", ComandoCancelarProperty);
            voltar = Botao("Voltar", ComandoVoltarProperty);
            confirmar = Botao("Confirmar", ComandoConfirmarProperty);
            // CenterAndExpand takes the spare width, which pushes the buttons to the edges and
            // keeps the title centred between them.
            var titulo = new Label { HorizontalOptions = LayoutOptions.CenterAndExpand };
            titulo.SetBinding(Label.TextProperty, new Binding(nameof(TextoCentral), source: this));
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { cancelar, voltar, titulo, confirmar } };
            Mostrar();
        }

        public string TextoCentral
        {
            get => (string)GetValue(TextoCentralProperty);
            set => SetValue(TextoCentralProperty, value);
        }

        public TipoCabecalho TipoCabecalho
        {
            get => (TipoCabecalho)GetValue(TipoCabecalhoProperty);
            set => SetValue(TipoCabecalhoProperty, value);
        }

        public ICommand ComandoCancelar
        {
            get => (ICommand)GetValue(ComandoCancelarProperty);
            set => SetValue(ComandoCancelarProperty, value);
        }

        public ICommand ComandoConfirmar
        {
            get => (ICommand)GetValue(ComandoConfirmarProperty);
            set => SetValue(ComandoConfirmarProperty, value);
        }

        public ICommand ComandoVoltar
        {
            get => (ICommand)GetValue(ComandoVoltarProperty);
            set => SetValue(ComandoVoltarProperty, value);
        }

        /// <summary>
        /// Binds the new button's Command by the property's name, so a command set later, for
        /// example ComandoConfirmar, still reaches the Confirmar button.
        /// </summary>
        private Button Botao(string texto, BindableProperty comando)
        {
            var botao = new Button { Text = texto };
            botao.SetBinding(Button.CommandProperty, new Binding(comando.PropertyName, source: this));
            return botao;
        }

        private void Mostrar()
        {
            // Voltar shows only for TipoCabecalho.Voltar; Padrao, or any other value, shows
            // Cancelar and Confirmar instead.
            voltar.IsVisible = TipoCabecalho == TipoCabecalho.Voltar;
            cancelar.IsVisible = confirmar.IsVisible = !voltar.IsVisible;
        }
    }
}
