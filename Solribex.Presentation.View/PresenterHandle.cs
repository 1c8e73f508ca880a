/*
 * Gives read-only access to a Title, the one member an implementer must provide.
 */
namespace Solribex.Presentation.View
{
    public interface PresenterHandle
    {
        string Title { get; }
    }
}
