/*
 * A COM-visible interface with a fixed GUID that exposes setup, teardown and a data fetch
 * returning a string.
 */
using System;
using System.Runtime.InteropServices;



namespace U3KpDataSync.U3KpDataSync
{
    [Guid("B0D93FBF-B2D5-47c0-A0D4-D015580DA4A3")]
    [ComVisible(true)]
    public interface IClass
    {
        void Initialize();
        void Dispose();
       
        //业务方法
        string GetKpDataStr();

    }
}
