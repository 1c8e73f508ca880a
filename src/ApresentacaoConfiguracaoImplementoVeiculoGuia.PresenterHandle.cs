/*
 * Declares this part of the Xamarin.Forms page class, its base page type and its presenter,
 * lifecycle, disposal and handle interfaces, and supplies the handle's title by handing back the
 * page's own title.
 */
namespace Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo {
    using System;
    using Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo;
    using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
    using Solribex.Presentation.View;
    using Solribex.Presentation.View.UseCase;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Void = Solribex.Void;

    public partial class ApresentacaoConfiguracaoImplementoVeiculoGuia : ContentPage,
                                                                         PresenterBase<
                                                                             ModeloApresentacaoConfiguracaoImplemento,
                                                                             IdentidadeDispositivoControlando,
                                                                             Void>,
                                                                         LifecycleStep<
                                                                             IdentidadeDispositivoControlando,
                                                                             Void>,
                                                                         IDisposable,
                                                                         PresenterHandle {
        /// <summary>
        /// Explicit implementation, so the title is reachable only through a PresenterHandle
        /// reference and does not clash with the page's own Title property. It reads Page.Title on
        /// each access, so the handle always reports the title the page currently has, including
        /// null if none was set.
        /// </summary>
        string PresenterHandle.Title => base.Title;
    }
}
