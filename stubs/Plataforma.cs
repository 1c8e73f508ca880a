// Stand-in for the device's Xamarin.Forms platform, which no registry serves here. It draws
// nothing: it gives Xamarin.Forms the services that elements and an Application need, with
// fixed named font sizes, the main thread as the caller's, and no timers.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PlataformaTexto
{
    public static class Plataforma
    {
        public static void Iniciar()
        {
            Device.PlatformServices = new ServicosPlataforma();
            DependencyService.Register<ISystemResourcesProvider, RecursosSistema>();
        }
    }

    public class RecursosSistema : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    internal class ServicosPlataforma : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public string RuntimePlatform => "Texto";

        /// <summary>
        /// Runs the action at once on the calling thread, where device platforms queue it for the
        /// UI thread to run later.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 12,
            NamedSize.Large => 20,
            _ => 14,
        };

        public Color GetNamedColor(string name) => Color.Default;

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        public void QuitApplication()
        {
        }

        /// <summary>
        /// Throws where device platforms give a working ticker, so animations cannot run here.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException("sem temporizadores");

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException("sem temporizadores");

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
    }
}
