/*
 * A framed table whose title Label and item ContentView are stacked with no spacing, so the title
 * bar sits flush on the items. Each property reads and writes straight through to one of those two
 * children or to the frame itself. They are plain properties, so they can't be the target of a
 * binding.
 */
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Pages.Configuracao
{
    public enum TipoLarguraItens
    {
        Padrao,
    }

    /// <summary>
    /// A title bar over ListaItens, in a frame with rounded corners.
    /// </summary>
    public class TabelaConfiguracao : Frame
    {
        private readonly Label titulo = new Label();
        private readonly ContentView itens = new ContentView();

        public TabelaConfiguracao()
        {
            Content = new StackLayout { Spacing = 0, Children = { titulo, itens } };
        }

        public string Titulo { get => titulo.Text; set => titulo.Text = value; }

        public double TamanhoFonteTitulo { get => titulo.FontSize; set => titulo.FontSize = value; }

        public Color CorTitulo { get => titulo.TextColor; set => titulo.TextColor = value; }

        public Color CorFundoTitulo { get => titulo.BackgroundColor; set => titulo.BackgroundColor = value; }

        public Color CorFundoItem { get => itens.BackgroundColor; set => itens.BackgroundColor = value; }

        public Xamarin.Forms.View ListaItens { get => itens.Content; set => itens.Content = value; }

        /// <summary>
        /// Frame's CornerRadius is a float, hence the type.
        /// </summary>
        public float RaioBorda { get => CornerRadius; set => CornerRadius = value; }

        public TipoLarguraItens TipoLarguraItens { get; set; }
    }
}
