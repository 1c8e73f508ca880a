/*
 * Binds a Xamarin.Forms page to a presenter contract, so the page's XAML layout and its title
 * serve as the presenter's view.
 */
using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo;

public partial class ApresentacaoConfiguracaoVeiculoGuia : ContentPage,
    PresenterBase<ModeloApresentacaoConfiguracaoVeiculo
    <ModeloAplicacaoControladorVeiculoGuia>, IdentidadeDispositivoControlando, Void>
{
    public ApresentacaoConfiguracaoVeiculoGuia()
    {
        // Builds the controls declared in the partner XAML file; they don't exist until this runs.
        InitializeComponent();
    }

    /// <summary>
    /// Callers holding the page as a presenter handle read the page's own title.
    /// </summary>
    string PresenterHandle.Title => base.Title;
}
