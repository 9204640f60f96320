/*
 * Gives a fixed product name, which becomes the update popup's title.
 */
namespace Tobii.Cx.Popup.Common.NameProviders
{
    public class PCEyeNameProvider : INameProvider
    {
        public string Name
        {
            get { return "Tobii PCEye"; }
        }
    }
}
