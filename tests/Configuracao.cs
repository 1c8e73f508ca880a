using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using PlataformaTexto;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solribex.Tests
{
    internal static class Configuracao
    {
        [ModuleInitializer]
        internal static void IniciarPlataforma() => Plataforma.Iniciar();

        /// <summary>
        /// As on the text host, no synchronization context: what runs when a step ends runs at
        /// once, on the caller.
        /// </summary>
        internal static void SemContextoDeSincronizacao() => SynchronizationContext.SetSynchronizationContext(null);

        internal static void Teclar(NumericKeyboard teclado, string teclas)
        {
            foreach (var tecla in teclas)
            {
                ((IButtonController)((Grid)teclado.Content).Children.OfType<Button>().Single(b => b.Text == tecla.ToString())).SendClicked();
            }
        }
    }
}
