/*
 * Tells whether the notifier may query the update feed at all.
 */
namespace Tobii.Cx.Popup.Common.SettingsProviders
{
    public interface ISettingsProvider
    {
        bool AutomaticUpdatesEnabled { get; }
    }
}
