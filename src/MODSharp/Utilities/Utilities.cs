// Declares the MODSharp.Utilities namespace that MODEntityExtensions imports; it has no types here.
namespace MODSharp.Utilities
{
}
