/*
 * Implements the _DOrbitControlEvents interface in an object that keeps a reference to the
 * AxOrbitControl it was built for.
 */
using AxHost = System.Windows.Forms.AxHost;

namespace AxORBITCONTROLLib
{
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the interfaces this class implements, not a
    /// generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxOrbitControlEventMulticaster : ORBITCONTROLLib._DOrbitControlEvents
    {
        AxOrbitControl parent;

        public AxOrbitControlEventMulticaster(AxOrbitControl parent)
        {
            this.parent = parent;
        }
    }
}
