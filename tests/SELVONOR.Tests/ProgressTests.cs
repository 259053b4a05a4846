using Xunit;

namespace SELVONOR.Tests
{
    /// <summary>The progress helpers of TLS_DLL_USR_GUI.cs on a TfrmDlgProgressInt of the core's stand-in.</summary>
    public unsafe class ProgressTests
    {
        static TfrmDlgProgressInt* NewProgress()
        {
            byte* dlg = (byte*)Module1.qlb((ulong)sizeof(TfrmDlgProgressInt));
            dlg[32] = 1;
            return (TfrmDlgProgressInt*)dlg;
        }

        static string Status(TfrmDlgProgressInt* dlg) => Module1.Str((sbyte*)dlg + 1227);

        static double Speed(TfrmDlgProgressInt* dlg) => *(double*)((byte*)dlg + 56);

        [Fact]
        public void StatusLineNamesFileNumberCountAndNameElseTheMessage()
        {
            TfrmDlgProgressInt* dlg = NewProgress();
            Module1.SetProgressStatus(dlg, null, Module1.NewStr("/tmp/dir/secret.txt"), null, 3, 200, 10, 100);
            Assert.Equal("File 3 of 200: secret.txt", Status(dlg));
            Assert.Equal("/tmp/dir/secret.txt", Module1.Str((sbyte*)dlg + 2252));
            // a long name with umlauts: its end, in the 256 bytes of the field
            Module1.SetProgressStatus(dlg, null, Module1.NewStr("/tmp/" + new string('ä', 150) + "/secret.txt"), null, 4, 200, 10, 100);
            Assert.StartsWith("...", Module1.Str((sbyte*)dlg + 2252));
            Assert.EndsWith("ä/secret.txt", Module1.Str((sbyte*)dlg + 2252));
            Module1.SetProgressStatus(dlg, Module1.NewStr("Wiping"), null, null, 0, 0, 0, 0);
            Assert.Equal("Wiping", Status(dlg));
            Module1.SetProgressStatus(dlg, null, null, null, 0, 0, 0, 0);
            Assert.Equal(Module1.Str(Module1.XLS_INFO_PROCESS_DATA(0)), Status(dlg));
            Module1.qlv(dlg);
        }

        [Fact]
        public void SpeedFactorStaysBetweenOneAndOnePointThreeAboveHundredFiles()
        {
            TfrmDlgProgressInt* dlg = NewProgress();
            Module1.SetProgressStatus(dlg, null, null, null, 50, 100, 0, 0);
            Assert.Equal(0.0, Speed(dlg));
            Module1.SetProgressStatus(dlg, null, null, null, 10, 200, 0, 0);
            Assert.Equal(1.3, Speed(dlg));
            Module1.SetProgressStatus(dlg, null, null, null, 150, 200, 0, 0);
            Assert.Equal(1.25, Speed(dlg), 6);
            Module1.qlv(dlg);
        }

        [Fact]
        public void SetProgressSizeFlagsAChangeUntilItIsTaken()
        {
            TfrmDlgProgressInt* dlg = NewProgress();
            byte* flag = (byte*)dlg + 29;
            Module1.SetProgressSize(dlg, 0, 0);
            Assert.Equal(0, *flag);
            Module1.SetProgressSize(dlg, 5, 10);
            Assert.Equal(1, *flag);
            Assert.Equal(5UL, *(ulong*)((byte*)dlg + 40));
            Assert.Equal(10UL, *(ulong*)((byte*)dlg + 48));
            Module1.SetProgressSize(dlg, 5, 10);
            Assert.Equal(1, *flag);
            *flag = 0;
            Module1.SetProgressSize(dlg, 5, 10);
            Assert.Equal(0, *flag);
            Module1.qlv(dlg);
        }

        [Fact]
        public void AltGaugeWindowIsTheWholeHandleOfAnUnregisteredOwner()
        {
            using (System.Windows.Forms.Form dialog = Program.CreateDialog("registry", new string[0]))
            {
                TLSOwner* owner = ((GUIDlgRegistry)dialog).m_pLSOwner;
                *(HWND__**)((byte*)owner + 36) = (HWND__*)dialog.Handle;
                Assert.Equal(dialog.Handle, (System.IntPtr)Module1.LSGetAltGaugeWnd(owner));
                Assert.NotEqual(0, owner->bEvaMode);
            }
        }
    }
}
