namespace Com.Ixbetia.Drm
{
    public partial class IntentHelper
    {
    }
}
