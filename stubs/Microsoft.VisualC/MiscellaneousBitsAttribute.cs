// Stand-in for the C++/CLI marker attribute of the same name, which .NET 10 does not ship and no
// package serves. It keeps the bits it is given, as the opaque native blocks in
// Callbacks/NativeTypes.cs pass them.
namespace Microsoft.VisualC
{
    [System.AttributeUsage(System.AttributeTargets.All)]
    internal sealed class MiscellaneousBitsAttribute : System.Attribute
    {
        public int m_dwAttrs;

        public MiscellaneousBitsAttribute(int miscellaneousBits)
        {
            m_dwAttrs = miscellaneousBits;
        }
    }
}
