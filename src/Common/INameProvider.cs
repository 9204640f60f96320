/*
 * Supplies the display name that becomes the update popup's window title.
 */
namespace Tobii.Cx.Popup.Common
{
    public interface INameProvider
    {
        string Name { get; }
    }
}
