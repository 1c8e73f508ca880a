/*
 * Plain subclasses of Grid, Label and Frame that add no behaviour of their own.
 */
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls
{
    public class ProportionalGrid : Grid
    {
    }

    public class ProportionalLabel : Label
    {
    }

    public class ProportionalFrame : Frame
    {
    }
}
