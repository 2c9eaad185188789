using System.Collections;
using System.Diagnostics; 
using System.IO;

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
            Process[] allProcesses = GetProcessesByName(m_stProcName); 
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

            // Mono names the process of another managed program after the runtime (mono-sgen), so
            // there the processes whose command line starts <ProcName>.exe are added to the named ones
        static Process[] GetProcessesByName(string ProcName)
	    {
            Process[] namedProcesses = Process.GetProcessesByName(ProcName);
            if(System.Type.GetType("Mono.Runtime") == null)
                return(namedProcesses);
            ArrayList found = new ArrayList(namedProcesses);
            foreach(Process proc in Process.GetProcesses())
            {
                string[] args;
                try
                {   // this process may come twice, which InstanceExist's loop over the Ids allows
                    args = File.ReadAllText("/proc/" + proc.Id + "/cmdline").Split('\0');
                }
                catch(System.Exception)
                {
                    continue;       // gone, or not ours to read
                }
                int i = 1;          // the runtime's options come before the program it runs
                while(i < args.Length && args[i].StartsWith("-"))
                    ++i;
                if(i < args.Length && args[i].EndsWith(".exe") && Path.GetFileNameWithoutExtension(args[i]) == ProcName)
                    found.Add(proc);
            }
            return((Process[])found.ToArray(typeof(Process)));
        } // GetProcessesByName() function
        
    } // AppInstance class
} // FTZipWizard namespace
