using System;
using System.Linq;
using System.Windows.Forms;

namespace SELVONOR
{
    /// <summary>
    /// The start: does the suite's native host part for one dialog (SELVONOR.exe dialog [input...]).
    /// </summary>
    public static unsafe class Program
    {
        /// <summary>The message filter installed on the main window that was opened last.</summary>
        public static IMessageFilter MessageFilter;

        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            // With no arguments the name is empty and matches no dialog, so the usage line is
            // printed and the exit code is 1.
            Form dialog = CreateDialog(args.Length > 0 ? args[0] : "", args.Skip(1).ToArray());
            if (dialog == null)
            {
                Console.Error.WriteLine("usage: SELVONOR.exe schredder|cryptprop|registry|selfcert|logonaccounts|credlogon [input...]");
                return 1;
            }
            Application.Run(dialog);
            // Run returns after the dialog has closed, and its fields stay readable for the
            // answer.
            string answer = HostAnswer(dialog);
            if (answer != null)
                Console.WriteLine(answer);
            // Only the filter of the last main window is removed and disposed, which drops its
            // reference on the owner.
            if (MessageFilter != null)
            {
                Application.RemoveMessageFilter(MessageFilter);
                ((IDisposable)MessageFilter).Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Creates the dialog named <paramref name="name"/> as the native host does: allocates what its
        /// m_p... fields take, calls LSInitializeComponent() and, for a main window, installs the message filter.
        /// </summary>
        public static Form CreateDialog(string name, string[] input)
        {
            switch (name)
            {
                case "schredder": return CreateSchredder(input);
                case "cryptprop": return CreateCryptProp(input);
                case "registry": return CreateRegistry(input);
                case "selfcert": return CreateSelfCert(input);
                case "logonaccounts": return CreateLogonAccounts(input);
                case "credlogon": return CreateCredLogon(input);
                default: return null;
            }
        }

        /// <summary>What the host reads back from the dialog when it has ended, as one line (null: nothing).</summary>
        public static string HostAnswer(Form dialog)
        {
            // The checks go in this order: ESC wins over shutdown or abort, and both win over
            // SecureID.
            if (dialog is GUIDlgCredLogon logon)
                return logon.m_bESCPress ? "logon cancelled" : (logon.m_bShutdown || logon.m_bGlobalAbort) ? "logon aborted: shut down the computer"
                    : logon.m_bSecureID ? "logon by SecureID" : "logon ended";
            // The index starts at -1, so closing without a choice reports the chooser as
            // cancelled.
            if (dialog is GUIDlgLogonAccounts accounts)
                return (accounts.m_bGlobalAbort || *accounts.m_piSelIndex < 0) ? "no account chosen: cancelled"
                    : "account " + *accounts.m_piSelIndex + " chosen: " + new string(accounts.m_pLSPostLogon[*accounts.m_piSelIndex].aAccount);
            return null;
        }

        // the value of the input "<name>=<value>" (the last one given), or null
        static string Input(string[] input, string name) =>
            input.LastOrDefault(arg => arg.StartsWith(name + "="))?.Substring(name.Length + 1);

        /// <summary>
        /// The reference count starts at 1 for the host, and each LSMessageFilter adds its own.
        /// </summary>
        static TLSOwner* NewOwner()
        {
            TLSOwner* owner = (TLSOwner*)LSAPI.AllocMem((ulong)sizeof(TLSOwner));
            owner->dwRefCount = 1;
            owner->bEvaMode = (byte)(LSAPI.XLS_IsRegOK(owner, null, true) ? 0 : 1);
            return owner;
        }

        static TLSUserConfig* NewUserConfig() => (TLSUserConfig*)LSAPI.AllocMem((ulong)sizeof(TLSUserConfig));

        static sbyte* NewProductID() => LSAPI.NewStr("SELVONOR");

        // what the host hands every dialog but the two main windows: owner, user config, skin, product id and user name
        static void NewHost(out TLSOwner* owner, out TLSUserConfig* userConfig, out TLSSkin* skin, out sbyte* productID, out sbyte* usrNam)
        {
            owner = NewOwner();
            userConfig = NewUserConfig();
            skin = LSAPI.InitSkin((TLSSkin*)LSAPI.AllocMem((ulong)sizeof(TLSSkin)), false);
            productID = NewProductID();
            usrNam = LSAPI.NewStr(Environment.UserName);
        }

        static TLSStringList* NewList() => (TLSStringList*)LSAPI.AllocMem((ulong)sizeof(TLSStringList));

        /// <summary>
        /// Throws with the dialog type's name, so a failed init never reaches Application.Run. On
        /// the two main-window paths it throws before the filter is installed.
        /// </summary>
        static T Initialized<T>(T dialog, bool bInitialized) where T : Form
        {
            if (!bInitialized)
                throw new InvalidOperationException(typeof(T).Name + ".LSInitializeComponent() failed");
            return dialog;
        }

        static Form CreateSchredder(string[] input)
        {
            // input: schredder [option=<m_dwOption>] [drives=<letters>] [file...]
            string[] files = input.Where(arg => !arg.StartsWith("option=") && !arg.StartsWith("drives=")).ToArray();
            GUIDlgSchredder dialog = new GUIDlgSchredder();
            TLSOwner* owner = NewOwner();
            dialog.m_pLSOwner = owner;
            dialog.m_pLSUserConfig = NewUserConfig();
            dialog.m_pGUIProp = (TLSGUIProp*)LSAPI.AllocMem((ulong)sizeof(TLSGUIProp));
            dialog.m_pProductID = NewProductID();
            dialog.m_bRegAccessAdm = true;
            dialog.m_pWipeFileList = NewList();
            dialog.m_pDupeFileList = NewList();
            dialog.m_pWorkFileList = NewList();
            dialog.m_pRemoveFileList = NewList();
            // The drop list is the wipe list itself, not a separate list.
            dialog.m_pDropFileList = dialog.m_pWipeFileList;
            dialog.m_pDrives = LSAPI.NewStr(Input(input, "drives") ?? "");
            dialog.m_pWipeInfoEnv = (TLSWipeInfoEnv*)LSAPI.AllocMem((ulong)sizeof(TLSWipeInfoEnv));
            dialog.m_psbInfoWipeFile = (sbyte*)LSAPI.AllocMem(1025);
            // An explicit option= wins; otherwise the value is 1 when files were given and 0 when
            // none were.
            dialog.m_dwOption = uint.Parse(Input(input, "option") ?? (files.Length > 0 ? "1" : "0"));
            Initialized(dialog, dialog.LSInitializeComponent());
            // Files are handed over only after LSInitializeComponent has succeeded. Each native
            // string is freed once it has been added, and the temporary list is released after
            // OnDropFiles.
            if (files.Length > 0)
            {
                TLSStringList* dropFiles = NewList();
                foreach (string file in files)
                {
                    sbyte* pFile = LSAPI.NewStr(file);
                    LSAPI.LSStringList_Add(dropFiles, pFile);
                    LSAPI.FreeMem(pFile);
                }
                dialog.OnDropFiles(dropFiles);
                LSAPI.LSStringList_Release(dropFiles);
            }
            global::LSMessageFilter filter = new global::LSMessageFilter(owner, dialog);
            Application.AddMessageFilter(filter);
            MessageFilter = filter;
            return dialog;
        }

        static Form CreateCryptProp(string[] input)
        {
            // input: cryptprop [page=<m_dwExpandOption>] [drive=<container file>] [share=<name>]
            //   [account=<user>:<password>] [sso=<user>:<application>] [autoclose], each but page repeatable:
            // the page to open at, the core's data, handed to its stand-in, which keeps it, and whether to close once open.
            GUIDlgCryptProp dialog = new GUIDlgCryptProp();
            TLSOwner* owner = NewOwner();
            dialog.m_pLSOwner = owner;
            dialog.m_pGUIProp = (TLSGUIProp*)LSAPI.AllocMem((ulong)sizeof(TLSGUIProp));
            dialog.m_bRegAccessAdm = true;
            dialog.m_bOnStartUp = true;
            // When page= is repeated, the last one counts: "page=1 page=3" opens page 3.
            dialog.m_dwExpandOption = uint.Parse(Input(input, "page") ?? "0");
            // Only the bare word autoclose counts; "autoclose=1" does not.
            dialog.m_bAutoClose = input.Contains("autoclose");
            LSAPI.InitCryptProp(input);
            Initialized(dialog, dialog.LSInitializeComponent());
            SELVONOR.LSMessageFilter filter = new SELVONOR.LSMessageFilter(owner, dialog);
            Application.AddMessageFilter(filter);
            MessageFilter = filter;
            return dialog;
        }

        static Form CreateRegistry(string[] input)
        {
            GUIDlgRegistry dialog = new GUIDlgRegistry();
            NewHost(out dialog.m_pLSOwner, out dialog.m_pLSUserConfig, out dialog.m_pLSSkin, out dialog.m_pProductID, out dialog.m_pUsrNam);
            return Initialized(dialog, dialog.LSInitializeComponent());
        }

        static Form CreateSelfCert(string[] input)
        {
            GUIDlgSelfCert dialog = new GUIDlgSelfCert();
            // These are buffers of 4096, 1024 and 1024 bytes that DoErstellen fills with the
            // subject, the e-mail address and the alias.
            dialog.m_pSubject = (sbyte*)LSAPI.AllocMem(4096);
            dialog.m_pEmail = (sbyte*)LSAPI.AllocMem(1024);
            dialog.m_pAlias = (sbyte*)LSAPI.AllocMem(1024);
            NewHost(out dialog.m_pLSOwner, out dialog.m_pLSUserConfig, out dialog.m_pLSSkin, out dialog.m_pProductID, out dialog.m_pUsrNam);
            return Initialized(dialog, dialog.LSInitializeComponent());
        }

        static Form CreateLogonAccounts(string[] input)
        {
            // input: logonaccounts [timeout=<seconds>] <account>...
            string[] names = input.Where(arg => !arg.StartsWith("timeout=")).ToArray();
            GUIDlgLogonAccounts dialog = new GUIDlgLogonAccounts();
            NewHost(out dialog.m_pLSOwner, out dialog.m_pLSUserConfig, out dialog.m_pLSSkin, out dialog.m_pProductID, out dialog.m_pUsrNam);
            // the host owns the TLSPostLogon array and the index (the dialog frees neither); a new list replaces the old
            void SetAccounts(GUIDlgLogonAccounts d, string[] names)
            {
                // The old array is freed only after the field points to the new one. The first
                // call frees null, which FreeMem ignores. An empty name list gives a count of 0.
                TLSPostLogon* old = d.m_pLSPostLogon;
                d.m_pLSPostLogon = (TLSPostLogon*)LSAPI.AllocMem((ulong)(sizeof(TLSPostLogon) * names.Length));
                for (int i = 0; i < names.Length; i++)
                    LSAPI.StrSet(LSAPI.InitPostLogon(d.m_pLSPostLogon + i)->aAccount, names[i]);
                d.m_dwLSPostLogon = (uint)names.Length;
                LSAPI.FreeMem(old);
            }
            // Reads the names into managed strings first, so SetAccounts may free the array they
            // came from.
            string[] Accounts(GUIDlgLogonAccounts d) =>
                Enumerable.Range(0, (int)d.m_dwLSPostLogon).Select(i => new string(d.m_pLSPostLogon[i].aAccount)).ToArray();
            SetAccounts(dialog, names);
            dialog.m_dwTimeOut = uint.Parse(Input(input, "timeout") ?? "0");
            dialog.m_piSelIndex = (int*)LSAPI.AllocMem(sizeof(int));
            *dialog.m_piSelIndex = -1;
            // the user data is the smart-card logon screen whose card the chooser watches; no card reader
            // here: it stands for a logon done by SecureID, which its card check accepts without a card
            GUIDlgCredLogon logon = (GUIDlgCredLogon)CreateCredLogon(new string[0]);
            // The nested CreateCredLogon has also set the global SecureID, shutdown and progress
            // values. This logon screen is only used as user data and is never run itself.
            logon.m_bSecureID = true;
            dialog.m_pNetUserData = logon;
            dialog.m_pNetIsCardInsert = GUIDlgCredLogon.IsCardInsert;
            dialog.m_pNetOnNewAccount = pUserData =>
            {
                // Adds "Account N+1" when there are N accounts, so with 2 accounts it adds
                // "Account 3". After a removal a name can repeat.
                SetAccounts(dialog, Accounts(dialog).Concat(new[] { "Account " + (dialog.m_dwLSPostLogon + 1) }).ToArray());
                return true;
            };
            dialog.m_pNetOnRmvAccount = (pUserData, iIndex) =>
            {
                // An index outside the list removes nothing, and the callback still returns true.
                SetAccounts(dialog, Accounts(dialog).Where((name, i) => i != iIndex).ToArray());
                return true;
            };
            return Initialized(dialog, dialog.LSInitializeComponent());
        }

        static Form CreateCredLogon(string[] input)
        {
            GUIDlgCredLogon dialog = new GUIDlgCredLogon();
            NewHost(out dialog.m_pLSOwner, out dialog.m_pLSUserConfig, out dialog.m_pLSSkin, out dialog.m_pProductID, out dialog.m_pUsrNam);
            dialog.m_plblInfo = LSAPI.NewStr("Please insert your smart card into the reader.");
            dialog.m_plblStart = LSAPI.NewStr("Waiting for the smart card ...");
            dialog.m_pLSScard = (TLSSCard*)LSAPI.AllocMem((ulong)sizeof(TLSSCard));
            dialog.m_pCurReader = LSAPI.NewStr("");
            // ESC/Cancel may abort the logon: the host's setting, on by default for this start
            dialog.m_bAllowESCKey = true;
            // the host says the card and wait animations exist
            dialog.m_bLogonAviValid = true;
            dialog.m_bWaitAviValid = true;
            dialog.m_dwScreenTO = 50u;
            // a logon in progress: waiting for the card (status 1)
            LSAPI.g_bSecureIDVisible = true;
            LSAPI.g_bShutdownVisible = true;
            LSAPI.g_dwProgressStatus = 1u;
            return Initialized(dialog, dialog.LSInitializeComponent());
        }
    }
}
