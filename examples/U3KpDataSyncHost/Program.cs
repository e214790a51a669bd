using System;
using U3KpDataSync.U3KpDataSync;

namespace U3KpDataSyncHost
{
    /// <summary>
    /// Does a COM client's part: creates the class behind IClass and calls it.
    /// </summary>
    class Program
    {
        static void Main()
        {
            IClass kpData = new U3KpDataSync.U3KpDataSync.U3KpDataSync();
            kpData.Initialize();
            Console.WriteLine(kpData.GetKpDataStr());
            kpData.Dispose();
        }
    }
}
