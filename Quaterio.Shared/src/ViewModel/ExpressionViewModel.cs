/*
 * Holds one expression string that raises change notifications; the derived class adds only a
 * fixed static Id and no other state.
 */
using Quaterio.Shared.Services;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Quaterio.Shared.ViewModel
{
    public class ExpressionViewModel : ViewModelBase
    {
        string _Expression;
        public string Expression
        {
            get { return _Expression; }
            set { Set(ref _Expression, value); }
        }
    }

    public class MoreExpressionViewModel : ExpressionViewModel
    {
        public static string Id => "more-expression";
    }
}
