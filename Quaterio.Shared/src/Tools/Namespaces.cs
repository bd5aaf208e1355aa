// PlayerViewModel imports these two namespaces and uses nothing from them.
namespace Quaterio.Shared.Data
{
}

namespace Quaterio.Shared.Logging
{
}
