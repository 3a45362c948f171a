/*
 * Base for virtual machine checks: the constructor runs one WMI query on Win32_ComputerSystem and
 * stores the result in MOC, which derived classes can inspect in their IsVirtualMachine override.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace LANVANO.HDVideo.Business.AntirecordingScreen.VMCheck
{
    public abstract class IVirtualMachine
    {
        private ManagementObjectCollection _mOC;
        private string _message;
        protected List<string> lstManufactuerer = new List<string>() { "vmware", "virtualBox", "xen", "oracle" };
        protected IVirtualMachine()
        {
            // The searcher is disposed after Get, but the collection it returned stays in MOC.
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("Select * from Win32_ComputerSystem"))
                MOC = objMOS.Get();
        }

        public ManagementObjectCollection MOC
        {
            get { return _mOC; }
            set { _mOC = value; }
        }
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// Base default is false when a derived check doesn't override this.
        /// </summary>
        public virtual bool IsVirtualMachine()
        {
            return false;
        }
    }
}
