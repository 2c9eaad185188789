using System.Diagnostics; 

namespace FTZipWizard
{   
    // This class should be used to check to see if a named process is running multiple instances

    public class AppInstance
    {
        string m_stProcName = null;     // Process Name 
        public AppInstance(string ProcName)
	    {
            m_stProcName = ProcName; 
        } // AppInstance CTOR function
            // returns instance Process or null
        public Process InstanceExist()
	    {
            // The list includes this process when its name matches, which is why a count of one
            // means no other copy.
            Process[] allProcesses = Process.GetProcessesByName(m_stProcName); 
                // we assume that at least one instance will always be running
            if(allProcesses.Length == 1)
                return(null);       // only one instance, which is us

            Process currentProcess = Process.GetCurrentProcess();      // us
                // return other instance, ignoring us
            for(int i=0; i<allProcesses.Length; ++i)
                if(currentProcess.Id != allProcesses[i].Id)
                    return(allProcesses[i]); 
            // Reached when no entry differs from the current process id.
            return(null);
        } // InstanceExist() function
        
    } // AppInstance class
} // FTZipWizard namespace
