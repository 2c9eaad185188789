using System.Diagnostics;

namespace FTWizard
{
  public class AppInstance
  {
	private string m_stProcName = null;
	public AppInstance(string ProcName)
	{
	  m_stProcName = ProcName;
	}

	/// <summary>
	/// Returns the first process with the same name whose Id differs from the current one, or null
	/// when none exists.
	/// </summary>
	public Process InstanceExist()
	{
	  Process[] Procs = Process.GetProcessesByName(m_stProcName);
	  // A single match is assumed to be this process itself, so no other copy is running.
	  if (Procs.Length == 1)//there is only one process attached to that instance
		return null;
      //look for a process other than the current one in the returned instances
	  Process CurrProc = Process.GetCurrentProcess();
	  for (int i = 0; i < Procs.Length; i++)
	  {
		if (CurrProc.Id != Procs[i].Id)
		  return Procs[i];
	  }
	  return null;
	}

  }
}
