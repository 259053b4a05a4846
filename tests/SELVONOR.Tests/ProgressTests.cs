/*
 * Exercises the LSAPI progress helpers on a raw TfrmDlgProgressInt block, reading results back
 * through fixed byte offsets rather than named members. The first three tests each allocate a
 * block through NewProgress, drive SetProgressStatus or SetProgressSize, check the bytes those
 * calls wrote, and free the block with LSAPI.FreeMem. The last test builds a registry dialog and
 * calls LSGetAltGaugeWnd on its TLSOwner.
 */
using Xunit;

namespace SELVONOR.Tests
{
    /// <summary>The progress helpers of TLS_DLL_USR_GUI.cs on a TfrmDlgProgressInt of the core's stand-in.</summary>
    public unsafe class ProgressTests
    {
        /// <summary>
        /// Allocates a block the size of the struct; writing the one byte before returning is the
        /// only initialisation done here.
        /// </summary>
        static TfrmDlgProgressInt* NewProgress()
        {
            byte* dlg = (byte*)LSAPI.AllocMem((ulong)sizeof(TfrmDlgProgressInt));
            dlg[32] = 1;
            return (TfrmDlgProgressInt*)dlg;
        }

        /// <summary>
        /// Decodes the string at byte offset 1227 with LSAPI.Str; the tests treat it as the status
        /// line.
        /// </summary>
        static string Status(TfrmDlgProgressInt* dlg) => LSAPI.Str((sbyte*)dlg + 1227);

        /// <summary>
        /// Reinterprets the eight bytes at offset 56 as a double, the factor the speed test checks.
        /// </summary>
        static double Speed(TfrmDlgProgressInt* dlg) => *(double*)((byte*)dlg + 56);

        [Fact]
        public void StatusLineNamesFileNumberCountAndNameElseTheMessage()
        {
            TfrmDlgProgressInt* dlg = NewProgress();
            // With no message, file 3 of 200 gives "File 3 of 200: " followed by only the last
            // path element, while the full path is stored separately at offset 2252.
            LSAPI.SetProgressStatus(dlg, null, LSAPI.NewStr("/tmp/dir/secret.txt"), null, 3, 200, 10, 100);
            Assert.Equal("File 3 of 200: secret.txt", Status(dlg));
            Assert.Equal("/tmp/dir/secret.txt", LSAPI.Str((sbyte*)dlg + 2252));
            // a long name with umlauts: its end, in the 256 bytes of the field
            LSAPI.SetProgressStatus(dlg, null, LSAPI.NewStr("/tmp/" + new string('ä', 150) + "/secret.txt"), null, 4, 200, 10, 100);
            // The umlaut path does not fit, so the stored text keeps the end of the path behind a
            // leading ellipsis.
            Assert.StartsWith("...", LSAPI.Str((sbyte*)dlg + 2252));
            Assert.EndsWith("ä/secret.txt", LSAPI.Str((sbyte*)dlg + 2252));
            // A message with a zero count replaces the file line entirely.
            LSAPI.SetProgressStatus(dlg, LSAPI.NewStr("Wiping"), null, null, 0, 0, 0, 0);
            Assert.Equal("Wiping", Status(dlg));
            // With neither a message nor a file, the line falls back to the text of
            // XLS_INFO_PROCESS_DATA(0).
            LSAPI.SetProgressStatus(dlg, null, null, null, 0, 0, 0, 0);
            Assert.Equal(LSAPI.Str(LSAPI.XLS_INFO_PROCESS_DATA(0)), Status(dlg));
            LSAPI.FreeMem(dlg);
        }

        [Fact]
        public void SpeedFactorStaysBetweenOneAndOnePointThreeAboveHundredFiles()
        {
            TfrmDlgProgressInt* dlg = NewProgress();
            // With exactly 100 files the factor stays 0.0.
            LSAPI.SetProgressStatus(dlg, null, null, null, 50, 100, 0, 0);
            Assert.Equal(0.0, Speed(dlg));
            // At file 10 of 200 the factor is at its upper bound of 1.3.
            LSAPI.SetProgressStatus(dlg, null, null, null, 10, 200, 0, 0);
            Assert.Equal(1.3, Speed(dlg));
            // At 150 of 200 it has fallen to 1.25, compared to six decimal places to allow for
            // floating-point rounding.
            LSAPI.SetProgressStatus(dlg, null, null, null, 150, 200, 0, 0);
            Assert.Equal(1.25, Speed(dlg), 6);
            LSAPI.FreeMem(dlg);
        }

        [Fact]
        public void SetProgressSizeFlagsAChangeUntilItIsTaken()
        {
            TfrmDlgProgressInt* dlg = NewProgress();
            byte* flag = (byte*)dlg + 29;
            // Zero for both values leaves the flag at offset 29 clear.
            LSAPI.SetProgressSize(dlg, 0, 0);
            Assert.Equal(0, *flag);
            // The values 5 and 10 are stored as ulongs at offsets 40 and 48, and the flag is
            // raised.
            LSAPI.SetProgressSize(dlg, 5, 10);
            Assert.Equal(1, *flag);
            Assert.Equal(5UL, *(ulong*)((byte*)dlg + 40));
            Assert.Equal(10UL, *(ulong*)((byte*)dlg + 48));
            // Repeating the same pair leaves the flag raised.
            LSAPI.SetProgressSize(dlg, 5, 10);
            Assert.Equal(1, *flag);
            *flag = 0;
            // Once the flag is cleared by hand, the same pair does not raise it again, so only a
            // real change sets it.
            LSAPI.SetProgressSize(dlg, 5, 10);
            Assert.Equal(0, *flag);
            LSAPI.FreeMem(dlg);
        }

        [Fact]
        public void AltGaugeWindowIsTheWholeHandleOfAnUnregisteredOwner()
        {
            // Builds the registry dialog the way the program does, to get a real TLSOwner.
            using (System.Windows.Forms.Form dialog = Program.CreateDialog("registry", new string[0]))
            {
                TLSOwner* owner = ((GUIDlgRegistry)dialog).m_pLSOwner;
                *(HWND__**)((byte*)owner + 36) = (HWND__*)dialog.Handle;
                // After the dialog's handle is written at offset 36 of the owner, LSGetAltGaugeWnd
                // returns that handle unchanged, and bEvaMode is nonzero for this unregistered
                // owner.
                Assert.Equal(dialog.Handle, (System.IntPtr)LSAPI.LSGetAltGaugeWnd(owner));
                Assert.NotEqual(0, owner->bEvaMode);
            }
        }
    }
}
