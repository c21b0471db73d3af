/*
 * Empty base class for marshalling nodes; the static flag starts as true.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace msclr.interop
{
    using std;
    using glm;
    using cysatix;

    internal class context_node_base
    {
        public context_node_base()
        {
        }

        public static bool _Needs_Context = true;
    }
}
