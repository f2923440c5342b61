using System;
using System.Threading; 
using System.Runtime.InteropServices; 
using System.Runtime.InteropServices.ComTypes; 
using System.Collections;


namespace MagicCubeLib
 {
  internal sealed partial class _IMagicCubeEvents_EventProvider: 
   _IMagicCubeEvents_Event, IDisposable
   {
    private IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// This list is null until the first add and goes back to null after the last remove. Each
    /// entry holds one delegate and its cookie.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;

    // The connection point for the events we provide
    private IConnectionPoint m_ConnectionPoint; 
        
    // Initialize the connection point from the connectable object.
    private void Init() 
    { 
     // Get the connection point for the events we want to source.
     Guid g = typeof(_IMagicCubeEvents).GUID;
            
         // Find the connection point
         m_ConnectionPointContainer.FindConnectionPoint(ref g,out m_ConnectionPoint); 
            
     // Set up default values for this instance
     m_aEventSinkHelpers = new ArrayList(); 
    } 
        

    // Add an event delegate to the list of event that are subscribed to.
    public void add_OnRotateMagicCube(_IMagicCubeEvents_OnRotateMagicCubeEventHandler add) 
    { 
     // Locking on this instance keeps Init, Advise and list updates from interleaving with a
     // concurrent add or remove for either event.
     Monitor.Enter(this); 
     try 
     { 
      // If there is no connection point, create one.
      if (m_ConnectionPoint == null) 
                    Init(); 

         // Create a new sink and advise the connection point.
         int cookie = 0; 
         // Each handler gets its own sink and cookie, so adding the same handler twice creates two
         // subscriptions and takes two removes.
         _IMagicCubeEvents_SinkHelper helper = new _IMagicCubeEvents_SinkHelper(); 
         // Advise runs before the helper is stored, so if Advise throws, the list is left
         // unchanged.
         m_ConnectionPoint.Advise(helper, out cookie); 
         
         // Save off the cookie and add the helper to the list of helpers.
         helper.m_dwCookie = cookie; 
         // Only this event's delegate is set on the helper. The other stays null, which is why the
         // remove methods check for null first.
         helper.m_OnRotateMagicCubeDelegate = add; 
         m_aEventSinkHelpers.Add(helper); 
     } 
     finally 
     { 
         Monitor.Exit(this); 
     } 
    } 
        
    // Remove an event delegate from the list of event that are subscribed to.
    public void remove_OnRotateMagicCube(_IMagicCubeEvents_OnRotateMagicCubeEventHandler remove) 
    { 
     Monitor.Enter(this); 
     try 
     { 
         // Find the helper associated with the delegate.
         if (m_aEventSinkHelpers != null) 
         { 
       // The count covers helpers for both events, so count == 1 means this was the last
       // subscription of any kind. It is taken before RemoveAt, which is safe because the loop
       // breaks right after removing.
       int count = m_aEventSinkHelpers.Count; 
        for (int i = 0; i < count; i++) 
        { 
         _IMagicCubeEvents_SinkHelper helper = (_IMagicCubeEvents_SinkHelper)m_aEventSinkHelpers[i]; 
         // Delegate Equals matches on target and method. Only the first matching helper is
         // removed, and an unknown delegate or a remove before any add does nothing.
         if (helper.m_OnRotateMagicCubeDelegate != null && helper.m_OnRotateMagicCubeDelegate.Equals(remove)) 
         { 
          // Remove the helper from the list and unadvise from the connection point.
          m_aEventSinkHelpers.RemoveAt(i); 
          m_ConnectionPoint.Unadvise(helper.m_dwCookie); 
    
          // If this is the last helper it is safe to clean up the connection point.
          if (count == 1) 
          { 
           // Release and set to null 
           Marshal.ReleaseComObject(m_ConnectionPoint); 
           // Clearing both fields makes the next add call Init again, which looks up the
           // connection point and starts a fresh list.
           m_ConnectionPoint = null; 
           m_aEventSinkHelpers = null; 
          } 
          break; 
         } 
        } 
       } 
      } 
      finally 
      { 
       Monitor.Exit(this); 
      } 
     } 




    // Add an event delegate to the list of event that are subscribed to.
    public void add_OnSolver(_IMagicCubeEvents_OnSolverEventHandler add) 
    { 
        Monitor.Enter(this); 
        try 
        { 
            // If there is no connection point, create one.
            if (m_ConnectionPoint == null) 
                Init(); 
            

            // Create a new sink and advise the connection point.
            int cookie = 0; 
            _IMagicCubeEvents_SinkHelper helper = new _IMagicCubeEvents_SinkHelper(); 
            m_ConnectionPoint.Advise(helper, out cookie); 
         
            // Save off the cookie and add the helper to the list of helpers.
            helper.m_dwCookie = cookie; 
            helper.m_OnSolverDelegate = add; 
            m_aEventSinkHelpers.Add(helper); 
        } 
        finally 
        { 
            Monitor.Exit(this); 
        } 
    } 
        
        
    // Remove an event delegate from the list of event that are subscribed to.
    public void remove_OnSolver(_IMagicCubeEvents_OnSolverEventHandler remove) 
    { 
        Monitor.Enter(this); 
        try 
        {
            // Find the helper associated with the delegate.
            if (m_aEventSinkHelpers != null) 
            { 
                int count = m_aEventSinkHelpers.Count; 
                for (int i = 0; i < count; i++) 
                { 
                    _IMagicCubeEvents_SinkHelper helper = (_IMagicCubeEvents_SinkHelper)m_aEventSinkHelpers[i]; 
                    if (helper.m_OnSolverDelegate != null && helper.m_OnSolverDelegate.Equals(remove)) 
                    { 
                        // Remove the helper from the list and unadvise from the connection point.
                        m_aEventSinkHelpers.RemoveAt(i); 
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie); 
    
                        // If this is the last helper it is safe to clean up the connection point.
                        if (count == 1) 
                        { 
                            // Release and set to null 
                            Marshal.ReleaseComObject(m_ConnectionPoint); 
                            m_ConnectionPoint = null; 
                            m_aEventSinkHelpers = null; 
                        } 
                        break; 
                    } 
                } 
            } 
        } 
        finally 
        { 
            Monitor.Exit(this); 
        } 
    } 
        

    // Initialize the event provider with the connectable object so that we can
    // hook up the connection point when a delegate is added.
    public _IMagicCubeEvents_EventProvider(Object connectionPointContainer) 
    { 
     m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer; 
    } 

    event _IMagicCubeEvents_OnRotateMagicCubeEventHandler _IMagicCubeEvents_Event.OnRotateMagicCube 
    { 
        add { add_OnRotateMagicCube(value); } 
        remove { remove_OnRotateMagicCube(value); } 
    } 

    event _IMagicCubeEvents_OnSolverEventHandler _IMagicCubeEvents_Event.OnSolver 
    { 
        add { add_OnSolver(value); } 
        remove { remove_OnSolver(value); } 
    } 

    // Unadvise every sink still advised and release the connection point; Dispose calls this, and
    // teardown never throws.
    private void Disconnect() 
    { 
        Monitor.Enter(this); 
        try 
        { 
            if (m_ConnectionPoint != null) 
            { 
                foreach (_IMagicCubeEvents_SinkHelper helper in m_aEventSinkHelpers) 
                    m_ConnectionPoint.Unadvise(helper.m_dwCookie); 
                Marshal.ReleaseComObject(m_ConnectionPoint); 
            } 
        } 
        catch (Exception) 
        { 
        } 
        finally 
        { 
            Monitor.Exit(this); 
        } 
    } 

    public void Dispose() 
    { 
        Disconnect(); 
        // The cleanup has already run through Disconnect, so the object needs no finalization.
        GC.SuppressFinalize(this); 
    }        
 }
}
