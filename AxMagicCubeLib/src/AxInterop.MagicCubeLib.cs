/*
 * Receives the control's callbacks through the _IMagicCubeEvents interface and passes each one to
 * the AxMagicCube wrapper, which raises it as a .NET event with the wrapper as sender.
 */
#pragma warning disable 1591

namespace AxMagicCubeLib
{


    /// <summary>
    /// None makes COM see only the implemented event interface, not a generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMagicCubeEventMulticaster : MagicCubeLib._IMagicCubeEvents
    {
        
        private AxMagicCube parent;
        
        public AxMagicCubeEventMulticaster(AxMagicCube parent)
        {
            this.parent = parent;
        }
        
        public virtual void OnRotateMagicCube(double xDegree, double yDegree, double zDegree)
        {
            this.parent.RaiseOnOnRotateMagicCube(this.parent, new _IMagicCubeEvents_OnRotateMagicCubeEvent(xDegree, yDegree, zDegree));
        }
        
        public virtual void OnSolver()
        {
            this.parent.RaiseOnOnSolver(this.parent, new System.EventArgs());
        }
    }
    
#pragma warning restore 1591
}
