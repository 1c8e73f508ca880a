/*
 * Lists one Button per model in Presenter, using the model's MotivoDesabilitado as the text and
 * its ComandoFuncionalidade as the command. The stack is rebuilt only when Presenter is replaced.
 * A null Presenter gives an empty stack, and models added to the same list afterwards appear only
 * after the next replacement.
 */
using System.Collections.Generic;
using Solribex.Presentation.View.Components;
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout
{
    /// <summary>
    /// Shows each button model of Presenter as one Button.
    /// </summary>
    public class GroupPresenter : ContentView
    {
        public static readonly BindableProperty PresenterProperty = BindableProperty.Create(
            nameof(Presenter), typeof(IList<ModeloApresentacaoBotaoInterativoBiFasico>), typeof(GroupPresenter),
            propertyChanged: (grupo, antigo, novo) => ((GroupPresenter)grupo).Mostrar());

        public IList<ModeloApresentacaoBotaoInterativoBiFasico> Presenter
        {
            get => (IList<ModeloApresentacaoBotaoInterativoBiFasico>)GetValue(PresenterProperty);
            set => SetValue(PresenterProperty, value);
        }

        public string Handle { get; set; }

        private void Mostrar()
        {
            var botoes = new StackLayout();
            foreach (var modelo in Presenter ?? new List<ModeloApresentacaoBotaoInterativoBiFasico>())
            {
                botoes.Children.Add(new Button { Text = modelo.MotivoDesabilitado, Command = modelo.ComandoFuncionalidade });
            }
            Content = botoes;
        }
    }
}
