/*
 * Wraps a Picker in a Frame and binds both of the Picker's properties to this control's own, with
 * this control as source: ListaItens feeds the choices one way, while the selection travels both
 * ways. A choice made in the Picker sets ItemSelecionado. Because that property defaults to
 * TwoWay, a binding on it passes the choice back to the consumer's source without naming a mode.
 */
using System.Collections;
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Pages.ListaSelecao
{
    public enum DirecaoSeta
    {
        Baixo,
    }

    /// <summary>
    /// A bordered picker of ListaItens; the choice goes to ItemSelecionado, which binds two-way.
    /// </summary>
    public class ListaSelecaoBorda : Frame
    {
        /// <summary>
        /// IList because the Picker's ItemsSource takes that type.
        /// </summary>
        public static readonly BindableProperty ListaItensProperty = BindableProperty.Create(nameof(ListaItens), typeof(IList), typeof(ListaSelecaoBorda));
        public static readonly BindableProperty ItemSelecionadoProperty = BindableProperty.Create(
            nameof(ItemSelecionado), typeof(object), typeof(ListaSelecaoBorda), defaultBindingMode: BindingMode.TwoWay);

        public ListaSelecaoBorda()
        {
            var lista = new Picker();
            lista.SetBinding(Picker.ItemsSourceProperty, new Binding(nameof(ListaItens), source: this));
            lista.SetBinding(Picker.SelectedItemProperty, new Binding(nameof(ItemSelecionado), BindingMode.TwoWay, source: this));
            Content = lista;
        }

        public IList ListaItens
        {
            get => (IList)GetValue(ListaItensProperty);
            set => SetValue(ListaItensProperty, value);
        }

        public object ItemSelecionado
        {
            get => GetValue(ItemSelecionadoProperty);
            set => SetValue(ItemSelecionadoProperty, value);
        }

        public DirecaoSeta DirecaoSeta { get; set; }
    }
}
