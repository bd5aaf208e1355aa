namespace Com.Ixbetia.Drm
{
    public partial class ExitDialog
    {
    }
}
