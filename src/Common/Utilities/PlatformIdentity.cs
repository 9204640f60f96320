/*
 * Classifies the machine: TobiiDevice only when the OEM manufacturer starts with Tobii.
 */
namespace Tobii.Cx.Popup.Common.Utilities
{
    public enum PlatformIdentity
    {
        Desktop,
        TobiiDevice
    }
}
