/*
 * How a page was reached or left; BaseActivity picks one on resume and on pause.
 */
namespace Quaterio.Shared.Mvvm
{
    public enum NavigationModeShared
    {
        New,
        Back,
        Forward,
        Paused,
        Reset
    }
}
