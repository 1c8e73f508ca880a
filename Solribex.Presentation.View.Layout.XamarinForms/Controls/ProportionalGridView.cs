/*
 * A Grid that rebuilds all its cells whenever ItemsSource, ItemTemplate or RowCount is replaced;
 * all three share the change callback from Propriedade, which calls Gerar. Orientation and the two
 * flags are plain properties with no callback, so changing them rebuilds nothing.
 */
using System.Collections;
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls
{
    /// <summary>
    /// One cell per item of ItemsSource, made from ItemTemplate with the item as its
    /// BindingContext. Every cell is made and none is cached.
    /// </summary>
    public class ProportionalGridView : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty = Propriedade(nameof(ItemsSource), typeof(IEnumerable));
        public static readonly BindableProperty ItemTemplateProperty = Propriedade(nameof(ItemTemplate), typeof(DataTemplate));
        public static readonly BindableProperty RowCountProperty = Propriedade(nameof(RowCount), typeof(int));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public int RowCount
        {
            get => (int)GetValue(RowCountProperty);
            set => SetValue(RowCountProperty, value);
        }

        /// <summary>
        /// Read only by Gerar. The default, StackOrientation.Vertical, puts one item per row.
        /// </summary>
        public StackOrientation Orientation { get; set; }

        public bool GenerateAllCells { get; set; }

        public bool UseCachedView { get; set; }

        /// <summary>
        /// The int property defaults to 0 because the RowCount getter couldn't unbox a null
        /// default; the others default to null.
        /// </summary>
        private static BindableProperty Propriedade(string nome, System.Type tipo) => BindableProperty.Create(
            nome, tipo, typeof(ProportionalGridView), tipo == typeof(int) ? 0 : null,
            propertyChanged: (grade, antigo, novo) => ((ProportionalGridView)grade).Gerar());

        private void Gerar()
        {
            Children.Clear();
            RowDefinitions.Clear();
            // The row definitions are rebuilt even when there are no items, so RowCount empty rows
            // stay defined.
            for (var linha = 0; linha < RowCount; linha++)
            {
                RowDefinitions.Add(new RowDefinition());
            }
            // If either is missing the grid stays empty, and the next change to any of the three
            // bindable properties runs Gerar again.
            if (ItemsSource == null || ItemTemplate == null)
            {
                return;
            }
            var indice = 0;
            // Only the enumerable itself is watched. Items added to the same collection don't
            // rebuild the grid until ItemsSource is set again.
            foreach (var item in ItemsSource)
            {
                // The template must create a View directly; content of any other type makes this
                // cast throw.
                var celula = (Xamarin.Forms.View)ItemTemplate.CreateContent();
                celula.BindingContext = item;
                // Items take consecutive rows or columns in order, so the third item lands at row
                // 2 or column 2. ColumnDefinitions are never touched.
                if (Orientation == StackOrientation.Vertical)
                {
                    SetRow(celula, indice++);
                }
                else
                {
                    SetColumn(celula, indice++);
                }
                Children.Add(celula);
            }
        }
    }
}
