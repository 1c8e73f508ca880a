/*
 * Replaces its Content with a new Image each time Source changes, loading the named embedded
 * resource from the first loaded assembly that lists it.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls
{
    /// <summary>
    /// Shows the embedded image whose manifest name is Source, from the assembly that holds it.
    /// </summary>
    public class ImageSolribex : ContentView
    {
        /// <summary>
        /// Dynamic assemblies are skipped because they can't list manifest resources. The name must
        /// match exactly, and if no loaded assembly holds it, First throws.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(
            nameof(Source), typeof(string), typeof(ImageSolribex),
            propertyChanged: (imagem, antigo, novo) => ((ImageSolribex)imagem).Content = new Image
            {
                Source = ImageSource.FromResource((string)novo, AppDomain.CurrentDomain.GetAssemblies()
                    .First(assembly => !assembly.IsDynamic && assembly.GetManifestResourceNames().Contains((string)novo))),
            });

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
    }
}
