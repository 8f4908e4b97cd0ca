using System;

namespace VAr_Min_Companion_Software.CustomAttributes
{
    /// <summary>Optional: tag a field/property with a friendly config key.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class SytatiaConfigAttribute : Attribute
    {
        /// <summary>Configuration key name to use (e.g. "Conversion.Tables").</summary>
        public string Name { get; set; }
        /// <summary>
        /// Name is set as a named argument, such as [SytatiaConfig(Name = "...")]. It stays null
        /// if omitted.
        /// </summary>
        public SytatiaConfigAttribute() { }
    }
}
