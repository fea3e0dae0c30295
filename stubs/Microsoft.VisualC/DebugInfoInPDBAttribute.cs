// Stand-in for the C++/CLI marker attribute of the same name, which .NET 10 does not ship and no
// package serves. It only marks the opaque native blocks in Callbacks/NativeTypes.cs and carries
// no data.
namespace Microsoft.VisualC
{
    [System.AttributeUsage(System.AttributeTargets.All)]
    internal sealed class DebugInfoInPDBAttribute : System.Attribute
    {
    }
}
