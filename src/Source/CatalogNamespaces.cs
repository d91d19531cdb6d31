// The namespaces that CatalogSceneUIController imports; none of their members is called.
namespace DeBugging
{
}

namespace DeMazing
{
}

namespace DeUIAnimation
{
}
