/*
 * Supplies the serial number that selects a line of the update feed.
 */
namespace Tobii.Cx.Popup.Common
{
    public interface ISerialNumberProvider
    {
        string SerialNumber { get; }
    }
}
