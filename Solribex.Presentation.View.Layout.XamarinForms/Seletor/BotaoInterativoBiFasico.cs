/*
 * A tappable frame driven by a button model. Its text and tap command are bound through property
 * paths with this control as source, so they follow whichever model is set. Its background is
 * computed rather than bound: AtualizarFundo picks one of two colours from the command's
 * CanExecute. It runs when either colour changes, when the model is replaced, and whenever the
 * current model's command raises CanExecuteChanged.
 */
using System;
using Solribex.Presentation.View.Components;
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Seletor
{
    /// <summary>
    /// Shows its model's MotivoDesabilitado; a tap executes the model's ComandoFuncionalidade, and
    /// while that command cannot execute the background is CorFundoEfeitoPressionado.
    /// </summary>
    public class BotaoInterativoBiFasico : Frame
    {
        public static readonly BindableProperty ModeloApresentacaoBotaoInterativoBiFasicoProperty = BindableProperty.Create(
            nameof(ModeloApresentacaoBotaoInterativoBiFasico), typeof(ModeloApresentacaoBotaoInterativoBiFasico), typeof(BotaoInterativoBiFasico),
            propertyChanged: (botao, antigo, novo) => ((BotaoInterativoBiFasico)botao).TrocarModelo((ModeloApresentacaoBotaoInterativoBiFasico)antigo));

        private readonly Label titulo = new Label();
        /// <summary>
        /// These are plain fields rather than bindable properties; their setters repaint the
        /// background at once.
        /// </summary>
        private Color corFundo;
        private Color corFundoEfeitoPressionado;

        public BotaoInterativoBiFasico()
        {
            var caminho = nameof(ModeloApresentacaoBotaoInterativoBiFasico) + ".";
            titulo.SetBinding(Label.TextProperty, new Binding(caminho + "MotivoDesabilitado", source: this));
            var toque = new TapGestureRecognizer();
            toque.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(caminho + "ComandoFuncionalidade", source: this));
            GestureRecognizers.Add(toque);
            Content = titulo;
        }

        public ModeloApresentacaoBotaoInterativoBiFasico ModeloApresentacaoBotaoInterativoBiFasico
        {
            get => (ModeloApresentacaoBotaoInterativoBiFasico)GetValue(ModeloApresentacaoBotaoInterativoBiFasicoProperty);
            set => SetValue(ModeloApresentacaoBotaoInterativoBiFasicoProperty, value);
        }

        public Color CorBorda { get => BorderColor; set => BorderColor = value; }

        public Color CorTitulo { get => titulo.TextColor; set => titulo.TextColor = value; }

        public Color CorFundo
        {
            get => corFundo;
            set { corFundo = value; AtualizarFundo(this, EventArgs.Empty); }
        }

        public Color CorFundoEfeitoPressionado
        {
            get => corFundoEfeitoPressionado;
            set { corFundoEfeitoPressionado = value; AtualizarFundo(this, EventArgs.Empty); }
        }

        private void TrocarModelo(ModeloApresentacaoBotaoInterativoBiFasico antigo)
        {
            // Unhooking the old command stops a replaced model from still repainting this button.
            if (antigo != null)
            {
                antigo.ComandoFuncionalidade.CanExecuteChanged -= AtualizarFundo;
            }
            // The model's ComandoFuncionalidade must not be null here, because its event is
            // subscribed without a check.
            if (ModeloApresentacaoBotaoInterativoBiFasico != null)
            {
                ModeloApresentacaoBotaoInterativoBiFasico.ComandoFuncionalidade.CanExecuteChanged += AtualizarFundo;
            }
            AtualizarFundo(this, EventArgs.Empty);
        }

        private void AtualizarFundo(object sender, EventArgs e)
        {
            // With no model the comparison is null, not false, so CorFundo shows. With a
            // SynchronizedCommand in mid-run, CanExecute is false, so CorFundoEfeitoPressionado
            // shows until the run ends and the event fires again.
            var emExecucao = ModeloApresentacaoBotaoInterativoBiFasico?.ComandoFuncionalidade.CanExecute(null) == false;
            BackgroundColor = emExecucao ? CorFundoEfeitoPressionado : CorFundo;
        }
    }
}
