using log4net;
using System;
using System.Drawing;
using System.Windows.Forms;
using VAr_Min_Companion_Software.Infrastructure;             // for IDpiAwareLayout

namespace VAr_Min_Companion_Software.Infrastructure
{
    /// <summary>
    /// Every log call is wrapped in its own try/catch, so a logging failure never interrupts DPI
    /// setup or layout.
    /// </summary>
    public static class DpiService
    {
        /// <summary>
        /// Subscribe to DPI lifecycle and let the form adapt.
        /// Call once per Form right after InitializeComponent().
        /// </summary>
        public static void ConfigureDpi(Form form, ILog log)
        {
            // Setup failures are logged as a warning instead of being thrown back to the form's
            // constructor.
            try
            {
                // Let the form participate in the Dpi AutoScale world even if designer was set to Font
                form.AutoScaleMode = AutoScaleMode.Dpi;

                // Some controls compute pixels from AutoScaleDimensions. Make sure it's non-zero.
                if (form.AutoScaleDimensions.Width <= 0 || form.AutoScaleDimensions.Height <= 0)
                {
                    // Designer-time base for 96 DPI
                    form.AutoScaleDimensions = new SizeF(96f, 96f);
                }

                // Immediate pass after show (covers initial layout between monitors)
                form.Shown += (s, e) =>
                {
                    float dev = SafeDeviceDpi(form);
                    // The factor is relative to 96 DPI. For example, 144 DPI gives 1.50.
                    float factor = dev / 96f;
                    try { log.Info($"[DPI] ConfigureDpi(): {form.Name} Shown. DeviceDpi={dev}, factor={factor:F2}."); } catch { }
                    SafePostAdjust(form, log, "Shown");
                };

                // React to WM_DPICHANGED
                try
                {
                    // This has its own try, so the Shown handler attached above stays in place if
                    // this subscription throws (as it does where the runtime has no DpiChanged).
                    SubscribeDpiChanged(form, log);
                }
                catch (Exception ex)
                {
                    try { log.Warn("[DPI] ConfigureDpi(): DpiChanged subscription failed for " + form.Name + ": " + ex.Message); } catch { }
                }
            }
            catch (Exception ex)
            {
                try { log.Warn("[DPI] ConfigureDpi() failed: " + ex.Message); } catch { }
            }
        }

        /// <summary>
        /// Kept apart from ConfigureDpi: a runtime without Form.DpiChanged fails this method as a
        /// whole when it is first called, and ConfigureDpi goes on.
        /// </summary>
        private static void SubscribeDpiChanged(Form form, ILog log)
        {
            form.DpiChanged += (s, e) =>
            {
                float oldDpi = e.DeviceDpiOld;
                float newDpi = e.DeviceDpiNew;
                // Math.Max prevents division by zero when the old DPI reads 0. For
                // example, going from 96 to 144 DPI gives 1.500.
                float factor = newDpi / Math.Max(1f, oldDpi);
                try { log.Info($"[DPI] DpiChanged: {form.Name}. old={oldDpi}, new={newDpi}, factor={factor:F3}."); } catch { }
                SafePostAdjust(form, log, "DpiChanged");
            };
        }

        /// <summary>
        /// Converts px measured at 96 DPI logical pixels to current device DPI.
        /// </summary>
        public static int ScalePx(Form form, int px)
        {
            float factor = SafeDeviceDpi(form) / 96f;
            // For example, 10 px at 120 DPI gives 12.5, which rounds to 13; banker's rounding
            // would give 12.
            return (int)Math.Round(px * factor, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Reads form.DeviceDpi defensively.
        /// </summary>
        public static float SafeDeviceDpi(Form form)
        {
            // Falling back to 96 makes the factor 1.0, so scaling has no effect. This is also the
            // value where the runtime has no Control.DeviceDpi.
            try { return DeviceDpi(form); }
            catch { return 96f; }
        }

        private static float DeviceDpi(Form form)
        {
            return form.DeviceDpi;
        }

        /// <summary>
        /// Forms opt-in to post-scale fixes by implementing IDpiAwareLayout.
        /// </summary>
        private static void SafePostAdjust(Form form, ILog log, string reason)
        {
            try
            {
	            if (form is IDpiAwareLayout fix)
	            {
		            try {
			            log.Info($"[DPI] {reason}: {form.Name} -> ApplyDpiAwareLayout()");
		            } catch { }
		            // Exceptions thrown here are caught and logged below, so they never escape the
		            // event handler.
		            fix.ApplyDpiAwareLayout();
	            }
            }
            catch (Exception ex)
            {
                try { log.Warn($"[DPI] {reason}: Post-adjust failed for {form.Name}: {ex.Message}"); } catch { }
            }
        }
    }
}
