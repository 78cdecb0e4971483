/*
 * Returns an identifier for the machine, taken from the processorID that WMI reports for the first
 * processor; any failure is logged, and the fixed text "cpu" is returned instead.
 */
using System;

namespace NetSignRepository.Shared
{
    using System;
    using System.Windows.Forms;
    using Common.Logger;
    using System.Management;

    class SysParams
    {
        public static string GetComputerId()
        {
            try
            {
                string cpuId = string.Empty;
                // Get the Physical Machine type
                ManagementClass managClass = new ManagementClass("win32_processor");
                ManagementObjectCollection managCollec = managClass.GetInstances();

                foreach (ManagementObject managObj in managCollec)
                {
                    // Only get the first cpu's ID
                    if (cpuId == "")
                    {
                        // A null property value throws here and ends in the "cpu" fallback.
                        cpuId = managObj.Properties["processorID"].Value.ToString();
                        break;

                    }
                }
                if (string.IsNullOrEmpty(cpuId))
                {
                    throw new Exception("no cpu id found");
                }

                return cpuId;
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
                // Every machine whose lookup fails gets this same value.
                return "cpu";
            }
        }
    }
}
