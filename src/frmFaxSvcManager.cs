/*
 * Main window for managing a fax service. It shows outbound fax jobs read from an XML status
 * database, inbound faxes from a second XML database, and the service log. From it the user can
 * start or stop the Windows service, reschedule or remove faxes, and open the configuration
 * dialogs. Load reads configuration, points two file watchers at the database folder, restores the
 * layout from the current user's registry, may start the service, and starts two timers. A 250 ms
 * timer drives RefreshViews, which applies pending service restarts and rebuilds the lists at most
 * every 30 seconds once m_bStatusChanged is set.
 */
using System;
using System.Data;
using System.Drawing;
using System.ServiceProcess;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Microsoft.Win32;
using GalraNo.Faxing.FaxInterface;
using GalraNo.Data;

namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Summary description for frmFaxSvcManager.
	/// </summary>
    public class frmFaxSvcManager : Form
    {
        #region Variables and Properties
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuCfgServerProps;
        private MenuItem menuCfgWorkingFolderProps;
        /// <summary>
        /// Fires every 250 ms (set in InitializeComponent) to update the clock panel and call
        /// RefreshViews, which applies its own 30-second throttle.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        private ImageList ilsToolbar;
        private ContextMenu ctxMnuFaxStatus;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private MenuItem menuAbout;
        private MenuItem menuExit;
        private MenuItem menuViewAllItems;
        private MenuItem menuViewSentItems;
        private MenuItem menuViewPendingItems;
        private MenuItem menuViewFailedItems;
        private MenuItem menuItem5;
        private MenuItem menuViewRefresh;
        /// <summary>
        /// Loaded from embedded resources in the constructor and put on the service-state status
        /// panel by UpdateGUISvcControls according to whether the service is running or stopped.
        /// </summary>
        private System.Drawing.Icon icoSvcRunning = null;
        private System.Drawing.Icon icoSvcStopped = null;
        private MenuItem ctxMenuItemAllItems;
        private MenuItem ctxMenuItemSentItems;
        private MenuItem ctxMenuItemsPendingItems;
        private MenuItem ctxMenuItemsFailedItems;
        private StatusBar statusBar1;
        private StatusBarPanel statusUserInfo;
        private StatusBarPanel statusDisplayStyle;
        private StatusBarPanel statusFaxCount;
        private StatusBarPanel statusSvcState;
        private ImageList ilsStatus;
        private StatusBarPanel statusBarClock;
        /// <summary>
        /// Enabled and synchronized to the form in InitializeComponent, so any events it raises
        /// arrive on the UI thread.
        /// </summary>
        private System.IO.FileSystemWatcher logFileWatcher;
        /// <summary>
        /// Watches only the outbound status XML file once Load sets its Filter and Path, and
        /// UpdateStatusDisplay re-points it when the working folder changes.
        /// </summary>
        private System.IO.FileSystemWatcher faxDBFileWatcher;
        private ContextMenu ctxFaxJob;
        private MenuItem menuReschedule;
        private MenuItem menuItem6;
        private MenuItem menuLogTimestamp;
        private MenuItem menuLogCode;
        private MenuItem menuRemoveFax;

        /// <summary>
        /// Pending, Sent and Failed match, by name, the status texts that UpdateStatusDisplay
        /// derives for each row. The value is saved to the registry by name and read back with a
        /// case-sensitive Enum.Parse, so renaming a member makes previously saved settings fail to
        /// load.
        /// </summary>
        private enum FaxLVDisplayFilter { All, Pending, Sent, Failed };
        /// <summary>
        /// Written by mnuViewItems_Click and LoadGUISettings. Read by RowSelectFilter when rows are
        /// added and by UpdateStatusDisplay for the display-style panel text.
        /// </summary>
        private FaxLVDisplayFilter m_enCurrentFilter;
        /// <summary>
        /// Set by the configuration dialogs after OK and consumed by the next RefreshViews tick,
        /// which clears it and restarts the service on the UI thread.
        /// </summary>
        private bool m_bRestartService;
        /// <summary>
        /// Starts true so the first timed refresh rebuilds the lists. The file watchers,
        /// configuration dialogs and reschedule set it again. Only RefreshViews clears it, so
        /// direct calls to UpdateStatusDisplay leave it untouched.
        /// </summary>
        private bool m_bStatusChanged = true;
        /// <summary>
        /// Holds the construction time, so the first timed refresh in RefreshViews happens about 30
        /// seconds after the form is created. Before that, Load fills the lists once directly.
        /// </summary>
        private DateTime m_lastViewUpdate = DateTime.Now;
        private ToolBar toolBar1;
        private ToolBarButton tbbFaxJobQueueStatus;
        private ToolBarButton tbbSep1;
        private ToolBarButton tbbShowSvcInfo;
        private ToolBarButton tbbSep2;
        private ToolBarButton tbbSvcControl;
        private ToolBarButton tbbSep3;
        private ToolBarButton tbbReschedule;
        private MenuItem menuFaxDetails;
        private MenuItem menuCtxSeparator;

        /// <summary>
        /// Public delegate field that an outside listener can attach to. OnProgressUpdate invokes
        /// it with a step message during Load, pausing one second before each message while it is
        /// set.
        /// </summary>
        public EventHandler<ProgressEventArg> ProgressUpdate;
        private MenuItem menuItem8;
        private MenuItem menuLogLevelDebug;
        private MenuItem menuLogLevelEverything;
        private MenuItem menuLogLevelKeyEvents;
        private MenuItem menuLogLevelErrorsOnly;
        private ToolTip toolTip1;
        private ToolBarButton tbbSep4;
        private ToolBarButton tbbRefreshView;
        private MenuItem menuItem7;
        private MenuItem menuDisplayStyle;
        private MenuItem menuLast100;
        private MenuItem menuItem9;
        private MenuItem menuViewAll;
        private MenuItem menuItem10;
        private MenuItem mnuConfigureModems;
        private SplitContainer spcMainForm;
        private System.Windows.Forms.ListView lvwFaxStatus;
        private System.Windows.Forms.ColumnHeader colHeader;
        private System.Windows.Forms.ColumnHeader colJobNo;
        private System.Windows.Forms.ColumnHeader colToName;
        private System.Windows.Forms.ColumnHeader colToCompany;
        private System.Windows.Forms.ColumnHeader colFaxNumber;
        private System.Windows.Forms.ColumnHeader colFromName;
        private System.Windows.Forms.ColumnHeader colFromCompany;
        private System.Windows.Forms.ColumnHeader colDocType;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colDetails;
        private System.Windows.Forms.ColumnHeader colScheduledTime;
        private System.Windows.Forms.ColumnHeader colCompletedTime;
        /// <summary>
        /// Designer interval is 60000 ms. Load replaces it with ServerParams.DBHealthCheckInterval
        /// seconds when that value is positive.
        /// </summary>
        private System.Windows.Forms.Timer timDBCheck;
        private MenuItem mnuCheckForUpdates;
        private MenuItem mnuConfigureDialingRules;
        private MenuItem mnuHelpContents;
        private MenuItem mnuCoverPageOverride;
        private MenuItem mnuInboundFaxSetup;
        /// <summary>
        /// Read-only rich text box that UpdateLogDisplay fills with RTF built from the service log.
        /// It is docked to fill the area below the splitter.
        /// </summary>
        private RichTextBox textStatus;
        private Splitter splMainFormSplitter;
        private ListView lvwInboundFax;
        private ColumnHeader colInboundHeader;
        private ColumnHeader colProviderId;
        private ColumnHeader colReceivedDateTime;
        private ColumnHeader colProcessedDateTime;
        private ColumnHeader colPortNumber;
        private ColumnHeader colSenderId;
        private ColumnHeader colInboundStatus;
        private ColumnHeader colDescription;
        private FileSystemWatcher inboundFaxDBFileWatcher;
        private ColumnHeader colFileName;
        private ToolBarButton toolBarButton1;
        private MenuItem mnuShowLog;
        private MenuItem mnuShowInbound;
        private MenuItem mnuShowOutbound;
        private MenuItem menuItem14;
        private MenuItem mnuShowModemStatus;

        /// <summary>
        /// Created in Load from ServerParams.HttpPort, so it is null before Load runs.
        /// UpdateGUISvcControls and RemoveFax check for null before asking the service for DB
        /// status or for deletions.
        /// </summary>
        private ServerStatusProxy _svrStatusProxy;

        /// <summary>
        /// Used as the caption of every message box the form shows.
        /// </summary>
        public static string AppName
        {
            get
            {
                return "GalraNo.Faxing.FaxSvcManager";
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the controls first, because the icons and all later state depend on them.
        /// Configuration, watchers and timers are set up only in the Load handler.
        /// </summary>
        public frmFaxSvcManager()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The Icon(Type, string) constructor looks the name up as a manifest resource scoped
            // by the type's assembly and namespace, so both icons must be embedded under an Icons
            // folder beside this class. A missing resource throws here, before the form is shown.
            icoSvcRunning = new System.Drawing.Icon(GetType(), "Icons.ServerOK.ico");
            icoSvcStopped = new System.Drawing.Icon(GetType(), "Icons.ServerDown.ico");
		}
        #endregion

        #region "Dispose"
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		  // The container holds the designer components created with this.components (main menu,
		  // both timers, both image lists and the tooltip). The controls themselves are released
		  // by base.Dispose.
		  if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs on both the disposing and finalizer paths, as the Form dispose pattern
			// requires.
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFaxSvcManager));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuViewAllItems = new System.Windows.Forms.MenuItem();
            this.menuViewSentItems = new System.Windows.Forms.MenuItem();
            this.menuViewPendingItems = new System.Windows.Forms.MenuItem();
            this.menuViewFailedItems = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuDisplayStyle = new System.Windows.Forms.MenuItem();
            this.menuLast100 = new System.Windows.Forms.MenuItem();
            this.menuViewAll = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.mnuShowLog = new System.Windows.Forms.MenuItem();
            this.mnuShowOutbound = new System.Windows.Forms.MenuItem();
            this.mnuShowInbound = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuViewRefresh = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuCfgServerProps = new System.Windows.Forms.MenuItem();
            this.menuCfgWorkingFolderProps = new System.Windows.Forms.MenuItem();
            this.mnuConfigureDialingRules = new System.Windows.Forms.MenuItem();
            this.mnuCoverPageOverride = new System.Windows.Forms.MenuItem();
            this.mnuInboundFaxSetup = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.mnuConfigureModems = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuLogTimestamp = new System.Windows.Forms.MenuItem();
            this.menuLogCode = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuLogLevelErrorsOnly = new System.Windows.Forms.MenuItem();
            this.menuLogLevelKeyEvents = new System.Windows.Forms.MenuItem();
            this.menuLogLevelEverything = new System.Windows.Forms.MenuItem();
            this.menuLogLevelDebug = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuHelpContents = new System.Windows.Forms.MenuItem();
            this.mnuCheckForUpdates = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.logFileWatcher = new System.IO.FileSystemWatcher();
            this.ctxMnuFaxStatus = new System.Windows.Forms.ContextMenu();
            this.ctxMenuItemAllItems = new System.Windows.Forms.MenuItem();
            this.ctxMenuItemSentItems = new System.Windows.Forms.MenuItem();
            this.ctxMenuItemsPendingItems = new System.Windows.Forms.MenuItem();
            this.ctxMenuItemsFailedItems = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.ilsToolbar = new System.Windows.Forms.ImageList(this.components);
            this.ctxFaxJob = new System.Windows.Forms.ContextMenu();
            this.menuFaxDetails = new System.Windows.Forms.MenuItem();
            this.menuCtxSeparator = new System.Windows.Forms.MenuItem();
            this.menuReschedule = new System.Windows.Forms.MenuItem();
            this.menuRemoveFax = new System.Windows.Forms.MenuItem();
            this.ilsStatus = new System.Windows.Forms.ImageList(this.components);
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusUserInfo = new System.Windows.Forms.StatusBarPanel();
            this.statusDisplayStyle = new System.Windows.Forms.StatusBarPanel();
            this.statusFaxCount = new System.Windows.Forms.StatusBarPanel();
            this.statusSvcState = new System.Windows.Forms.StatusBarPanel();
            this.statusBarClock = new System.Windows.Forms.StatusBarPanel();
            this.faxDBFileWatcher = new System.IO.FileSystemWatcher();
            this.tbbReschedule = new System.Windows.Forms.ToolBarButton();
            this.tbbSep3 = new System.Windows.Forms.ToolBarButton();
            this.tbbSvcControl = new System.Windows.Forms.ToolBarButton();
            this.tbbSep2 = new System.Windows.Forms.ToolBarButton();
            this.tbbShowSvcInfo = new System.Windows.Forms.ToolBarButton();
            this.tbbSep1 = new System.Windows.Forms.ToolBarButton();
            this.tbbFaxJobQueueStatus = new System.Windows.Forms.ToolBarButton();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbbSep4 = new System.Windows.Forms.ToolBarButton();
            this.tbbRefreshView = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.spcMainForm = new System.Windows.Forms.SplitContainer();
            this.lvwFaxStatus = new System.Windows.Forms.ListView();
            this.colHeader = new System.Windows.Forms.ColumnHeader();
            this.colJobNo = new System.Windows.Forms.ColumnHeader();
            this.colToName = new System.Windows.Forms.ColumnHeader();
            this.colToCompany = new System.Windows.Forms.ColumnHeader();
            this.colFaxNumber = new System.Windows.Forms.ColumnHeader();
            this.colFromName = new System.Windows.Forms.ColumnHeader();
            this.colFromCompany = new System.Windows.Forms.ColumnHeader();
            this.colDocType = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colDetails = new System.Windows.Forms.ColumnHeader();
            this.colScheduledTime = new System.Windows.Forms.ColumnHeader();
            this.colCompletedTime = new System.Windows.Forms.ColumnHeader();
            this.lvwInboundFax = new System.Windows.Forms.ListView();
            this.colInboundHeader = new System.Windows.Forms.ColumnHeader();
            this.colReceivedDateTime = new System.Windows.Forms.ColumnHeader();
            this.colProcessedDateTime = new System.Windows.Forms.ColumnHeader();
            this.colProviderId = new System.Windows.Forms.ColumnHeader();
            this.colPortNumber = new System.Windows.Forms.ColumnHeader();
            this.colSenderId = new System.Windows.Forms.ColumnHeader();
            this.colInboundStatus = new System.Windows.Forms.ColumnHeader();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.timDBCheck = new System.Windows.Forms.Timer(this.components);
            this.splMainFormSplitter = new System.Windows.Forms.Splitter();
            this.textStatus = new System.Windows.Forms.RichTextBox();
            this.inboundFaxDBFileWatcher = new System.IO.FileSystemWatcher();
            this.mnuShowModemStatus = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.logFileWatcher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusUserInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusDisplayStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusFaxCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusSvcState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarClock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxDBFileWatcher)).BeginInit();
            this.spcMainForm.Panel1.SuspendLayout();
            this.spcMainForm.Panel2.SuspendLayout();
            this.spcMainForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inboundFaxDBFileWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem4,
            this.menuItem2,
            this.menuItem1,
            this.menuItem6,
            this.menuItem3});
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 0;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuExit});
            this.menuItem4.Text = "&File";
            // 
            // menuExit
            // 
            this.menuExit.Index = 0;
            this.menuExit.Text = "E&xit";
            this.menuExit.Select += new System.EventHandler(this.ShowUsrHelp);
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuViewAllItems,
            this.menuViewSentItems,
            this.menuViewPendingItems,
            this.menuViewFailedItems,
            this.menuItem5,
            this.menuDisplayStyle,
            this.menuItem9,
            this.mnuShowLog,
            this.mnuShowOutbound,
            this.mnuShowInbound,
            this.mnuShowModemStatus,
            this.menuItem14,
            this.menuViewRefresh});
            this.menuItem2.Text = "&View";
            // 
            // menuViewAllItems
            // 
            this.menuViewAllItems.Checked = true;
            this.menuViewAllItems.Index = 0;
            this.menuViewAllItems.RadioCheck = true;
            this.menuViewAllItems.Text = "&All Items";
            this.menuViewAllItems.Select += new System.EventHandler(this.ShowUsrHelp);
            this.menuViewAllItems.Click += new System.EventHandler(this.mnuViewItems_Click);
            // 
            // menuViewSentItems
            // 
            this.menuViewSentItems.Index = 1;
            this.menuViewSentItems.RadioCheck = true;
            this.menuViewSentItems.Text = "&Sent Items";
            this.menuViewSentItems.Select += new System.EventHandler(this.ShowUsrHelp);
            this.menuViewSentItems.Click += new System.EventHandler(this.mnuViewItems_Click);
            // 
            // menuViewPendingItems
            // 
            this.menuViewPendingItems.Index = 2;
            this.menuViewPendingItems.RadioCheck = true;
            this.menuViewPendingItems.Text = "&Pending Items";
            this.menuViewPendingItems.Select += new System.EventHandler(this.ShowUsrHelp);
            this.menuViewPendingItems.Click += new System.EventHandler(this.mnuViewItems_Click);
            // 
            // menuViewFailedItems
            // 
            this.menuViewFailedItems.Index = 3;
            this.menuViewFailedItems.RadioCheck = true;
            this.menuViewFailedItems.Text = "&Failed Items";
            this.menuViewFailedItems.Select += new System.EventHandler(this.ShowUsrHelp);
            this.menuViewFailedItems.Click += new System.EventHandler(this.mnuViewItems_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 4;
            this.menuItem5.Text = "-";
            // 
            // menuDisplayStyle
            // 
            this.menuDisplayStyle.Index = 5;
            this.menuDisplayStyle.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuLast100,
            this.menuViewAll});
            this.menuDisplayStyle.Text = "&Display Style";
            // 
            // menuLast100
            // 
            this.menuLast100.Checked = true;
            this.menuLast100.Index = 0;
            this.menuLast100.Text = "&Last 100 (Auto Refresh)";
            this.menuLast100.Click += new System.EventHandler(this.menuDisplayStyle_Click);
            // 
            // menuViewAll
            // 
            this.menuViewAll.Index = 1;
            this.menuViewAll.Text = "&All";
            this.menuViewAll.Click += new System.EventHandler(this.menuDisplayStyle_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 6;
            this.menuItem9.Text = "-";
            // 
            // mnuShowLog
            // 
            this.mnuShowLog.Checked = true;
            this.mnuShowLog.Index = 7;
            this.mnuShowLog.Text = "Show Log";
            this.mnuShowLog.Click += new System.EventHandler(this.mnuShowLog_Click);
            // 
            // mnuShowOutbound
            // 
            this.mnuShowOutbound.Checked = true;
            this.mnuShowOutbound.Index = 8;
            this.mnuShowOutbound.Text = "Show Outbound Faxes";
            this.mnuShowOutbound.Click += new System.EventHandler(this.mnuShowOutbound_Click);
            // 
            // mnuShowInbound
            // 
            this.mnuShowInbound.Checked = true;
            this.mnuShowInbound.Index = 9;
            this.mnuShowInbound.Text = "Show Inbound Faxes";
            this.mnuShowInbound.Click += new System.EventHandler(this.mnuShowInbound_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 11;
            this.menuItem14.Text = "-";
            // 
            // menuViewRefresh
            // 
            this.menuViewRefresh.Index = 12;
            this.menuViewRefresh.Text = "&Refresh View";
            this.menuViewRefresh.Select += new System.EventHandler(this.ShowUsrHelp);
            this.menuViewRefresh.Click += new System.EventHandler(this.menuViewRefresh_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCfgServerProps,
            this.menuCfgWorkingFolderProps,
            this.mnuConfigureDialingRules,
            this.mnuCoverPageOverride,
            this.mnuInboundFaxSetup,
            this.menuItem10,
            this.mnuConfigureModems});
            this.menuItem1.Text = "&Configure";
            // 
            // menuCfgServerProps
            // 
            this.menuCfgServerProps.Index = 0;
            this.menuCfgServerProps.Text = "Configure &Server Properties...";
            this.menuCfgServerProps.Select += new System.EventHandler(this.ShowUsrHelp);
            this.menuCfgServerProps.Click += new System.EventHandler(this.menuCfgServerProps_Click);
            // 
            // menuCfgWorkingFolderProps
            // 
            this.menuCfgWorkingFolderProps.Index = 1;
            this.menuCfgWorkingFolderProps.Text = "Configure &Working Folders...";
            this.menuCfgWorkingFolderProps.Select += new System.EventHandler(this.ShowUsrHelp);
            this.menuCfgWorkingFolderProps.Click += new System.EventHandler(this.menuCfgWorkingFolderProps_Click);
            // 
            // mnuConfigureDialingRules
            // 
            this.mnuConfigureDialingRules.Index = 2;
            this.mnuConfigureDialingRules.Text = "Configure &Dialing Rules...";
            this.mnuConfigureDialingRules.Click += new System.EventHandler(this.mnuConfigureDialingRules_Click);
            // 
            // mnuCoverPageOverride
            // 
            this.mnuCoverPageOverride.Index = 3;
            this.mnuCoverPageOverride.Text = "Cover Page &Override...";
            this.mnuCoverPageOverride.Click += new System.EventHandler(this.mnuCoverPageOverride_Click);
            // 
            // mnuInboundFaxSetup
            // 
            this.mnuInboundFaxSetup.Index = 4;
            this.mnuInboundFaxSetup.Text = "&Inbound Fax Setup...";
            this.mnuInboundFaxSetup.Click += new System.EventHandler(this.mnuInboundFaxSetup_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 5;
            this.menuItem10.Text = "-";
            // 
            // mnuConfigureModems
            // 
            this.mnuConfigureModems.Index = 6;
            this.mnuConfigureModems.Text = "Configure &Modems...";
            this.mnuConfigureModems.Click += new System.EventHandler(this.mnuConfigureModems_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 3;
            this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuLogTimestamp,
            this.menuLogCode,
            this.menuItem8});
            this.menuItem6.Text = "&Logging";
            // 
            // menuLogTimestamp
            // 
            this.menuLogTimestamp.Checked = true;
            this.menuLogTimestamp.Index = 0;
            this.menuLogTimestamp.Text = "Show &Timestamp";
            this.menuLogTimestamp.Click += new System.EventHandler(this.menuLogTimestamp_Click);
            // 
            // menuLogCode
            // 
            this.menuLogCode.Checked = true;
            this.menuLogCode.Index = 1;
            this.menuLogCode.Text = "Show Log &Code";
            this.menuLogCode.Click += new System.EventHandler(this.menuLogCode_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 2;
            this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuLogLevelErrorsOnly,
            this.menuLogLevelKeyEvents,
            this.menuLogLevelEverything,
            this.menuLogLevelDebug});
            this.menuItem8.Text = "Log Display Filter";
            // 
            // menuLogLevelErrorsOnly
            // 
            this.menuLogLevelErrorsOnly.Index = 0;
            this.menuLogLevelErrorsOnly.Text = "Errors Only";
            this.menuLogLevelErrorsOnly.Click += new System.EventHandler(this.menuLogLevelErrorsOnly_Click);
            // 
            // menuLogLevelKeyEvents
            // 
            this.menuLogLevelKeyEvents.Checked = true;
            this.menuLogLevelKeyEvents.Index = 1;
            this.menuLogLevelKeyEvents.Text = "Key Events";
            this.menuLogLevelKeyEvents.Click += new System.EventHandler(this.menuLogLevelKeyEvents_Click);
            // 
            // menuLogLevelEverything
            // 
            this.menuLogLevelEverything.Index = 2;
            this.menuLogLevelEverything.Text = "Everything";
            this.menuLogLevelEverything.Click += new System.EventHandler(this.menuLogLevelEverything_Click);
            // 
            // menuLogLevelDebug
            // 
            this.menuLogLevelDebug.Index = 3;
            this.menuLogLevelDebug.Text = "Debug";
            this.menuLogLevelDebug.Click += new System.EventHandler(this.menuLogLevelDebug_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 4;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuHelpContents,
            this.mnuCheckForUpdates,
            this.menuAbout});
            this.menuItem3.Text = "&Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Index = 0;
            this.mnuHelpContents.Text = "&Contents";
            this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
            // 
            // mnuCheckForUpdates
            // 
            this.mnuCheckForUpdates.Index = 1;
            this.mnuCheckForUpdates.Text = "Check for &updates...";
            this.mnuCheckForUpdates.Click += new System.EventHandler(this.mnuCheckForUpdates_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Index = 2;
            this.menuAbout.Text = "&About ...";
            this.menuAbout.Select += new System.EventHandler(this.ShowUsrHelp);
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // logFileWatcher
            // 
            this.logFileWatcher.EnableRaisingEvents = true;
            this.logFileWatcher.SynchronizingObject = this;
            // 
            // ctxMnuFaxStatus
            // 
            this.ctxMnuFaxStatus.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxMenuItemAllItems,
            this.ctxMenuItemSentItems,
            this.ctxMenuItemsPendingItems,
            this.ctxMenuItemsFailedItems,
            this.menuItem7});
            this.ctxMnuFaxStatus.Popup += new System.EventHandler(this.ctxMnuFaxStatus_Popup);
            // 
            // ctxMenuItemAllItems
            // 
            this.ctxMenuItemAllItems.Checked = true;
            this.ctxMenuItemAllItems.Index = 0;
            this.ctxMenuItemAllItems.RadioCheck = true;
            this.ctxMenuItemAllItems.Text = "&All Items";
            this.ctxMenuItemAllItems.Select += new System.EventHandler(this.ShowUsrHelp);
            this.ctxMenuItemAllItems.Click += new System.EventHandler(this.mnuViewItems_Click);
            // 
            // ctxMenuItemSentItems
            // 
            this.ctxMenuItemSentItems.Index = 1;
            this.ctxMenuItemSentItems.RadioCheck = true;
            this.ctxMenuItemSentItems.Text = "&Sent Items";
            this.ctxMenuItemSentItems.Select += new System.EventHandler(this.ShowUsrHelp);
            this.ctxMenuItemSentItems.Click += new System.EventHandler(this.mnuViewItems_Click);
            // 
            // ctxMenuItemsPendingItems
            // 
            this.ctxMenuItemsPendingItems.Index = 2;
            this.ctxMenuItemsPendingItems.RadioCheck = true;
            this.ctxMenuItemsPendingItems.Text = "&Pending Items";
            this.ctxMenuItemsPendingItems.Select += new System.EventHandler(this.ShowUsrHelp);
            this.ctxMenuItemsPendingItems.Click += new System.EventHandler(this.mnuViewItems_Click);
            // 
            // ctxMenuItemsFailedItems
            // 
            this.ctxMenuItemsFailedItems.Index = 3;
            this.ctxMenuItemsFailedItems.RadioCheck = true;
            this.ctxMenuItemsFailedItems.Text = "&Failed Items";
            this.ctxMenuItemsFailedItems.Select += new System.EventHandler(this.ShowUsrHelp);
            this.ctxMenuItemsFailedItems.Click += new System.EventHandler(this.mnuViewItems_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 4;
            this.menuItem7.Text = "-";
            // 
            // ilsToolbar
            // 
            this.ilsToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsToolbar.ImageStream")));
            this.ilsToolbar.TransparentColor = System.Drawing.Color.Beige;
            this.ilsToolbar.Images.SetKeyName(0, "");
            this.ilsToolbar.Images.SetKeyName(1, "");
            this.ilsToolbar.Images.SetKeyName(2, "");
            this.ilsToolbar.Images.SetKeyName(3, "RescheduleFaxes");
            this.ilsToolbar.Images.SetKeyName(4, "");
            this.ilsToolbar.Images.SetKeyName(5, "");
            this.ilsToolbar.Images.SetKeyName(6, "");
            this.ilsToolbar.Images.SetKeyName(7, "");
            this.ilsToolbar.Images.SetKeyName(8, "ServiceRunning");
            this.ilsToolbar.Images.SetKeyName(9, "ServiceStopped");
            this.ilsToolbar.Images.SetKeyName(10, "");
            this.ilsToolbar.Images.SetKeyName(11, "ViewLog");
            this.ilsToolbar.Images.SetKeyName(12, "RefreshView.ico");
            // 
            // ctxFaxJob
            // 
            this.ctxFaxJob.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFaxDetails,
            this.menuCtxSeparator,
            this.menuReschedule,
            this.menuRemoveFax});
            this.ctxFaxJob.Popup += new System.EventHandler(this.ctxFaxJob_Popup);
            // 
            // menuFaxDetails
            // 
            this.menuFaxDetails.Index = 0;
            this.menuFaxDetails.Text = "Fax &Details";
            this.menuFaxDetails.Click += new System.EventHandler(this.menuFaxDetails_Click);
            // 
            // menuCtxSeparator
            // 
            this.menuCtxSeparator.Index = 1;
            this.menuCtxSeparator.Text = "-";
            // 
            // menuReschedule
            // 
            this.menuReschedule.Index = 2;
            this.menuReschedule.Text = "Re&schedule Fax";
            this.menuReschedule.Click += new System.EventHandler(this.menuReschedule_Click);
            // 
            // menuRemoveFax
            // 
            this.menuRemoveFax.Index = 3;
            this.menuRemoveFax.Text = "Re&move Fax";
            this.menuRemoveFax.Click += new System.EventHandler(this.menuRemoveFax_Click);
            // 
            // ilsStatus
            // 
            this.ilsStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsStatus.ImageStream")));
            this.ilsStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsStatus.Images.SetKeyName(0, "");
            this.ilsStatus.Images.SetKeyName(1, "");
            this.ilsStatus.Images.SetKeyName(2, "");
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 423);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusUserInfo,
            this.statusDisplayStyle,
            this.statusFaxCount,
            this.statusSvcState,
            this.statusBarClock});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(772, 22);
            this.statusBar1.TabIndex = 3;
            this.statusBar1.Text = "statusBar1";
            // 
            // statusUserInfo
            // 
            this.statusUserInfo.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusUserInfo.MinWidth = 140;
            this.statusUserInfo.Name = "statusUserInfo";
            this.statusUserInfo.Text = "UserInfo";
            this.statusUserInfo.Width = 265;
            // 
            // statusDisplayStyle
            // 
            this.statusDisplayStyle.Name = "statusDisplayStyle";
            this.statusDisplayStyle.Text = "Display Style";
            this.statusDisplayStyle.Width = 80;
            // 
            // statusFaxCount
            // 
            this.statusFaxCount.Name = "statusFaxCount";
            this.statusFaxCount.Text = "Fax Count";
            this.statusFaxCount.Width = 220;
            // 
            // statusSvcState
            // 
            this.statusSvcState.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.statusSvcState.MinWidth = 120;
            this.statusSvcState.Name = "statusSvcState";
            this.statusSvcState.Text = "statusBarPanel4";
            this.statusSvcState.Width = 120;
            // 
            // statusBarClock
            // 
            this.statusBarClock.Name = "statusBarClock";
            this.statusBarClock.Text = "00:00:00 AM";
            this.statusBarClock.Width = 70;
            // 
            // faxDBFileWatcher
            // 
            this.faxDBFileWatcher.EnableRaisingEvents = true;
            this.faxDBFileWatcher.SynchronizingObject = this;
            this.faxDBFileWatcher.Changed += new System.IO.FileSystemEventHandler(this.faxDBFileWatcher_Changed);
            // 
            // tbbReschedule
            // 
            this.tbbReschedule.ImageKey = "RescheduleFaxes";
            this.tbbReschedule.Name = "tbbReschedule";
            this.tbbReschedule.Text = "Reschedule Faxes";
            this.tbbReschedule.ToolTipText = "Reschedule faxes checked in the list";
            // 
            // tbbSep3
            // 
            this.tbbSep3.Name = "tbbSep3";
            this.tbbSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbSvcControl
            // 
            this.tbbSvcControl.ImageKey = "ServiceStopped";
            this.tbbSvcControl.Name = "tbbSvcControl";
            this.tbbSvcControl.Text = "Start Service";
            this.tbbSvcControl.ToolTipText = "Controls Fax Service start and stop";
            // 
            // tbbSep2
            // 
            this.tbbSep2.Name = "tbbSep2";
            this.tbbSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbShowSvcInfo
            // 
            this.tbbShowSvcInfo.ImageIndex = 11;
            this.tbbShowSvcInfo.Name = "tbbShowSvcInfo";
            this.tbbShowSvcInfo.Pushed = true;
            this.tbbShowSvcInfo.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbbShowSvcInfo.Text = "Log Display";
            this.tbbShowSvcInfo.ToolTipText = "Toggles Fax Service log record view";
            // 
            // tbbSep1
            // 
            this.tbbSep1.Name = "tbbSep1";
            this.tbbSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbFaxJobQueueStatus
            // 
            this.tbbFaxJobQueueStatus.DropDownMenu = this.ctxMnuFaxStatus;
            this.tbbFaxJobQueueStatus.ImageIndex = 0;
            this.tbbFaxJobQueueStatus.Name = "tbbFaxJobQueueStatus";
            this.tbbFaxJobQueueStatus.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.tbbFaxJobQueueStatus.Text = "Fax Status";
            this.tbbFaxJobQueueStatus.ToolTipText = "Used to control the Fax Queue Status table view";
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbFaxJobQueueStatus,
            this.tbbSep1,
            this.tbbShowSvcInfo,
            this.tbbSep2,
            this.tbbSvcControl,
            this.tbbSep3,
            this.tbbReschedule,
            this.tbbSep4,
            this.tbbRefreshView,
            this.toolBarButton1});
            this.toolBar1.ButtonSize = new System.Drawing.Size(20, 20);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.ilsToolbar;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(772, 53);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbbSep4
            // 
            this.tbbSep4.Name = "tbbSep4";
            this.tbbSep4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbRefreshView
            // 
            this.tbbRefreshView.ImageKey = "RefreshView.ico";
            this.tbbRefreshView.Name = "tbbRefreshView";
            this.tbbRefreshView.Text = "Refresh View";
            this.tbbRefreshView.ToolTipText = "Refresh display";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 8000;
            this.toolTip1.InitialDelay = 750;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Fax Details";
            this.toolTip1.UseAnimation = false;
            this.toolTip1.UseFading = false;
            // 
            // spcMainForm
            // 
            this.spcMainForm.Dock = System.Windows.Forms.DockStyle.Top;
            this.spcMainForm.Location = new System.Drawing.Point(0, 53);
            this.spcMainForm.Name = "spcMainForm";
            this.spcMainForm.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcMainForm.Panel1
            // 
            this.spcMainForm.Panel1.Controls.Add(this.lvwFaxStatus);
            // 
            // spcMainForm.Panel2
            // 
            this.spcMainForm.Panel2.Controls.Add(this.lvwInboundFax);
            this.spcMainForm.Size = new System.Drawing.Size(772, 200);
            this.spcMainForm.SplitterDistance = 90;
            this.spcMainForm.TabIndex = 13;
            // 
            // lvwFaxStatus
            // 
            this.lvwFaxStatus.AllowColumnReorder = true;
            this.lvwFaxStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwFaxStatus.CheckBoxes = true;
            this.lvwFaxStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeader,
            this.colJobNo,
            this.colToName,
            this.colToCompany,
            this.colFaxNumber,
            this.colFromName,
            this.colFromCompany,
            this.colDocType,
            this.colStatus,
            this.colDetails,
            this.colScheduledTime,
            this.colCompletedTime});
            this.lvwFaxStatus.ContextMenu = this.ctxFaxJob;
            this.lvwFaxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwFaxStatus.FullRowSelect = true;
            this.lvwFaxStatus.Location = new System.Drawing.Point(0, 0);
            this.lvwFaxStatus.MultiSelect = false;
            this.lvwFaxStatus.Name = "lvwFaxStatus";
            this.lvwFaxStatus.ShowItemToolTips = true;
            this.lvwFaxStatus.Size = new System.Drawing.Size(772, 90);
            this.lvwFaxStatus.SmallImageList = this.ilsStatus;
            this.lvwFaxStatus.TabIndex = 2;
            this.lvwFaxStatus.UseCompatibleStateImageBehavior = false;
            this.lvwFaxStatus.View = System.Windows.Forms.View.Details;
            this.lvwFaxStatus.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.lvwFaxStatus_ItemMouseHover);
            this.lvwFaxStatus.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwFaxStatus_ColumnClick);
            // 
            // colHeader
            // 
            this.colHeader.Text = "";
            this.colHeader.Width = 50;
            // 
            // colJobNo
            // 
            this.colJobNo.Text = "Job#";
            // 
            // colToName
            // 
            this.colToName.Text = "To Name";
            // 
            // colToCompany
            // 
            this.colToCompany.Text = "To Company";
            // 
            // colFaxNumber
            // 
            this.colFaxNumber.Text = "Fax Number";
            // 
            // colFromName
            // 
            this.colFromName.Text = "From Name";
            // 
            // colFromCompany
            // 
            this.colFromCompany.Text = "From Company";
            // 
            // colDocType
            // 
            this.colDocType.Text = "Doc Type";
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 100;
            // 
            // colDetails
            // 
            this.colDetails.Text = "Details";
            this.colDetails.Width = 150;
            // 
            // colScheduledTime
            // 
            this.colScheduledTime.Text = "Scheduled Time";
            this.colScheduledTime.Width = 130;
            // 
            // colCompletedTime
            // 
            this.colCompletedTime.Text = "Completed Time";
            this.colCompletedTime.Width = 130;
            // 
            // lvwInboundFax
            // 
            this.lvwInboundFax.AllowColumnReorder = true;
            this.lvwInboundFax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwInboundFax.CheckBoxes = true;
            this.lvwInboundFax.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colInboundHeader,
            this.colReceivedDateTime,
            this.colProcessedDateTime,
            this.colProviderId,
            this.colPortNumber,
            this.colSenderId,
            this.colInboundStatus,
            this.colFileName,
            this.colDescription});
            this.lvwInboundFax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwInboundFax.FullRowSelect = true;
            this.lvwInboundFax.Location = new System.Drawing.Point(0, 0);
            this.lvwInboundFax.MultiSelect = false;
            this.lvwInboundFax.Name = "lvwInboundFax";
            this.lvwInboundFax.ShowItemToolTips = true;
            this.lvwInboundFax.Size = new System.Drawing.Size(772, 106);
            this.lvwInboundFax.SmallImageList = this.ilsStatus;
            this.lvwInboundFax.TabIndex = 3;
            this.lvwInboundFax.UseCompatibleStateImageBehavior = false;
            this.lvwInboundFax.View = System.Windows.Forms.View.Details;
            // 
            // colInboundHeader
            // 
            this.colInboundHeader.Text = "";
            this.colInboundHeader.Width = 50;
            // 
            // colReceivedDateTime
            // 
            this.colReceivedDateTime.Text = "Received";
            this.colReceivedDateTime.Width = 100;
            // 
            // colProcessedDateTime
            // 
            this.colProcessedDateTime.Text = "Processed";
            this.colProcessedDateTime.Width = 100;
            // 
            // colProviderId
            // 
            this.colProviderId.Text = "Provider Fax Id";
            this.colProviderId.Width = 92;
            // 
            // colPortNumber
            // 
            this.colPortNumber.Text = "Port/Line";
            this.colPortNumber.Width = 80;
            // 
            // colSenderId
            // 
            this.colSenderId.Text = "Sender Id";
            this.colSenderId.Width = 90;
            // 
            // colInboundStatus
            // 
            this.colInboundStatus.Text = "Status";
            // 
            // colFileName
            // 
            this.colFileName.Text = "File Name";
            this.colFileName.Width = 240;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Details";
            this.colDescription.Width = 150;
            // 
            // timDBCheck
            // 
            this.timDBCheck.Interval = 60000;
            this.timDBCheck.Tick += new System.EventHandler(this.timDBCheck_Tick);
            // 
            // splMainFormSplitter
            // 
            this.splMainFormSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.splMainFormSplitter.Location = new System.Drawing.Point(0, 253);
            this.splMainFormSplitter.MinExtra = 240;
            this.splMainFormSplitter.MinSize = 200;
            this.splMainFormSplitter.Name = "splMainFormSplitter";
            this.splMainFormSplitter.Size = new System.Drawing.Size(772, 6);
            this.splMainFormSplitter.TabIndex = 14;
            this.splMainFormSplitter.TabStop = false;
            // 
            // textStatus
            // 
            this.textStatus.AcceptsTab = true;
            this.textStatus.BackColor = System.Drawing.SystemColors.ControlText;
            this.textStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textStatus.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.textStatus.Location = new System.Drawing.Point(0, 259);
            this.textStatus.Name = "textStatus";
            this.textStatus.ReadOnly = true;
            this.textStatus.Size = new System.Drawing.Size(772, 164);
            this.textStatus.TabIndex = 19;
            this.textStatus.Text = "";
            this.textStatus.WordWrap = false;
            // 
            // inboundFaxDBFileWatcher
            // 
            this.inboundFaxDBFileWatcher.EnableRaisingEvents = true;
            this.inboundFaxDBFileWatcher.SynchronizingObject = this;
            // 
            // mnuShowModemStatus
            // 
            this.mnuShowModemStatus.Index = 10;
            this.mnuShowModemStatus.Text = "Show Modem Status";
            this.mnuShowModemStatus.Click += new System.EventHandler(this.mnuShowModemStatus_Click);
            // 
            // frmFaxSvcManager
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(772, 445);
            this.Controls.Add(this.textStatus);
            this.Controls.Add(this.splMainFormSplitter);
            this.Controls.Add(this.spcMainForm);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "frmFaxSvcManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GalraNo Fax Service Manager";
            this.Load += new System.EventHandler(this.frmFaxSvcManager_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmFaxSvcManager_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.logFileWatcher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusUserInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusDisplayStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusFaxCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusSvcState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarClock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxDBFileWatcher)).EndInit();
            this.spcMainForm.Panel1.ResumeLayout(false);
            this.spcMainForm.Panel2.ResumeLayout(false);
            this.spcMainForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inboundFaxDBFileWatcher)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region "on/menuCfgWorkingFolderProps_Click"
        /// <summary>
        /// Runs the working-folder dialog modally. On OK it marks the lists stale and asks for a
        /// service restart; both are applied by later RefreshViews ticks. UpdateStatusDisplay
        /// re-reads WorkingFolders, so the new folders take effect when it next runs. Cancel
        /// changes nothing.
        /// </summary>
        private void menuCfgWorkingFolderProps_Click(object sender, System.EventArgs e)
        {
            FrmWorkingFolders frmWorkingFolders = new FrmWorkingFolders();
            if (frmWorkingFolders.ShowDialog() == DialogResult.OK)
            {
                m_bStatusChanged = true;
                m_bRestartService = true;
            }
        }
        #endregion

        #region "on/menuCfgServerProps_Click"
        private void menuCfgServerProps_Click(object sender, System.EventArgs e)
        {
            // Captured before the dialog so that, after OK, a change of fax service type can be
            // detected and only that change triggers a restart.
            ServerType previousService = ServerParams.FaxService;
            frmServerConfig serverConfig = new frmServerConfig();
            if (serverConfig.ShowDialog() == DialogResult.OK)
            {
                m_bStatusChanged = true;
                // The dialog may have changed the stored log level, so the radio-style log menu is
                // re-synced from ServerParams.
                SetLogLevelOnMenu(ServerParams.LogLevel);

                // A service restart is requested only when the fax service type changed; other
                // server settings only mark the lists stale. The modem menu is usable only for the
                // LocalModem service type.
                if (previousService != ServerParams.FaxService)
                {
                    m_bRestartService = true;
                    System.Diagnostics.Trace.WriteLine("service changed");

                    if (ServerParams.FaxService == ServerType.LocalModem)
                    {
                        this.mnuConfigureModems.Enabled = true;
                    }
                    else
                    {
                        this.mnuConfigureModems.Enabled = false;
                    }
                }

                // When inbound faxing is on, the pane menus and inbound setup are enabled. When it
                // is off, the inbound pane is collapsed first, then Show Outbound, Show Inbound
                // and inbound setup are disabled, so the user can neither bring the inbound pane
                // back nor collapse the outbound one.
                if (ServerParams.InboundFaxingEnabled)
                {
                    this.mnuShowInbound.Enabled = true;
                    this.mnuShowOutbound.Enabled = true;
                    this.mnuInboundFaxSetup.Enabled = true;
                }
                else
                {
                    // ToggleInboundFaxesDisplay flips the pane's state, so it is called only while
                    // the pane is shown. That guarantees the call collapses it rather than
                    // expanding it.
                    if (mnuShowInbound.Checked)
                    {
                        ToggleInboundFaxesDisplay();
                    }
                    this.mnuShowOutbound.Enabled = false;
                    this.mnuShowInbound.Enabled = false;
                    this.mnuInboundFaxSetup.Enabled = false;
                }
            }
        }
        #endregion

        #region "on/menuExit_Click"
        /// <summary>
        /// Close raises the Closing event, whose handler writes the layout and menu choices to the
        /// registry.
        /// </summary>
        private void menuExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

        #region "on/timer1_Tick"
        /// <summary>
        /// Uses the "T" long-time pattern of the current culture for the clock. ChangeSvcState also
        /// calls this directly with null arguments to force an immediate RefreshViews pass; the
        /// arguments are not used.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            statusBarClock.Text = DateTime.Now.ToString("T");
            RefreshViews();
        }
        #endregion

        #region "on/UpdateGUISvcControls"
        /// <summary>
        /// Copies the service state from the given FaxSvcControl onto the toolbar button and the
        /// status panel. When the service is neither running nor stopped (for example start or stop
        /// pending), nothing is changed and the previous display stays.
        /// </summary>
        public void UpdateGUISvcControls(FaxSvcControl fsc)
        {
            // Suffix appended to the status text, built as " -- <service type> (<start mode>
            // startup)" from the configured server type and the service start mode.
            string svcStartMode = String.Format(" -- {0} ({1} startup)", ServerParams.FaxService, FaxSvcControl.GetSvcStartMode().ToString());
            
            if (fsc.IsRunning)
            {
                // The Tag records the state last shown. ChangeSvcState switches on it to decide
                // whether a click means stop or start.
                tbbSvcControl.Tag = ServiceControllerStatus.Running;
                tbbSvcControl.Text = "Stop Service";
                tbbSvcControl.ImageKey = "ServiceRunning";
                statusSvcState.Icon = icoSvcRunning;
                statusSvcState.Text = "GalraNo Faxing Service is running" + svcStartMode;
                statusSvcState.ToolTipText = "Service not running";
                // The proxy asks the running service for its database status. The tooltip becomes
                // the detailed report and the short status is appended to the panel text. Before
                // Load creates the proxy, this step is skipped.
                if (_svrStatusProxy != null)
                {
                    statusSvcState.ToolTipText = _svrStatusProxy.GetDBConnectionStatusDetails();
                    statusSvcState.Text += " -- DB Status: " + _svrStatusProxy.GetDBConnectionStatus();
                }
            }
            else if (fsc.IsStopped)
            {
                tbbSvcControl.Tag = ServiceControllerStatus.Stopped;
                tbbSvcControl.Text = "Start Service";
                tbbSvcControl.ImageKey = "ServiceStopped";
                statusSvcState.Icon = icoSvcStopped;
                statusSvcState.Text = "GalraNo Faxing Service is stopped" + svcStartMode;
                statusSvcState.ToolTipText = "Service not running";
            }
        }
        #endregion

        #region "RefreshViews"
        /// <summary>
        /// Re-entrancy guard for RefreshViews. Message boxes shown inside it run a modal message
        /// loop that keeps delivering 250 ms timer ticks; the guard makes those nested ticks return
        /// at once instead of starting a second restart or rebuild.
        /// </summary>
        private bool bInside = false;
        /// <summary>
        /// Called every timer tick. First it applies any pending service restart. Then, only in the
        /// Last 100 display style and only once more than 30 seconds have passed since the last
        /// timed pass, it rebuilds the lists if something marked them stale and re-reads the
        /// service state. Exceptions are published and shown, and the guard and cursor are always
        /// reset.
        /// </summary>
        public void RefreshViews()
        {
            if (!bInside)
            {
                // Set cursor as hourglass
                Cursor saveCursor = this.Cursor;
                // The wait cursor is put on the outbound list only. The value saved from the form
                // is put back on the list in the finally block.
                lvwFaxStatus.Cursor = Cursors.WaitCursor;
                this.bInside = true;
                try
                {
                    // restart service
                    if (m_bRestartService)
                    {
                        // Cleared before the attempt, so a failed restart is reported once rather
                        // than retried on every tick until another dialog requests it again.
                        m_bRestartService = false;
                        FaxSvcControl restartFSC = new FaxSvcControl();
                        if (!restartFSC.RestartSvc())
                        {
                            MessageBox.Show("Failed to restart service", frmFaxSvcManager.AppName);
                        }
                        UpdateGUISvcControls(restartFSC);
                    }

                    // Example: if the last timed pass was at 10:00:00, every tick up to 10:00:30
                    // only updates the clock; the first tick after that does the pass. In the View
                    // All style there is no timed pass at all, only manual refreshes.
                    TimeSpan elapsedTime = DateTime.Now.Subtract(m_lastViewUpdate);
                    if (elapsedTime > TimeSpan.FromSeconds(30) && menuLast100.Checked)
                    {
                        // The timestamp is reset whether or not a rebuild happened. As a result
                        // the service controls are re-read about every 30 seconds, and a database
                        // change can take up to 30 seconds to appear.
                        if (m_bStatusChanged)
                        {
                            UpdateStatusDisplay();
                            m_bStatusChanged = false;
                            m_lastViewUpdate = DateTime.Now;
                        }

                        FaxSvcControl fsc = new FaxSvcControl();
                        UpdateGUISvcControls(fsc);

                        m_lastViewUpdate = DateTime.Now;
                    }
                }
                catch(Exception ex)
                {
                    // Because the finally block below clears the guard, the next tick tries again
                    // after an exception; the exception does not stop later refreshes.
                    FaxErrors.PublishException(ex, System.Reflection.MethodBase.GetCurrentMethod());
                    MessageBox.Show(ex.Message, frmFaxSvcManager.AppName);
                }
                finally
                {
                    // Set cursor as default arrow
                    lvwFaxStatus.Cursor = saveCursor;
                    this.bInside = false;
                }
            }
        }
        #endregion

        #region "RowSelectFilter"
        private bool IsRowInSelectFilter(string status)
        {
            bool rowStatus = false;

            if (m_enCurrentFilter == frmFaxSvcManager.FaxLVDisplayFilter.All)
            {
                rowStatus = true;
            }
            else
            {
                if (status == m_enCurrentFilter.ToString())
                    rowStatus = true;
            }

            return rowStatus;
        }

        /// <summary>
        /// Translates the current filter into a yes/no decision for a row's derived status text
        /// ("Sent", "Failed" or "Pending"). All, the default branch, accepts every row. Example:
        /// with the Failed filter, "Pending" gives false and "Failed" gives true.
        /// </summary>
        private bool RowSelectFilter(string faxStatus)
        {
            bool showRow = false;

            switch (m_enCurrentFilter)
            {
                case FaxLVDisplayFilter.Sent:
                    {
                        if (faxStatus == "Sent")
                            showRow = true;
                    }
                    break;
                case FaxLVDisplayFilter.Failed:
                    {
                        if (faxStatus == "Failed")
                            showRow = true;
                    }
                    break;
                case FaxLVDisplayFilter.Pending:
                    {
                        if (faxStatus == "Pending")
                            showRow = true;
                    }
                    break;
                default:
                    {
                        showRow = true;
                    }
                    break;
            }
            return showRow;
        }
        #endregion

        #region "on/faxDBFileWatcher_Changed"
        /// <summary>
        /// Shared handler for both database watchers. It runs on the UI thread because each
        /// watcher's SynchronizingObject is the form. It only marks the lists stale, so a burst of
        /// change events from one file save leads to a single rebuild on the next timed pass.
        /// </summary>
        private void faxDBFileWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            m_bStatusChanged = true;
        }
        #endregion

        #region "on/GetLogLevelOnMenu"
        /// <summary>
        /// Returns the first checked item in the order KeyEvents, ErrorsOnly, Everything, Debug,
        /// and falls back to KeyEvents when none is checked. UpdateLogDisplay passes the result to
        /// the RTF builder to filter which log records are shown.
        /// </summary>
        private LogLevel GetLogLevelOnMenu()
        {
            if (this.menuLogLevelKeyEvents.Checked)
            {
                return LogLevel.KeyEvents;
            }
            else if (this.menuLogLevelErrorsOnly.Checked)
            {
                return LogLevel.ErrorsOnly;
            }
            else if (this.menuLogLevelEverything.Checked)
            {
                return LogLevel.Everything;
            }
            else if (this.menuLogLevelDebug.Checked)
            {
                return LogLevel.Debug;
            }
            else
            {
                return LogLevel.KeyEvents;
            }
        }

        /// <summary>
        /// Checks exactly one of the four log-level items to match the given level. A level outside
        /// these four leaves the menu unchanged. Called on load and after the server configuration
        /// dialog returns OK.
        /// </summary>
        private void SetLogLevelOnMenu(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Debug:
                    {
                        this.menuLogLevelDebug.Checked = true;
                        this.menuLogLevelErrorsOnly.Checked = false;
                        this.menuLogLevelKeyEvents.Checked = false;
                        this.menuLogLevelEverything.Checked = false;
                    }
                    break;
                case LogLevel.Everything:
                    {
                        this.menuLogLevelDebug.Checked = false;
                        this.menuLogLevelErrorsOnly.Checked = false;
                        this.menuLogLevelKeyEvents.Checked = false;
                        this.menuLogLevelEverything.Checked = true;
                    }
                    break;
                case LogLevel.KeyEvents:
                    {
                        this.menuLogLevelDebug.Checked = false;
                        this.menuLogLevelErrorsOnly.Checked = false;
                        this.menuLogLevelKeyEvents.Checked = true;
                        this.menuLogLevelEverything.Checked = false;
                    }
                    break;
                case LogLevel.ErrorsOnly:
                    {
                        this.menuLogLevelDebug.Checked = false;
                        this.menuLogLevelErrorsOnly.Checked = true;
                        this.menuLogLevelKeyEvents.Checked = false;
                        this.menuLogLevelEverything.Checked = false;
                    }
                    break;
                default:
                    {
                        return;
                    }
            }
        }
        #endregion

        #region private void UpdateLogDisplay()
        /// <summary>
        /// Does nothing while the log pane is hidden. Otherwise it reads the whole log through the
        /// LogFile singleton, converts it to RTF with the timestamp, code and level options from
        /// the menus, and replaces the box's content. Any exception is swallowed, which leaves the
        /// previous text in place.
        /// </summary>
        private void UpdateLogDisplay()
        {
            try
            {
                if (this.textStatus.Visible == true)
                {
                    if (this.textStatus.CanFocus)
                        this.textStatus.Focus();

                    StringBuilder sbF = new StringBuilder();
                    StringBuilder sbT = new StringBuilder();
                    // sbF receives the raw log text and sbT receives the RTF output that is
                    // assigned to the box below.
                    sbF.Append(LogFile.Instance().ReadLog());
                    LogLevel thisLevel = this.GetLogLevelOnMenu();
                    RtfBuilder.LoggedActivities(sbF, sbT, this.menuLogTimestamp.Checked, this.menuLogCode.Checked, thisLevel);
                    this.textStatus.Rtf = sbT.ToString();
                    // Puts the caret after the last character and scrolls to it, so the newest
                    // records are visible after each reload.
                    textStatus.Select(textStatus.Text.Length, 0);
                    textStatus.ScrollToCaret();	
                }
            }
            catch
            {
            }
        }
        #endregion

        #region "UpdateFaxStatusDBView"
        /// <summary>
        /// Rebuilds both fax lists from their XML databases. It re-reads the working folders and
        /// database paths, reloads outbound rows, keeps only recent rows that pass the filter (up
        /// to 100 unless View All), and restores checks and selection by fax id. Then it reloads
        /// inbound rows with the same cap and writes the counts to the status bar.
        /// </summary>
        private void UpdateStatusDisplay()
        {
            int pendingCount;
            int failedCount;
            int sentCount;

            // Counters keyed by the derived status text. Each starts at 0 so the int.Parse calls
            // further down never see a missing key, even when no row of that status is shown.
            Hashtable statuses = new Hashtable();
            statuses["Sent"] = 0;
            statuses["Failed"] = 0;
            statuses["Pending"] = 0;

            // Working folders are re-read here, so a folder changed in the dialog moves the
            // database paths too. Both files are in that folder, so the two watchers are re-pointed
            // only when the directory differs, and raising is switched off around each Path
            // change, then back on for the new folder.
            WorkingFolders.Initialize(true);
            FaxStatusDB.Filename = WorkingFolders.FaxDbsFolder + "FaxStatusDB.xml";
            InboundFaxDB.Filename = WorkingFolders.FaxDbsFolder + "InboundFaxDB.xml";
            // The paths are compared as plain strings, so the watchers are re-pointed only when
            // the directory text actually differs.
            if (Path.GetDirectoryName(FaxStatusDB.Filename) != faxDBFileWatcher.Path)
            {
                faxDBFileWatcher.EnableRaisingEvents = false;
                faxDBFileWatcher.Path = Path.GetDirectoryName(FaxStatusDB.Filename);
                faxDBFileWatcher.EnableRaisingEvents = true;
                inboundFaxDBFileWatcher.EnableRaisingEvents = false;
                inboundFaxDBFileWatcher.Path = faxDBFileWatcher.Path;
                inboundFaxDBFileWatcher.EnableRaisingEvents = true;
            }

            // Reloads the outbound XML file from disk on every rebuild, so changes written by the
            // service are picked up.
            FaxStatusDB.Instance.LoadData();

            // Take note of list of items that are selected and checked
            Hashtable selectedItems = new Hashtable();
            Hashtable checkedItems = new Hashtable();
            // Items.Clear below throws away the current items. Checks and selection are noted by
            // their Tag, which holds the fax id, so they can be put back on the rebuilt rows with
            // the same id.
            foreach (ListViewItem lvi in lvwFaxStatus.Items)
            {
                if (lvi.Tag != null && lvi.Tag is String)
                {
                    if (lvi.Selected) selectedItems[lvi.Tag] = lvi.Selected;
                    if (lvi.Checked) checkedItems[lvi.Tag] = lvi.Checked;
                }
            }
            // Clear the ListView control
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // BeginUpdate stops the lists repainting for each added row. The matching EndUpdate
                // calls are in the finally block, so an exception while loading rows still leaves
                // both lists drawable.
                lvwFaxStatus.BeginUpdate();
                lvwInboundFax.BeginUpdate();
                lvwFaxStatus.Items.Clear();

                int rows = 0;
                // Rows are scanned in the order GetAllRows returns them, and that order decides
                // which 100 rows the Last 100 style keeps.
                DataRow[] rowArray = FaxStatusDB.Instance.GetAllRows();

                foreach (DataRow row in rowArray)
                {
                    // Rows are kept only if their modified date falls strictly after today minus
                    // AgedData days. Example: with AgedData 7, a row modified exactly 7 days ago
                    // is dropped and one modified 6 days ago is kept.
                    DateTime now = DateTime.Now;
                    DateTime arch = now.AddDays(-(ServerParams.AgedData));
                    //Evaluate the Fax status
                    FaxStatus enStatus = (FaxStatus)Enum.Parse(
                                                        typeof(FaxStatus),
                                                        row["StatusCode"].ToString(),
                                                        true);
                    String enStatusText = String.Empty;
                    // Folds detailed codes into three groups: Sent stays Sent; Cancelled, Error,
                    // Terminated and SystemCancelled become Failed; every other code is Pending.
                    // AddDataToOutboundView applies the same grouping to choose colour and icon.
                    switch (enStatus)
                    {
                        case FaxStatus.Sent:
                            enStatusText = "Sent";
                            break;
                        case FaxStatus.Cancelled:
                        case FaxStatus.Error:
                        case FaxStatus.Terminated:
                        case FaxStatus.SystemCancelled:
                            enStatusText = "Failed";
                            break;
                        default:
                            enStatusText = "Pending";
                            break;
                    }

                    // ModifiedTime is parsed with the current culture. Only rows that pass both
                    // the age test and the filter are counted, so the status-bar counts describe
                    // the displayed rows, not the whole database.
                    if ((DateTime.Compare(DateTime.Parse(row["ModifiedTime"].ToString()).Date, arch.Date) > 0)
                        && RowSelectFilter(enStatusText))
                    {
                        int count = int.Parse(statuses[enStatusText].ToString());
                        count++;
                        statuses[enStatusText] = count;

                        this.AddDataToOutboundView(row);
                        rows++;
                    }

                    // Quit if "view aged data" mode or 100 rows are already displayed
                    if (!menuViewAll.Checked && rows >= 100)
                    {
                        break;
                    }
                }

                // Give the rows that are still listed back the checks and selection noted above.
                foreach (ListViewItem lvi in lvwFaxStatus.Items)
                {
                    lvi.Checked = checkedItems.ContainsKey(lvi.Tag);
                    lvi.Selected = selectedItems.ContainsKey(lvi.Tag);
                }

                // Example panel texts: "View last 100 Failed", or "View all " with a trailing
                // space when the filter is All.
                string currentViewText = string.Empty;
                if (m_enCurrentFilter != FaxLVDisplayFilter.All)
                    currentViewText = m_enCurrentFilter.ToString();

                if (menuViewAll.Checked == true)
                    statusDisplayStyle.Text = "View all " + currentViewText;
                else
                    statusDisplayStyle.Text = "View last 100 " + currentViewText;

                //Inbound lines 
                lvwInboundFax.Items.Clear();
                rows = 0;
                InboundFaxDB.Instance.LoadData();
                rowArray = InboundFaxDB.Instance.GetAllRowsByDateTime();

                foreach (DataRow row in rowArray)
                {
                    this.AddDataToInboundView(row);
                    rows++;

                    // Quit if "view aged data" mode or 100 rows are already displayed
                    if (!menuViewAll.Checked && rows >= 100)
                    {
                        break;
                    }
                }

                // Update count in the status view
                pendingCount = int.Parse(statuses["Pending"].ToString());
                failedCount = int.Parse(statuses["Failed"].ToString());
                sentCount = int.Parse(statuses["Sent"].ToString());
                // The received count appears only when inbound faxing is enabled, matching the
                // visibility rules for the inbound pane.
                if (ServerParams.InboundFaxingEnabled)
                {
                    statusFaxCount.Text = String.Format("{0} pending, {1} failed, {2} sent, {3} received", pendingCount, failedCount, sentCount, rows);
                }
                else
                {
                    statusFaxCount.Text = String.Format("{0} pending, {1} failed, {2} sent", pendingCount, failedCount, sentCount);
                }

            }
            finally
            {
                // Always paired with the BeginUpdate calls, so both lists repaint even if loading
                // a row threw.
                lvwFaxStatus.EndUpdate();
                lvwInboundFax.EndUpdate();
                Cursor.Current = Cursors.Default;
                lvwFaxStatus.Refresh();
            }
        }
        #endregion

        #region "CurrentViewSelection"
        /// <summary>
        /// MultiSelect is off, so there is at most one selected item. Returns its Tag (the fax id)
        /// as text, or an empty string when nothing is selected; every caller treats empty as "no
        /// selection".
        /// </summary>
        private string CurrentViewSelection()
        {
            string selItem = String.Empty;

            // Retrieve the faxid field associated with the selected entry
            if (lvwFaxStatus.SelectedItems.Count > 0)
            {
                selItem = lvwFaxStatus.SelectedItems[0].Tag.ToString();

            }

            return selItem;
        }

        #endregion

        #region "on/menuViewRefresh_Click"
        /// <summary>
        /// Manual refresh that skips the 30-second throttle and the stale flag. It leaves
        /// m_bStatusChanged and m_lastViewUpdate alone, so a timed rebuild may still follow.
        /// </summary>
        private void menuViewRefresh_Click(object sender, System.EventArgs e)
        {
            if (tbbShowSvcInfo.Pushed)
            {
                UpdateLogDisplay();
            }

            UpdateStatusDisplay();
        }
        #endregion

        #region "on/menuAbout_Click"
        /// <summary>
        /// Shows the About dialog modally; nothing is read back from it.
        /// </summary>
        private void menuAbout_Click(object sender, System.EventArgs e)
        {
            FrmAbout frmAbout = new FrmAbout();
            frmAbout.ShowDialog();
        }
        #endregion

        #region "on/toolBar1_ButtonClick"
        /// <summary>
        /// ButtonClick event handler for the toolbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Dispatches on the clicked button's identity. The separators and the drop-down button
            // match no branch and do nothing here.
            if (e.Button == tbbSvcControl)
            {
                ChangeSvcState();
            }
            else if (e.Button == tbbShowSvcInfo)
            {
                ToggleLogHistDisplay();
            }
            else if (e.Button == tbbReschedule)
            {
                // Reschedule is all-or-nothing. Every checked fax is validated first, and if any
                // fails, none is rescheduled and one message lists every reason in the form "<id:
                // reason><id2: reason2>". Otherwise each checked fax is rescheduled and unchecked,
                // and the status database is saved once if at least one succeeded.
                if (lvwFaxStatus.CheckedItems.Count > 0)
                {
                    bool bSomethingRescheduled = false;
                    ArrayList rescheduledItems = new ArrayList(); // contains only items which can be rescheduled
                    string scheduleFailedItems = string.Empty; // contains only items which can't be rescheduled
                    foreach (ListViewItem lvi in lvwFaxStatus.CheckedItems)
                    {
                        string cantRescheduleReason = string.Empty;
                        if (CanRescheduleFax(lvi.Tag.ToString(), ref cantRescheduleReason))
                        {
                            rescheduledItems.Add(lvi);
                        }
                        else
                        {
                            scheduleFailedItems += "<" + lvi.Tag.ToString() + ": " + cantRescheduleReason + ">";
                        }
                    }

                    if (scheduleFailedItems == string.Empty)
                    {
                        foreach (ListViewItem lvi in lvwFaxStatus.CheckedItems)
                        {
                            // Combined with |=, so a single success is enough to trigger the save
                            // below.
                            bSomethingRescheduled |= RescheduleFax(lvi.Tag.ToString());
                            lvi.Checked = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Failed to reschedule " + scheduleFailedItems, frmFaxSvcManager.AppName);
                    }

                    // SaveData writes the XML file. The file watcher will also notice the write,
                    // and the stale flag set next lets the next timed pass rebuild the list.
                    if (bSomethingRescheduled)
                    {
                        FaxStatusDB.Instance.SaveData();
                        m_bStatusChanged = true;	// reschedule handles updating
                    }
                }
                else
                {
                    MessageBox.Show("No faxes rescheduled. To schedule faxes, click the checkbox next to each fax you want to reschedule and click the Reschedule button.", frmFaxSvcManager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (e.Button == tbbRefreshView)
            {
                // Same behaviour as the Refresh View menu item: the log is reloaded only when its
                // pane is shown, and the lists always are.
                if (tbbShowSvcInfo.Pushed)
                {
                    UpdateLogDisplay();
                }

                UpdateStatusDisplay();
            }
        }
        #endregion

        #region "on/mnuViewItems_Click"
        /// <summary>
        /// The View menu and the toolbar drop-down each hold the same four filter items. Whichever
        /// set was clicked, both are set so that only the clicked filter is checked. The filter and
        /// the window title then follow the checked main-menu item, and the lists are rebuilt at
        /// once.
        /// </summary>
        private void mnuViewItems_Click(object sender, System.EventArgs e)
        {
            // Only one view item can be checked at any given time
            if (sender == menuViewAllItems ||
                sender == menuViewPendingItems ||
                sender == menuViewSentItems ||
                sender == menuViewFailedItems)
            {
                ctxMenuItemAllItems.Checked = menuViewAllItems.Checked = (sender == menuViewAllItems);
                ctxMenuItemsPendingItems.Checked = menuViewPendingItems.Checked = (sender == menuViewPendingItems);
                ctxMenuItemSentItems.Checked = menuViewSentItems.Checked = (sender == menuViewSentItems);
                ctxMenuItemsFailedItems.Checked = menuViewFailedItems.Checked = (sender == menuViewFailedItems);
            }
            else if (sender == ctxMenuItemAllItems ||
                sender == ctxMenuItemsPendingItems ||
                sender == ctxMenuItemSentItems ||
                sender == ctxMenuItemsFailedItems)
            {
                menuViewAllItems.Checked = ctxMenuItemAllItems.Checked = (sender == ctxMenuItemAllItems);
                menuViewPendingItems.Checked = ctxMenuItemsPendingItems.Checked = (sender == ctxMenuItemsPendingItems);
                menuViewSentItems.Checked = ctxMenuItemSentItems.Checked = (sender == ctxMenuItemSentItems);
                menuViewFailedItems.Checked = ctxMenuItemsFailedItems.Checked = (sender == ctxMenuItemsFailedItems);
            }

            // Enable filtering for view
            if (this.menuViewAllItems.Checked == true)
            {
                this.Text = " All Items - GalraNo Faxing Service Manager";
                m_enCurrentFilter = FaxLVDisplayFilter.All;
            }
            if (this.menuViewPendingItems.Checked == true)
            {
                this.Text = " Pending Items - GalraNo Faxing Service Manager";
                m_enCurrentFilter = FaxLVDisplayFilter.Pending;
            }
            if (this.menuViewSentItems.Checked == true)
            {
                this.Text = " Sent Items - GalraNo Faxing Service Manager";
                m_enCurrentFilter = FaxLVDisplayFilter.Sent;
            }
            if (this.menuViewFailedItems.Checked == true)
            {
                this.Text = " Failed Items - GalraNo Faxing Service Manager";
                m_enCurrentFilter = FaxLVDisplayFilter.Failed;
            }

            UpdateStatusDisplay();
        }
        #endregion

        /// <summary>
        /// Loads server parameters, application parameters and working folders, in that order. Each
        /// step is announced through ProgressUpdate first. Load calls this before it builds any
        /// database path.
        /// </summary>
        public void InitializeFaxConfigValues()
        {
            OnProgressUpdate("Initializing Server parameters...");
            ServerParams.Initialize(false);

            OnProgressUpdate("Initializing Application parameters...");
            AppParams.Initialize();

            OnProgressUpdate("Initializing Working folders...");
            WorkingFolders.Initialize(false);
        }

        #region "on/frmFaxSvcManager_Load"
        /// <summary>
        /// Startup sequence: configuration, database paths and watchers, saved layout, optional
        /// service start, timers, status proxy, toolbar and status sync, menu enabling from
        /// configuration, then the first fill of the lists and the log. The lists are filled here
        /// directly rather than waiting for the first 30-second timed pass.
        /// </summary>
        private void frmFaxSvcManager_Load(object sender, System.EventArgs e)
        {
            InitializeFaxConfigValues();

            OnProgressUpdate("Initializing Watchers...");

            // The file names are appended by plain concatenation, so FaxDbsFolder must already end
            // with a path separator.
            FaxStatusDB.Filename = WorkingFolders.FaxDbsFolder + "FaxStatusDB.xml";
            InboundFaxDB.Filename = WorkingFolders.FaxDbsFolder + "InboundFaxDB.xml";

            // Load fax status file watcher
            faxDBFileWatcher.Filter = Path.GetFileName(FaxStatusDB.Filename);
            faxDBFileWatcher.Path = Path.GetDirectoryName(FaxStatusDB.Filename);
            faxDBFileWatcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite; //size changes even if contents change
            faxDBFileWatcher.Changed += new FileSystemEventHandler(faxDBFileWatcher_Changed);
            faxDBFileWatcher.EnableRaisingEvents = true;

            // Load inbound Fax view file watcher
            inboundFaxDBFileWatcher.Filter = Path.GetFileName(InboundFaxDB.Filename);
            inboundFaxDBFileWatcher.Path = Path.GetDirectoryName(InboundFaxDB.Filename);
            inboundFaxDBFileWatcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite; //size changes even if contents change
            inboundFaxDBFileWatcher.Changed += new FileSystemEventHandler(faxDBFileWatcher_Changed);
            inboundFaxDBFileWatcher.EnableRaisingEvents = true;

            OnProgressUpdate("Loading GUI settings...");

            // Load saved GUI settings
            LoadGUISettings();

            statusUserInfo.Text = "Welcome...";
            statusBarClock.Text = DateTime.Now.ToString("T");

            // Start the Faxing service only if the service is set to automatic and its current state is stopped.
            FaxSvcControl fsc = new FaxSvcControl();
            // The service is started only when its start type is automatic and it is currently
            // stopped. In every other case it is left as it is.
            if (FaxSvcControl.IsStartTypeAutomatic && fsc.IsStopped)
            {
                OnProgressUpdate("Starting faxing service...");
                fsc.StartSvc();
                OnProgressUpdate("Faxing service started");
            }

            timer1.Start();

            // The setting is in seconds. Example: 120 gives 120000 ms. Zero or a negative value
            // keeps the designer's 60000 ms.
            if (ServerParams.DBHealthCheckInterval > 0)
            {
                timDBCheck.Interval = ServerParams.DBHealthCheckInterval * 1000;
            }
            timDBCheck.Start();

            // Created after any service start above, from the configured HTTP port. From here on,
            // UpdateGUISvcControls can query DB status.
            _svrStatusProxy = new ServerStatusProxy(ServerParams.HttpPort);

            // At this point the toolbar button's Tag has not been set yet, so ChangeSvcState skips
            // its start/stop switch. It only brings the toolbar and status panel in line with the
            // actual service state.
            ChangeSvcState();
            SetLogLevelOnMenu(ServerParams.LogLevel);

            // The modem configuration and modem status menus are usable only for the LocalModem
            // service type.
            if (ServerParams.FaxService == ServerType.LocalModem)
            {
                this.mnuConfigureModems.Enabled = true;
                this.mnuShowModemStatus.Enabled = true;
            }
            else
            {
                this.mnuConfigureModems.Enabled = false;
                this.mnuShowModemStatus.Enabled = false;
            }

            // The same inbound rules as after the server configuration dialog: with inbound faxing
            // off, the inbound pane is collapsed and the pane menus and inbound setup are
            // disabled.
            if (ServerParams.InboundFaxingEnabled)
            {
                this.mnuShowOutbound.Enabled = true;
                this.mnuShowInbound.Enabled = true;
                this.mnuInboundFaxSetup.Enabled = true;
            }
            else
            {
                if (mnuShowInbound.Checked)
                {
                    ToggleInboundFaxesDisplay();
                }
                this.mnuShowOutbound.Enabled = false;
                this.mnuShowInbound.Enabled = false;
                this.mnuInboundFaxSetup.Enabled = false;
            }

            UpdateStatusDisplay();
            UpdateLogDisplay();
        }
        #endregion

        #region "on/frmFaxSvcManager_Closing"
        /// <summary>
        /// Saves the layout and menu choices on every close. Closing is never cancelled here.
        /// </summary>
        private void frmFaxSvcManager_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveGUISettings();
        }
        #endregion

        #region "on/menuReschedule_Click"
        /// <summary>
        /// Context-menu reschedule for the single selected fax. It validates first and shows the
        /// reason when the fax cannot be rescheduled. After a successful reschedule it saves the
        /// status database and marks the lists stale. A RescheduleFax failure shows nothing here,
        /// because RescheduleFax logs it instead.
        /// </summary>
        private void menuReschedule_Click(object sender, System.EventArgs e)
        {
            // Retrieve the faxid field associated with the selected entry
            string faxid = CurrentViewSelection();
            if (faxid != string.Empty)
            {
                string cantRescheduleReason = string.Empty;
                if (CanRescheduleFax(faxid, ref cantRescheduleReason))
                {
                    if (RescheduleFax(faxid))
                    {
                        FaxStatusDB.Instance.SaveData();
                        m_bStatusChanged = true;	// reschedule handles updating of view
                    }
                }
                else
                {
                    MessageBox.Show(cantRescheduleReason, frmFaxSvcManager.AppName);
                }
            }
        }
        #endregion

        #region "on/GetItem_Click"
        /// <summary>
        /// Flips whether log codes appear and re-renders the log. The choice is saved to the
        /// registry on close.
        /// </summary>
        private void menuLogCode_Click(object sender, System.EventArgs e)
        {
            menuLogCode.Checked = !menuLogCode.Checked;
            UpdateLogDisplay();
        }

        /// <summary>
        /// Flips whether log timestamps appear and re-renders the log. The choice is saved to the
        /// registry on close.
        /// </summary>
        private void menuLogTimestamp_Click(object sender, System.EventArgs e)
        {
            menuLogTimestamp.Checked = !menuLogTimestamp.Checked;
            UpdateLogDisplay();
        }
        #endregion

        #region "ToggleLogHistDisplay"
        /// <summary>
        /// Hiding the log docks the split container to fill the form and hides the splitter and log
        /// box. Showing the log docks the container to the top again. The toolbar button and menu
        /// check are both set from the log box's visibility, so either control stays correct no
        /// matter which one triggered the toggle.
        /// </summary>
        private void ToggleLogHistDisplay()
        {
            if (splMainFormSplitter.Visible)
            {
                spcMainForm.Dock = DockStyle.Fill;
                splMainFormSplitter.Visible = false;
                textStatus.Visible = false;
            }
            else
            {
                spcMainForm.Dock = DockStyle.Top;
                splMainFormSplitter.Visible = true;
                textStatus.Visible = true;
            }

            tbbShowSvcInfo.Pushed = textStatus.Visible;
            mnuShowLog.Checked = textStatus.Visible;

            // UpdateLogDisplay loads text only when the box is now visible, so after hiding the
            // log this call does nothing.
            UpdateLogDisplay();
        }

        /// <summary>
        /// Flips the outbound (top) pane. SplitContainer does not allow both panels to be collapsed
        /// at once, so collapsing one can expand the other. For that reason both menu checks are
        /// re-read from the panels instead of just flipping one.
        /// </summary>
        private void ToggleOutboundFaxesDisplay()
        {
            if (!spcMainForm.Panel1Collapsed)
            {
                spcMainForm.Panel1Collapsed = true;
            }
            else
            {
                spcMainForm.Panel1Collapsed = false;
            }

            this.mnuShowOutbound.Checked = !spcMainForm.Panel1Collapsed;
            this.mnuShowInbound.Checked = !spcMainForm.Panel2Collapsed;
        }

        /// <summary>
        /// Flips the inbound (bottom) pane. Both menu checks are re-read from the panels for the
        /// same reason as in ToggleOutboundFaxesDisplay.
        /// </summary>
        private void ToggleInboundFaxesDisplay()
        {
            if (!spcMainForm.Panel2Collapsed)
            {
                spcMainForm.Panel2Collapsed = true;
            }
            else
            {
                spcMainForm.Panel2Collapsed = false;
            }

            this.mnuShowOutbound.Checked = !spcMainForm.Panel1Collapsed;
            this.mnuShowInbound.Checked = !spcMainForm.Panel2Collapsed;
        }
        #endregion

        #region "ChangeSvcState"
        /// <summary>
        /// Acts on the state last shown in the toolbar Tag, not a fresh query. A shown Running or
        /// StartPending means stop; a shown Stopped or StopPending means start. The stop or start
        /// is attempted only if the live state agrees, and only a failed attempt shows an error.
        /// All other cases force a refresh pass. Finally the controls are updated from the same
        /// FaxSvcControl.
        /// </summary>
        private void ChangeSvcState()
        {
            FaxSvcControl fsc = new FaxSvcControl();
            if (tbbSvcControl.Tag != null && tbbSvcControl.Tag is ServiceControllerStatus)
            {
                switch ((ServiceControllerStatus)(tbbSvcControl.Tag))
                {
                    case ServiceControllerStatus.Running:
                    case ServiceControllerStatus.StartPending:
                        {
                            if (fsc.IsRunning && !fsc.StopSvc())
                            {
                                MessageBox.Show("Failed to stop GalraNo Faxing Service", frmFaxSvcManager.AppName);
                            }
                            else
                            {
                                timer1_Tick(null, null);
                            }
                        }
                        break;
                    case ServiceControllerStatus.Stopped:
                    case ServiceControllerStatus.StopPending:
                        {
                            if (fsc.IsStopped && !fsc.StartSvc())
                            {
                                MessageBox.Show("Failed to start GalraNo Faxing Service", frmFaxSvcManager.AppName);
                            }
                            else
                            {
                                timer1_Tick(null, null);
                            }
                        }
                        break;
                }
            }
            UpdateGUISvcControls(fsc);
        }
        #endregion

        #region "on/ShowUsrHelp"
        /// <summary>
        /// Handles the Select event of menu items, which fires when an item is highlighted, and
        /// shows a one-line description in the left status panel. An unlisted item shows a
        /// placeholder built from its ToString.
        /// </summary>
        private void ShowUsrHelp(object sender, System.EventArgs e)
        {
            if (menuExit == sender)
            {
                this.statusUserInfo.Text = "Quit the application";
            }
            else if (menuViewAllItems == sender)
            {
                this.statusUserInfo.Text = "View all the fax items";
            }
            else if (menuViewPendingItems == sender)
            {
                this.statusUserInfo.Text = "View the pending fax items";
            }
            else if (menuViewSentItems == sender)
            {
                this.statusUserInfo.Text = "View the sent fax items";
            }
            else if (menuViewFailedItems == sender)
            {
                this.statusUserInfo.Text = "View the failed fax items";
            }
            else if (ctxMenuItemAllItems == sender)
            {
                this.statusUserInfo.Text = "View all the fax items";
            }
            else if (ctxMenuItemsPendingItems == sender)
            {
                this.statusUserInfo.Text = "View the pending fax items";
            }
            else if (ctxMenuItemSentItems == sender)
            {
                this.statusUserInfo.Text = "View the sent fax items";
            }
            else if (ctxMenuItemsFailedItems == sender)
            {
                this.statusUserInfo.Text = "View the failed fax items";
            }
            else if (menuViewRefresh == sender)
            {
                this.statusUserInfo.Text = "Refresh the fax items in the current view";
            }
            else if (menuAbout == sender)
            {
                this.statusUserInfo.Text = "Display the software information";
            }
            else if (menuCfgServerProps == sender)
            {
                this.statusUserInfo.Text = "Set up the fax server options ";
            }
            else if (menuCfgWorkingFolderProps == sender)
            {
                this.statusUserInfo.Text = "Set up the folder options ";
            }
            else if (menuDisplayStyle == sender)
            {
                this.statusUserInfo.Text = "Select display all or last 100 faxes";
            }
            else if (menuLast100 == sender)
            {
                this.statusUserInfo.Text = "Display last 100 faxes (Auto-refresh every 10 seconds)";
            }
            else if (menuViewAll == sender)
            {
                this.statusUserInfo.Text = "Display all faxes (No automatic refresh)";
            }
            else
            {
                this.statusUserInfo.Text = "<NO Entry found for " + sender.ToString() + ">";
            }
        }
        #endregion

        #region "SqlLiteral"
        /// <summary>
        /// Doubles every single quote so that a fax id containing one stays inside the quoted SQL
        /// literal. Example: ab'c becomes ab''c. A null value is returned unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion

        #region "CanRescheduleFax"
        /// <summary>
        /// A fax can be rescheduled when either the local status row or the queue database reports
        /// a status other than Pending. With the ShowProvider registry flag set, a local row owned
        /// by another fax service is refused with that reason. When neither source reports a
        /// non-Pending status, including when neither has the fax, the message says it is still
        /// Pending.
        /// </summary>
        private bool CanRescheduleFax(string sFaxID, ref string errorMessage)
        {
            bool bDBIndicatesIsSent = false;
            bool bNgDbIndicatesIsSent = false;

            // Check the status DB to see if the status is pending (should be sent back to pending when a fax fails anyway)
            DataRow row = FaxStatusDB.Instance.GetRow(sFaxID);
            if (row != null)
            {
                // If this fax is assigned to another fax service, it cannot be rescheduled here
                if (IsShowProviderEnabled() &&
                    row["FaxService"].ToString() != ServerParams.FaxService.ToString())
                {
                    errorMessage = "Cannot reschedule fax since it is already assigned to " + row["FaxService"].ToString();
                    return false;
                }
                else
                {
                    // Any status text other than "Pending" counts as finished, so Sent and Failed
                    // faxes both qualify.
                    bDBIndicatesIsSent = (FaxJob.GetJobStatusStringFromCode(row["StatusCode"]) != "Pending");
                }
            }

            //Check if we have sent job in other queue
            FaxQueue queue = GetFaxQueueFromFaxID(sFaxID);
            // The queue is the first working-folder queue whose folder, or its Sent or Failed
            // subfolder, holds the fax's FMI file.
            if (queue != null)
            {
                SmartValue statusRow = queue.DBClient.ExecuteSmartValue(
                    "SELECT fax_status FROM fax_result WHERE fax_result_id = '" + EscapeSqlLiteral(sFaxID) + "'");
                if (statusRow.Value != null)
                {
                    bNgDbIndicatesIsSent = (statusRow.Value.ToString() != "Pending");
                }
            }
            if (!(bDBIndicatesIsSent || bNgDbIndicatesIsSent))
                errorMessage = "Cannot reschedule fax since its status is still Pending";

            return (bDBIndicatesIsSent || bNgDbIndicatesIsSent);

        }
        #endregion

        #region "RescheduleFax"
        /// <summary>
        /// Marks a fax for another attempt. It finds the queue holding the fax's FMI file and
        /// resets the fax_result row in that queue's database to Pending. It marks the local status
        /// row as scheduled and asks FaxUtils to recover the job files from the folder of the old
        /// status. It returns true only when both the queue and the local row were found. Any
        /// exception is logged and gives false.
        /// </summary>
        private bool RescheduleFax(string sFaxID)
        {
            bool bSuccess = false;

            try
            {
                FaxQueue queue = GetFaxQueueFromFaxID(sFaxID);

                if (queue != null)
                {
                    string selQuery = String.Format("SELECT * FROM fax_result WHERE fax_result_id='{0}'", EscapeSqlLiteral(sFaxID));
                    using (SmartDataTable rows = new SmartDataTable(selQuery, queue.DBClient))
                    {
                        string oldstatus = string.Empty;
                        if (rows.Count > 0)
                        {
                            SmartRow faxRow = rows[0];
                            oldstatus = faxRow["fax_status"].Value.ToString();
                            // The old status is kept before the overwrite because it names the
                            // subfolder the job files are recovered from. Example: an old status
                            // of Failed passes "Failed" to RecoverFaxJobFiles. With no database
                            // row, an empty status is passed.
                            faxRow["fax_status"] = new SmartValue("Pending");
                            rows.Update();
                        }

                        // Set the row to new state ..this could be an await_send or a pending..
                        DataRow row = FaxStatusDB.Instance.GetRow(sFaxID);
                        if (row != null)
                        {
                            row["StatusCode"] = "scheduled";
                            row["StatusInfo"] = "Scheduled for faxing";
                            row["SrvrRefID"] = "0";
                            // AcceptChanges commits the change in memory only. Writing the XML
                            // file is left to the caller's SaveData call.
                            row.Table.AcceptChanges();

                            FaxUtils.RecoverFaxJobFiles(sFaxID, queue.FolderPath, oldstatus);
                            bSuccess = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(System.Reflection.MethodBase.GetCurrentMethod(), e.Message);
            }
            return bSuccess;
        }
        #endregion

        #region "RemoveFax"
        /// <summary>
        /// Removal is refused only when the queue database reports the fax as Pending. A fax with
        /// no database status, or with no queue found, may always be removed. If the service is
        /// running and the proxy exists, the service is asked to delete the record and move the
        /// files. Otherwise the local row is deleted and saved, and the files are moved here.
        /// Returns true once removal was attempted; exceptions are logged and give false.
        /// </summary>
        private bool RemoveFax(string sFaxID)
        {
            bool removed = false;
            bool canMove = false;
            DataRow existingRow = null;

            try
            {
                string status = String.Empty;
                FaxQueue queue = GetFaxQueueFromFaxID(sFaxID);

                if (queue != null)
                {
                    string sel = String.Format("SELECT fax_status FROM fax_result WHERE fax_result_id='{0}'", EscapeSqlLiteral(sFaxID));
                    SmartValue value = queue.DBClient.ExecuteSmartValue(sel);
                    if (value == null || value.Value == null)
                    {
                        canMove = true;
                    }
                    else
                    {
                        status = value.Value.ToString();
                        if (status == "Pending")
                        {
                            MessageBox.Show("Cannot remove a fax in a pending state", AppName);
                            canMove = false;
                        }
                        else
                        {
                            canMove = true;
                        }
                    }
                }
                else
                {
                    canMove = true; //db not connected send to failed folder
                }
                if (canMove)
                {
                    existingRow = FaxStatusDB.Instance.GetRow(sFaxID);
                    // With no local record left, the files are archived under today's date.
                    DateTime modifiedTime = existingRow != null ? DateTime.Parse((string)existingRow["ModifiedTime"]) : DateTime.Now;
                    // The archive date comes from the record's ModifiedTime. Example: queue folder
                    // Q with status Sent moves files from "Q\Sent\" to
                    // "Q\Archive\<yyyy-MM-dd>\Sent\".
                    string dateTime = modifiedTime.ToString("yyyy-MM-dd");
                    string moveFrom = string.Empty;
                    string moveTo = string.Empty;
                    if (queue != null)
                    {
                        moveFrom = String.Format("{0}{1}\\",
                                                FaxUtils.MakeDirPath(queue.FolderPath), status);

                        moveTo = String.Format("{0}Archive\\{1}\\{2}\\",
                                                 FaxUtils.MakeDirPath(queue.FolderPath), dateTime, status);

                    }

                    // Ask the service to delete the fax instead of deleting it from within this application.
                    // Only affects deleting from a fax folder, however.  Data can still be deleted from within this application in which case the service
                    // won't move the files to the Archive folder.
                    FaxSvcControl fsc = new FaxSvcControl();
                    // When the service is running, the deletion is left to it, so its own record
                    // keeping and the archive move happen in one place. Without a queue, only the
                    // record is deleted.
                    if (fsc.IsRunning && _svrStatusProxy != null)
                    {
                        _svrStatusProxy.DeleteFaxStatusRecord(sFaxID);
                        if (queue != null)
                        {
                            _svrStatusProxy.MoveFilesByName(moveFrom, moveTo, sFaxID);
                        }
                    }
                    else
                    {
                        if (existingRow != null)
                        {
                            existingRow.Delete();
                            existingRow.Table.AcceptChanges();
                            FaxStatusDB.Instance.SaveData();
                        }
                        else
                        {
                            MessageBox.Show("Fax record not found in FaxStatusDB.xml");
                        }
                        
                        if (queue != null)
                        {
                            FaxUtils.MoveFilesByName(
                                                    moveFrom,
                                                    moveTo,
                                                    sFaxID,
                                                    false);
                        }
                    }
                    removed = true;

                    Logger.Key(System.Reflection.MethodBase.GetCurrentMethod(), "Fax ID {0} removed by user.", sFaxID);
                }
            }
            catch (Exception e)
            {
                Logger.Error(System.Reflection.MethodBase.GetCurrentMethod(), e.Message);

            }
            finally
            {
                existingRow = null;
            }
            return removed;
        }
        #endregion

        #region "LoadGUISettings/SaveGUISettings"
        /// <summary>
        /// Restores the layout from the current user's registry. CreateSubKey creates any missing
        /// key, so on first run every read falls back to its default. Column widths are keyed by
        /// header text, so renaming a header loses its saved width. The (int) casts expect the
        /// DWORD values that SaveGUISettings writes.
        /// </summary>
        private void LoadGUISettings()
        {
            // Load the GUI state from the Windows Registry
            RegistryKey currKey = Registry.CurrentUser;
            RegistryKey colkey = currKey.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\ListView\Columns");
            colHeader.Width = (int)colkey.GetValue(colHeader.Text + "_Width", 75);
            colJobNo.Width = (int)colkey.GetValue(colJobNo.Text + "_Width", 75);
            colToName.Width = (int)colkey.GetValue(colToName.Text + "_Width", 75);
            colToCompany.Width = (int)colkey.GetValue(colToCompany.Text + "_Width", 75);
            colFaxNumber.Width = (int)colkey.GetValue(colFaxNumber.Text + "_Width", 75);
            colFromName.Width = (int)colkey.GetValue(colFromName.Text + "_Width", 75);
            colFromCompany.Width = (int)colkey.GetValue(colFromCompany.Text + "_Width", 75);
            colDocType.Width = (int)colkey.GetValue(colDocType.Text + "_Width", 75);
            colStatus.Width = (int)colkey.GetValue(colStatus.Text + "_Width", 75);
            colDetails.Width = (int)colkey.GetValue(colDetails.Text + "_Width", 75);
            colScheduledTime.Width = (int)colkey.GetValue(colScheduledTime.Text + "_Width", 75);
            colCompletedTime.Width = (int)colkey.GetValue(colCompletedTime.Text + "_Width", 75);

            // Only the To Name through Completed Time columns have their order restored. The blank
            // header column and Job# keep their designer positions, and the defaults match the
            // designer order.
            colToName.DisplayIndex = (int)colkey.GetValue(colToName.Text + "_DisplayIndex", 2);
            colToCompany.DisplayIndex = (int)colkey.GetValue(colToCompany.Text + "_DisplayIndex", 3);
            colFaxNumber.DisplayIndex = (int)colkey.GetValue(colFaxNumber.Text + "_DisplayIndex", 4);
            colFromName.DisplayIndex = (int)colkey.GetValue(colFromName.Text + "_DisplayIndex", 5);
            colFromCompany.DisplayIndex = (int)colkey.GetValue(colFromCompany.Text + "_DisplayIndex", 6);
            colDocType.DisplayIndex = (int)colkey.GetValue(colDocType.Text + "_DisplayIndex", 7);
            colStatus.DisplayIndex = (int)colkey.GetValue(colStatus.Text + "_DisplayIndex", 8);
            colDetails.DisplayIndex = (int)colkey.GetValue(colDetails.Text + "_DisplayIndex", 9);
            colScheduledTime.DisplayIndex = (int)colkey.GetValue(colScheduledTime.Text + "_DisplayIndex", 10);
            colCompletedTime.DisplayIndex = (int)colkey.GetValue(colCompletedTime.Text + "_DisplayIndex", 11);
            colkey.Close();

            colkey = currKey.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\InboundListView\Columns");
            
            // Inbound columns are restored by position, and each one's default display index is
            // its own position.
            for (int i = 0; i < lvwInboundFax.Columns.Count; i++)
            {
                lvwInboundFax.Columns[i].Width = (int)colkey.GetValue(lvwInboundFax.Columns[i].Text + "_Width", 75);
                lvwInboundFax.Columns[i].DisplayIndex = (int)colkey.GetValue(lvwInboundFax.Columns[i].Text + "_DisplayIndex", i);
            }
            colkey.Close();

            RegistryKey frmkey = currKey.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\MainForm");
            int x = (int)frmkey.GetValue("Location.X", 50);
            int y = (int)frmkey.GetValue("Location.Y", 50);

            // Positions outside the primary screen's working area, less a 10-pixel margin, are
            // reset to 1. Example: a saved X of 2500 on a 1920-pixel-wide primary screen becomes
            // 1. Negative coordinates are reset the same way.
            if (x < 0 || x > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - 10)
                x = 1;
            if (y < 0 || y > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - 10)
                y = 1;

            Location = new System.Drawing.Point(x, y);

            int width = (int)frmkey.GetValue("Size.Width", 780);
            int height = (int)frmkey.GetValue("Size.Height", 500);
            Size = new System.Drawing.Size(width, height);

            // Reduced overall splitcontainer height because not many people like to scroll
            spcMainForm.Height = (int)frmkey.GetValue(spcMainForm.Name + "_Height", 200);
            frmkey.Close();

            frmkey = currKey.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\Menus");
            // Flags are stored as the strings "True" or "False" and read with bool.Parse. Missing
            // values default to "False".
            tbbShowSvcInfo.Pushed = bool.Parse(frmkey.GetValue(tbbShowSvcInfo.Text, "False").ToString());

            mnuShowLog.Checked = tbbShowSvcInfo.Pushed;

            mnuShowInbound.Checked = bool.Parse(frmkey.GetValue(mnuShowInbound.Name, "False").ToString());
            mnuShowOutbound.Checked = bool.Parse(frmkey.GetValue(mnuShowOutbound.Name, "False").ToString());

            // The designer starts with the log and both panes shown, so a toggle runs only for a
            // part saved as hidden. The toggles rewrite the menu checks as they go. On first run
            // that means: the log is hidden, the inbound pane collapses (which re-checks Show
            // Outbound), and the outbound pane stays shown.
            if (!tbbShowSvcInfo.Pushed)
            {
                ToggleLogHistDisplay();
            }

            if (!mnuShowInbound.Checked)
            {
                ToggleInboundFaxesDisplay();
            }

            if (!mnuShowOutbound.Checked)
            {
                ToggleOutboundFaxesDisplay();
            }

            menuLogCode.Checked = bool.Parse(frmkey.GetValue(menuLogCode.Text, "False").ToString());
            menuLogTimestamp.Checked = bool.Parse(frmkey.GetValue(menuLogTimestamp.Text, "False").ToString());
            // The saved filter name is parsed case-sensitively. An unrecognised value throws out
            // of LoadGUISettings and so out of Load.
            m_enCurrentFilter = (FaxLVDisplayFilter)Enum.Parse(typeof(FaxLVDisplayFilter),
                                            frmkey.GetValue("CurrentFilter", "All").ToString(), false);

            // Checks the matching item in both the View menu and the toolbar drop-down so they
            // agree with the restored filter. The window title keeps its designer text until a
            // filter item is clicked.
            switch (m_enCurrentFilter)
            {
                case FaxLVDisplayFilter.All:
                    menuViewAllItems.Checked = ctxMenuItemAllItems.Checked = true;
                    menuViewSentItems.Checked = ctxMenuItemSentItems.Checked = false;
                    menuViewPendingItems.Checked = ctxMenuItemsPendingItems.Checked = false;
                    menuViewFailedItems.Checked = ctxMenuItemsFailedItems.Checked = false;
                    break;
                case FaxLVDisplayFilter.Sent:
                    menuViewAllItems.Checked = ctxMenuItemAllItems.Checked = false;
                    menuViewSentItems.Checked = ctxMenuItemSentItems.Checked = true;
                    menuViewPendingItems.Checked = ctxMenuItemsPendingItems.Checked = false;
                    menuViewFailedItems.Checked = ctxMenuItemsFailedItems.Checked = false;
                    break;
                case FaxLVDisplayFilter.Pending:
                    menuViewAllItems.Checked = ctxMenuItemAllItems.Checked = false;
                    menuViewSentItems.Checked = ctxMenuItemSentItems.Checked = false;
                    menuViewPendingItems.Checked = ctxMenuItemsPendingItems.Checked = true;
                    menuViewFailedItems.Checked = ctxMenuItemsFailedItems.Checked = false;
                    break;
                case FaxLVDisplayFilter.Failed:
                    menuViewAllItems.Checked = ctxMenuItemAllItems.Checked = false;
                    menuViewSentItems.Checked = ctxMenuItemSentItems.Checked = false;
                    menuViewPendingItems.Checked = ctxMenuItemsPendingItems.Checked = false;
                    menuViewFailedItems.Checked = ctxMenuItemsFailedItems.Checked = true;
                    break;
            }
            frmkey.Close();
            currKey.Close();
        }

        /// <summary>
        /// Writes the same keys and value names that LoadGUISettings reads, using the same
        /// header-text and control-name keys. Window position and size are written only while the
        /// window is in its normal state, so closing it maximised or minimised keeps the previously
        /// saved bounds.
        /// </summary>
        private void SaveGUISettings()
        {
            // Save GUI settings for the next time the app gets invoked
            RegistryKey currKey = Registry.CurrentUser;
            RegistryKey colkey = currKey.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\ListView\Columns");
            colkey.SetValue(colHeader.Text + "_Width", colHeader.Width);
            colkey.SetValue(colJobNo.Text + "_Width", colJobNo.Width);
            colkey.SetValue(colToName.Text + "_Width", colToName.Width);
            colkey.SetValue(colToCompany.Text + "_Width", colToCompany.Width);
            colkey.SetValue(colFaxNumber.Text + "_Width", colFaxNumber.Width);
            colkey.SetValue(colFromName.Text + "_Width", colFromName.Width);
            colkey.SetValue(colFromCompany.Text + "_Width", colFromCompany.Width);
            colkey.SetValue(colDocType.Text + "_Width", colDocType.Width);
            colkey.SetValue(colStatus.Text + "_Width", colStatus.Width);
            colkey.SetValue(colDetails.Text + "_Width", colDetails.Width);
            colkey.SetValue(colScheduledTime.Text + "_Width", colScheduledTime.Width);
            colkey.SetValue(colCompletedTime.Text + "_Width", colCompletedTime.Width);
            colkey.SetValue(colToName.Text + "_DisplayIndex", colToName.DisplayIndex);
            colkey.SetValue(colToCompany.Text + "_DisplayIndex", colToCompany.DisplayIndex);
            colkey.SetValue(colFaxNumber.Text + "_DisplayIndex", colFaxNumber.DisplayIndex);
            colkey.SetValue(colFromName.Text + "_DisplayIndex", colFromName.DisplayIndex);
            colkey.SetValue(colFromCompany.Text + "_DisplayIndex", colFromCompany.DisplayIndex);
            colkey.SetValue(colDocType.Text + "_DisplayIndex", colDocType.DisplayIndex);
            colkey.SetValue(colStatus.Text + "_DisplayIndex", colStatus.DisplayIndex);
            colkey.SetValue(colDetails.Text + "_DisplayIndex", colDetails.DisplayIndex);
            colkey.SetValue(colScheduledTime.Text + "_DisplayIndex", colScheduledTime.DisplayIndex);
            colkey.SetValue(colCompletedTime.Text + "_DisplayIndex", colCompletedTime.DisplayIndex);
            colkey.Close();

            colkey = currKey.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\InboundListView\Columns");

            for (int i = 0; i < lvwInboundFax.Columns.Count; i++)
            {
                colkey.SetValue(lvwInboundFax.Columns[i].Text + "_Width", lvwInboundFax.Columns[i].Width);
                colkey.SetValue(lvwInboundFax.Columns[i].Text + "_DisplayIndex", lvwInboundFax.Columns[i].DisplayIndex);
            }
            colkey.Close();

            if (WindowState == FormWindowState.Normal)
            {
                RegistryKey frmkey = currKey.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\MainForm");
                frmkey.SetValue("Location.X", Location.X);
                frmkey.SetValue("Location.Y", Location.Y);
                frmkey.SetValue(spcMainForm.Name + "_Height", spcMainForm.Size.Height);
                frmkey.SetValue("spcMainForm.SplitterDistance", spcMainForm.SplitterDistance);
                frmkey.SetValue("Size.Width", Size.Width);
                frmkey.SetValue("Size.Height", Size.Height);
                frmkey.Close();
            }

            RegistryKey appkey = currKey.CreateSubKey(@"Software\GalraNo\EMR\Faxing\GUI\Menus");
            // Booleans are stored as their ToString text ("True" or "False"), which bool.Parse
            // accepts when LoadGUISettings reads them back.
            appkey.SetValue(tbbShowSvcInfo.Text, tbbShowSvcInfo.Pushed.ToString());
            appkey.SetValue(menuLogCode.Text, menuLogCode.Checked.ToString());
            appkey.SetValue(menuLogTimestamp.Text, menuLogTimestamp.Checked.ToString());
            appkey.SetValue("CurrentFilter", m_enCurrentFilter.ToString());
            appkey.SetValue(mnuShowInbound.Name, mnuShowInbound.Checked.ToString());
            appkey.SetValue(mnuShowOutbound.Name, mnuShowOutbound.Checked.ToString());
            appkey.Close();

            currKey.Close();
        }
        #endregion

        /// <summary>
        /// Popup handler for the context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctxMnuFaxStatus_Popup(object sender, System.EventArgs e)
        {

        }

        #region "menuRemoveFax_Click"
        /// <summary>
        /// Rebuilds the lists immediately after a successful removal, without waiting for a timed
        /// pass, and then confirms. When removal is refused or fails, RemoveFax has already shown a
        /// message or logged the error, so nothing is shown here.
        /// </summary>
        private void menuRemoveFax_Click(object sender, System.EventArgs e)
        {
            string curSel = this.CurrentViewSelection();
            if (curSel != string.Empty)
            {
                if (this.RemoveFax(curSel))
                {
                    UpdateStatusDisplay();
                    MessageBox.Show("Fax removed successfully", frmFaxSvcManager.AppName);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sleeps one second on the calling thread before each message while a handler is attached.
        /// Load sends five messages, or seven when it starts the service, so startup then takes at
        /// least five or seven seconds longer. Without a handler nothing happens.
        /// </summary>
        private void OnProgressUpdate(string message)
        {
            if (ProgressUpdate != null)
            {
                System.Threading.Thread.Sleep(1000);
                ProgressUpdate(this, new ProgressEventArg(message));
            }
        }

        #region "menuFaxDetails_Click"
        /// <summary>
        /// With nothing selected, GetFaxDetails returns an empty builder and no box is shown.
        /// </summary>
        private void menuFaxDetails_Click(object sender, System.EventArgs e)
        {
            StringBuilder sb = GetFaxDetails(this.CurrentViewSelection());
            if (sb.ToString().Length > 0)
                MessageBox.Show(sb.ToString(), "Fax Details");
        }
        #endregion

        #region "LocateFMIFile"
        // Will find the location of the FMI file by NGFax ID passed
        private bool LocateFMIFile(string sNgFaxId, string folderPath)
        {
            bool bResult = false;
            // Get the path of the fax file
            string folder = FaxUtils.MakeDirPath(folderPath);

            if (File.Exists(String.Format("{0}{1}.FMI", folder, sNgFaxId)))
            {
                bResult = true;
            }
            else if (File.Exists(String.Format("{0}Sent\\{1}.FMI", folder, sNgFaxId)))
            {
                bResult = true;
            }
            else if (File.Exists(String.Format("{0}Failed\\{1}.FMI", folder, sNgFaxId)))
            {
                bResult = true;
            }

            return bResult;
        }
        #endregion

        #region "GetDocumentTypeFromFMIFile"
        // Get the document type of the FMI file by NGFax ID passed
        private string GetDocumentTypeFromFMIFile(string sNgFaxId, string folderPath)
        {
            bool bResult = false;
            // Get the path of the fax file
            string folder = FaxUtils.MakeDirPath(folderPath);
            string file = string.Empty;
            string docType = string.Empty;
            if (File.Exists(String.Format("{0}{1}.FMI", folder, sNgFaxId)))
            {
                file = String.Format("{0}{1}.FMI", folder, sNgFaxId);
                bResult = true;
            }
            else if (File.Exists(String.Format("{0}Sent\\{1}.FMI", folder, sNgFaxId)))
            {
                file = String.Format("{0}Sent\\{1}.FMI", folder, sNgFaxId);
                bResult = true;
            }
            else if (File.Exists(String.Format("{0}Failed\\{1}.FMI", folder, sNgFaxId)))
            {
                file = String.Format("{0}Failed\\{1}.FMI", folder, sNgFaxId);
                bResult = true;
            }

            if (bResult)
            {
                FmiFile fmiFile = new FmiFile(file, false);
                docType = fmiFile.DocType;
            }

            return docType;
        }
        #endregion

        #region "AddDataToOutboundView"
        /// <summary>
        /// Add one to outbound view
        /// </summary>
        /// <param name="row"></param>
        private void AddDataToOutboundView(DataRow row)
        {
            Color forecolor = SystemColors.ControlText;
            int icon = 0;
            string docType = string.Empty;
            try
            {
                // A DBNull value also becomes an empty string through ToString, so either way the
                // column shows blank.
                if (row["DocumentType"] == null)
                {
                    docType = string.Empty;
                }
                else
                {
                    docType = row["DocumentType"].ToString();
                }

                // Get the string value of the enum
                string statusText = row["StatusCode"].ToString();

                // The comparison is exact against the enum member names. Codes that match none of
                // the listed names, including ones that differ only in case, are shown as Pending
                // with the default colour and icon 0.
                if (statusText == FaxStatus.Sent.ToString())
                {
                    forecolor = Color.Blue;
                    icon = 1;
                    statusText = "Sent";
                }
                else if (statusText == FaxStatus.Error.ToString() ||
                         statusText == FaxStatus.Cancelled.ToString() ||
                         statusText == FaxStatus.Terminated.ToString() ||
                         statusText == FaxStatus.SystemCancelled.ToString())
                {
                    forecolor = Color.Red;
                    icon = 2;
                    statusText = "Failed";
                }
                else
                {
                    statusText = "Pending";
                }

                ListViewItem lvi = new ListViewItem();
                // The Tag holds the fax id. Selection restore, details, hover tooltips, reschedule
                // and remove all find the fax through Tag.ToString.
                lvi.Tag = row["FaxID"];

                if (row != null)
                    lvi.SubItems.Add(row["JobID"].ToString());
                else
                    lvi.SubItems.Add(lvi.Text = String.Empty);

                lvi.SubItems.Add(row["ToName"].ToString());
                lvi.SubItems.Add(row["ToCompany"].ToString());
                lvi.SubItems.Add(row["ToFaxNumber"].ToString());
                lvi.SubItems.Add(row["FromName"].ToString());
                lvi.SubItems.Add(row["FromCompany"].ToString());

                lvi.SubItems.Add(docType);

                lvi.SubItems.Add(statusText);

                //description
                string descrip = row["StatusInfo"].ToString();
                // Status details longer than 200 characters are cut to their first 200 so the
                // Details column stays bounded.
                if (descrip.Length >= 200)
                    lvi.SubItems.Add(descrip.Substring(0, 200));
                else
                    lvi.SubItems.Add(descrip);

                lvi.SubItems.Add(row["ModifiedTime"].ToString());
                // The completed time appears only for sent or failed rows; pending rows leave it
                // blank.
                if (icon != 0)
                {
                    lvi.SubItems.Add(row["SentTime"].ToString());
                }
                else
                {
                    lvi.SubItems.Add(String.Empty);
                }

                // With ShowProvider set, the first column shows the first letter of the assigned
                // fax service. An empty service name makes Substring throw, and the catch below
                // then logs the error and leaves the row out.
                if (IsShowProviderEnabled())
                {
                    lvi.Text = row["FaxService"].ToString().Substring(0, 1);
                }

                lvi.ForeColor = forecolor;
                // icon is used to set the icon of the item
                lvi.ImageIndex = icon;

                this.lvwFaxStatus.Items.Add(lvi);
            }

            catch (Exception e)
            {
                // A record that cannot be shown is logged and left out, while the caller carries
                // on with the remaining rows.
                Logger.Error(System.Reflection.MethodBase.GetCurrentMethod(), e.Message);
            }
        }
        #endregion

        #region "GetFaxQueueFromFaxID"
        /// <summary>
        /// Return the queue having fax with the given id
        /// </summary>
        /// <param name="sNgFaxId"></param>
        /// <returns></returns>
        private FaxQueue GetFaxQueueFromFaxID(string sNgFaxId)
        {
            foreach (FaxQueue queue in WorkingFolders.FaxQueues)
            {
                if (LocateFMIFile(sNgFaxId, queue.FolderPath))
                {
                    return queue;
                }
            }
            return null;
        }
        #endregion

        #region "IsShowProviderEnabled"
        /// <summary>
        /// Reads the ShowProvider DWORD under the current user, treating a missing value as 0 and
        /// creating the key if absent. AddDataToOutboundView calls it once per row, so each rebuild
        /// reads the registry for every row.
        /// </summary>
        private bool IsShowProviderEnabled()
        {
            // By registry
            RegistryKey currkey = Registry.CurrentUser;
            RegistryKey appkey = currkey.CreateSubKey(@"Software\GalraNo\EMR\Faxing\");
            int showProvider = (int)appkey.GetValue("ShowProvider", 0);
            appkey.Close();
            currkey.Close();
            return (showProvider != 0);
        }
        #endregion

        #region "GetFaxDetails"
        /// <summary>
        /// Builds the multi-line details text for a fax id. It needs a queue holding the fax and a
        /// live database connection. It reads the fax_result row, then adds fields from the local
        /// status row when one exists. An empty id gives an empty builder; a missing queue or
        /// connection gives a one-line notice.
        /// </summary>
        private StringBuilder GetFaxDetails(string curSel)
        {
            StringBuilder sb = new StringBuilder();
            if (curSel != string.Empty)
            {
                FaxQueue queue = GetFaxQueueFromFaxID(curSel);
                if (queue != null)
                {
                    if (queue.IsDBConnected)
                    {
                        string query = "Select * from fax_result WHERE fax_result_id='" + EscapeSqlLiteral(curSel) + "'";
                        using (SmartDataReader reader = new SmartDataReader(query, queue.DBClient))
                        {
                            if (reader.Read())
                            {
                                sb.AppendFormat("Fax Result Id = {0}\n", reader["fax_result_id"].Value);
                                sb.AppendFormat("To Name = {0}\n", reader["to_name"].Value);
                                sb.AppendFormat("To Company = {0}\n", reader["to_company"].Value);
                                sb.AppendFormat("Fax# = {0}\n", reader["to_fax"].Value);
                                sb.AppendFormat("Doc Type = {0}\n", reader["doc_type"].Value);
                                sb.AppendFormat("Doc ID = {0}\n", reader["doc_id"].Value);

                                try
                                {
                                    // Reading person_id is wrapped separately, so a failure there
                                    // prints an empty Person ID and the remaining lines still
                                    // appear.
                                    sb.AppendFormat("Person ID = {0}\n", reader["person_id"].Value);
                                }
                                catch (Exception) { sb.AppendFormat("Person ID = \n"); }

                                sb.AppendFormat("Fax Status = {0}\n", reader["fax_status"].Value);

                                DataRow detailRow = FaxStatusDB.Instance.GetRow(curSel);

                                if (detailRow != null)
                                {
                                    sb.AppendFormat("From Name = {0}\n", detailRow["FromName"]);
                                    sb.AppendFormat("From Company = {0}\n", detailRow["FromCompany"]);
                                    sb.AppendFormat("Job ID = {0}\n", detailRow["JobID"]);
                                    sb.AppendFormat("SrvrRef ID = {0}\n", detailRow["SrvrRefID"]);
                                    sb.AppendFormat("Fax Service = {0}\n", detailRow["FaxService"]);
                                    sb.AppendFormat("Status Code = {0}\n", detailRow["StatusCode"]);
                                    sb.AppendFormat("Status Info = {0}\n", detailRow["StatusInfo"]);
                                    sb.AppendFormat("Queue Folder = {0}\n", detailRow["QueueFolder"]);
                                }
                            }
                        }
                    }
                    else
                    {
                        sb.AppendFormat("DB connection not available!");
                    }
                }
                else
                {
                    sb.AppendFormat("Fax record not found!");
                }
            }
            return sb;
        }
        #endregion

        /// <summary>
        /// Runs as the job context menu opens. Reschedule is hidden when the selected fax cannot be
        /// rescheduled; otherwise its text names the queue folder. With nothing selected it stays
        /// visible with whatever text it last had. Remove and the separator are always visible.
        /// </summary>
        private void ctxFaxJob_Popup(object sender, System.EventArgs e)
        {
            bool visible = true;

            string curSel = this.CurrentViewSelection();
            if (curSel != string.Empty)
            {
                string cantRescheduleReason = string.Empty;
                if (CanRescheduleFax(curSel, ref cantRescheduleReason))
                {
                    FaxQueue queue = GetFaxQueueFromFaxID(curSel);

                    if (queue != null)
                    {
                        this.menuReschedule.Text = "Re&schedule Fax in " + queue.FolderPath;
                    }
                }
                else
                {
                    visible = false;
                }
            }

            menuReschedule.Visible = visible;
            menuRemoveFax.Visible = true;
            menuCtxSeparator.Visible = true;

        }

        #region "AddDataToInboundView"
        /// <summary>
        /// Add one to inbound view
        /// </summary>
        /// <param name="row"></param>
        private void AddDataToInboundView(DataRow row)
        {
            Color forecolor = SystemColors.ControlText;
            int icon = 0;

            try
            {
                string statusText = row["Status"].ToString();

                if (statusText == InboundFaxStatus.Received.ToString())
                {
                    forecolor = Color.Blue;
                    icon = 1;
                }
                else if (statusText == InboundFaxStatus.Failed.ToString())
                {
                    forecolor = Color.Red;
                    icon = 2;
                }
                else if (statusText == InboundFaxStatus.Pending.ToString() ||
                            statusText == InboundFaxStatus.Processed.ToString())
                {
                    forecolor = Color.Black;
                    icon = 1;
                }

                ListViewItem lvi = new ListViewItem();
                lvi.Tag = row["FaxID"];

                lvi.SubItems.Add(row["ReceivedDateTime"].ToString());
                lvi.SubItems.Add(row["ProcessedDateTime"].ToString());
                lvi.SubItems.Add(row["ProviderFaxID"].ToString());
                lvi.SubItems.Add(row["PortNumber"].ToString());
                lvi.SubItems.Add(row["SenderId"].ToString());
                lvi.SubItems.Add(row["Status"].ToString());
                lvi.SubItems.Add(row["FileName"].ToString());
                lvi.SubItems.Add(row["Description"].ToString());

                lvi.ForeColor = forecolor;
                lvi.ImageIndex = icon;
                this.lvwInboundFax.Items.Add(lvi);
            }
            catch (Exception e)
            {
                Logger.Error(System.Reflection.MethodBase.GetCurrentMethod(), e.Message);
            }
        }
        #endregion

        /// <summary>
        /// Sets the four items as a radio group and assigns ServerParams.LogLevel. The log is then
        /// re-rendered, and UpdateLogDisplay filters by the menu checks through GetLogLevelOnMenu.
        /// </summary>
        private void menuLogLevelErrorsOnly_Click(object sender, System.EventArgs e)
        {
            this.menuLogLevelDebug.Checked = false;
            this.menuLogLevelEverything.Checked = false;
            this.menuLogLevelKeyEvents.Checked = false;
            this.menuLogLevelErrorsOnly.Checked = true;
            ServerParams.LogLevel = LogLevel.ErrorsOnly;
            UpdateLogDisplay();
        }

        /// <summary>
        /// Same radio-group update as the other log-level handlers, selecting the KeyEvents level.
        /// </summary>
        private void menuLogLevelKeyEvents_Click(object sender, System.EventArgs e)
        {
            this.menuLogLevelDebug.Checked = false;
            this.menuLogLevelEverything.Checked = false;
            this.menuLogLevelKeyEvents.Checked = true;
            this.menuLogLevelErrorsOnly.Checked = false;
            ServerParams.LogLevel = LogLevel.KeyEvents;
            UpdateLogDisplay();
        }

        /// <summary>
        /// Same radio-group update as the other log-level handlers, selecting the Everything level.
        /// </summary>
        private void menuLogLevelEverything_Click(object sender, System.EventArgs e)
        {
            this.menuLogLevelDebug.Checked = false;
            this.menuLogLevelEverything.Checked = true;
            this.menuLogLevelKeyEvents.Checked = false;
            this.menuLogLevelErrorsOnly.Checked = false;
            ServerParams.LogLevel = LogLevel.Everything;
            UpdateLogDisplay();
        }

        /// <summary>
        /// Same radio-group update as the other log-level handlers, selecting the Debug level.
        /// </summary>
        private void menuLogLevelDebug_Click(object sender, System.EventArgs e)
        {
            this.menuLogLevelDebug.Checked = true;
            this.menuLogLevelEverything.Checked = false;
            this.menuLogLevelKeyEvents.Checked = false;
            this.menuLogLevelErrorsOnly.Checked = false;
            ServerParams.LogLevel = LogLevel.Debug;
            UpdateLogDisplay();
        }

        /// <summary>
        /// Each hover runs GetFaxDetails, which queries the queue database, so the tooltip always
        /// shows fresh data. Errors are written at debug level and the previous tooltip text is
        /// kept.
        /// </summary>
        private void lvwFaxStatus_ItemMouseHover(object sender, System.Windows.Forms.ListViewItemMouseHoverEventArgs e)
        {
            try
            {
                StringBuilder sb = GetFaxDetails(e.Item.Tag.ToString());
                e.Item.ToolTipText = sb.ToString();
            }
            catch (Exception ex)
            {
                NgDiags.Debug(System.Reflection.MethodBase.GetCurrentMethod(), ex.Message);
            }
        }

        /// <summary>
        /// menu event handler for display style
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuDisplayStyle_Click(object sender, EventArgs e)
        {
            if (sender == menuLast100)
            {
                this.menuLast100.Checked = true;
                this.menuViewAll.Checked = false;
            }
            else if (sender == menuViewAll)
            {
                this.menuLast100.Checked = false;
                this.menuViewAll.Checked = true;
            }
            UpdateStatusDisplay();
        }

        /// <summary>
        /// Configure Modems
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuConfigureModems_Click(object sender, EventArgs e)
        {
            frmModemsSetup modemsSetup = new frmModemsSetup();

            modemsSetup.ShowDialog();
        }

        /// <summary>
        /// Sort data based on column Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwFaxStatus_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            if (this.lvwFaxStatus.ListViewItemSorter != null &&
                ((ListViewItemComparer)this.lvwFaxStatus.ListViewItemSorter).Col == e.Column &&
                ((ListViewItemComparer)this.lvwFaxStatus.ListViewItemSorter).AscendingOrder ==true)
            {

                this.lvwFaxStatus.ListViewItemSorter = new ListViewItemComparer(e.Column, false);
            }
            else
            {
                this.lvwFaxStatus.ListViewItemSorter = new ListViewItemComparer(e.Column, true);
            }
        }

        /// <summary>
        /// Check the database connection of every fax queue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timDBCheck_Tick(object sender, System.EventArgs e)
        {
            foreach (FaxQueue queue in WorkingFolders.FaxQueues)
            {
                Cursor saveCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                queue.CheckDatabaseConnection();
                this.Cursor = saveCursor;
            }
        }

        /// <summary>
        /// Opens the update-check dialog modally.
        /// </summary>
        private void mnuCheckForUpdates_Click(object sender, EventArgs e)
        {
            frmCheckForUpdates checkForUpdates = new frmCheckForUpdates();
            checkForUpdates.ShowDialog();
        }

        /// <summary>
        /// Configures Dialing rules
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuConfigureDialingRules_Click(object sender, EventArgs e)
        {
            // Opens the dialing-rules dialog modally and reads nothing back from it.
            frmRulesListDialog formDialing = new frmRulesListDialog();
            formDialing.ShowDialog();
        }

        /// <summary>
        /// Displays help form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuHelpContents_Click(object sender, EventArgs e)
        {
            // Opens the compiled help file by file name only, with this form as the parent.
            Help.ShowHelp(this, "GalraNo_FIS.chm");
        }

        private void mnuCoverPageOverride_Click(object sender, EventArgs e)
        {
            // Opens the cover-page override dialog modally.
            frmCoverPageOverride formCPO = new frmCoverPageOverride();
            formCPO.ShowDialog();
        }

        private void mnuInboundFaxSetup_Click(object sender, EventArgs e)
        {
            // Opens the inbound fax setup dialog modally. The menu item is enabled only while
            // inbound faxing is on.
            frmInboundFaxSetup formInboundConfig = new frmInboundFaxSetup();
            formInboundConfig.ShowDialog();
        }

        /// <summary>
        /// Shows hides log view panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuShowLog_Click(object sender, EventArgs e)
        {
            // Shares ToggleLogHistDisplay with the toolbar button, which keeps the menu check and
            // the button state in step.
            ToggleLogHistDisplay();
        }

        /// <summary>
        /// Shows hides inbound fax view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuShowInbound_Click(object sender, EventArgs e)
        {
            // Enabled only while inbound faxing is on.
            ToggleInboundFaxesDisplay();
        }

        /// <summary>
        /// Shows hides outbound fax view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuShowOutbound_Click(object sender, EventArgs e)
        {
            // Enabled only while inbound faxing is on. Collapsing this pane can expand the inbound
            // one, because SplitContainer never keeps both collapsed.
            ToggleOutboundFaxesDisplay();
        }

        #region mnuShowModemStatus_Click
        /// <summary>
        /// Shows the modem status window modelessly, owned by this form. Each click opens a new
        /// window.
        /// </summary>
        private void mnuShowModemStatus_Click(object sender, EventArgs e)
        {
            frmModemStatus modemStatus = new frmModemStatus();
            modemStatus.Show(this);
        }
        #endregion
    }
}
