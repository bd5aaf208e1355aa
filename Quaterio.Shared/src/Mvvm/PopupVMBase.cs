namespace Quaterio.Shared.Mvvm
{
    /// <summary>Base of the view models shown as popup content.</summary>
    public class PopupVMBase : VMBase
    {
    }
}
