using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using PlataformaTexto;
using Solribex.Maquina.Controladores.Apresentacao.XamarinForms;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solribex.Tests
{
    internal static class Configuracao
    {
        internal static readonly string Separador = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        [ModuleInitializer]
        internal static void IniciarPlataforma() => Plataforma.Iniciar();

        /// <summary>
        /// As on the text host, no synchronization context: what runs when a step ends runs at
        /// once, on the caller.
        /// </summary>
        internal static void SemContextoDeSincronizacao() => SynchronizationContext.SetSynchronizationContext(null);

        /// <summary>
        /// Starts the App on the text host, as its start command does.
        /// </summary>
        internal static HostTexto IniciarApp()
        {
            SemContextoDeSincronizacao();
            var host = new HostTexto(new App());
            host.Tela();
            return host;
        }

        /// <summary>
        /// Runs one host command, which must name an element of the screen, and returns the next
        /// screen.
        /// </summary>
        internal static string Fazer(this HostTexto host, string comando)
        {
            Assert.Null(host.Executar(comando));
            return host.Tela();
        }

        /// <summary>
        /// Touches the numbered element whose text begins with the given text.
        /// </summary>
        internal static string Tocar(this HostTexto host, string texto)
        {
            var linha = host.Tela().Split(Environment.NewLine).First(l => l.StartsWith("[") && l.Substring(l.IndexOf(']') + 2).StartsWith(texto));
            return host.Fazer("tocar " + linha.Substring(1, linha.IndexOf(']') - 1));
        }

        internal static void Teclar(NumericKeyboard teclado, string teclas)
        {
            foreach (var tecla in teclas)
            {
                ((IButtonController)((Grid)teclado.Content).Children.OfType<Button>().Single(b => b.Text == tecla.ToString())).SendClicked();
            }
        }
    }
}
