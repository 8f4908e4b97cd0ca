using log4net;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using VAr_Min_Companion_Software.Models;

namespace VAr_Min_Companion_Software.Validators
{
    /// <summary>
    /// Checks a Device against the DataAnnotations attributes it carries (StringLength, Range).
    /// Each failure is logged with its message; the callers show their own message box.
    /// </summary>
    public static class DeviceValidator
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// True when every attribute on the device's properties accepts its value.
        /// </summary>
        public static bool IsValid(Device device)
        {
            List<ValidationResult> results = new List<ValidationResult>();
            bool valid = Validator.TryValidateObject(device, new ValidationContext(device, null, null), results, true);
            foreach (ValidationResult result in results)
            {
                log.Error("Device validation: " + result.ErrorMessage);
            }
            return valid;
        }
    }
}
