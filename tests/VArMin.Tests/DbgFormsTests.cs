using System.Windows.Forms; using VAr_Min_Companion_Software; using Xunit;
namespace VArMin.Tests { [Collection("Program")] public class DbgFormsTests {
 [Theory] [InlineData(typeof(frmMaintenance))] [InlineData(typeof(frmFTDI))] [InlineData(typeof(frmBoot))] [InlineData(typeof(frmInput))] [InlineData(typeof(frmSimulator))] [InlineData(typeof(frmInstantaneous))]
 public void Opens(System.Type t) { var f = (Form)System.Activator.CreateInstance(t); f.Show(); Application.DoEvents(); Assert.True(f.Visible); f.Close(); f.Dispose(); global.bootForm = false; }
}}
