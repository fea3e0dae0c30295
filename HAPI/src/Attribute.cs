using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HAPI
{
    /// <summary>
    /// A key and value pair attached to a node or a network.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class Attribute
    {
        private string key;
        private string value;

        public Attribute(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string GetKey()
        {
            return key;
        }

        public string GetValue()
        {
            return value;
        }

        /// <summary>
        /// Copies the native attribute chain that starts at first; a null first gives an empty
        /// array.
        /// </summary>
        internal static unsafe Attribute[] GetArray(void* first)
        {
            List<Attribute> attributes = new List<Attribute>();
            for (void* a = first; a != null; a = BayesNet.Interop.NativeBridge.GetAnnotationNext(a))
            {
                attributes.Add(new Attribute(ExceptionIxsazo.CheckString(BayesNet.Interop.NativeBridge.GetAnnotationName(a)), ExceptionIxsazo.CheckString(BayesNet.Interop.NativeBridge.GetAnnotationValue(a))));
            }
            return attributes.ToArray();
        }
    }
}
